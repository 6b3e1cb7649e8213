/*
 * Models a buildable water filter that counts its uses and breaks after too many. Each
 * SetFire(true) adds one use to guolvNum. When the fire is put out with SetFire(false), a count
 * above guolvMaxNum switches the filter to its broken visual and shows its buttons. While the
 * filter still works, the player entering its trigger makes it PeoplePlayer's current filter. Once
 * it is broken, entering shows buttons instead, and HuishouGuolvqi turns the filter into two
 * ZhuziTree items and removes it. The use count is saved as a string and restored in
 * RebuildSaveData.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuolvqiWupi : BaseYingdiWupi
{	
	public GameObject fireObj;//检测是否有火
	public int guolvNum;//潜在可过滤的数量
	public GameObject normalObj;
	public GameObject brokenObj;
	/// <summary>
	/// Counts up to and including 20 still work; for example, guolvNum 21 gives 21 &gt; 20, so the
	/// filter is broken.
	/// </summary>
	private int guolvMaxNum=20;

	void Awake ()
	{
		colliders = GetComponents<Collider> ();
		// The hash code makes the tag differ for each filter instance.
		nameTag="Guolvqi_"+this.gameObject.GetHashCode().ToString();
	}
	
	void Start ()
	{
		// Registers the filter for saving; HuishouGuolvqi takes it out of this list again.
		PlaceManager.instance.mySaveData.Add(this);
	}
	
	void FixedUpdate ()
	{
		BaseUpdate();
	}

	//完成建造
	public override void FinishToBuild()
	{
		for(int i=0;i<allSprites.Length;i++)
		{
			allSprites[i].color=new Color(1f,1f,1f,1f);
		}
		if(treeHidden!=null)
		{
			treeHidden.buildOk=true;
		}
		PlaceManager.instance.awayFromHereVe3.Add(this.transform.position);
		PlaceManager.instance.awayFromTrapVe3.Add(this.transform.position);
	}

	void OnTriggerEnter (Collider collider)
	{
		if(!buildFinished)
		{
			return;
		}
		if (Tags.Player.Equals (collider.tag)) 
		{
			// A broken filter offers its buttons instead of registering itself with the player.
			if(guolvNum>guolvMaxNum)
			{
				buttons.SetActive(true);
			}else
			{
				PeoplePlayer.instance.lastGuolvqiHashCode=this.transform.GetHashCode();
				PeoplePlayer.instance.lastGuolvqi=this;
			}
		}
	}
	void OnTriggerExit (Collider collider)
	{
		if(!buildFinished)
		{
			return;
		}
		if (Tags.Player.Equals (collider.tag)) 
		{
			// The player's reference is cleared only if it still points at this filter, so leaving
			// one filter doesn't clear another that was entered later.
			if(PeoplePlayer.instance.lastGuolvqiHashCode==this.transform.GetHashCode())
			{
				PeoplePlayer.instance.lastGuolvqiHashCode=0;
				PeoplePlayer.instance.lastGuolvqi=null;
			}
			buttons.SetActive(false);
		}
	}

	public bool CanGuolvWater()
	{
		// A broken filter (more than guolvMaxNum uses) filters no more.
		return guolvNum <= guolvMaxNum;
	}

	public void SetFire(bool show)
	{
		fireObj.SetActive(show);
		if(show)
		{
			// Each lighting of the fire counts as one use.
			guolvNum++;
		}else
		{
			// Passing false changes the visuals only when the filter is broken, so a working
			// filter keeps its current look.
			CheckGuolvqiStatus(false);
			if(guolvNum>guolvMaxNum)
			{
				LookTextManager.instance.ShowLookText(LangUtil.GetValue(LangKey.IsBroken));
				buttons.SetActive(true);
			}
		}
	}

	public override PlaceSave GetPlaceSave ()
	{
		PlaceSave ps = new PlaceSave ();
		ps.wpName = this.buildThing.ToString ();
		ps.x = this.transform.position.x;
		ps.y = this.transform.position.y;
		ps.z = this.transform.position.z;
		// The count is stored as a decimal string and parsed back in RebuildSaveData.
		ps.saveData=string.Empty+guolvNum;
		ps.lastPutDay = 0;
		ps.checkPutDay = 0;
		ps.isEnd = 0;
		return ps;
	}
	
	public override void RebuildSaveData (PlaceSave data)
	{
		Vector3 ve3 = new Vector3 (data.x, data.y, data.z);
		this.transform.position = ve3;
		PlaceManager.instance.awayFromHereVe3.Add(ve3);
		PlaceManager.instance.awayFromTrapVe3.Add(ve3);
		this.doBuild = true;
		for (int i=0; i<colliders.Length; i++)
		{
			colliders [i].enabled = true;
		}
		for (int i=0; i<allSprites.Length; i++)
		{
			allSprites [i].color = new Color (1, 1, 1, 1);
		}
		if(boxInput!=null)
		{
			boxInput.transform.gameObject.SetActive(false);
		}
		// With null or empty save data, guolvNum keeps its current value.
		if(data.saveData!=null&&!string.Empty.Equals(data.saveData))
		{
			guolvNum=System.Convert.ToInt16(data.saveData);
		}
		// Passing true makes a working filter explicitly show its normal visual and hide the
		// broken one.
		CheckGuolvqiStatus(true);
	}

	//回收过滤器
	public void HuishouGuolvqi()
	{
		if(guolvNum>guolvMaxNum)
		{
			// Recycling needs room in the pack for 2 items, otherwise it stops here.
			if(HandWupingManager.instance.CheckPackIsFull(2))
			{
				LookImageManager.instance.ShowLookImage(ImageMsg.PackageFull);
				return;
			}
			HandWupingManager.instance.AddHandThing(Wuping.ZhuziTree,2);
			LookDetailNewManager.instance.GetSomeWuping(new Dictionary<Wuping,int>{{Wuping.ZhuziTree,2}});
			PeoplePlayer.instance.peopleSound.PlayCaijiAudioNoLoop();
			Destroy(this.gameObject);
			for(int i=0;i<PlaceManager.instance.mySaveData.Count;i++)
			{
				if(PlaceManager.instance.mySaveData[i].GetHashCode()==this.GetHashCode())
				{
					PlaceManager.instance.mySaveData.Remove(this);
				}
			}
		}
	}

	private void CheckGuolvqiStatus(bool ifInit)
	{
		if(guolvNum>guolvMaxNum)//已经损坏
		{
			normalObj.SetActive(false);
			brokenObj.SetActive(true);
		}else
		{
			if(ifInit)
			{
				normalObj.SetActive(true);
				brokenObj.SetActive(false);
			}
		}
	}
}
