using UnityEngine;

/// <summary>
/// 基本物品，基于它发展出种种情况
/// </summary>
public abstract class BaseWupi : MonoBehaviour
{
	/// <summary>
	/// 当前的标识，这个是游戏中物品的唯一标识
	/// </summary>
	public string nameTag;

	/// <summary>
	/// 物品的类型，对应PlaceConstants中的prefabMap中的Key
	/// </summary>
	public float wpType;

	/// <summary>
	/// 是否被冻住了
	/// </summary>
	public bool isFrozen;

	/// <summary>
	/// 各种状态按钮
	/// </summary>
	public GameObject buttons;

	/// <summary>
	/// 这个东西是否展示
	/// </summary>
	public bool isShow = true;

	/// <summary>
	/// 用来获取可保存对象
	/// </summary>
	public PlaceParam GetPlaceParam()
	{
		// Types missing from prefabMap return null, so callers must handle having nothing to save.
		if (!PlaceConstants.prefabMap.ContainsKey(wpType))
		{
			return null;
		}

		PlaceParam pa = new PlaceParam();
		pa.wpTag = nameTag;
		pa.wpType = wpType;
		pa.pos = this.transform.position;
		pa.scale = this.transform.localScale.x;
		pa.status = 0;
		pa.prefabName = PlaceConstants.prefabMap[wpType];

		return pa;
	}

	public virtual void LookDetail()
	{
	}

	public virtual void StartCaiji()
	{
	}

	public virtual void StartPick()
	{
	}

	/// <summary>
	/// 物品放置前的准备
	/// </summary>
	public virtual void ReadyToPut()
	{
	}

	/// <summary>
	/// 确认放置物品
	/// </summary>
	public virtual void SureToPut()
	{
	}

	/// <summary>
	/// 不放置物品
	/// </summary>
	public virtual void NotToPut()
	{
	}

	/// <summary>
	/// 完成建造
	/// </summary>
	public virtual void FinishToBuild()
	{
	}

	/// <summary>
	/// 检查是否可放置
	/// </summary>
	/// <returns></returns>
	public virtual bool CheckIfCanPut()
	{
		return false;
	}

	public virtual void BeShow(Vector3 pos, float scal, string tag, int status, bool isFirstBuild)
	{
		nameTag = tag;
		transform.position = pos;

		// 缩放比例
		if (scal > 0)
		{
			transform.localScale = new Vector3(scal, scal, scal);
			// 如果有按钮，这个按钮也改变下
			if (buttons != null)
			{
				buttons.transform.localScale = new Vector3(1f, 1f, 1f);
			}
		}
		else if (scal < 0)
		{
			// A negative scale mirrors x and keeps y and z positive; the buttons are flipped back
			// on x so they stay readable.
			transform.localScale = new Vector3(scal, -scal, -scal);
			// 如果有按钮，这个按钮也改变下
			if (buttons != null)
			{
				buttons.transform.localScale = new Vector3(-1, 1, 1);
			}
		}
		else
		{
			// Zero scale means the default size of 1.
			transform.localScale = new Vector3(1, 1, 1);
		}

		// 看看状态 
		if (status == 0) // 一般状态
		{
			this.gameObject.SetActive(true);
			// 是需要添加到地图上的？
			if (PlaceConstants.mapTag.ContainsKey(wpType))
			{
				// 添加到地图上
				MapManager.instance.BuildNewItemShowIcon(
					tag,
					pos,
					1,
					BuildUtil.GetMapSprite(PlaceConstants.mapTag[wpType])
				);
			}
		}
		else
		{
			this.gameObject.SetActive(false);
		}

		// 如果有按钮，先隐藏
		if (buttons != null)
		{
			buttons.SetActive(false);
		}

		isShow = true;
	}

	public virtual void BeHidden()
	{
		isShow = false;
		this.gameObject.SetActive(false);
	}

	/// <summary>
	/// 获取可保存的实例
	/// </summary>
	/// <returns></returns>
	public virtual PlaceSave GetPlaceSave()
	{
		return null;
	}

	/// <summary>
	/// 根据记忆加载的数据重建这个东西
	/// </summary>
	public virtual void RebuildSaveData(PlaceSave data)
	{
	}

	/// <summary>
	/// 获取建造距离，一般是不需要使用的
	/// </summary>
	public virtual float GetBuildDistance()
	{
		// Default build distance of 3 units; subclasses may override it.
		return 3f;
	}
}
