/*
 * Runs a hidden pangolin task. The player's first contact moves the task to stage 1 and shows a
 * save button. HelpChuansanjia first checks for the stone axe, stamina and weather, then starts a
 * 5-second cutting action. After it, the pangolin runs right for 2 s, turns, waits 3 s, then leads
 * along (-2.2, -1) for 15 s and disappears. ChuanSanjiaHelpFindStone instead waits 5 s, then sets
 * stage 3, hides the found thing and runs left for 4 s before disappearing. FixedUpdate moves the
 * pangolin while isRunning is set and calls the stop matching runType when runTime runs out.
 */
using UnityEngine;
using System.Collections;

public class HideTaskChuansanjiaEnity : MonoBehaviour 
{
	public Animator anim;
	public GameObject saveBtn;
	private bool isRunning;
	public HideTaskChuansanjiaMaroonedWupi maroonedWupi;
	public HideTaskChuansanjiaFindThingWupi findThingWupi;
	/// <summary>
	/// Slightly faster than the player's walking speed.
	/// </summary>
	private float speed=Speed.PeopleSpeed+0.2f;
	private float moveX;
	private float moveY;
	private float preMoveX;
	private float preMoveY;
	private float runTime;
	/// <summary>
	/// 0 means no run yet, 1 is a leg ending in FirstStop, and 2 is a leg ending in SecondStop;
	/// once it is above 0, the trigger ignores the player.
	/// </summary>
	private int runType;

	void OnTriggerEnter (Collider collider)
	{
		if(isRunning)
		{
			return;
		}
		if(runType>0)
		{
			return;
		}
		if(Tags.Player.Equals(collider.tag))
		{
			// Only the first contact, at stage 0, advances the task and shows the text; later
			// contacts just show the button.
			int taskNum=HideTaskManager.instance.GetTaskEnd(HideTask.HelpChuansanjia);
			if(taskNum==0)
			{
				HideTaskManager.instance.SetTaskToEndWithPoint(HideTask.HelpChuansanjia,1);

				if(GameData.lang.Equals(Language.Chinese))
				{
					LookTextManager.instance.ShowLookText("好可怜的穿山甲,被石头卡住了");
				}else if(GameData.lang.Equals(Language.ChineseFt))
				{
					LookTextManager.instance.ShowLookText("好可憐的穿山甲,被石頭卡住了");
				}else
				{
					LookTextManager.instance.ShowLookText("Poor pangolin, stuck in stone.");
				}

			}
			saveBtn.SetActive(true);
		}
	}

	void OnTriggerExit (Collider collider)
	{
		if(Tags.Player.Equals(collider.tag))
		{
			saveBtn.SetActive(false);
		}
	}

	public void HelpChuansanjia()
	{
		if(!ToolDefaultManager.instance.ax.gameObject.activeSelf)
		{
			LookImageManager.instance.ShowLookImage(ImageMsg.NeedStoneAx);
			return;
		}
		// At least 70 stamina is needed.
		if(HealthManager.instance.myTiliNum<70)
		{
			LookImageManager.instance.ShowLookImage(ImageMsg.LoseTili); 
			return;
		}
		// A weather level below 2 refuses the rescue with the hard-stone message.
		if(WeatherManager.instance.level<2)
		{
			if(GameData.lang.Equals(Language.Chinese))
			{
				LookTextManager.instance.ShowLookText("在阳光的暴晒下这块石头非常坚硬");
			}else if(GameData.lang.Equals(Language.ChineseFt))
			{
				LookTextManager.instance.ShowLookText("在陽光的暴曬下這塊石頭非常堅硬");
			}else
			{
				LookTextManager.instance.ShowLookText("This stone is very hard in the sun.");
			}
			return;
		}
		ToolDefaultManager.instance.ax.CutStone(18);
		HealthManager.instance.CostTineng(2,60,false);
		saveBtn.SetActive(false);
		PeoplePlayer.instance.ToCaiji();
		PeoplePlayer.instance.ShowDefaultTool(2);
		PeoplePlayer.instance.peopleSound.PlayCaijiDuanzaoAudio();
		StartCoroutine(EndHelpChuansanjia());
	}

