/*
 * Runs the chest panel: one HandWupingItem row per Wuping, listing what the chest in
 * lastStoreYingdi holds. OpenStoreList fills the rows from that chest's storeThings and shows the
 * panel beside the hand list from HandWupingManager. StoreSomeThing and StoreAllThings move items
 * in, while DropLastSelectThing and GetLastSelectThing take the selected one out. Every change
 * updates the chest dictionary, the chest's storeNum, the row count and the count text together.
 * It then reapplies the category filter in lookOne to the changed row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class StoreWupingManager : MonoBehaviour
{

    public static StoreWupingManager instance;

    /// <summary>
    /// The row picked in the chest list; the drop and get buttons act on it.
    /// </summary>
    public HandWupingItem lastSelectItem;

    public GameObject storeWupingList;
    public Transform gridParent;
    public GameObject dropBtn;
    public GameObject getBtn;
    /// <summary>
    /// The chest the panel is showing, or the last one shown; all store and remove calls act on it.
    /// </summary>
    public BaseYingdiWupi lastStoreYingdi;

    /// <summary>
    /// Rows are created on demand and never removed; a row whose Wuping is absent from the current
    /// chest is kept with count 0.
    /// </summary>
    private Dictionary<Wuping, HandWupingItem> storeThingsItems = new Dictionary<Wuping, HandWupingItem>();
    private String prefabName = "Prefab/UI/HandWupingItem";
    //1食物类，2陷阱类，3材料类
    private int lookOne  = 0;
    public GameObject lookShiwuBtn;
    public GameObject lookTrapBtn;
    public GameObject lookOtherBtn;
    public UnityEngine.UI.Text storeNumText;
    /// <summary>
    /// True from OpenStoreList until CloseStoreList.
    /// </summary>
    public bool isDoingStore = false;

    void Awake()
    {
        if(instance == null)
        {
            instance = this;
        }
    }

    /// <summary>
    /// lastStoreYingdi is kept, so reopening the same chest skips the row rebuild in OpenStoreList.
    /// </summary>
    public void CloseStoreList()
    {
        storeWupingList.SetActive(false);
        HandWupingManager.instance.HideHandThingList();
        isDoingStore = false;
    }

    /// <summary>
    /// Clicking the active filter again turns it back to 0. The same value is passed to
    /// HandWupingManager so both lists show the same category.
    /// </summary>
    public void SelectLookOne(int look)
    {
        if (lookOne == look)
        {
            lookOne = 0;
        }
        else
        {
            lookOne = look;
        }
        ListItems(lookOne);
        HandWupingManager.instance.ListItems(lookOne);
    }
    /// <summary>
    /// Dims all three filter buttons, then highlights only the chosen one. Any selection is cleared
    /// and the action buttons hidden, because the selected row may be filtered out. Rows with a
    /// count of 0 or less are not touched here.
    /// </summary>
    public void ListItems(int look)
    {
        lookOne = look;
        lookShiwuBtn.GetComponent<Image>().color = new Color(0.8f, 0.8f, 0.8f, 0.75f);
        lookShiwuBtn.GetComponentInChildren<Text>().color = new Color(1f, 1f, 1f, 0.75f);
        lookTrapBtn.GetComponent<Image>().color = new Color(0.8f, 0.8f, 0.8f, 0.75f);
        lookTrapBtn.GetComponentInChildren<Text>().color = new Color(1f, 1f, 1f, 0.75f);
        lookOtherBtn.GetComponent<Image>().color = new Color(0.8f, 0.8f, 0.8f, 0.75f);
        lookOtherBtn.GetComponentInChildren<Text>().color = new Color(1f, 1f, 1f, 0.75f);
        if (lookOne == 1)
        {
            lookShiwuBtn.GetComponent<Image>().color = new Color(0.16f, 0.25f, 0f, 1f);
            lookShiwuBtn.GetComponentInChildren<Text>().color = new Color(1f, 1f, 1f, 1f);
        }
        else if (lookOne == 2)
        {
            lookTrapBtn.GetComponent<Image>().color = new Color(0.16f, 0.25f, 0f, 1f);
            lookTrapBtn.GetComponentInChildren<Text>().color = new Color(1f, 1f, 1f, 1f);
        }
        else if (lookOne == 3)
        {
            lookOtherBtn.GetComponent<Image>().color = new Color(0.16f, 0.25f, 0f, 1f);
            lookOtherBtn.GetComponentInChildren<Text>().color = new Color(1f, 1f, 1f, 1f);
        }
        HideActionBtn();
        lastSelectItem = null;
        foreach (KeyValuePair<Wuping, HandWupingItem> kv in storeThingsItems)
        {
            kv.Value.ClearSelect();
            if (kv.Value.initNum > 0)
            {
                // 1 shows foodParam or needKill entries, and 2 shows traps. The test for 3 is the
                // reverse of the other two combined, so every positive row falls into exactly one
                // of 1, 2 or 3.
                if (lookOne == 1)
                {
                    if (Constants.foodParam.ContainsKey(kv.Key)|| Constants.needKill.ContainsKey(kv.Key))
                    {
                        kv.Value.gameObject.SetActive(true);
                    }
                    else
                    {
                        kv.Value.gameObject.SetActive(false);
                    }
                }
                else if (lookOne == 2)
                {
                    if (Constants.traps.ContainsKey(kv.Key))
                    {
                        kv.Value.gameObject.SetActive(true);
                    }
                    else
                    {
                        kv.Value.gameObject.SetActive(false);
                    }
                }
                else if (lookOne == 3)
                {
                    if (Constants.traps.ContainsKey(kv.Key)||
                        Constants.foodParam.ContainsKey(kv.Key) || Constants.needKill.ContainsKey(kv.Key))
                    {
                        kv.Value.gameObject.SetActive(false);
                    }
                    else
                    {
                        kv.Value.gameObject.SetActive(true);
                    }
                }
                else
                {
                    kv.Value.gameObject.SetActive(true);
                }
            }
        }
    }

    public void OpenStoreList(BaseYingdiWupi storeYingdi)
    {
        // Does nothing while the player is busy, so the panel cannot open in the middle of another
        // action.
        if (PeoplePlayer.instance.DoingSomething())
        {
            return;
        }
        // Rows are rebuilt only for a different chest, compared by stroeId. Every existing row is
        // zeroed first, so items from the previous chest disappear before this chest's counts are
        // written.
        if (lastStoreYingdi == null || lastStoreYingdi.stroeId != storeYingdi.stroeId)
        {
            foreach (KeyValuePair<Wuping, HandWupingItem> kv in storeThingsItems)
            {
                kv.Value.SetItemValue(kv.Key, 0);
            }
            foreach (KeyValuePair<Wuping, int> kv in storeYingdi.storeThings)
            {
                if (storeThingsItems.ContainsKey(kv.Key))
                {
                    storeThingsItems[kv.Key].SetItemValue(kv.Key, kv.Value);
                }
                else
                {
                    // A new row is parented to the grid with its scale reset to 1, then marked as
                    // a chest row.
                    GameObject hand = PrefabUtil.ProducePrefab(prefabName);
                    hand.transform.SetParent(gridParent);
                    hand.transform.localScale = new Vector3(1f, 1f, 1f);

                    storeThingsItems.Add(kv.Key, hand.GetComponent<HandWupingItem>());
                    storeThingsItems[kv.Key].SetItemValue(kv.Key, kv.Value);
                    storeThingsItems[kv.Key].storeThing = true;
                }
            }
        }
        lastStoreYingdi = storeYingdi;
        storeNumText.text = lastStoreYingdi.GetStoreNumStr();
        // Whatever lookOne was, this call ends with it at 0, so opening always shows the
        // unfiltered list.
        SelectLookOne(0);
        storeWupingList.SetActive(true);
        HandWupingManager.instance.ShowHandThingList(true);
        isDoingStore = true;
    }

    //储存某个东西到箱子中，返回是否存入成功
    public bool StoreSomeThing(Wuping wp)
    {
        // Without an opened chest nothing is stored and false is returned.
        if (lastStoreYingdi == null)
        {
            return false;
        }
        // Each item takes one slot: with storeNum 9 and a max of 10, 9 + 1 is not above 10, so the
        // item is stored. At storeNum 10 the full message is shown instead.
        if (lastStoreYingdi.storeNum + 1 > lastStoreYingdi.GetStoreMax())
        {
            LookTextManager.instance.ShowLookText(LangUtil.GetValue(LangKey.YingdiIsFull));
            return false;
        }
        // Only the chest side changes here; hand counts in HandWupingManager are left to the
        // caller.
        if (lastStoreYingdi.storeThings.ContainsKey(wp))
        {
            lastStoreYingdi.storeThings[wp]++;
        }
        else
        {
            lastStoreYingdi.storeThings.Add(wp, 1);
        }
        if (storeThingsItems.ContainsKey(wp))
        {
            storeThingsItems[wp].SetItemValue(wp, storeThingsItems[wp].initNum + 1);
        }
        else
        {
            GameObject hand = PrefabUtil.ProducePrefab(prefabName);
            hand.transform.SetParent(gridParent);
            hand.transform.localScale = new Vector3(1f, 1f, 1f);
            storeThingsItems.Add(wp, hand.GetComponent<HandWupingItem>());
            storeThingsItems[wp].SetItemValue(wp, 1);
            storeThingsItems[wp].storeThing = true;
        }
        // The category filter is applied to the changed row only; with lookOne 0 its active state
        // is left as it is.
        if (storeThingsItems[wp].initNum > 0)
        {
            if (lookOne == 1)
            {
                if (Constants.foodParam.ContainsKey(wp) || Constants.needKill.ContainsKey(wp))
                {
                    storeThingsItems[wp].gameObject.SetActive(true);
                }
                else
                {
                    storeThingsItems[wp].gameObject.SetActive(false);
                }
            }
            else if (lookOne == 2)
            {
                if (Constants.traps.ContainsKey(wp))
                {
                    storeThingsItems[wp].gameObject.SetActive(true);
                }
                else
                {
                    storeThingsItems[wp].gameObject.SetActive(false);
                }
            }
            else if (lookOne == 3)
            {
                if (Constants.traps.ContainsKey(wp) ||
                    Constants.foodParam.ContainsKey(wp) || Constants.needKill.ContainsKey(wp))
                {
                    storeThingsItems[wp].gameObject.SetActive(false);
                }
                else
                {
                    storeThingsItems[wp].gameObject.SetActive(true);
                }
            }
        }
        lastStoreYingdi.storeNum++;
        storeNumText.text = lastStoreYingdi.GetStoreNumStr();
        lastStoreYingdi.SetStoreObjShow();
        //肉是显示在营地上的,
        if (Constants.homeMeats.Contains(wp))
        {
            lastStoreYingdi.CheckShowHomeMeats();
        }
        return true;
    }

    //存放所有手中东西到箱子中
    public void StoreAllThings(Dictionary<Wuping, int> all)
    {
        foreach (KeyValuePair<Wuping, int> kv in all)
        {
            if (kv.Value > 0)
            {
                //储存的数量是还有空余容量的情况下（在去掉数量为0的时候想减）可以储存
                if (lastStoreYingdi.storeNum < lastStoreYingdi.GetStoreMax())
                {
                    int canStore;
                    if (lastStoreYingdi.storeNum + kv.Value > lastStoreYingdi.GetStoreMax())
                    {
                        // Partial store: with storeNum 8, max 10 and 5 in hand, canStore is 2. The
                        // hand row drops to 3 and wupingNum drops by 2.
                        canStore = lastStoreYingdi.GetStoreMax() - lastStoreYingdi.storeNum;
                    }
                    else
                    {
                        canStore = kv.Value;
                    }
                    // The hand count and wupingNum are lowered before the chest is raised, keeping
                    // the two totals in step.
                    HandWupingManager.instance.wupingNum -= canStore;
                    HandWupingManager.instance.handThingsItems[kv.Key].SetItemValue(kv.Key, kv.Value - canStore);
                    if (lastStoreYingdi.storeThings.ContainsKey(kv.Key))
                    {
                        lastStoreYingdi.storeThings[kv.Key]+= canStore;
                    }
                    else
                    {
                        lastStoreYingdi.storeThings.Add(kv.Key, canStore);
                    }
                    lastStoreYingdi.storeNum+= canStore;
                    //显示物品
                    if (storeThingsItems.ContainsKey(kv.Key))
                    {
                        storeThingsItems[kv.Key].SetItemValue(kv.Key, storeThingsItems[kv.Key].initNum + canStore);
                    }
                    else
                    {
                        GameObject hand = PrefabUtil.ProducePrefab(prefabName);
                        hand.transform.SetParent(gridParent);
                        hand.transform.localScale = new Vector3(1f, 1f, 1f);
                        storeThingsItems.Add(kv.Key, hand.GetComponent<HandWupingItem>());
                        storeThingsItems[kv.Key].SetItemValue(kv.Key, canStore);
                        storeThingsItems[kv.Key].storeThing = true;
                    }
                    //显示物品
                    if (storeThingsItems[kv.Key].initNum > 0)
                    {
                        if (lookOne == 1)
                        {
                            if (Constants.foodParam.ContainsKey(kv.Key) || Constants.needKill.ContainsKey(kv.Key))
                            {
                                storeThingsItems[kv.Key].gameObject.SetActive(true);
                            }
                            else
                            {
                                storeThingsItems[kv.Key].gameObject.SetActive(false);
                            }
                        }
                        else if (lookOne == 2)
                        {
                            if (Constants.traps.ContainsKey(kv.Key))
                            {
                                storeThingsItems[kv.Key].gameObject.SetActive(true);
                            }
                            else
                            {
                                storeThingsItems[kv.Key].gameObject.SetActive(false);
                            }
                        }
                        else if (lookOne == 3)
                        {
                            if (Constants.traps.ContainsKey(kv.Key) ||
                                Constants.foodParam.ContainsKey(kv.Key) || Constants.needKill.ContainsKey(kv.Key))
                            {
                                storeThingsItems[kv.Key].gameObject.SetActive(false);
                            }
                            else
                            {
                                storeThingsItems[kv.Key].gameObject.SetActive(true);
                            }
                        }
                    }
                    //容量不够
                    if (canStore != kv.Value)
                    {
                        LookTextManager.instance.ShowLookText(LangUtil.GetValue(LangKey.YingdiIsFull));
                        break;
                    }
                }
                else
                {
                    //If the warehouse is full, stop adding it.
                    LookTextManager.instance.ShowLookText(LangUtil.GetValue(LangKey.YingdiIsFull));
                    // Reached when the chest was already full before this entry; the count text,
                    // chest object and meat display are refreshed before returning.
                    storeNumText.text = lastStoreYingdi.GetStoreNumStr();
                    lastStoreYingdi.SetStoreObjShow();
                    lastStoreYingdi.CheckShowHomeMeats();
                    return;
                }
            }
        }
        // Unlike StoreSomeThing, this refreshes the meat display whatever items were moved.
        storeNumText.text = lastStoreYingdi.GetStoreNumStr();
        lastStoreYingdi.SetStoreObjShow();
        lastStoreYingdi.CheckShowHomeMeats();
    }

    /// <summary>
    /// Takes num items of wp out of the current chest; a num of 0 leaves everything unchanged.
    /// </summary>
    private void RemoveStoreThing(Wuping wp,int num)
    {
        if (num == 0)
        {
            return;
        }
        if (lastStoreYingdi == null)
        {
            return;
        }
        if (lastStoreYingdi.storeThings.ContainsKey(wp))
        {
            int count;
            // The count is reduced without clamping, and the key stays in storeThings even at 0.
            lastStoreYingdi.storeThings.TryGetValue(wp,out count);
            lastStoreYingdi.storeThings[wp]= count - num;
            storeThingsItems[wp].SetItemValue(wp, count - num);
            // The chest's stored-object display is hidden once this item's count reaches 0 or
            // below.
            if (count - num <= 0)
            {
                lastStoreYingdi.SetStoreObjHidden();
            }
        }
        //显示物品
        if (storeThingsItems[wp].initNum > 0)
        {
            if (lookOne == 1)
            {
                if (Constants.foodParam.ContainsKey(wp) || Constants.needKill.ContainsKey(wp))
                {
                    storeThingsItems[wp].gameObject.SetActive(true);
                }
                else
                {
                    storeThingsItems[wp].gameObject.SetActive(false);
                }
            }
            else if (lookOne == 2)
            {
                if (Constants.traps.ContainsKey(wp))
                {
                    storeThingsItems[wp].gameObject.SetActive(true);
                }
                else
                {
                    storeThingsItems[wp].gameObject.SetActive(false);
                }
            }
            else if (lookOne == 3)
            {
                if (Constants.traps.ContainsKey(wp) ||
                    Constants.foodParam.ContainsKey(wp) || Constants.needKill.ContainsKey(wp))
                {
                    storeThingsItems[wp].gameObject.SetActive(false);
                }
                else
                {
                    storeThingsItems[wp].gameObject.SetActive(true);
                }
            }
        }
        // The chest total drops by num, keeping storeNum equal to the sum of the counts removed
        // and added.
        lastStoreYingdi.storeNum-= num;
        storeNumText.text = lastStoreYingdi.GetStoreNumStr();
        //肉是显示在营地上的,
        if (Constants.homeMeats.Contains(wp))
        {
            lastStoreYingdi.CheckShowHomeMeats();
        }
    }


    /// <summary>
    /// Takes one of the selected item out of the chest, then has BuildManager recount that material
    /// so build costs reflect the new chest contents. When the row's count hits 0 the selection and
    /// buttons are cleared.
    /// </summary>
    public void DropLastSelectThing()
    {
        if (lastSelectItem != null)
        {
            RemoveStoreThing(lastSelectItem.itemWp,1);
            BuildManager.instance.ReCountCailiaoBySingle(lastSelectItem.itemWp);
            if (lastSelectItem.initNum <= 0)
            {
                lastSelectItem.ClearSelect();
                lastSelectItem = null;
                HideActionBtn();
            }
        }
    }

    /// <summary>
    /// Moves one item from the chest to the hand.
    /// </summary>
    public void GetLastSelectThing()
    {
        if (lastSelectItem != null)
        {
            // CheckPackIsFull returning true means the pack is full, so the item is taken only
            // when it returns false.
            if (!HandWupingManager.instance.CheckPackIsFull(1))
            {
                // The item is added to the hand before DropLastSelectThing runs, because that call
                // can set lastSelectItem to null.
                HandWupingManager.instance.PlayAddThingSound(lastSelectItem.itemWp);
                HandWupingManager.instance.AddHandThing(lastSelectItem.itemWp,1);
                DropLastSelectThing();
            }
            else
            {
                //包裹满了
                LookImageManager.instance.ShowLookImage(ImageMsg.PackageFull);
            }
        }
    }

    public void HideActionBtn()
    {
        dropBtn.SetActive(false);
        getBtn.SetActive(false);
    }
    /// <summary>
    /// The get button is always shown. The drop button appears only when gameLevel is above 0 and
    /// the item is not SeaStar.
    /// </summary>
    public void ShowActionBtn(Wuping wp)
    {
        if (GameData.gameLevel > 0)
        {
            if (!Wuping.SeaStar.Equals(wp))
            {
                dropBtn.SetActive(true);
            }
            else
            {
                dropBtn.SetActive(false);
            }
        }
        else
        {
            dropBtn.SetActive(false);
        }
        getBtn.SetActive(true);
    }
}
