/*
 * Advances the SecretWater hidden task from stage 0 to 1 when the player collides with this
 * object; at every other stage a collision changes nothing.
 */
using UnityEngine;

public class HideTaskEmptyWaterEnity : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag(Tags.Player) && HideTaskManager.instance.GetTaskEnd(HideTask.SecretWater) == 0)
        {
            HideTaskManager.instance.SetTaskToEndWithPoint(HideTask.SecretWater, 1);
        }
    }
}