	public void ChuanSanjiaHelpFindStone()
	{
		saveBtn.SetActive(false);
		anim.SetFloat(Anim.Speed, 1f);
		StartCoroutine(ChuansanjiaHelpFinding());
	}

	IEnumerator ChuansanjiaHelpFinding()
	{
		yield return new WaitForSeconds(5f);
		if(findThingWupi!=null)
		{
			findThingWupi.hideThing.SetActive(false);
		}
		HideTaskManager.instance.SetTaskToEnd(HideTask.HelpChuansanjia,3);
		isRunning=true;
		runTime=4;
		preMoveX=-1;
		runType=2;
	}

	IEnumerator EndHelpChuansanjia()
	{
		yield return new WaitForSeconds(5f);
		PeoplePlayer.instance.HideDefaultTool();
		PeoplePlayer.instance.ToIdle();
		HideTaskManager.instance.SetTaskToEnd(HideTask.HelpChuansanjia,2);
		if(maroonedWupi!=null)
		{
			maroonedWupi.maroonedStone.SetActive(false);
		}
		anim.SetFloat(Anim.Speed, 1f);
		isRunning=true;
		runTime=2;
		preMoveX=1;
		runType=1;
		// Set during the first leg and cleared in DailuToStone when the second leg starts.
		PeoplePlayer.instance.isTalking=true;
	}

	void FixedUpdate ()
	{
		if(isRunning)
		{
			ToMove();
			// Inside FixedUpdate, Time.deltaTime gives the fixed time step.
			runTime-=Time.deltaTime;
			if(runTime<=0)
			{
				if(runType==1)
				{
					FirstStop();
				}else if(runType==2)
				{
					SecondStop();
				}
			}
		}
	}

	private void ToMove()
	{
		if(preMoveX==0&&preMoveY==0)
		{
			return;
		}
		// Normalizing keeps the speed the same whatever the direction's size; for (-2.2, -1) the
		// length is about 2.417, so x gets about 0.91 and z about 0.41 of speed.
		float length=Mathf.Sqrt(preMoveX*preMoveX+preMoveY*preMoveY);
		if(length>0)
		{
			moveX=speed*Time.deltaTime*preMoveX/length;
			moveY=speed*Time.deltaTime*preMoveY/length;
			// preMoveY drives the world z axis.
			this.transform.position+=new Vector3(moveX,0f,moveY);
		}
	}

	private void FirstStop()
	{
		isRunning=false;
		// Flips the pangolin to face left for the next leg.
		this.transform.localScale=new Vector3(-1,1,1);
		anim.SetFloat(Anim.Speed,0);
		PeoplePlayer.instance.SetFaceRight(true);
		StartCoroutine(DailuToStone());
	}
	private void SecondStop()
	{
		this.gameObject.SetActive(false);
	}

	IEnumerator DailuToStone()
	{
		yield return new WaitForSeconds(3f);
		anim.SetFloat(Anim.Speed, 1f);
		isRunning=true;
		// This 15-second leg has runType 2, so it ends in SecondStop.
		runTime=15;
		preMoveX=-2.2f;
		preMoveY=-1;
		runType=2;
		PeoplePlayer.instance.isTalking=false;

		if(GameData.lang.Equals(Language.Chinese))
		{
			LookTextManager.instance.ShowLookText("穿山甲好像让我跟着它走");
		}else if(GameData.lang.Equals(Language.ChineseFt))
		{
			LookTextManager.instance.ShowLookText("穿山甲好像讓我跟著它走");
		}else
		{
			LookTextManager.instance.ShowLookText("Seems to let me follow it");
		}


	}

}
