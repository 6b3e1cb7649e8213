/*
 * Shared base for the home and result windows; subclasses override the open, close and
 * language-reset hooks, which are empty here.
 */
using UnityEngine;

/*
 * 首页和结算窗口公用
 */
public class BaseIndex : MonoBehaviour {

	protected Language lastLang;					// 记录上次的语言
	protected bool hasOpen = false;					// 是否已经打开界面
	public bool canClose = true;					// 可以关闭

	public virtual void OpenIndexByInt (int param) {}

	public virtual void OpenIndex () {}

	public virtual void CloseIndex () {}

	public virtual void ResetLangContext () {}

}
