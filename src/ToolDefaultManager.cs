/*
 * Holds four default tool components, hides all of them in Awake, and offers one method per tool
 * that calls its SetStoneEnable.
 */
using UnityEngine;

public class ToolDefaultManager : MonoBehaviour {
	public static ToolDefaultManager instance;
	public ToolDefaultStoneKnife knife;
	public ToolDefaultStoneAx ax;
	public ToolDefaultWadiqi wadiqi;
	public ToolDefaultHigh highTool;

	void Awake () {
		if (instance == null) {
			instance = this;
		}
		// Each reference must be assigned, since Awake uses them directly.
		knife.gameObject.SetActive (false);
		ax.gameObject.SetActive (false);
		wadiqi.gameObject.SetActive (false);
		highTool.gameObject.SetActive (false);
	}

	public void SetKnifeEnable(){
		knife.SetStoneEnable ();
	}

	public void SetAxEnable(){
		ax.SetStoneEnable ();
	}

	public void SetWadiqiEnable(){
		wadiqi.SetStoneEnable ();
	}

	public void SetHighToolEnable(){
		highTool.SetStoneEnable ();
	}
}
