/*
 * Delay lookup: 2.8 by default. Start 23 uses 4.5 for orders 1 and 3 and 4 for order 4, and start
 * 24 uses 8 for order 1.
 */
using UnityEngine;


public class TrainUtil : MonoBehaviour
{

	public static float GetTrainTimeBet(int start, int order)
	{
		float shouldTimeBet = 2.8f;
		if (start == 23)
		{
			if (order == 1)
			{
				shouldTimeBet = 4.5f;
			}
			if (order == 3)
			{
				shouldTimeBet = 4.5f;
			}
			if (order == 4)
			{
				shouldTimeBet = 4f;
			}
			
		}
		else if (start == 24)
		{
			if (order == 1)
			{
				shouldTimeBet = 8f;
			}

		}

		return shouldTimeBet;
	}
}
