/*
 * Aims a throw from a drag offset and previews its arc. ReadyShoot sets the power, then MoveShoot
 * turns the offset into an xPower/yPower vector and ForeachDraw simulates the flight to place the
 * points, the floorTail markers and the LineRenderer vertices. The stored power is what the Throw
 * methods hand on, so MoveShoot must run before them. ResetShoot hides the preview.
 */
using UnityEngine;

public class PeopleActionTail : MonoBehaviour
{
	private float myPower = Constants.MyPower;
	private float stoneSpeed = Speed.StoneSpeed;
	public static PeopleActionTail instance;
	public Transform startPoint;
	public Transform[] points;
	public Transform[] floorTail;
	private LineRenderer lineRender;
	private Vector3[] lines;
	private float xPower;
	private float yPower;
	public ThrowStone throwStone;
	public ThrowZuzi throwZuzi;
	public ThrowArrow throwArrow;
	void Awake ()
	{
		if (instance == null)
		{
			instance = this;
		}
		lines = new Vector3[points.Length];
		lineRender = this.GetComponent<LineRenderer> ();
		lineRender.sortingLayerName = SortingLayers.Default.ToString();
		lineRender.sortingOrder = (int)Numbers.LineRender;
		lineRender.enabled = false;
	}
	void FixedUpdate ()
	{

	}
	//"開始玩家射擊後取得第一次坐標點資訊
	public void ReadyShoot (float x, float y)
	{
		if (ToolManager.instance.GetToolId () == (int)UseTool.IncreasePower) {
			// The IncreasePower tool multiplies the base power by 1.5; otherwise the base power is
			// restored.
			myPower = Constants.MyPower * 1.5f;
		} else {
			myPower = Constants.MyPower;
		}
		MoveShoot (x, y);
		lineRender.enabled = true;
		for (int i = 0; i < floorTail.Length; i++) {
			floorTail [i].gameObject.SetActive (true);
		}
	}

	public void MoveShoot (float x, float y)
	{
		if (PeoplePlayer.instance.GetFaceRight () && x < 0f) {
			PeoplePlayer.instance.SetFaceRight (false);
		} else if (!PeoplePlayer.instance.GetFaceRight () && x >= 0f) {
			PeoplePlayer.instance.SetFaceRight (true);
		}
		float moveLength = Mathf.Sqrt (x * x + y * y);
		// A zero offset (a tap on the centre) has no direction: it aims flat to the right, the way
		// the player now faces.
		if (moveLength == 0f) {
			x = 1f;
			moveLength = 1f;
		}
		// Normalising makes the vector's length equal myPower whatever the drag distance: x=3, y=4
		// gives length 5, so xPower=0.6*myPower and yPower=0.8*myPower.
		xPower = myPower * x / moveLength;
		yPower = myPower * y / moveLength;
		ForeachDraw ();
	}

	public void ForeachDraw ()
	{
		// points[0] holds the start, and DrawPath fills indices from 1 on, so floorTail needs at
		// least as many entries as points.
		points [0].position = ToTruePos (startPoint.position);
		DrawPath (startPoint.position, xPower, yPower, 1);

		for (int i = 0; i < lines.Length; i++) {
			lines [i] = points [i].position;
		}
		lineRender.SetPositions (lines);
	}

	public void ResetShoot ()
	{
		lineRender.enabled = false;

		for (int i = 0; i < floorTail.Length; i++) {
			floorTail [i].gameObject.SetActive (false);
		}
	}

	//"使用遞迴畫出拋射路線
	private void DrawPath (Vector3 pos, float xp, float yp, int id)
	{
		if (id >= points.Length) {
			return;
		}
		Vector3 tempPos;
		// A point already on the ground stays put, so the remaining points gather at the landing
		// spot.
		if (pos.y <= 0) {
			tempPos = pos;
		} else {
			Vector3 addPos = new Vector3 (0, 0, 0);
			// Each point advances two steps of 0.02, with gravity lowering yp before each move.
			for (int i = 0; i < 2; i++) {
				yp -= Constants.Gravity * 0.02f; 
				addPos += new Vector3 (stoneSpeed * xp * 0.02f, stoneSpeed * yp * 0.02f, 0);
			}
			if (pos.y + addPos.y < 0f) {
				// A step that would cross y=0 is cut where it meets the ground: pos.y=1 and
				// addPos=(2,-4) give x+0.5 and y=0.
				tempPos = new Vector3 (pos.x - addPos.x * pos.y / addPos.y, 0f, pos.z);
			} else {
				tempPos = pos + addPos;
			}
		}
		floorTail [id].position = new Vector3 (tempPos.x, 0f, tempPos.z);
		points [id].position = ToTruePos (tempPos);
		id++;
		DrawPath (tempPos, xp, yp, id);
	}
	//"輸入Vector3 x y z 回傳個物體主要位置
	private Vector3 ToTruePos (Vector3 oldPos)
	{
		// Height is halved and half of it is added to z, so (x, 2, z) maps to (x, 1, z+1).
		return new Vector3 (oldPos.x, oldPos.y / 2, oldPos.z + oldPos.y / 2);
	}
	//"使用座標射出石頭並開始計算
	public void ThrowStone ()
	{
		throwStone.SetStoneEnable (xPower, yPower);
	}
	public void ThrowZuzi ()
	{
		throwZuzi.SetZuziEnable (xPower, yPower);
	}
	public void ThrowArrow ()
	{
		throwArrow.SetArrowEnable (xPower, yPower);
	}
}
