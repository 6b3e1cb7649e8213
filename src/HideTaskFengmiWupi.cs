using UnityEngine;

/*
 * 隐藏任务 蜂蜜 沼泽里的蜂巢和蜜蜂
 */
/// <summary>
/// Hive of the TasteOfHoney task (type 1010), holding the hive, the flower stone and the bees.
/// When flowers are put on the stone, SetMifengGo sends the bees out: they fly to the flowers,
/// stay, take them and fly home, and then the hive shows honey to collect. Nothing is saved, so
/// flowers and honey are gone after a reload and the flowers must be put again.
/// </summary>
public class HideTaskFengmiWupi : BaseWupi {

	/// <summary>
	/// True while the bees are out; the stone offers no flowers meanwhile.
	/// </summary>
	public bool mifengGo = false;

	/// <summary>
	/// The hive, where FengmiCome shows the honey.
	/// </summary>
	public HideTaskFengcaoEnity fengcao;

	/// <summary>
	/// The stone the flowers are put on.
	/// </summary>
	public HideTaskFengmiStoneEnity fengmiStone;

	/// <summary>
	/// The bees, seen only while they are out.
	/// </summary>
	public GameObject mifengObj;

	/// <summary>
	/// Seconds one way between hive and stone, and seconds spent on the flowers.
	/// </summary>
	public float flyTime = 4f;
	public float stayTime = 3f;

	// 0 flying to the flowers, 1 on the flowers, 2 flying home
	private int flyStep;
	private float leftTime;

	void Awake()
	{
		// The hive and the stone are children of this prefab.
		if(fengcao == null)
		{
			fengcao = GetComponentInChildren<HideTaskFengcaoEnity>(true);
		}
		if(fengmiStone == null)
		{
			fengmiStone = GetComponentInChildren<HideTaskFengmiStoneEnity>(true);
		}
		if(fengmiStone != null && fengmiStone.fengmiWupi == null)
		{
			fengmiStone.fengmiWupi = this;
		}
	}

	void Update()
	{
		if(!mifengGo){return;}
		leftTime -= Time.deltaTime;
		if(flyStep == 0)
		{
			MoveMifeng(fengcao.transform.position, fengmiStone.transform.position);
			if(leftTime <= 0)
			{
				flyStep = 1;
				leftTime = stayTime;
			}
		}
		else if(flyStep == 1)
		{
			// The bees take the flowers when they leave them.
			if(leftTime <= 0)
			{
				fengmiStone.HideFollow();
				flyStep = 2;
				leftTime = flyTime;
			}
		}
		else
		{
			MoveMifeng(fengmiStone.transform.position, fengcao.transform.position);
			if(leftTime <= 0)
			{
				MifengBack();
			}
		}
	}

	/// <summary>
	/// Called by the stone 1 s after the flowers are put.
	/// </summary>
	public void SetMifengGo()
	{
		mifengGo = true;
		flyStep = 0;
		leftTime = flyTime;
		if(mifengObj != null)
		{
			mifengObj.transform.position = fengcao.transform.position;
			mifengObj.SetActive(true);
		}
	}

	/// <summary>
	/// Bees home: the honey shows and the stone takes flowers again once it is collected.
	/// </summary>
	private void MifengBack()
	{
		mifengGo = false;
		if(mifengObj != null)
		{
			mifengObj.SetActive(false);
		}
		fengcao.FengmiCome();
	}

	private void MoveMifeng(Vector3 from, Vector3 to)
	{
		if(mifengObj == null){return;}
		float t = 1f - leftTime / Mathf.Max(flyTime, 0.01f);
		mifengObj.transform.position = Vector3.Lerp(from, to, t);
	}

	/// <summary>
	/// Always shown at scale 1; scal and status are not used. Bees already out keep flying.
	/// </summary>
	public override void BeShow(Vector3 pos, float scal, string tag, int status, bool isFirstBuild)
	{
		nameTag = tag;
		this.transform.position = pos;
		this.transform.localScale = new Vector3(1, 1, 1);
		this.gameObject.SetActive(true);
		isShow = true;
		if(!mifengGo && mifengObj != null)
		{
			mifengObj.SetActive(false);
		}
		if(buttons != null)
		{
			buttons.SetActive(false);
		}
	}
}
