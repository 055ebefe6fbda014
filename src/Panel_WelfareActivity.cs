/*
 * Shows the welfare activity panel: a toggle per gift pack on the left and the selected pack's
 * page on the right. OnAwake caches the named widgets and calls Init, which creates one toggle and
 * one cloned grid per pack in GiftPackManager.giftPackList and files both under a text key in
 * mTogList. A toggle's ShowGiftPack method checks that the pack is still open, sets
 * GiftPackManager.curGiftPack, fills the rows, picks a footer with EnableBtm and stores the
 * matching RefreshGift name. OnInvalidate later calls that method by name, so server replies
 * redraw only the visible page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using DataProperty;
using Share;

/// <summary>
/// The first-recharge pack uses page1 with model previews. All other packs share pageOther, with a
/// grid per pack and one of five footer layouts.
/// </summary>
public class Panel_WelfareActivity : IPanel
{
    /// <summary>
    /// Widgets found by UI.GetUIElement and looked up by name below; a name that is missing throws
    /// KeyNotFoundException at lookup.
    /// </summary>
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;
    private Dictionary<string, UITexture> mTexture;
    /// <summary>
    /// Key of the pack that DoOpen selects on the next opening; it is consumed after one use.
    /// </summary>
    public string TargetName;

    /// <summary>
    /// Parent of the left-hand toggles; its parent holds the panel whose depth OnSetDepth raises.
    /// </summary>
    private Transform gridLeft;
    /// <summary>
    /// Footer under pageOther. Its children named "1" to "5" are alternative layouts, and EnableBtm
    /// keeps one of them active at a time.
    /// </summary>
    private Transform bottom;
    /// <summary>
    /// Info popup that OnClickInfo opens and the mask closes.
    /// </summary>
    private Transform detail;
    private Transform page1;
    private Transform pageOther;

    /// <summary>
    /// Name of the RefreshGift method that OnInvalidate calls. Each ShowGiftPack sets it for its
    /// own pack, so renaming a RefreshGift method means changing these strings too.
    /// </summary>
    private string invalidateName;
    /// <summary>
    /// Toggle components in creation order; SetInvalidateFunc picks the first one that still
    /// exists.
    /// </summary>
    private List<UIToggle> togList = new List<UIToggle>();
    /// <summary>
    /// Toggle of the page last shown; several ShowGiftPack methods read their pack's grid through
    /// it.
    /// </summary>
    private UIToggle curTog;

    /// <summary>
    /// Toggle items keyed by pack name. The keys must match GiftPackManager.GetGiftByName, since
    /// the UpdatePack, Refresh and SwitchGrid methods use the same strings with both.
    /// </summary>
    private Dictionary<string, ListItem_WelfareActivityTog> mTogList = new Dictionary<string, ListItem_WelfareActivityTog>();

    /// <summary>
    /// Preview models on page1, created by CreateObj under mainModel and mainModelPc and destroyed
    /// by most other pages when they open.
    /// </summary>
    GameObject petObj;
    GameObject charObj;
    Transform mainModel;
    Transform mainModelPc;

    /// <summary>
    /// Equipment ID array for the character preview; ShowGiftPack1 replaces it with the player's
    /// current set and overwrites slots 3 and 8.
    /// </summary>
    int[] infoId = new int[11];

    UIScrollView mScroll;

    /// <summary>
    /// CheckPackOpen sets this when a toggle's visibility had to flip. Each ShowGiftPack clears it
    /// and runs its UpdatePack; if it is set afterwards, the method calls Reset instead of drawing,
    /// because the set of open packs has changed.
    /// </summary>
    bool mNeedReset = false;

    /// <summary>
    /// Order matters here. Widgets and transforms are found before the Hold calls move them. Init
    /// needs GiftPackManager.giftPackList to be filled already, since it creates one toggle per
    /// pack it finds there.
    /// </summary>
    protected override void OnAwake()
    {
        UI.AddPanel(this);
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        mTexture = UI.GetUIElement<UITexture>(transform);
        page1 = transform.Find("Page1");
        pageOther = transform.Find("PageOther");
        mScroll = transform.Find("ScrollView1").GetComponent<UIScrollView>();
        gridLeft = transform.Find("ScrollView1/grid");
        bottom = pageOther.Find("btmbg");
        detail = transform.Find("DetailPanel");
        // The info popup starts hidden until OnClickInfo opens it.
        detail.gameObject.SetActive(false);
        // The handlers on Gift2Pay and Gift4Get are only defaults. ShowGiftPack8 and ShowGiftPack9
        // point those buttons at their own claim-all handlers, and ShowGiftPack2 and ShowGiftPack4
        // set the originals back.
        UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnClickClose;
        UIEventListener.Get(mSprites["Gift1Pay"].gameObject).onClick = OnClickGift1Pay;
        UIEventListener.Get(mSprites["Gift2Pay"].gameObject).onClick = OnClickGift2Pay;
        UIEventListener.Get(mTexture["Gift2Bg"].gameObject).onClick = OnClickGift2Pay;
        UIEventListener.Get(mSprites["Gift4Get"].gameObject).onClick = OnClickGift4Get;
        UIEventListener.Get(mSprites["Info"].gameObject).onClick = OnClickInfo;
        UIEventListener.Get(mSprites["Mask"].gameObject).onClick = OnClickMask;
        // Where the prefab held the widgets of one page: the first page's button on Page1, the others'
        // under the layout of btmbg that EnableBtm shows with their page, each button's label on it.
        Hold(page1, mSprites["Gift1Pay"]);
        Hold(bottom.Find("1"), mSprites["Gift2Pay"], mTexture["Gift2Bg"], mLabels["Text1"], mLabels["Text2"]);
        Hold(bottom.Find("2"), mSprites["Info"], mLabels["Text21"], mLabels["Text22"]);
        Hold(bottom.Find("3"), mSprites["Gift4Get"], mLabels["Text3"]);
        Hold(bottom.Find("4"), mLabels["Text4"]);
        Hold(bottom.Find("5"), mLabels["Text51"], mLabels["Text52"]);
        Hold(mSprites["Gift1Pay"].transform, mLabels["Gift1Pay"]);
        Hold(mSprites["Gift2Pay"].transform, mLabels["Gift2Pay"]);
        mainModel = transform.Find("Page1/MainModel");
        mainModelPc = transform.Find("Page1/MainModelPC");

        Init();

        // The growth fund banner texture is loaded here and given to the footer "1" texture, which
        // ShowGiftPack2 shows only while the fund is unpaid.
        Texture2D gift2 = Singleton<ResManager>.inst.ResLoad("UI/Texture/Banner/show_02", typeof(Texture2D)) as Texture2D;
        bottom.Find("1/Texture_Gift2Bg").GetComponent<UITexture>().mainTexture = gift2;
        UIAdapterUtil.SetParticleEffectAdapter(transform.Find("Page1/eff_shouchong_kuang").gameObject);
    }

    /// <summary>
    /// Assigning transform.parent keeps each widget's world position, so only the hierarchy
    /// changes. Activating or hiding the new parent then shows or hides the widget with it.
    /// </summary>
    static void Hold(Transform parent, params UIWidget[] widgets)
    {
        foreach (UIWidget w in widgets) w.transform.parent = parent;
    }

    protected override void OnUpdate()
    {

    }

    public void UpdateItemList()
    {
        UpdatePack1();
        UpdatePack2();
        UpdatePack3();
        UpdatePack4();
        UpdatePack5();
        UpdatePack6();
        UpdatePack7();
        UpdatePack8();
        UpdatePack9();
        UpdatePack10();
        UpdatePack11();
        // Lays the toggles out again after the visibility pass above. The first-recharge toggle is
        // hidden once it is claimed, and every other pack goes through CheckPackOpen.
        gridLeft.GetComponent<UIGrid>().Reposition();
    }


    /// <summary>
    /// Refreshes the pack, then compares its window with the toggle's current state. A pack with an
    /// empty StartTime or EndTime always counts as open. mNeedReset is raised when visibility must
    /// flip: an active toggle whose window ended, or a hidden toggle whose window started. Example:
    /// toggle active, window closed, so mNeedReset becomes true, toggle and grid hide, and false is
    /// returned.
    /// </summary>
    bool CheckPackOpen(GiftPack gift, ListItem_WelfareActivityTog item)
    {
        gift.Refresh();
        if (!string.IsNullOrEmpty(gift.StartTime) && !string.IsNullOrEmpty(gift.EndTime))
        {
            // CheckDisable refreshes the pack again before comparing.
            bool disable = GiftPackManager.CheckDisable(gift);

            if (item.gameObject.activeSelf && disable == true)
            {
                mNeedReset = true;
            }
            else if (!item.gameObject.activeSelf && !disable)
            {
                mNeedReset = true;
            }
            if (disable)
            {
                item.Grid.gameObject.SetActive(false);
                item.gameObject.SetActive(false);
                // Clears the checkmark so a toggle hidden while selected does not look selected
                // when it reappears.
                item.GetComponent<UIToggle>().transform.Find("Checkmark").GetComponent<UISprite>().alpha = 0;
                return false;
            }
            else
            {
                item.Grid.gameObject.SetActive(true);
                item.gameObject.SetActive(true);
                return true;
            }

        }
        return true;
    }
    /// <summary>
    /// This method only hides: once State is 2 the toggle and its grid go away, and nothing here
    /// shows them again or touches mNeedReset.
    /// </summary>
    void UpdatePack1()
    {
        GiftPack1 gift = GiftPackManager.GetGiftByName("FirReward") as GiftPack1;
        if (gift.State == 2)
        {
            mTogList["FirReward"].Grid.gameObject.SetActive(false);
            mTogList["FirReward"].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// This and the following UpdatePack methods pair the manager's pack with the toggle under the
    /// same key and return whether that pack is open.
    /// </summary>
    bool UpdatePack2()
    {
        string name = "GrowthFund";
        GiftPack2 gift = GiftPackManager.GetGiftByName(name) as GiftPack2;
        return CheckPackOpen(gift, mTogList[name]);
    }
    bool UpdatePack3()
    {
        string name = "SantoFund";
        GiftPack3 gift = GiftPackManager.GetGiftByName(name) as GiftPack3;
        return CheckPackOpen(gift, mTogList[name]);
    }
    
    bool UpdatePack4()
    {
        string name = "AccumulateReward";
        GiftPack4 gift = GiftPackManager.GetGiftByName(name) as GiftPack4;
        return CheckPackOpen(gift, mTogList[name]);
    }
    bool UpdatePack5()
    {
        string name = "DailyReward";
        GiftPack5 gift = GiftPackManager.GetGiftByName(name) as GiftPack5;
        return CheckPackOpen(gift, mTogList[name]);
    }
    bool UpdatePack6()
    {
        string name = "DailyCost";
        GiftPack6 gift = GiftPackManager.GetGiftByName(name) as GiftPack6;

        return CheckPackOpen(gift, mTogList[name]);
    }
    bool UpdatePack7()
    {
        string name = "Permanent";
        GiftPack7 gift = GiftPackManager.GetGiftByName(name) as GiftPack7;
        return CheckPackOpen(gift, mTogList[name]);
    }
    bool UpdatePack8()
    {
        string name = "DailyCostDiamond";
        GiftPack8 gift = GiftPackManager.GetGiftByName(name) as GiftPack8;
        return CheckPackOpen(gift, mTogList[name]);
    }
    bool UpdatePack9()
    {
        string name = "AccumulateDiamond";
        GiftPack9 gift = GiftPackManager.GetGiftByName(name) as GiftPack9;
        return CheckPackOpen(gift, mTogList[name]);
    }
    bool UpdatePack10()
    {
        string name = "Privilege";
        GiftPack10 gift = GiftPackManager.GetGiftByName(name) as GiftPack10;
        return CheckPackOpen(gift, mTogList[name]);
    }
    bool UpdatePack11()
    {
        string name = "Continous";
        GiftPack11 gift = GiftPackManager.GetGiftByName(name) as GiftPack11;
        return CheckPackOpen(gift, mTogList[name]);
    }

    /// <summary>
    /// For each pack it creates a toggle under gridLeft, clones the "grid" object under ScrollView2
    /// at height 100, and picks the Show method, grid name and key by pack ID. tog.Init binds pack,
    /// delegate, grid and key, and each toggle is added to togList and mTogList. Dictionary.Add
    /// throws on a repeated key, so each ID must map to a distinct key.
    /// </summary>
    void Init()
    {

        togList.Clear();

        Transform scroll = transform.Find("PageOther/ScrollView2");
        // The template grid is cloned for each pack rather than used directly, so each pack keeps
        // its own rows between visits.
        GameObject prefab = scroll.FindChild("grid").gameObject;

        int i = 0;
        foreach (GiftPack gp in GiftPackManager.giftPackList)
        {
            ListItem_WelfareActivityTog tog = UI.CreateListItem<ListItem_WelfareActivityTog>(gridLeft, Vector3.zero);

            // Starts empty; an ID the switch does not list keeps this empty delegate.
            EventDelegate du = new EventDelegate();
            GameObject obj = Instantiate(prefab) as GameObject;
            UIGrid grid = obj.GetComponent<UIGrid>();
            grid.transform.parent = scroll;
            grid.transform.localPosition = new Vector3(0, 100, 0);

            if (tog == null)
            {
                Debug.Log("tog is null ");
            }
            else if (gp == null)
            {

                Debug.Log("gp is null " + i);
            }
            i++;
            tog.name = gp.ID.ToString();

            string key = string.Empty;
            // Grid names follow the GiftPack class numbers, not the IDs: ID 4 opens ShowGiftPack11
            // with grid "gift11", ID 10 opens ShowGiftPack7 with "gift7", and ID 11 opens
            // ShowGiftPack10.
            switch (gp.ID)
            {

                case 1:
                    du = new EventDelegate(ShowGiftPack1);
                    grid.gameObject.name = "gift1";
                    key = "FirReward";
                    break;
                case 2:
                    du = new EventDelegate(ShowGiftPack2);
                    grid.gameObject.name = "gift2";
                    key = "GrowthFund";
                    break;
                case 3:
                    du = new EventDelegate(ShowGiftPack3);

                    grid.gameObject.name = "gift3";
                    key = "SantoFund";
                    break;
                case 5:
                    du = new EventDelegate(ShowGiftPack4);
                    grid.gameObject.name = "gift4";
                    key = "AccumulateReward";
                    break;
                case 6:
                    du = new EventDelegate(ShowGiftPack5);
                    grid.gameObject.name = "gift5";
                    key = "DailyReward";
                    break;
                case 7:
                    du = new EventDelegate(ShowGiftPack6);
                    grid.gameObject.name = "gift6";
                    key = "DailyCost";
                    break;
                case 8:
                    du = new EventDelegate(ShowGiftPack8);
                    grid.gameObject.name = "gift8";
                    key = "DailyCostDiamond";
                    break;
                case 9:
                    du = new EventDelegate(ShowGiftPack9);
                    grid.gameObject.name = "gift9";
                    key = "AccumulateDiamond";
                    break;
                case 10:
                    du = new EventDelegate(ShowGiftPack7);
                    grid.gameObject.name = "gift7";
                    key = "Permanent";
                    break;
                case 11:
                    du = new EventDelegate(ShowGiftPack10);
                    grid.gameObject.name = "gift10";
                    key = "Privilege";
                    break;
                case 4:
                    du = new EventDelegate(ShowGiftPack11);
                    grid.gameObject.name = "gift11";
                    key = "Continous";
                    break;
            }


            tog.Init(gp, du, grid, key);
            togList.Add(tog.GetComponent<UIToggle>());
            mTogList.Add(key, tog);
        }

        gridLeft.GetComponent<UIGrid>().Reposition();

        // Runs after every toggle exists, because it selects the first one.
        SetInvalidateFunc();
    }

    /// <summary>
    /// Walks togList in creation order and stops at the first toggle that still exists, which the
    /// bool conversion of a Unity object tests. It makes that toggle's pack current, picks the
    /// RefreshGift name for its type and switches the toggle on. GiftPack11 has no branch here, so
    /// for it invalidateName keeps its previous value.
    /// </summary>
    void SetInvalidateFunc()
    {
        foreach (UIToggle item in togList)
        {
            if ((bool)item)
            {
                GiftPackManager.curGiftPack = item.GetComponent<ListItem_WelfareActivityTog>().myPack;
                if (GiftPackManager.curGiftPack.GetType() == typeof(GiftPack1))
                {
                    invalidateName = "RefreshGift1";
                }
                else if (GiftPackManager.curGiftPack.GetType() == typeof(GiftPack2))
                {
                    invalidateName = "RefreshGift2";
                }
                else if (GiftPackManager.curGiftPack.GetType() == typeof(GiftPack3))
                {
                    invalidateName = "RefreshGift3";
                }
                else if (GiftPackManager.curGiftPack.GetType() == typeof(GiftPack4))
                {
                    invalidateName = "RefreshGift4";
                }
                else if (GiftPackManager.curGiftPack.GetType() == typeof(GiftPack5))
                {
                    invalidateName = "RefreshGift5";
                }
                else if (GiftPackManager.curGiftPack.GetType() == typeof(GiftPack6))
                {
                    invalidateName = "RefreshGift6";
                }
                else if (GiftPackManager.curGiftPack.GetType() == typeof(GiftPack7))
                {
                    invalidateName = "RefreshGift7";
                }
                else if (GiftPackManager.curGiftPack.GetType() == typeof(GiftPack8))
                {
                    invalidateName = "RefreshGift8";
                }
                else if (GiftPackManager.curGiftPack.GetType() == typeof(GiftPack9))
                {
                    invalidateName = "RefreshGift9";
                }
                else if (GiftPackManager.curGiftPack.GetType() == typeof(GiftPack10))
                {
                    invalidateName = "RefreshGift10";
                }

                item.value = true;
                break;
            }
        }
    }

    /// <summary>
    /// Toggle change handler for the first-recharge page. It acts only when the toggle's value is
    /// true, so switching the toggle off draws nothing.
    /// </summary>
    public void ShowGiftPack1()
    {
        if (UIToggle.current.value)
        {
            UpdatePack1();
            curTog = UIToggle.current;

            page1.gameObject.SetActive(true);
            pageOther.gameObject.SetActive(false);

            GiftPack1 gp = UIToggle.current.GetComponent<ListItem_WelfareActivityTog>().myPack as GiftPack1;

            GiftPackManager.curGiftPack = gp;

            infoId = PLAYER.GetCharacterEquipInfo();
            
            // A reward ID containing "JOB" gets the player's job item ID padded to two digits, so
            // 3 becomes "03" and 12 stays "12". The replacement is written into the pack's reward
            // entry, so later visits find no "JOB" and take the else branch with the same
            // resulting ID.
            if (gp.rewardList[0].ID.Contains("JOB"))
            {
                string myJobItemId = string.Empty;
                int id = PLAYER.CurrentActor.jobData.GetInt("JobItemId");
                if (id < 10)
                    myJobItemId = "0" + id;
                else
                    myJobItemId = id.ToString();
                gp.rewardList[0].ID = gp.rewardList[0].ID.Replace("JOB", myJobItemId);

                // The character preview built in CreateObj receives the parsed reward ID in slot 3
                // and 0 in slot 8.
                infoId[3] = int.Parse(gp.rewardList[0].ID);
                infoId[8] = 0;
            }
            else
            {
                infoId[3] = int.Parse(gp.rewardList[0].ID);
                infoId[8] = 0;
            }

            // InitReward builds items only while the grid is empty, so its loop runs only on the
            // first visit.
            InitReward(gp.rewardList, transform.Find("Page1/Sprite_Gift1Grid").transform);
            RefreshGift1();
            invalidateName = "RefreshGift1";

            // Preview models are rebuilt on every visit, and CreateObj destroys the previous ones
            // first.
            CreateObj();

            SwitchGrid("FirReward");
        }
    }

    /// <summary>
    /// Draws the same page as the parameterless overload, without the value check, UpdatePack1 or
    /// curTog. It still reads UIToggle.current, so it must run inside a toggle event.
    /// </summary>
    public void ShowGiftPack1(GameObject obj)
    {
        {
            
            page1.gameObject.SetActive(true);
            pageOther.gameObject.SetActive(false);
            
            GiftPack1 gp = UIToggle.current.GetComponent<ListItem_WelfareActivityTog>().myPack as GiftPack1;
            
            GiftPackManager.curGiftPack = gp;


            infoId = PLAYER.GetCharacterEquipInfo();
            
            if (gp.rewardList[0].ID.Contains("JOB"))
            {
                string myJobItemId = string.Empty;
                int id = PLAYER.CurrentActor.jobData.GetInt("JobItemId");
                if (id < 10)
                    myJobItemId = "0" + id;
                else
                    myJobItemId = id.ToString();
                gp.rewardList[0].ID = gp.rewardList[0].ID.Replace("JOB", myJobItemId);

                infoId[3] = int.Parse(gp.rewardList[0].ID);
                infoId[8] = 0;
            }
            else
            {
                infoId[3] = int.Parse(gp.rewardList[0].ID);
                infoId[8] = 0;
            }
            InitReward(gp.rewardList, transform.Find("Page1/Sprite_Gift1Grid").transform);
            RefreshGift1();
            invalidateName = "RefreshGift1";
            
            CreateObj();

            SwitchGrid("FirReward");
        }
    }

    /// <summary>
    /// Activates only the grid whose key equals select and hides every other grid; an unknown key
    /// hides them all. With useTog the matching toggle is also switched on, which is how Reset and
    /// DoOpen select a page from code.
    /// </summary>
    void SwitchGrid(string select, bool useTog = false)
    {
        foreach (string key in mTogList.Keys)
        {

            UIGrid grid = mTogList[key].Grid;

            if (key == select)
            {
                if (useTog)
                {
                    mTogList[key].Tog.value = true;
                }
                grid.gameObject.SetActive(true);
            }
            else
            {
                grid.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Replaces both preview models. The old ones are destroyed immediately so two never overlap,
    /// then a fixed pet and the player's character built from infoId are created.
    /// </summary>
    void CreateObj()
    {
        UnityEngine.Object.DestroyImmediate(petObj);
        UnityEngine.Object.DestroyImmediate(charObj);
        // In its parent's space the pet is lowered by 68 units and scaled by 280; the character
        // below is scaled by 240 and turned 5 degrees about Y.
        petObj = ZooUtil.MakePreviewPet("40021108", mainModel, true, true);
        petObj.transform.localPosition = Vector3.up * -68f;
        petObj.transform.localScale = Vector3.one * 280f;
        petObj.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));

        charObj = ZooUtil.MakePreviewCharacter(PLAYER.CurrentActorInfo.jobID, infoId, mainModelPc, true);
        charObj.transform.localScale = Vector3.one * 240f;
        charObj.transform.localRotation = Quaternion.Euler(new Vector3(0f, 5f, 0f));
    }

    IEnumerator PlayPreviewAnim()
    {
        yield return new WaitForSeconds(0.1f);
        Actor actor = charObj.transform.GetComponent<Actor>();
        actor.PlayAnim("astd", false);
    }

    /// <summary>
    /// Redraws the first-recharge button by State: 0 shows the pay text, 1 shows the claim text,
    /// and any other value hides the button and calls Reset, so a claimed pack hands over to the
    /// first open pack. It does nothing while another pack type is current.
    /// </summary>
    void RefreshGift1()
    {
        if (GiftPackManager.curGiftPack.GetType() != typeof(GiftPack1))
            return;

        GiftPack1 gp = (GiftPack1)GiftPackManager.curGiftPack;

        if (gp.State == 0)
        {
            mSprites["Gift1Pay"].gameObject.SetActive(true);
            mLabels["Gift1Pay"].text = TEXT.LABEL("PayImmed");
        }
        else if (gp.State == 1)
        {
            mSprites["Gift1Pay"].gameObject.SetActive(true);
            mLabels["Gift1Pay"].text = TEXT.LABEL("GetGiftPackReward");
        }
        else
        {
            mSprites["Gift1Pay"].gameObject.SetActive(false);
            Reset();
        }
    }

    /// <summary>
    /// Recomputes which packs are open, then selects the first open one. FindFirOpen returns null
    /// when no grid is active, so at least one pack must be open here.
    /// </summary>
    void Reset()
    {
        UpdateItemList();
        ListItem_WelfareActivityTog tog = FindFirOpen();
        SwitchGrid(tog.Key, true);
    }


    /// <summary>
    /// Builds reward items only while the grid has no children. An ID below 1000 takes Init(id,
    /// count). An ID strictly between 40000000 and 50000000 is a Pet row, whose count defaults to 1
    /// when it is empty or "0". Any other ID is a Card row. Example: 500 takes the first branch,
    /// 45000000 the pet branch and 50000000 the card branch.
    /// </summary>
    void InitReward(List<PLAYER.RewardInfo> rewardList, Transform grid)
    {
        if (grid.childCount > 0) return;

        for (int i = 0; i < rewardList.Count; i++ )
        {
            ListItem_ItemNew item = UI.CreateListItem<ListItem_ItemNew>(grid, Vector3.zero);

            // Only the first item gets inPackage true, and only when invalidateName already reads
            // RefreshGift1 at the time of this call.
            if ("RefreshGift1" == invalidateName && i == 0)
            {
                item.inPackage = true;
            }
            else
            {
                item.inPackage = false;
            }

            int id = 0;
            item.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
            if (rewardList[i].ID.Contains("JOB"))
            {
                string myJobItemId = string.Empty;
                int myid = PLAYER.CurrentActor.jobData.GetInt("JobItemId");
                if (myid < 10)
                    myJobItemId = "0" + myid;
                else
                    myJobItemId = myid.ToString();
                rewardList[i].ID = rewardList[i].ID.Replace("JOB", myJobItemId);
            }

            // int.Parse throws a FormatException if the ID still holds non-digits after the
            // substitution.
            id = int.Parse(rewardList[i].ID);

            if (id < 1000)
            {
                item.Init(id, ZALVEROUtil.ToInt(rewardList[i].Num), true);
            }
            else if (id > 40000000 && id < 50000000)
            {
                Data data = DataListManager.inst.GetData("Pet", id);

                PetInfo pet = new PetInfo(data);

                item.Init(pet, 0);
                if (rewardList[i].Num == "0" || string.IsNullOrEmpty(rewardList[i].Num))
                {
                    rewardList[i].Num = "1";
                }
                item.SetCount(ZALVEROUtil.ToInt(rewardList[i].Num));
            }
            else
            {
                Data data = DataListManager.inst.GetData("Card", id);

                CardInfo card = new CardInfo(data);

                item.Init(card, false, false, true);
                item.SetCount(ZALVEROUtil.ToInt(rewardList[i].Num));
            }
        }

        grid.GetComponent<UIGrid>().Reposition();
    }
    
    
    /// <summary>
    /// Growth fund page. When paid, row 0 is a header item, tier i sits at child i + 1, and
    /// children beyond giftList.Count are hidden; with 6 children and 3 tiers, children 0 to 3 are
    /// drawn and 4 and 5 hidden. When unpaid, the banner shows and the rows are left as they are.
    /// Either way the footer is refreshed and the list scrolls near the first unclaimed tier.
    /// </summary>
    public void ShowGiftPack2()
    {
        if (UIToggle.current.value)
        {
            // Cleared before UpdatePack2, so only a change found by this call triggers the Reset.
            mNeedReset = false;
            UpdatePack2();

            if (mNeedReset)
            {
                Reset();
                return;
            }

            mNeedReset = false;

            curTog = UIToggle.current;
            // The page1 preview models are removed when leaving that page; both are destroyed
            // together, since CreateObj always creates both.
            if (petObj != null)
            {
                UnityEngine.Object.DestroyImmediate(petObj);
                UnityEngine.Object.DestroyImmediate(charObj);
            }

            page1.gameObject.SetActive(false);
            pageOther.gameObject.SetActive(true);

            // Footer "1" holds this pack's pay button, banner and two text lines.
            EnableBtm("1");

            UIGrid grid = UIToggle.current.GetComponent<ListItem_WelfareActivityTog>().Grid;
            GiftPack2 gp = UIToggle.current.GetComponent<ListItem_WelfareActivityTog>().myPack as GiftPack2;

            GiftPackManager.curGiftPack = gp;

            // Existing children are reused and only rows the grid lacks are created, so repeated
            // visits do not duplicate rows.
            if (gp.IsPay)
            {
                bottom.Find("1/Texture_Gift2Bg").gameObject.SetActive(false);

                ListItem_WelfareActivity tmp = null;
                if (grid.transform.childCount > 0)
                {
                    tmp = grid.transform.GetChild(0).GetComponent<ListItem_WelfareActivity>();
                }
                else
                {

                    tmp = UI.CreateListItem<ListItem_WelfareActivity>(grid.transform, Vector3.zero);
                }
                // gp.IsPay is true inside this branch, so the header always receives 1.
                tmp.InitGift2(null, gp.IsPay ? 1 : 0);
                // count is taken after the header exists, so tier rows are created only for
                // indices at or past the existing children.
                int count = grid.transform.childCount;
                for (int i = 0; i < gp.giftList.Count; i++)
                {
                    DataProperty.Data data = gp.giftList[i];
                    int index = i + 1;
                    ListItem_WelfareActivity item = null;
                    if (index < count)
                    {
                        item = grid.transform.GetChild(index).GetComponent<ListItem_WelfareActivity>();
                    }
                    else
                    {

                        item = UI.CreateListItem<ListItem_WelfareActivity>(grid.transform, Vector3.zero);
                    }
                    item.gameObject.SetActive(true);
                    item.InitGift2(data, gp.stateList[i]);
                }
                for (int i = gp.giftList.Count + 1; i < count; i++)
                {
                    grid.transform.GetChild(i).gameObject.SetActive(false);
                }
                grid.Reposition();
            }
            else
            {
                bottom.Find("1/Texture_Gift2Bg").gameObject.SetActive(true);
            }

            UpdateBottomGift2(gp);
            invalidateName = "RefreshGift2";

            // Scrolls to one row above the first unclaimed tier: GetUIIdx 3 gives row 2, and 0
            // gives -1, which is clamped to 0.
            int idx = Mathf.Clamp(gp.GetUIIdx() - 1, 0, int.MaxValue);
            StartCoroutine(DoSVPos(idx, grid));
            mLabels["Gift2Pay"].text = TEXT.LABEL("buy");

            mSprites["arrow"].gameObject.SetActive(true);

            SwitchGrid("GrowthFund");
            // Sets the pay button back to the growth fund handler, which ShowGiftPack8 replaces
            // with its claim-all handler.
            UIEventListener.Get(mSprites["Gift2Pay"].gameObject).onClick = OnClickGift2Pay;
        }
    }

    void ResetScrollView()
    {
        Transform scroll = transform.Find("PageOther/ScrollView2");
        scroll.GetComponent<UIPanel>().clipOffset = new Vector2(0f, -35f);
        scroll.transform.localPosition = new Vector3(100f, 85f, 0f);
    }

    /// <summary>
    /// Resets the scroll view and waits a frame so the reset and grid layout take effect, then
    /// moves the view targetIndex rows down. With index 2 and cellHeight 100, clipOffset.y falls by
    /// 200 and the panel rises by 200, so the content shifts while the clip area stays in place on
    /// screen. Index 0 stops after the reset, and a small Scroll call at the end moves the view
    /// once more.
    /// </summary>
    IEnumerator DoSVPos(int targetIndex, UIGrid grid)
    {
        Transform scroll = transform.Find("PageOther/ScrollView2");
        scroll.GetComponent<UIScrollView>().ResetPosition();
        yield return new WaitForEndOfFrame();
        if (targetIndex > 0)
        {
            scroll.GetComponent<UIPanel>().clipOffset += -Vector2.up * targetIndex * grid.cellHeight;
            Vector3 locPos = scroll.localPosition;
            locPos.y = locPos.y + targetIndex * grid.cellHeight;
            scroll.localPosition = locPos;

            yield return new WaitForEndOfFrame();

            scroll.GetComponent<UIScrollView>().Scroll(0.01f);
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Server-driven redraw of the growth fund page, using the same row layout as ShowGiftPack2 but
    /// reading the grid from mTogList, since no toggle event is current here.
    /// </summary>
    void RefreshGift2()
    {
        if (GiftPackManager.curGiftPack.GetType() != typeof(GiftPack2))
            return;

        GiftPack2 gp = (GiftPack2)GiftPackManager.curGiftPack;

        UIGrid grid = mTogList["GrowthFund"].Grid;
        if (gp.IsPay)//已充值
        {
            ListItem_WelfareActivity _t = null;
            if (grid.transform.childCount > 0)
            {
                _t = grid.transform.GetChild(0).GetComponent<ListItem_WelfareActivity>();
            }
            else
            {

                _t = UI.CreateListItem<ListItem_WelfareActivity>(grid.transform, Vector3.zero);
            }
            _t.InitGift2(null, gp.IsPay ? 1 : 0);
            int count = grid.transform.childCount;
            for (int i = 0; i < gp.giftList.Count; i++)
            {
                DataProperty.Data data = gp.giftList[i];
                int index = i + 1;
                ListItem_WelfareActivity item = null;
                if (index < count)
                {
                    item = grid.transform.GetChild(index).GetComponent<ListItem_WelfareActivity>();
                }
                else
                {

                    item = UI.CreateListItem<ListItem_WelfareActivity>(grid.transform, Vector3.zero);
                }
                item.gameObject.SetActive(true);
                item.InitGift2(data, gp.stateList[i]);
            }

            for (int i = gp.giftList.Count + 1; i < count; i++)
            {
                grid.transform.GetChild(i).gameObject.SetActive(false);
            }
            grid.Reposition();
        }

        UpdateBottomGift2(gp);

        int idx = Mathf.Clamp(gp.GetUIIdx() - 1, 0, int.MaxValue);
        StartCoroutine(DoSVPos(idx, grid));
    }

    /// <summary>
    /// The third ':' separated field of Reward fills the first line, so Reward needs at least three
    /// fields. The pay button and banner show only while unpaid, and the footer background sprite
    /// only once paid.
    /// </summary>
    void UpdateBottomGift2(GiftPack2 gp)
    {
        mLabels["Text1"].text = string.Format(TEXT.LABEL("Gift2PayMoney"), gp.Money, gp.Reward.Split(':')[2]);
        mLabels["Text2"].text = string.Format(TEXT.LABEL("Gift2Diamond"), gp.Diamond1);
        mSprites["Gift2Pay"].gameObject.SetActive(!gp.IsPay);
        mLabels["Gift2Pay"].text = TEXT.LABEL("buy");
        mTexture["Gift2Bg"].gameObject.SetActive(!gp.IsPay);
        bottom.GetComponent<UISprite>().enabled = gp.IsPay;
    }

    /// <summary>
    /// State 1 claims the reward; any other state opens the VIP panel.
    /// </summary>
    void OnClickGift1Pay(GameObject go)
    {
        GiftPack1 gp = (GiftPack1)GiftPackManager.curGiftPack;
        if (gp.State == 1)
        {
            gp.GetReward();
        }
        else
        {
            Panel_VIP v = UI.GetPanel<Panel_VIP>();
            v.Init(Panel_VIP.State.Normal);
            v.SetVisible(true, false);
        }
    }

    /// <summary>
    /// Requires curGiftPack to be the growth fund pack, or the cast throws.
    /// </summary>
    void OnClickGift2Pay(GameObject go)
    {
        GiftPack2 gp = (GiftPack2)GiftPackManager.curGiftPack;
        gp.Pay();
    }


    
    /// <summary>
    /// Santo fund page. It refreshes its three rest timers, shows footer "2", binds tier i to child
    /// i, hides any extra children and scrolls to the top.
    /// </summary>
    public void ShowGiftPack3()
    {
        if (UIToggle.current.value)
        {
            mNeedReset = false;
            UpdatePack3();

            if (mNeedReset)
            {
                Reset();
                return;
            }

            mNeedReset = false;

            curTog = UIToggle.current;
            Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.SantoFund1);
            Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.SantoFund3);
            Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.SantoFund6);
            if (petObj != null)
            {
                UnityEngine.Object.DestroyImmediate(petObj);
                UnityEngine.Object.DestroyImmediate(charObj);
            }
            
            page1.gameObject.SetActive(false);
            pageOther.gameObject.SetActive(true);

            EnableBtm("2");

            GiftPack3 gp = UIToggle.current.GetComponent<ListItem_WelfareActivityTog>().myPack as GiftPack3;

            GiftPackManager.curGiftPack = gp;

            UIGrid grid = curTog.GetComponent<ListItem_WelfareActivityTog>().Grid;
            int count = grid.transform.childCount;
            for (int i = 0; i < gp.giftList.Count; i++)
            {
                DataProperty.Data data = gp.giftList[i];
                ListItem_WelfareActivity item = null;
                if (i < count)
                {
                    item = grid.transform.GetChild(i).GetComponent<ListItem_WelfareActivity>();
                }
                else
                {
                    item = UI.CreateListItem<ListItem_WelfareActivity>(grid.transform, Vector3.zero);
                }
                item.gameObject.SetActive(true);
                item.InitGift3(data, gp.stateList[i]);
            }

            // Hiding trailing rows keeps the active children in the same order as giftList, which
            // RefreshGift3 relies on.
            for (int i = gp.giftList.Count; i < count; i++)
            {
                grid.transform.GetChild(i).gameObject.SetActive(false);
            }
            grid.GetComponent<UIGrid>().Reposition();

            UpdateBottomGift3(gp);
            invalidateName = "RefreshGift3";

            StartCoroutine(DoSVPos(0, grid));
            SwitchGrid("SantoFund");
        }
    }

    /// <summary>
    /// GetComponentsInChildren skips inactive rows by default, so rewards holds only the rows
    /// ShowGiftPack3 left active, in tier order. The page must have been shown once so that every
    /// tier has a row.
    /// </summary>
    void RefreshGift3()
    {
        if (GiftPackManager.curGiftPack.GetType() != typeof(GiftPack3))
            return;
        // The three santo fund rest timers are refreshed on every redraw as well as when the page
        // is shown.
        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.SantoFund1);
        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.SantoFund3);
        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.SantoFund6);
        GiftPack3 gp = (GiftPack3)GiftPackManager.curGiftPack;

        UIGrid grid = mTogList["SantoFund"].Grid;
        ListItem_WelfareActivity[] rewards = grid.GetComponentsInChildren<ListItem_WelfareActivity>();

        for (int i = 0; i < gp.giftList.Count; i++)
        {
            rewards[i].InitGift3(gp.giftList[i], gp.stateList[i]);
        }

        UpdateBottomGift3(gp);
    }


    /// <summary>
    /// Footer "2" is shared with packs 5, 6 and 10, so each of them sets the info button and both
    /// lines itself.
    /// </summary>
    void UpdateBottomGift3(GiftPack3 gp)
    {
        mSprites["Info"].gameObject.SetActive(false);
        mLabels["Text21"].text = TEXT.LABEL("Gift3BtmTxt1");
        mLabels["Text22"].text = string.Format(TEXT.LABEL("Gift3BtmTxt2"), gp.StartTime, gp.EndTime);
    }

    /// <summary>
    /// Accumulate page using footer "3", which it shares with GiftPack9. Rows are bound by index to
    /// the pack's states and spend total, the list scrolls to one row above the first unclaimed
    /// tier, and the get-all button is pointed back at this pack's handler.
    /// </summary>
    public void ShowGiftPack4()
    {
        if (UIToggle.current.value)
        {
            mNeedReset = false;
            UpdatePack4();

            if (mNeedReset)
            {
                Reset();
                return;
            }

            mNeedReset = false;

            curTog = UIToggle.current;

            if (petObj != null)
            {
                UnityEngine.Object.DestroyImmediate(petObj);
                UnityEngine.Object.DestroyImmediate(charObj);
            }
            
            page1.gameObject.SetActive(false);
            pageOther.gameObject.SetActive(true);

            EnableBtm("3");

            GiftPack4 gp = UIToggle.current.GetComponent<ListItem_WelfareActivityTog>().myPack as GiftPack4;

            GiftPackManager.curGiftPack = gp;

            UIGrid grid = curTog.GetComponent<ListItem_WelfareActivityTog>().Grid;
            int count = grid.transform.childCount;
            for (int i = 0; i < gp.giftList.Count; i++)
            {
                DataProperty.Data data = gp.giftList[i];
                ListItem_WelfareActivity item = null;
                if (i < count)
                {
                    item = grid.transform.GetChild(i).GetComponent<ListItem_WelfareActivity>();
                }
                else
                {
                    item = UI.CreateListItem<ListItem_WelfareActivity>(grid.transform, Vector3.zero);
                }
                item.gameObject.SetActive(true);
                item.InitGift4(data, gp.stateList[i], gp.AlreadyPay);
            }

            grid.GetComponent<UIGrid>().Reposition();

            UpdateBottomGift4(gp);
            invalidateName = "RefreshGift4";

            int idx = Mathf.Clamp(gp.GetUIIdx() - 1, 0, int.MaxValue);
            StartCoroutine(DoSVPos(idx, grid));

            mSprites["arrow"].gameObject.SetActive(true);
            SwitchGrid("AccumulateReward");
            UIEventListener.Get(mSprites["Gift4Get"].gameObject).onClick = OnClickGift4Get;
        }
    }

    /// <summary>
    /// Rebinds the active rows of the accumulate grid in tier order and refreshes its footer.
    /// </summary>
    void RefreshGift4()
    {
        if (GiftPackManager.curGiftPack.GetType() != typeof(GiftPack4))
            return;

        GiftPack4 gp = (GiftPack4)GiftPackManager.curGiftPack;

        UIGrid grid = mTogList["AccumulateReward"].Grid;
        ListItem_WelfareActivity[] rewards = grid.GetComponentsInChildren<ListItem_WelfareActivity>();

        for (int i = 0; i < gp.giftList.Count; i++)
        {
            rewards[i].InitGift4(gp.giftList[i], gp.stateList[i], gp.AlreadyPay);
        }

        UpdateBottomGift4(gp);
    }


    /// <summary>
    /// Finds the toggle whose pack's GiftId equals index and sets its event marker. It compares
    /// GiftId rather than the pack ID, stops at the first match and skips children without a toggle
    /// component.
    /// </summary>
    public void SetEvent(int index, bool enable)
    {
        for (int i = 0; i < gridLeft.transform.childCount; i++)
        {
            ListItem_WelfareActivityTog tog = gridLeft.transform.GetChild(i).GetComponent<ListItem_WelfareActivityTog>();
            if (tog != null)
            {
                GiftPack gp = tog.myPack;
                if (gp.GiftId == index)
                {
                    tog.SetEvent(enable);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// The rest time arrives already formatted from the pack, and the get-all button shows only
    /// while at least one tier is claimable.
    /// </summary>
    void UpdateBottomGift4(GiftPack4 gp)
    {
        mLabels["Text3"].text = string.Format(TEXT.LABEL("Gift4RestTime"), gp.RestTime);
        mSprites["Gift4Get"].gameObject.SetActive(gp.CanGetAll);
    }

    /// <summary>
    /// The claim-all handlers each cast curGiftPack to their own type, so the button must be bound
    /// to the handler of the page that is showing.
    /// </summary>
    void OnClickGift4Get(GameObject go)
    {
        GiftPack4 gp = (GiftPack4)GiftPackManager.curGiftPack;
        gp.GetAll();
    }
    void OnClickGift8Get(GameObject go)
    {
        GiftPack8 gp = (GiftPack8)GiftPackManager.curGiftPack;
        gp.GetAll();
    }
    void OnClickGift9Get(GameObject go)
    {
        GiftPack9 gp = (GiftPack9)GiftPackManager.curGiftPack;
        gp.GetAll();
    }
    /// <summary>
    /// Daily reward page, using footer "2". It refreshes three daily recharge timers and binds each
    /// row with its state and the value from getNumList, which runs parallel to giftList.
    /// </summary>
    public void ShowGiftPack5()
    {
        if (UIToggle.current.value)
        {
            mNeedReset = false;
            UpdatePack5();

            if (mNeedReset)
            {
                Reset();
                return;
            }

            mNeedReset = false;
            curTog = UIToggle.current;
            Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.DailyRecharge8);
            Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.DailyRecharge30);
            Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.DailyRecharge128);
            if (petObj != null)
            {
                UnityEngine.Object.DestroyImmediate(petObj);
                UnityEngine.Object.DestroyImmediate(charObj);
            }
            
            page1.gameObject.SetActive(false);
            pageOther.gameObject.SetActive(true);

            EnableBtm("2");

            GiftPack5 gp = UIToggle.current.GetComponent<ListItem_WelfareActivityTog>().myPack as GiftPack5;

            GiftPackManager.curGiftPack = gp;

            UIGrid grid = curTog.GetComponent<ListItem_WelfareActivityTog>().Grid;

            int count = grid.transform.childCount;
            for (int i = 0; i < gp.giftList.Count; i++)
            {
                DataProperty.Data data = gp.giftList[i];
                ListItem_WelfareActivity item = null;
                if (i < count)
                {
                    item = grid.transform.GetChild(i).GetComponent<ListItem_WelfareActivity>();
                }
                else
                {
                    item = UI.CreateListItem<ListItem_WelfareActivity>(grid.transform, Vector3.zero);
                }
                item.gameObject.SetActive(true);
                item.InitGift5(data, gp.stateList[i], gp.getNumList[i]);
            }

            grid.GetComponent<UIGrid>().Reposition();

            UpdateBottomGift5(gp);
            invalidateName = "RefreshGift5";

            StartCoroutine(DoSVPos(0, grid));
            
            SwitchGrid("DailyReward");
        }
    }

    /// <summary>
    /// Same rebinding as RefreshGift3, adding the getNumList value for each row.
    /// </summary>
    void RefreshGift5()
    {
        if (GiftPackManager.curGiftPack.GetType() != typeof(GiftPack5))
            return;

        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.DailyRecharge8);
        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.DailyRecharge30);
        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.DailyRecharge128);
        GiftPack5 gp = (GiftPack5)GiftPackManager.curGiftPack;

        UIGrid grid = mTogList["DailyReward"].Grid;
        ListItem_WelfareActivity[] rewards = grid.GetComponentsInChildren<ListItem_WelfareActivity>();

        for (int i = 0; i < gp.giftList.Count; i++)
        {
            rewards[i].InitGift5(gp.giftList[i], gp.stateList[i], gp.getNumList[i]);
        }

        UpdateBottomGift5(gp);
    }


    /// <summary>
    /// Turns on the info button, which OnClickInfo fills with the daily reward texts.
    /// </summary>
    void UpdateBottomGift5(GiftPack5 gp)
    {
        mSprites["Info"].gameObject.SetActive(true);
        mLabels["Text21"].text = TEXT.LABEL("Gift5BtmTxt1");
        mLabels["Text22"].text = string.Format(TEXT.LABEL("Gift5BtmTxt2"), gp.StartTime, gp.EndTime);
    }

    /// <summary>
    /// Daily cost page. It works like ShowGiftPack5 but passes the spend total, shows the arrow and
    /// scrolls to one row above the first unclaimed tier. It does not destroy the preview models;
    /// they stay under page1, which is hidden.
    /// </summary>
    public void ShowGiftPack6()
    {

        if (UIToggle.current.value)
        {
            mNeedReset = false;
            UpdatePack6();

            if (mNeedReset)
            {
                Reset();
                return;
            }

            mNeedReset = false;

            curTog = UIToggle.current;

            Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.DailyRecharge10Y);
            Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.DailyRecharge18Y);
            Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.DailyRecharge30Y);

            page1.gameObject.SetActive(false);
            pageOther.gameObject.SetActive(true);

            EnableBtm("2");

            GiftPack6 gp = UIToggle.current.GetComponent<ListItem_WelfareActivityTog>().myPack as GiftPack6;

            GiftPackManager.curGiftPack = gp;

            UIGrid grid = curTog.GetComponent<ListItem_WelfareActivityTog>().Grid;

            int count = grid.transform.childCount;
            for (int i = 0; i < gp.giftList.Count; i++)
            {
                DataProperty.Data data = gp.giftList[i];
                ListItem_WelfareActivity item = null;
                if (i < count)
                {
                    item = grid.transform.GetChild(i).GetComponent<ListItem_WelfareActivity>();
                }
                else
                {
                    item = UI.CreateListItem<ListItem_WelfareActivity>(grid.transform, Vector3.zero);
                }
                item.gameObject.SetActive(true);
                item.InitGift6(data, gp.stateList[i], gp.AlreadyPay);
            }

            grid.GetComponent<UIGrid>().Reposition();

            UpdateBottomGift6(gp);
            invalidateName = "RefreshGift6";

            int idx = Mathf.Clamp(gp.GetUIIdx() - 1, 0, int.MaxValue);
            StartCoroutine(DoSVPos(idx, grid));

            mSprites["arrow"].gameObject.SetActive(true);
            SwitchGrid("DailyCost");
        }
    }

    void RefreshGift6()
    {
        if (GiftPackManager.curGiftPack.GetType() != typeof(GiftPack6))
            return;

        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.DailyRecharge10Y);
        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.DailyRecharge18Y);
        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.DailyRecharge30Y);
        GiftPack6 gp = (GiftPack6)GiftPackManager.curGiftPack;

        UIGrid grid = mTogList["DailyCost"].Grid;
        ListItem_WelfareActivity[] rewards = grid.GetComponentsInChildren<ListItem_WelfareActivity>();

        for (int i = 0; i < gp.giftList.Count; i++)
        {
            rewards[i].InitGift6(gp.giftList[i], gp.stateList[i], gp.AlreadyPay);
        }

        UpdateBottomGift6(gp);
    }


    /// <summary>
    /// Info button on; OnClickInfo also has texts for this pack type.
    /// </summary>
    void UpdateBottomGift6(GiftPack6 gp)
    {
        mSprites["Info"].gameObject.SetActive(true);
        mLabels["Text21"].text = TEXT.LABEL("Gift6BtmTxt1");
        mLabels["Text22"].text = string.Format(TEXT.LABEL("Gift6BtmTxt2"), gp.StartTime, gp.EndTime);
    }

    /// <summary>
    /// Member card page using footer "4", with the arrow hidden. The timers for the three card
    /// types are refreshed first.
    /// </summary>
    public void ShowGiftPack7()
    {
        if (UIToggle.current.value)
        {
            mNeedReset = false;
            UpdatePack7();

            if (mNeedReset)
            {
                Reset();
                return;
            }

            mNeedReset = false;
            curTog = UIToggle.current;

            Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.MonthCard);
            Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.WeekCard);
            Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.PermanentCard);

            page1.gameObject.SetActive(false);
            pageOther.gameObject.SetActive(true);

            EnableBtm("4");

            GiftPack7 gp = UIToggle.current.GetComponent<ListItem_WelfareActivityTog>().myPack as GiftPack7;

            GiftPackManager.curGiftPack = gp;

            UIGrid grid = curTog.GetComponent<ListItem_WelfareActivityTog>().Grid;

            int count = grid.transform.childCount;
            for (int i = 0; i < gp.giftList.Count; i++)
            {
                DataProperty.Data data = gp.giftList[i];
                ListItem_WelfareActivity item = null;
                if (i < count)
                {
                    item = grid.transform.GetChild(i).GetComponent<ListItem_WelfareActivity>();
                }
                else
                {
                    item = UI.CreateListItem<ListItem_WelfareActivity>(grid.transform, Vector3.zero);
                }
                item.gameObject.SetActive(true);
                item.InitGift7(data, gp.stateList[i]);
            }

            grid.GetComponent<UIGrid>().Reposition();

            UpdateBottomGift7(gp);
            invalidateName = "RefreshGift7";

            StartCoroutine(DoSVPos(0, grid));

            mSprites["arrow"].gameObject.SetActive(false);
            SwitchGrid("Permanent");
        }
    }

    void RefreshGift7()
    {
        if (GiftPackManager.curGiftPack.GetType() != typeof(GiftPack7))
            return;

        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.MonthCard);
        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.WeekCard);
        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.PermanentCard);
        GiftPack7 gp = (GiftPack7)GiftPackManager.curGiftPack;

        UIGrid grid = mTogList["Permanent"].Grid;
        ListItem_WelfareActivity[] rewards = grid.GetComponentsInChildren<ListItem_WelfareActivity>();

        for (int i = 0; i < gp.giftList.Count; i++)
        {
            rewards[i].InitGift7(gp.giftList[i], gp.stateList[i]);
        }

        UpdateBottomGift7(gp);
    }


    /// <summary>
    /// Only re-enables the footer label, without setting its text.
    /// </summary>
    void UpdateBottomGift7(GiftPack7 gp)
    {
        mLabels["Text4"].enabled = true;
     }

    /// <summary>
    /// Daily diamond spend page. It reuses the growth fund's footer "1", hides that pack's banner
    /// and points the pay button at OnClickGift8Get, which calls GiftPack8.GetAll while this page
    /// shows.
    /// </summary>
    public void ShowGiftPack8()
    {
        if (UIToggle.current.value)
        {
            mNeedReset = false;
            UpdatePack8();

            if (mNeedReset)
            {
                Reset();
                return;
            }

            mNeedReset = false;
            curTog = UIToggle.current;
            Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.DailyCostDiamond);

            page1.gameObject.SetActive(false);
            pageOther.gameObject.SetActive(true);

            EnableBtm("1");

            // The banner belongs to the unpaid growth fund footer, so it is hidden for this page.
            bottom.Find("1/Texture_Gift2Bg").gameObject.SetActive(false);

            GiftPack8 gp = UIToggle.current.GetComponent<ListItem_WelfareActivityTog>().myPack as GiftPack8;

            GiftPackManager.curGiftPack = gp;

            UIGrid grid = mTogList["DailyCostDiamond"].Grid;

            ListItem_WelfareActivity[] rewards = grid.GetComponentsInChildren<ListItem_WelfareActivity>();
            int count = grid.transform.childCount;
            for (int i = 0; i < gp.giftList.Count; i++)
            {
                DataProperty.Data data = gp.giftList[i];
                ListItem_WelfareActivity item = null;
                if (i < count)
                {
                    item = grid.transform.GetChild(i).GetComponent<ListItem_WelfareActivity>();
                }
                else
                {
                    item = UI.CreateListItem<ListItem_WelfareActivity>(grid.transform, Vector3.zero);
                }
                item.gameObject.SetActive(true);
                item.InitGift8(data, gp.stateList[i], gp.AlreadyPay);
            }

            grid.GetComponent<UIGrid>().Reposition();

            UpdateBottomGift8(gp);
            invalidateName = "RefreshGift8";

            int idx = Mathf.Clamp(gp.GetUIIdx() - 1, 0, int.MaxValue);
            StartCoroutine(DoSVPos(idx, grid));

            mSprites["arrow"].gameObject.SetActive(false);
            SwitchGrid("DailyCostDiamond");
            UIEventListener.Get(mSprites["Gift2Pay"].gameObject).onClick = OnClickGift8Get;
        }
    }

    void RefreshGift8()
    {
        if (GiftPackManager.curGiftPack.GetType() != typeof(GiftPack8))
            return;
        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.DailyCostDiamond);
        GiftPack8 gp = (GiftPack8)GiftPackManager.curGiftPack;

        UIGrid grid = mTogList["DailyCostDiamond"].Grid;
        ListItem_WelfareActivity[] rewards = grid.GetComponentsInChildren<ListItem_WelfareActivity>();

        for (int i = 0; i < gp.giftList.Count; i++)
        {
            rewards[i].InitGift8(gp.giftList[i], gp.stateList[i], gp.AlreadyPay);
        }

        UpdateBottomGift8(gp);
    }


    /// <summary>
    /// Turns off the sprites nested under both text lines and relabels the shared pay button as
    /// get-all, which shows only while a tier is claimable.
    /// </summary>
    void UpdateBottomGift8(GiftPack8 gp)
    {
        mLabels["Text1"].text = TEXT.LABEL("Gift8BtmTxt1");
        mLabels["Text1"].transform.GetComponentInChildren<UISprite>().enabled = false;
        mLabels["Text2"].text = string.Format(TEXT.LABEL("Gift8BtmTxt2"), gp.EndTime);
        mLabels["Text2"].transform.GetComponentInChildren<UISprite>().enabled = false;
        mLabels["Gift2Pay"].text = TEXT.LABEL("GetAll");
        mSprites["Gift2Pay"].gameObject.SetActive(gp.CanGetAll);
    }

    /// <summary>
    /// Accumulated diamond page, sharing footer "3" with the accumulate page. Its get-all button is
    /// pointed at OnClickGift9Get, which calls GiftPack9.GetAll on the current pack.
    /// </summary>
    public void ShowGiftPack9()
    {
        if (UIToggle.current.value)
        {
            mNeedReset = false;
            UpdatePack9();
            if (mNeedReset)
            {
                Reset();
                return;
            }
            mNeedReset = false;

            curTog = UIToggle.current;

            page1.gameObject.SetActive(false);
            pageOther.gameObject.SetActive(true);

            EnableBtm("3");

            GiftPack9 gp = UIToggle.current.GetComponent<ListItem_WelfareActivityTog>().myPack as GiftPack9;

            GiftPackManager.curGiftPack = gp;

            UIGrid grid = mTogList["AccumulateDiamond"].Grid;
            ListItem_WelfareActivity[] rewards = grid.GetComponentsInChildren<ListItem_WelfareActivity>();

            int count = grid.transform.childCount;
            for (int i = 0; i < gp.giftList.Count; i++)
            {
                DataProperty.Data data = gp.giftList[i];
                ListItem_WelfareActivity item = null;
                if (i < count)
                {
                    item = grid.transform.GetChild(i).GetComponent<ListItem_WelfareActivity>();
                }
                else
                {
                    item = UI.CreateListItem<ListItem_WelfareActivity>(grid.transform, Vector3.zero);
                }
                item.gameObject.SetActive(true);
                // Each row receives its tier's state and the player's current spend total.
                item.InitGift9(data, gp.stateList[i], gp.AlreadyPay, false);

            }

            grid.GetComponent<UIGrid>().Reposition();

            UpdateBottomGift9(gp);
            invalidateName = "RefreshGift9";

            int idx = Mathf.Clamp(gp.GetUIIdx() - 1, 0, int.MaxValue);
            StartCoroutine(DoSVPos(idx, grid));

            mSprites["arrow"].gameObject.SetActive(false);
            SwitchGrid("AccumulateDiamond");
            UIEventListener.Get(mSprites["Gift4Get"].gameObject).onClick = OnClickGift9Get;
        }
    }

    /// <summary>
    /// Uses the same row lookup as RefreshGift3, so the page must have been shown once first.
    /// </summary>
    void RefreshGift9()
    {
        if (GiftPackManager.curGiftPack.GetType() != typeof(GiftPack9))
            return;

        GiftPack9 gp = (GiftPack9)GiftPackManager.curGiftPack;

        UIGrid grid = mTogList["AccumulateDiamond"].Grid;
        ListItem_WelfareActivity[] rewards = grid.GetComponentsInChildren<ListItem_WelfareActivity>();

        for (int i = 0; i < gp.giftList.Count; i++)
        {
            rewards[i].InitGift9(gp.giftList[i], gp.stateList[i], gp.AlreadyPay, false);
        }

        UpdateBottomGift9(gp);
    }

    /// <summary>
    /// Uses the same label key as the accumulate footer; GiftPack9 has already formatted RestTime
    /// from the days, hours and minutes left.
    /// </summary>
    void UpdateBottomGift9(GiftPack9 gp)
    {
        mLabels["Text3"].text = string.Format(TEXT.LABEL("Gift4RestTime"), gp.RestTime);
        mSprites["Gift4Get"].gameObject.SetActive(gp.CanGetAll);
    }

    /// <summary>
    /// Privilege page. Rows show up to the first state-0 row and later rows are hidden; the loop
    /// stops after the first row whose Level exceeds the VIP level. Example: states 2, 1, 0, 0, 0,
    /// levels 1 to 5 and VIP 2: rows 0 to 2 show, row 2 sets the lock, its level 3 ends the loop,
    /// and rows 3 and 4 are not touched.
    /// </summary>
    public void ShowGiftPack10()
    {
        if (UIToggle.current.value)
        {
            mNeedReset = false;
            UpdatePack10();

            if (mNeedReset)
            {
                Reset();
                return;
            }

            mNeedReset = false;
            curTog = UIToggle.current;
            Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.PrivilegeGiftCostDiamond);
            if (petObj != null)
            {
                UnityEngine.Object.DestroyImmediate(petObj);
                UnityEngine.Object.DestroyImmediate(charObj);
            }
            
            page1.gameObject.SetActive(false);
            pageOther.gameObject.SetActive(true);

            EnableBtm("2");

            GiftPack10 gp = UIToggle.current.GetComponent<ListItem_WelfareActivityTog>().myPack as GiftPack10;

            GiftPackManager.curGiftPack = gp;

            UIGrid grid = curTog.GetComponent<ListItem_WelfareActivityTog>().Grid;

            int count = grid.transform.childCount;
            bool lockState = false;
            for (int i = 0; i < gp.giftList.Count; i++)
            {
                DataProperty.Data data = gp.giftList[i];
                ListItem_WelfareActivity item = null;
                if (i < count)
                {
                    item = grid.transform.GetChild(i).GetComponent<ListItem_WelfareActivity>();
                }
                else
                {
                    item = UI.CreateListItem<ListItem_WelfareActivity>(grid.transform, Vector3.zero);
                }
                // Hidden rows are not initialised here, unlike RefreshGift10, which initialises
                // every row it reaches.
                if (lockState)
                {
                    item.gameObject.SetActive(false);
                }else{
                    item.gameObject.SetActive(true);
                    item.InitGift10(data, gp.stateList[i], gp.getNumList[i], gp.shortList[i]);
                }
                // A state-0 row is still shown; it only locks the rows after it.
                if (gp.stateList[i] == 0)
                {
                    lockState = true;
                }
                if (data.GetInt("Level") > VIPManager.Inst.VIPLevel)
                {
                    break;
                }
            }

            grid.GetComponent<UIGrid>().Reposition();

            UpdateBottomGift10(gp);
            invalidateName = "RefreshGift10";

            StartCoroutine(DoSVPos(0, grid));

            SwitchGrid("Privilege");
        }
    }

    /// <summary>
    /// Applies the same lock and level rules as ShowGiftPack10 and creates any rows it lacks, then
    /// repositions the grid.
    /// </summary>
    void RefreshGift10()
    {
        if (GiftPackManager.curGiftPack.GetType() != typeof(GiftPack10))
            return;
        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.PrivilegeGiftCostDiamond);
        GiftPack10 gp = (GiftPack10)GiftPackManager.curGiftPack;

        UIGrid grid = mTogList["Privilege"].Grid;

        bool lockState = false;

        for (int i = 0; i < gp.giftList.Count; i++)
        {
            // GetChild(i) here counts inactive rows too, unlike the other Refresh methods. That
            // fits this pack, which hides rows instead of dropping them. Rows the loop reaches
            // beyond those already built are created here.
            ListItem_WelfareActivity item = i < grid.transform.childCount ? grid.transform.GetChild(i).GetComponent<ListItem_WelfareActivity>() : UI.CreateListItem<ListItem_WelfareActivity>(grid.transform, Vector3.zero);
            if (lockState)
            {
                item.gameObject.SetActive(false);
            }
            else
            {
                item.gameObject.SetActive(true);
            }
            item.InitGift10(gp.giftList[i], gp.stateList[i], gp.getNumList[i], gp.shortList[i]);
            if (gp.stateList[i] == 0)
            {
                lockState = true;
            }
            if (gp.giftList[i].GetInt("Level") > VIPManager.Inst.VIPLevel)
            {
                break;
            }

        }
        grid.Reposition();

        UpdateBottomGift10(gp);
    }

    /// <summary>
    /// Reads Num from the first tier, so the pack needs at least one tier.
    /// </summary>
    void UpdateBottomGift10(GiftPack10 gp)
    {
        mSprites["Info"].gameObject.SetActive(false);
        mLabels["Text21"].text = string.Format(TEXT.LABEL("Gift10BtmTxt1"), gp.giftList[0].GetInt("Num"));
        mLabels["Text22"].text = TEXT.LABEL("Gift10BtmTxt2");
    }

    /// <summary>
    /// Shows only the footer child named name, and re-enables the footer background that
    /// UpdateBottomGift2 turns off while the fund is unpaid.
    /// </summary>
    void EnableBtm(string name)
    {
        bottom.GetComponent<UISprite>().enabled = true;
        foreach (Transform t in bottom)
        {
            t.gameObject.SetActive(name == t.name);
        }
    }


    /// <summary>
    /// Keeps the left toggle panel two depth steps above this panel so it draws on top.
    /// </summary>
    protected override void OnSetDepth()
    {
        gridLeft.parent.GetComponent<UIPanel>().depth = GetComponent<UIPanel>().depth + 2;
    }

    /// <summary>
    /// Sends the recharge quest check before the page is laid out.
    /// </summary>
    protected override void OnOpen()
    {
        CheckFinishTask();
        StartCoroutine(DoOpen());
    }

    /// <summary>
    /// Sends a single request if any quest is of recharge type, however many such quests there are.
    /// </summary>
    void CheckFinishTask()
    {
        bool bFind = false;
        foreach (Quest q in QuestManager.questDic.Values)
        {
            if (q.IsRechargeType)
            {
                bFind = true;
                break;
            }
        }
        if (bFind)
        {
            NET.GAME_REQ.RechargeQuestComplete();
        }
    }

    /// <summary>
    /// Waits a frame before the visibility pass and another before selecting a page, then resets
    /// the left scroll view to its start.
    /// </summary>
    IEnumerator DoOpen()
    {
        yield return new WaitForEndOfFrame();
        UpdateItemList();
        yield return new WaitForEndOfFrame();
        // A null or empty TargetName falls back to the first open pack. After one use it is reset
        // to empty, so later opens without a target also fall back to the first open pack.
        if (!string.IsNullOrEmpty(TargetName))
        {
            SwitchGrid(TargetName, true);
            TargetName = string.Empty;
        }
        else
        {
            ListItem_WelfareActivityTog tog = FindFirOpen();
            SwitchGrid(tog.Key,true); 
        }
        mScroll.ResetPosition();
    }

    /// <summary>
    /// Returns the first toggle in mTogList whose grid is active, or null when none is.
    /// </summary>
    ListItem_WelfareActivityTog FindFirOpen()
    {
        ListItem_WelfareActivityTog newTog = null;
        foreach (ListItem_WelfareActivityTog tog in mTogList.Values)
        {
            if (tog.Grid.gameObject.activeSelf)
            {
                newTog = tog;
                break;
            }
        }
        return newTog;
    }

    /// <summary>
    /// Invoke finds the method by name on this component, private methods included, so
    /// invalidateName must name a parameterless method of this class.
    /// </summary>
    protected override void OnInvalidate()
    {
        Invoke(invalidateName, 0);
    }

    protected override void OnClose()
    {

    }

    void OnClickClose(GameObject go)
    {
        SetVisible(false, false);
    }

    /// <summary>
    /// Only the daily reward and daily cost packs set the popup texts; for any other pack the popup
    /// opens with the texts it last had.
    /// </summary>
    void OnClickInfo(GameObject go)
    {
        if (GiftPackManager.curGiftPack != null)
        {
            if (GiftPackManager.curGiftPack.GetType() == typeof(GiftPack5))
            {
                mLabels["DetailTitle"].text = TEXT.LABEL("Gift5DetailTitle");
                mLabels["Detail"].text = TEXT.LABEL("Gift5DetailContent");
            }
            else if (GiftPackManager.curGiftPack.GetType() == typeof(GiftPack6))
            {
                mLabels["DetailTitle"].text = TEXT.LABEL("Gift6DetailTitle");
                mLabels["Detail"].text = TEXT.LABEL("Gift6DetailContent");
            }
        }
        detail.gameObject.SetActive(true);
    }

    void OnClickMask(GameObject go)
    {
        detail.gameObject.SetActive(false);
    }


    //Continous
    public void ShowGiftPack11()
    {
        // Continuous recharge page using footer "5". ResortItems runs before the rows are bound,
        // so row i shows Items[i] in the resorted order, and rows come from Items rather than
        // giftList.
        if (UIToggle.current.value)
        {

            mNeedReset = false;
            UpdatePack11();
            if (mNeedReset)
            {
                Reset();
                return;
            }
            mNeedReset = false;

            curTog = UIToggle.current;
            if (petObj != null)
            {
                UnityEngine.Object.DestroyImmediate(petObj);
                UnityEngine.Object.DestroyImmediate(charObj);
            }

            page1.gameObject.SetActive(false);
            pageOther.gameObject.SetActive(true);

            EnableBtm("5");

            GiftPack11 gp = UIToggle.current.GetComponent<ListItem_WelfareActivityTog>().myPack as GiftPack11;
            gp.ResortItems();
            GiftPackManager.curGiftPack = gp;

            UIGrid grid = curTog.GetComponent<ListItem_WelfareActivityTog>().Grid;
            int count = grid.transform.childCount;
            for (int i = 0; i < gp.Items.Count; i++)
            {
                ListItem_WelfareActivity item = null;
                if (i < count)
                {
                    item = grid.transform.GetChild(i).GetComponent<ListItem_WelfareActivity>();
                }
                else
                {
                    item = UI.CreateListItem<ListItem_WelfareActivity>(grid.transform, Vector3.zero);
                }
                item.gameObject.SetActive(true);
                item.InitGift11(gp, gp.Items[i]);
            }

            grid.GetComponent<UIGrid>().Reposition();
            invalidateName = "RefreshGift11";
            StartCoroutine(DoSVPos(0, grid));

            UpdateBottomGift11(gp);

            SwitchGrid("Continous");
        }
    }

    /// <summary>
    /// Sorts again before rebinding, so the rows follow the current order of Items.
    /// </summary>
    void RefreshGift11()
    {
        if (GiftPackManager.curGiftPack.GetType() != typeof(GiftPack11))
            return;

        GiftPack11 gp = (GiftPack11)GiftPackManager.curGiftPack;
        gp.ResortItems();

        UIGrid grid = mTogList["Continous"].Grid;
        ListItem_WelfareActivity[] rewards = grid.GetComponentsInChildren<ListItem_WelfareActivity>();

        for (int i = 0; i < gp.Items.Count; i++)
        {
            rewards[i].InitGift11(gp, gp.Items[i]);
        }

        UpdateBottomGift11(gp);
    }


    /// <summary>
    /// Text52 passes the label through string.Format with no arguments, which returns a text
    /// without placeholders unchanged.
    /// </summary>
    void UpdateBottomGift11(GiftPack11 gp)
    {
        mLabels["Text51"].text = string.Format(TEXT.LABEL("GiftPack11ResTime"), gp.RestTime);
        mLabels["Text52"].text = string.Format(TEXT.LABEL("ContinousDes"));
    }

    /// <summary>
    /// After GiftPackManager rebuilds its packs, the toggles still hold the old objects, so this
    /// hands each toggle the new pack under its key. Indexing mTogList throws for a key it lacks,
    /// so all eleven keys must exist.
    /// </summary>
    public void UpdateGiftItem()
    {
        string[] nameArr = new string[] { "FirReward", "GrowthFund", "SantoFund", "AccumulateReward", "DailyReward", "DailyCost", "Permanent", "DailyCostDiamond", "AccumulateDiamond", "Privilege", "Continous" };

        for (int i = 0; i < nameArr.Length; i++)
        {
            string name = nameArr[i];
            
            if(mTogList[name] != null)
            {
                mTogList[nameArr[i]].UpdateGiftPack(GiftPackManager.GetGiftByName(name));
            }
        }
    }
}
