/*
 * Drives an arena screen. It builds 3D preview models for the top three ranked players and for up
 * to three challengers, and opens a detail view for the actor the player clicks, with that actor's
 * pets and skills. A single fight button switches between fight, pay to skip the cooldown, buy
 * more attempts, and disabled. Public Update* methods fill the podium, the challenger row and the
 * record and rank lists from lists passed in, while button handlers send requests through
 * NET.GAME_REQ. The methods share the selected actor, the static challenge_CD countdown and two
 * lists of spawned models that are destroyed on refresh or close. Init must run before any handler
 * that touches uiCamera. The model root is hidden by moving it to y 10000 rather than by
 * deactivating it.
 */
using Share;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Panel_Arena : IPanel
{
    /// <summary>
    /// The four looks of the one fight button. SetFightBtnState maps each value to a sprite, label
    /// colours, label offset and click handler.
    /// </summary>
    public enum FightBtnState
    {
        Fight,
        FightImmed,
        Buy,
        Disable
    }

    /// <summary>
    /// Written by OnSkillStrategyBtnClick with the skill panel's depth just before that panel is
    /// raised to 35.
    /// </summary>
    private int mSavedSkillOPDepth = 8;
    /// <summary>
    /// Number of challenger models currently shown. A value of 1 makes OnChallenge send slot 0
    /// instead of deriving the slot from the model's name.
    /// </summary>
    private int mShowModelCnt = 3;
    /// <summary>
    /// Remaining challenge cooldown in seconds. Update lowers it by one each second while it is
    /// positive. OpenActorInfoPanel and ContinueTimer start the on-screen countdown from it.
    /// </summary>
    public static int challenge_CD;
    public static int myId;
    public static int yesterdayRank;
    /// <summary>
    /// Read by OnRuleDetailBtnClick to pick the reward row and the medal or number shown for the
    /// best rank.
    /// </summary>
    public static int highestRank;
    public static int saveZoneID;
    public static int savePlayerHP;
    public static bool deadInJJC;

    /// <summary>
    /// Price of the next extra attempt. It is set while building the Buy state and sent by OnBuy.
    /// </summary>
    private int mBuyCostPerTime;
    /// <summary>
    /// Row 0 of the "Jjc" table, loaded once in OnAwake. It supplies MaxNumRank and
    /// ImmediateCostPerMin.
    /// </summary>
    private DataProperty.Data mJjcData;
    /// <summary>
    /// Price of fighting before the cooldown ends. It is recomputed on every timer tick through
    /// UpdateImmediateCost and sent by OnImmedChallenge.
    /// </summary>
    private int mImmediateCost;
    private UITexture mArenaShop;
    private FightBtnState fightBtnState;
    /// <summary>
    /// Filled by UI.GetUIElement and looked up by widget name. Indexing a name that is not present
    /// throws KeyNotFoundException.
    /// </summary>
    private Dictionary<string, UILabel> labelDic;
    private Dictionary<string, UISprite> spriteDic;
    private Transform actorInfoPanel;
    private Transform skillInfoPanel;
    private Transform recordPanel;
    private Transform fightRecListPanel;
    private Transform rankListPanel;
    private Transform rulePanel;
    private Transform topModelParent;
    private Transform bottomModelParent;
    private Transform allWidgets;
    private Transform recordGrid;
    private Transform rankGrid;
    private Transform petPreview;
    private UITexture rankListTexture;
    /// <summary>
    /// Set by ShowSelectedActorDetail from the clicked slot. Its GameObject name, a slot number
    /// from 0 to 5, decides both the challenge slot and the button state.
    /// </summary>
    ListItem_ChallengeActor selectedActor;

    public ListItem_ChallengeActor SelectedActor {
        get { return selectedActor; }
    }
    /// <summary>
    /// Holds the first entry of the last list given to UpdateTop3ActorList.
    /// </summary>
    public Share.Actor_Info firstActorInfo;

    private Vector3[] modelViewPosAry = new Vector3[6] {
		new Vector3(182.9f, 169.5f, -298.9f),
		new Vector3(-0.3f, 140f, -314.7f),
		new Vector3(355f, 95.5f, -314.7f),
		new Vector3(-156.21f, -180.3f, -424.25f),
		new Vector3(195.6f, -180.3f, -424.25f),
		new Vector3(534.6f, -180.3f, -424.25f)
	};
    private Vector3[] infoViewPosAry = new Vector3[6] {
		new Vector3(168.3f, 172.7f, -100f),
		new Vector3(-0.5f, 132.6f, -100f),
		new Vector3(352f, 89f, -100f),
		new Vector3(-146.7f, -195f, -100f),
		new Vector3(205.22f, -195f, -100f),
		new Vector3(543.8f, -195f, -100f)
	};
    private Vector3[] msgViewPosAry = new Vector3[3] {
		new Vector3(-150f, -150f, -100f),
		new Vector3(208f, -150f, -100f),
		new Vector3(525.6f, -150f, -100f)
	};
    private float[] infoViewSclAry = new float[3] { 0.38f, 0.38f, 0.38f };

    private Camera uiCamera;
    /// <summary>
    /// Every character model this panel spawns: podium, challengers and the detail preview.
    /// OnCloseBtnClick destroys them all.
    /// </summary>
    private List<GameObject> actorList = new List<GameObject>();
    private GameObject mActorModel;
    private GameObject mActorPetModel;
    /// <summary>
    /// Models cleared at the start of UpdateChallengeActorList. Pets and the detail preview models
    /// are added here too, so the next challenger refresh removes them as well.
    /// </summary>
    private List<GameObject> challengerList = new List<GameObject>();

    /// <summary>
    /// Maps each record tab sprite to the sub-list it opens. ShowRecordSubList walks it to
    /// highlight one tab and hide the other list.
    /// </summary>
    private Dictionary<UISprite, Transform> recordPanelChildren = new Dictionary<UISprite, Transform>();
    /// <summary>
    /// Green-ish colour used when the rank number fell since yesterday, which means the player
    /// climbed. failTextColor is used when it rose or stayed the same.
    /// </summary>
    private Color winTextColor = new Color(0.4f, 0.64f, 0.37f);
    private Color failTextColor = new Color(0.79f, 0.61f, 0.56f);

    protected override void OnAwake()
    {
        // Registers this instance so UI.GetPanel<Panel_Arena> and UI.SetVisiblePanel can reach it.
        UI.AddPanel<Panel_Arena>(this);

        //子元素必须可见;
        actorInfoPanel = transform.Find("ActorInfoPanel");
        skillInfoPanel = actorInfoPanel.Find("SkillDetailInfo");
        recordPanel = transform.Find("RecordPanel");
        fightRecListPanel = transform.Find("RecordPanel/FightRecList");
        rankListPanel = transform.Find("RecordPanel/RankList");
        rulePanel = transform.Find("RulePanel");
        allWidgets = transform.Find("AllWidgets");
        petPreview = transform.Find("PetPreview");

        // Every sub-panel and the panel itself are switched on here, the lookups and widget
        // collection run, and then they are switched off again further down.
        actorInfoPanel.gameObject.SetActive(true);
        skillInfoPanel.gameObject.SetActive(true);
        recordPanel.gameObject.SetActive(true);
        rankListPanel.gameObject.SetActive(true);
        rulePanel.gameObject.SetActive(true);
        gameObject.SetActive(true);

        //获取主列表.
        recordGrid = transform.Find("RecordPanel/FightRecList/ScrollView/Grid");
        rankGrid = transform.Find("RecordPanel/RankList/ScrollView/Grid");
        rankListTexture = transform.Find("RecordPanel/RankList/Top/Texture").GetComponent<UITexture>();
        mArenaShop = transform.Find("AllWidgets/Texture_Shop").GetComponent<UITexture>();

        //收集widgets.
        labelDic = UI.GetUIElement<UILabel>(transform);
        spriteDic = UI.GetUIElement<UISprite>(transform);
        petRoot = petPreview.Find("MainModel");
        
        // Everything is returned to hidden after collection, including this panel, so nothing
        // shows until the panel is opened.
        actorInfoPanel.gameObject.SetActive(false);
        skillInfoPanel.gameObject.SetActive(false);
        recordPanel.gameObject.SetActive(false);
        rankListPanel.gameObject.SetActive(false);
        rulePanel.gameObject.SetActive(false);
        petPreview.gameObject.SetActive(false);
        gameObject.SetActive(false);

        //记录子面板中的元素.
        recordPanelChildren.Add(spriteDic["ShowFightRec"], fightRecListPanel);
        recordPanelChildren.Add(spriteDic["ShowRank"], rankListPanel);

        //界面常用事件.
        UIEventListener.Get(spriteDic["Close"].gameObject).onClick = OnCloseBtnClick;
        UIEventListener.Get(spriteDic["InfoBack"].gameObject).onClick = OnInfoBackBtnClick;
        UIEventListener.Get(spriteDic["RecBack"].gameObject).onClick = OnRecBackBtnClick;
        // The FightRec button and the ShowFightRec tab share one handler, and both request the
        // fight record list.
        UIEventListener.Get(spriteDic["FightRec"].gameObject).onClick = OnFightRecBtnClick;
        UIEventListener.Get(spriteDic["RuleMask"].gameObject).onClick = OnRuleBackBtnClick;
        UIEventListener.Get(spriteDic["PetMask"].gameObject).onClick = OnPetBackBtnClick;
        UIEventListener.Get(spriteDic["ShowRank"].gameObject).onClick = OnRankListBtnClick;
        UIEventListener.Get(spriteDic["ShowFightRec"].gameObject).onClick = OnFightRecBtnClick;
        UIEventListener.Get(spriteDic["RuleDetail"].gameObject).onClick = OnRuleDetailBtnClick;
        UIEventListener.Get(spriteDic["ChangeList"].gameObject).onClick = OnChangeListBtnClick;
        // All three pet icons share one handler. OnPetBtnClick takes the slot from the last
        // character of the clicked object's name.
        UIEventListener.Get(spriteDic["PIcon1"].gameObject).onClick = OnPetBtnClick;
        UIEventListener.Get(spriteDic["PIcon2"].gameObject).onClick = OnPetBtnClick;
        UIEventListener.Get(spriteDic["PIcon3"].gameObject).onClick = OnPetBtnClick;
        // This uses onPress rather than onClick, so the skill detail panel shows while the icon is
        // held and hides on release.
        UIEventListener.Get(spriteDic["PetSkillIcon"].gameObject).onPress = OnClickSkillIcon;
        UIEventListener.Get(spriteDic["SkillStrategy"].gameObject).onClick = OnSkillStrategyBtnClick;
        UIEventListener.Get(mArenaShop.gameObject).onClick = OnShopClick;

        // Each parent is expected to hold at least three child slots, because GetChild(i) is
        // called for i from 0 to 2.
        topModelParent = transform.Find("ModelRoot/top");
        bottomModelParent = transform.Find("ModelRoot/bottom");
        // The slots are named by their place, 0 to 2 on the podium and 3 to 5 below, as OpenActorInfoPanel and OnChallenge read them.
        for (int i = 0; i < 3; i++)
        {
            topModelParent.GetChild(i).name = i.ToString();
            bottomModelParent.GetChild(i).name = (i + 3).ToString();
        }

        // Loaded once. Init, UpdateImmediateCost and UpdateRankPanel read it later without
        // reloading.
        mJjcData = DataProperty.DataListManager.inst.GetData("Jjc", 0);
    }

    protected override void OnOpen()
    {
        PLAYER.DisableJoystick(false);
        // The rule detail button appears only when PLAYER.rank is below 9999.
        spriteDic["RuleDetail"].gameObject.SetActive(PLAYER.rank < 9999);
    }

    protected override void OnSetDepth()
    {
        // Stacks the child panels above this one. With a base depth of 33 the values are rules 35,
        // rule scroll 36, record 37, fight list scroll 38 and rank list scroll 39. Each scroll
        // view therefore draws over its frame, and the record panel draws over the rules.
        int depth = GetComponent<UIPanel>().depth + 2;
        rulePanel.GetComponent<UIPanel>().depth = depth;
        rulePanel.Find("RuleList/ScrollView").GetComponent<UIPanel>().depth = depth + 1;
        recordPanel.GetComponent<UIPanel>().depth = depth + 2;
        recordPanel.Find("FightRecList/ScrollView").GetComponent<UIPanel>().depth = depth + 3;
        recordPanel.Find("RankList/ScrollView").GetComponent<UIPanel>().depth = depth + 4;
    }

    private void OnPetBtnClick(GameObject go)
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick6, false, null);
        // For example "PIcon2" ends in "2", which gives pet slot 1 after the subtraction below.
        int idx = ((go.name).Substring(go.name.Length - 1, 1)).ToInt();
        ShowPetPreview(idx - 1);
    }

    private void OnShopClick(GameObject go)
    {
        // The arena is closed first, which destroys its models and restores the other panels, and
        // only then is shop mode 9 opened. When the shop closes it calls PLAYER.CheckEnableJJC.
        OnCloseBtnClick(null);
        Panel_ShopSystem p = UI.GetPanel<Panel_ShopSystem>();
        p.Init(9);
        p.SetVisible(true);
        p.OnCloseEvent = PLAYER.CheckEnableJJC;
    }

    private void ShowPetPreview(int idx)
    {
        // Slots are filled only by OpenActorInfoPanel. An empty slot has its icon collider
        // disabled there, so a null slot is reached only if this is called directly.
        if (petInfoAry[idx] == null)
            return;
        
        // Remembered so OnClickSkillIcon shows the skills of the pet currently previewed.
        PetIdx = idx;
        petPreview.gameObject.SetActive(true);
        // The previous preview pet is destroyed at once so only one pet sits under petRoot.
        DestroyImmediate(petObj);
        // The root is turned 180 degrees and the pet itself a further 30 degrees of yaw on top of
        // that.
        petRoot.localRotation = Quaternion.Euler(Vector3.up * 180);
        petObj = ZooUtil.MakePreviewPet(petInfoAry[idx].Id.ToString(), petRoot, true, false);
        petObj.transform.localPosition = Vector3.up * -118.62f;
        petObj.transform.localScale = Vector3.one * 250;

        petObj.transform.localRotation = Quaternion.Euler(new Vector3(0, 30, 0));

        // Moves the pet and all of its children to the UI_Overstory layer, so the whole model
        // renders on that layer.
        ZooUtil.ChangeLayersRecursively(petObj.transform, LayerMask.NameToLayer("UI_Overstory"));

        spriteDic["PetType"].spriteName = petInfoAry[idx].TypeIcon;
        labelDic["PetScore"].text = TEXT.LABEL("BattlePower") + petInfoAry[idx].Score.ToString();
        labelDic["PetName"].text = petInfoAry[idx].Name_CN;
        labelDic["PetName"].color = petInfoAry[idx].QualityColor;

        // Only the pet's first skill, skillId1, gets its icon shown here.
        DataProperty.Data skillData = DataProperty.DataListManager.inst.GetData("Skill", petInfoAry[idx].skillId1);
        spriteDic["PetSkillIcon"].spriteName = skillData.GetString("icon");
    }

    /// <summary>
    /// A press fills and shows the skill detail for the pet at PetIdx, and a release hides it, so
    /// the detail lasts only as long as the finger or button is held.
    /// </summary>
    void OnClickSkillIcon(GameObject go, bool press) {
        Panel_PetSkillDetailInfo panelSkillDetailInfo = UI.GetPanel<Panel_PetSkillDetailInfo>();
        if (press) {
            panelSkillDetailInfo.SetVisible(true);
            panelSkillDetailInfo.Init(petInfoAry[PetIdx]);
        } else {
            panelSkillDetailInfo.SetVisible(false);
        }
    }

    private void OnChallenge(GameObject go)
    {
        // The player's actor is set to idle and the UI camera is reset to orthographic at the
        // origin, the same camera setup BackToArenaPanel applies.
        PLAYER.CurrentActor.ChangeToIdle();
        uiCamera.orthographic = true;
        uiCamera.nearClipPlane = -10;
        uiCamera.transform.localPosition = Vector3.zero;

        // A lone challenger is placed in bottom slot 1, so slot 0 is sent explicitly. Otherwise
        // the slot name minus 3 is sent, for example the object "4" gives 1.
        if (mShowModelCnt == 1)
        {
            NET.GAME_REQ.Request_StartChallenge(0, selectedActor.myActorInfo.uid);
        }
        else
        {
            NET.GAME_REQ.Request_StartChallenge(int.Parse((selectedActor.transform).name) - 3, selectedActor.myActorInfo.uid);
        }
    }

    private void OnImmedChallenge(GameObject go)
    {
        // Sends the cost computed on the last timer tick, so the price matches the number on the
        // button.
        NET.GAME_REQ.Request_ChallengeImmed(mImmediateCost);
    }

    private void OnBuy(GameObject go)
    {
        // Sends the price parsed from the Jjc table when the Buy state was built.
        NET.GAME_REQ.Request_BuyChallengeCnt(mBuyCostPerTime);
    }

    private void OnInfoSkillBtnClick(GameObject go) {
        SOUND.PlaySound(SOUND_PATH.BtnClick6, false, null);
        int modelIdx = int.Parse(selectedActor.gameObject.name);
        // The button name ends in the pet position, which indexes petIDAry and petLevelAry.
        int positionIdx = int.Parse(((go.name).Substring(go.name.Length - 1, 1)));

        DataProperty.Data data = DataProperty.DataListManager.inst.GetData("Skill", selectedActor.petIDAry[positionIdx]);

        // An id of 1000 closes the skill panel and returns without showing anything.
        if (selectedActor.petIDAry[positionIdx] == 1000) {
            skillInfoPanel.gameObject.SetActive(false);
            return;
        }

        Transform basicTF = skillInfoPanel.Find("Basic");
        Transform comboTF = skillInfoPanel.Find("Combo");
        skillInfoPanel.gameObject.SetActive(true);
        // Basic skills fill the Basic group. Combo skills fill the Combo group, which also shows
        // the two basic skills the combo is built from.
        if (!Share.SkillInfo.IsComboSkill(selectedActor.petIDAry[positionIdx])) {
            print(1);
            basicTF.gameObject.SetActive(true);
            comboTF.gameObject.SetActive(false);
            GetLabel("Name", basicTF).text = data.GetString("SkillName");
            GetLabel("Lv", basicTF).text = "Lv" + selectedActor.petLevelAry[positionIdx];

            // The SkillInfo carries the pet's level so SkillDescriptionParser can describe the
            // skill at that level.
            Share.SkillInfo skillInfo = new Share.SkillInfo(data.ID, selectedActor.petLevelAry[positionIdx], 1, -1);

            GetLabel("Des", basicTF).text = SkillDescriptionParser.GetDescription(skillInfo);
            GetLabel("CD", basicTF).text = TEXT.LABEL("SkillCoolTime") + data.GetString("CoolTime") + "s";
            UI.UpdateItemIconSprite(GetSprite("Final", basicTF), data.GetString("AtlasName"), data.GetString("icon"));
        } else {
            basicTF.gameObject.SetActive(false);
            comboTF.gameObject.SetActive(true);

            GetLabel("Name", comboTF).text = data.GetString("SkillName");

            Share.SkillInfo skillInfo = new Share.SkillInfo(data.ID, selectedActor.petLevelAry[positionIdx], 1, -1);
            GetLabel("Des", comboTF).text = SkillDescriptionParser.GetDescription(skillInfo);
            GetLabel("CD", comboTF).text = TEXT.LABEL("SkillCoolTime") + data.GetString("CoolTime") + "s";
            UI.UpdateItemIconSprite(GetSprite("Final", comboTF), data.GetString("AtlasName"), data.GetString("icon"));

            int skill1ID, skill2ID;
            // The combo id is split into its two basic skill ids, whose icons are shown in the
            // Skill1 and Skill2 slots.
            Share.SkillInfo.GetBasicIDsFromComboSkillID(data.ID, out skill1ID, out skill2ID);
            DataProperty.Data d1 = DataProperty.DataListManager.inst.GetData("Skill", skill1ID);
            DataProperty.Data d2 = DataProperty.DataListManager.inst.GetData("Skill", skill2ID);
            UI.UpdateItemIconSprite(GetSprite("Skill1", comboTF), d1.GetString("AtlasName"), d1.GetString("icon"));
            UI.UpdateItemIconSprite(GetSprite("Skill2", comboTF), d2.GetString("AtlasName"), d2.GetString("icon"));
            GetLabel("Lv", comboTF).text = "Lv" + selectedActor.petLevelAry[positionIdx];
        }
    } 


    /// <summary>
    /// Children follow the "Label_" + name and "Sprite_" + name naming. If the child is missing,
    /// Find returns null and GetComponent then throws.
    /// </summary>
    UILabel GetLabel(string s, Transform bases) {
        return bases.Find("Label_" + s).GetComponent<UILabel>();
    }
    UISprite GetSprite(string s, Transform bases) {
        return bases.Find("Sprite_" + s).GetComponent<UISprite>();
    }

    private void OnSkillMaskBtnClick(GameObject go)
    {
        skillInfoPanel.gameObject.SetActive(false);
    }
    /// <summary>
    /// The first element is read straight away, so an empty list throws. The per-slot tables below
    /// have three entries, so more than three actors runs out of range.
    /// </summary>
    public void UpdateTop3ActorList(List<Actor_Info> actorInfoList, Dictionary<int, int[]> petIDAry, Dictionary<int, int[]> petLevelAry, Dictionary<int, int[]> petStarAry)
    {
        firstActorInfo = actorInfoList[0];
        // Per-slot layout tables, chosen by the model's sex. Index 1 is the raised middle place,
        // for example y -25.6 against -89.5 for the other two.
        float[] manY = new float[3] { -89.5f, -25.6f, -89.5f };
        float[] womenY = new float[3] { -89.5f, -25.6f, -89.5f };
        Vector3[] manBoxTrans = new Vector3[3] { new Vector3(-92f, -143f, 0), new Vector3(-292.9f, -208.2f, 0), new Vector3(143.7f, -312.5f, 0) };
        Vector3[] womenBoxTrans = new Vector3[3] { new Vector3(-90f, -141.71f, 0), new Vector3(-292.9f, -206.4f, 0), new Vector3(143.7f, -317.9f, 0) };
        Vector3[] manCenter = new Vector3[3] { new Vector3(13, -23.5f, 0), new Vector3(0, 0, 0), new Vector3(-32.3f, 17.6f, 0) };
        Vector3[] womenCenter = new Vector3[3] { new Vector3(0, -23.2f, 0), new Vector3(0, 0, 0), new Vector3(-26.4f, 29.9f, 0) };
        Vector3[] manSize = new Vector3[3] { new Vector3(121.5f, 141.37f, 1f), new Vector3(100f, 197.1f, 1f), new Vector3(120.5f, 178.75f, 0f) };
        Vector3[] womenSize = new Vector3[3] { new Vector3(125.4f, 145.9f, 1f), new Vector3(77.2f, 188.9f, 1f), new Vector3(144.64f, 129.06f, 1f) };
        Vector3[] manNameTrans = new Vector3[3] { new Vector3(-10f, 120f, 0), new Vector3(-5f, 110f, 0), new Vector3(-40f, 103f, 0) };
        Vector3[] womenNameTrans = new Vector3[3] { new Vector3(0, 118.5f, 0), new Vector3(-10f, 105f, 0), new Vector3(-10f, 95f, 0) };
        string[] AnimatorStateTypeArray = new string[3] { "First", "Second", "Third" };
        float[] manCharacterShaderDistanceUp = new float[3] {
            -0.71f, -0.8f, -1.6f};
        float[] womenCharacterShaderDistanceUp = new float[3] {
            -0.71f, -0.8f, -1.6f};

        for (int i = 0; i < actorInfoList.Count; i++)
        {
            Transform actor3D = topModelParent.GetChild(i);
            int[] actorInfoAry = GetActorInfoAry(actorInfoList[i]);
            // Clears indices 3, 4 and 8, which hold weaponBL, weaponBR and mountId as laid out by
            // GetActorInfoAry, so podium models are built without weapons and mount.
            actorInfoAry[3] = actorInfoAry[4] = actorInfoAry[8] = 0;

            GameObject model = ZooUtil.MakePreviewCharacter(actorInfoList[i].jobID, actorInfoAry, actor3D, true);
            // "M" gives the suffix "_M" and anything else gives "_W". The suffix is appended to
            // the animator state name, for example "First_M" for slot 0.
            string sex = "M" == model.GetComponent<Actor>().Info.GetSex(model.GetComponent<Actor>().Info.jobID) ? "_M" : "_W";
            AnimClipPath _animClipPath = actor3D.GetComponent<AnimClipPath>();
            Animator anim = model.GetComponentInChildren<Animator>();
            // An override controller wraps the loaded PVP controller, and that wrapper becomes the
            // model's controller.
            AnimatorOverrideController overrideController = new AnimatorOverrideController();
            overrideController.runtimeAnimatorController = Singleton<ResManager>.inst.ResLoad("Character/BaseAnimator/PVP Animator Controller", typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
            anim.runtimeAnimatorController = overrideController;

            actor3D.localPosition = sex == "_M" ? manBoxTrans[i] : womenBoxTrans[i];
            BoxCollider boxCollider = actor3D.GetComponent<BoxCollider>();

            boxCollider.center = sex == "_M" ? manCenter[i] : womenCenter[i];
            boxCollider.size = sex == "_M" ? manSize[i] : womenSize[i];
            Vector3 plusNameTrans = sex == "_M" ? manNameTrans[i] : womenNameTrans[i];
            model.GetComponent<shader_mananger>().distanceUp = sex == "_M" ? manCharacterShaderDistanceUp[i] : womenCharacterShaderDistanceUp[i];
            // The pose is played through DoAnim, which waits until the end of the current frame
            // before crossfading.
            StartCoroutine(DoAnim(anim, AnimatorStateTypeArray[i] + sex));

            model.transform.localPosition = new Vector3(0, sex == "_M" ? manY[i] : womenY[i], 0);
            if (sex == "_M") { 
                model.transform.localRotation = Quaternion.Euler(-12f, 180, 0);
            } else {
                model.transform.localRotation = Quaternion.Euler(-15f, 180, 0);
            }
            model.transform.localScale = Vector3.one * 230;
            // The model's own collider is removed, so clicks land on the slot's BoxCollider, which
            // was just resized and carries the ShowSelectedActorDetail handler.
            DestroyImmediate(model.GetComponent<BoxCollider>());
            actorList.Add(model);

            ListItem_ChallengeActor actor = actor3D.GetComponent<ListItem_ChallengeActor>();
            // The name label sits at the collider centre plus a per-slot offset. For slot 0 male
            // this is (13,-23.5,0) + (-10,120,0) = (3,96.5,0).
            actor.InitTop(actorInfoList[i], petIDAry[i], petLevelAry[i], petStarAry[i], boxCollider.center + plusNameTrans);

            UIEventListener.Get(actor3D.gameObject).onClick = ShowSelectedActorDetail;

        }
    }

    /// <summary>
    /// Crossfades into the named state on layer 0 from time 0 with a 0.03 transition, at the end of
    /// the frame in which the controller was assigned.
    /// </summary>
    private IEnumerator DoAnim(Animator actorAnimator, string stateName)
    {
        yield return new WaitForEndOfFrame();
        actorAnimator.CrossFade(stateName, 0.03f, 0, 0);
    }

    public void UpdateChallengeActorList(List<Actor_Info> actorInfoList, Dictionary<int, int[]> petIDAry, Dictionary<int, int[]> petLevelAry, Dictionary<int, int[]> petStarAry)
    {
        // Old challenger models and their pets are destroyed before any new ones are built.
        foreach (GameObject go in challengerList)
        {
            DestroyImmediate(go);
        }
        challengerList.Clear();

        // All three bottom slots are hidden first, and SetChallengeInfo switches on only the ones
        // it fills.
        mShowModelCnt = 0;
        for (int i = 0; i < 3; i++)
            SetBottomInfoVisible(false, i);
        
        // A single challenger goes to the middle slot 1. Otherwise entry i goes to slot i, and
        // more than three entries makes GetChild throw.
        if (actorInfoList.Count == 1)
        {
            mShowModelCnt = 1;
            SetChallengeInfo(1, actorInfoList[0], petIDAry[0], petLevelAry[0], petStarAry[0]);
        }
        else
        {
            for (int i = 0; i < actorInfoList.Count; i++)
            {
                SetChallengeInfo(i, actorInfoList[i], petIDAry[i], petLevelAry[i], petStarAry[i]);
                mShowModelCnt++;
            }
        }
    }

    void SetBottomInfoVisible(bool enable, int index)
    {
        Transform actor3D = bottomModelParent.GetChild(index);
        actor3D.gameObject.SetActive(enable);
    }

    void SetChallengeInfo(int showIndex, Actor_Info actor, int[] petID, int[] petLevel, int[] petStar)
    {
        // Activates the slot itself, so slots left hidden by UpdateChallengeActorList stay hidden.
        Transform actor3D = bottomModelParent.GetChild(showIndex);
        actor3D.gameObject.SetActive(true);

        int[] actorInfoAry = GetActorInfoAry(actor);
        GameObject model = ZooUtil.MakePreviewCharacter(actor.jobID, actorInfoAry, actor3D, true);
        float plus = 0;

        // With a pet, the character shifts 50 units left and the pet sits 50 units right, so the
        // two stand side by side.
        if (actor.petId != 0)
        {
            plus = -50;
            DataProperty.Data petData = DataProperty.DataListManager.inst.GetData("Pet", actor.petId);
            GameObject petObj = ZooUtil.MakePreviewPet(petData.Name, actor3D, true);
            petObj.transform.localPosition = new Vector3(50, -154.7f, 0);
            petObj.transform.localRotation = Quaternion.Euler(0, 180, 0);
            petObj.transform.localScale = Vector3.one * 280;
            challengerList.Add(petObj);
        }
        model.transform.localPosition = new Vector3(plus, -154.7f, 1);
        model.transform.localRotation = Quaternion.Euler(0, 180, 0);
        model.transform.localScale = Vector3.one * 280;
        // Removes the model's own collider so the slot collider receives the click. The model goes
        // into both lists, while the pet goes only into challengerList.
        DestroyImmediate(model.GetComponent<BoxCollider>());
        actorList.Add(model);

        challengerList.Add(model);

        ListItem_ChallengeActor content = actor3D.GetComponent<ListItem_ChallengeActor>();
        content.InitBottom(actor, petID, petLevel, petStar);
        UIEventListener.Get(actor3D.gameObject).onClick = ShowSelectedActorDetail;

    }

    /// <summary>
    /// Starts a coroutine that waits for the named object under "UI Root" to exist and then brings
    /// it forward.
    /// </summary>
    public void MatchMsgBoxTransform(string panelName) {
        StartCoroutine(DoMsgBoxTransform(panelName));
    }

    private IEnumerator DoMsgBoxTransform(string panelName) {
        GameObject msgGO = GameObject.Find("UI Root/" + panelName);
        // Polls once per frame with no limit until the object appears. It then pushes the object
        // to z -500 and sets its panel depth to 99.
        while (!msgGO) {
            msgGO = GameObject.Find("UI Root/" + panelName);
            yield return new WaitForEndOfFrame();
        }
        msgGO.transform.localPosition = new Vector3(msgGO.transform.localPosition.x, msgGO.transform.localPosition.y, -500);
        msgGO.GetComponent<UIPanel>().depth = 99;
    }

    /// <summary>
    /// Packs the ten appearance ids in the fixed order passed to ZooUtil.MakePreviewCharacter.
    /// UpdateTop3ActorList relies on indices 3, 4 and 8 being the two weapons and the mount.
    /// </summary>
    int[] GetActorInfoAry(Actor_Info actorInfo)
    {
        int[] actorInfoAry = new int[10];
        actorInfoAry[0] = actorInfo.hairId;
        actorInfoAry[1] = actorInfo.hairColorId;
        actorInfoAry[2] = actorInfo.eyeId;
        actorInfoAry[3] = actorInfo.weaponBL;
        actorInfoAry[4] = actorInfo.weaponBR;
        actorInfoAry[5] = actorInfo.headTopId;
        actorInfoAry[6] = actorInfo.headMiddleId;
        actorInfoAry[7] = actorInfo.headBottomId;
        actorInfoAry[8] = actorInfo.mountId;
        actorInfoAry[9] = actorInfo.rootId;
        return actorInfoAry;
    }

    public void HideActors()
    {
        // Hides the models by moving the root far off screen, which keeps the models active and
        // their state intact.
        transform.Find("ModelRoot").transform.localPosition = new Vector3(0, 10000, 0);
    }

    public void ShowActors()
    {
        transform.Find("ModelRoot").transform.localPosition = Vector3.zero;
    }

    public void ResetModeRoot()
    {
        // Does exactly what ShowActors does.
        transform.Find("ModelRoot").transform.localPosition = Vector3.zero;
    }

    public void ShowActorModel()
    {
        if (mActorModel != null)
        {
            mActorModel.SetActive(true);
        }
    }

    public void OnCloseBtnClick(GameObject go)
    {
        // Destroys every spawned character model. Pet models are tracked in challengerList
        // instead.
        foreach (GameObject actor in actorList)
        {
            DestroyImmediate(actor);
        }
        actorList.Clear();
        UI.RecoverAll(true);
        // Only one of the two sub-panels is closed, whichever is open first. When neither is open,
        // the current zone's BGM and opa material are restored from the Zone table. In every case
        // the arena panel is then hidden.
        if (actorInfoPanel.gameObject.activeSelf)
        {
            transform.Find("ModelRoot").transform.localPosition = Vector3.zero;
            actorInfoPanel.gameObject.SetActive(false);
        }
        else if (recordPanel.gameObject.activeSelf)
        {
            transform.Find("ModelRoot").transform.localPosition = Vector3.zero;
            recordPanel.gameObject.SetActive(false);
            // The alpha is reset because SetRecAlpha may have left the record panel faded.
            recordPanel.GetComponent<UIPanel>().alpha = 1;
        }
        else
        {
            DataProperty.Data data = DataProperty.DataListManager.inst.GetData("Zone", Singleton<MapManager>.inst.zoneID);
            if (data != null)
            {
                SOUND.PlayBGM(data.GetString("BGM"), 1);
                Singleton<ZooGameCamera>.inst.opaEffect.renderer.material = Singleton<ResManager>.inst.ResLoad("Effect/opa/Materials/" + data.GetString("opa"), typeof(Material)) as Material;
            }
        }
        UI.SetVisiblePanel<Panel_Arena>(false);
        UI.GetPanel<Panel_PlayerInfoSimple>().action.CheckCharEvent();
        UI.GetPanel<Panel_PlayerInfoSimple>().Invalidate_Quest();
        UI.GetPanel<Panel_Resources>().SetVisible(false);
        Singleton<ZooGameCamera>.inst.MoveMainCamera(false);
    }
    protected override void OnClose()
    {
        UI.GetPanel<Panel_Resources>().SetVisible(false);
        // If the panel closes while the detail view is open, the back logic runs so the preview
        // models are removed and the camera and depth are restored.
        if (actorInfoPanel.gameObject.activeSelf)
        {
            OnInfoBackBtnClick(null);
        }
    }

    public void SaveChallengeTime()
    {

    }

    public void CloseInfoPanel()
    {
        // Unregisters the panel and destroys its whole GameObject, not only the info panel.
        UI.RemovePanel<Panel_Arena>(this);
        DestroyImmediate(gameObject);
    }

    public void OnInfoBackBtnClick(GameObject go)
    {
        // Back works in two steps: the first press closes only the skill popup.
        if (skillInfoPanel.gameObject.activeSelf)
        {
            skillInfoPanel.gameObject.SetActive(false);
            return;
        }
        
        // Sets the outline size to 0.2 on every character renderer under the podium and the
        // challenger row.
        ChangeActorOutline(0.2f);
        actorInfoPanel.gameObject.SetActive(false);
        transform.Find("BackGroundMask").gameObject.SetActive(false);
        petPreview.gameObject.SetActive(false);
        if (mActorModel != null)
        {
            // Uses Destroy, so these models disappear at the end of the frame rather than at once.
            GameObject.Destroy(mActorModel);
        }
        if (mActorPetModel != null)
        {
            GameObject.Destroy(mActorPetModel);
        }
        BackToArenaPanel();
    }

    public void SetRecAlpha(float Value)
    {
        recordPanel.GetComponent<UIPanel>().alpha = Value;
    }

    private void OnRecBackBtnClick(GameObject go)
    {
        recordPanel.gameObject.SetActive(false);
        transform.Find("ModelRoot").transform.localPosition = Vector3.zero;
    }

    private void OnPetBackBtnClick(GameObject go)
    {
        petPreview.gameObject.SetActive(false);
    }

    /// <summary>
    /// 	规则面板.
    /// </summary>
    private void OnRuleBackBtnClick(GameObject go)
    {
        UISprite bgSprite = rulePanel.Find("RuleList/ScrollView/ScrollViewBg").GetComponent<UISprite>();
        // Reset here because OnRuleDetailBtnClick rebuilds the height from the label bounds on
        // every open.
        bgSprite.height = 0;
        rulePanel.gameObject.SetActive(false);
    }

    private void BackToArenaPanel()
    {

        // Restores the same orthographic camera setup as OnChallenge, the depth 33 set by Init,
        // and the model root position, then shows the widgets again.
        uiCamera.orthographic = true;
        uiCamera.nearClipPlane = -10;
        uiCamera.transform.localPosition = Vector3.zero;
        GetUIPanel().depth = 33;
        transform.Find("ModelRoot").transform.localPosition = Vector3.zero;
        ShowAll(true);
    }

    public void Init()
    {
        GetUIPanel().depth = 33;
        // uiCamera is assigned only here, so Init must run before OnChallenge or BackToArenaPanel
        // use it.
        uiCamera = UICamera.currentCamera.camera;

        labelDic["RootMyRank"].text = TEXT.LABEL("ArenaMyRank");
        // A rank at or above MaxNumRank shows the "beyond" text instead of the number.
        if (PLAYER.rank >= mJjcData.GetInt("MaxNumRank"))
            labelDic["RootMyRankValue"].text = TEXT.LABEL("JJCRankBeyond");
        else
            labelDic["RootMyRankValue"].text = PLAYER.rank.ToString();

        // The event marker on the record button is shown only while PLAYER.isRankGoDown is true.
        spriteDic["FightRec"].transform.Find("Sprite_Event").GetComponent<UISprite>().enabled = PLAYER.isRankGoDown;

        Texture2D tx1 = Singleton<ResManager>.inst.ResLoad("UI/Texture/JJC/JJC1", typeof(Texture2D)) as Texture2D;
        transform.Find("BackGround").GetComponent<UITexture>().mainTexture = tx1;
        Texture2D tx2 = Singleton<ResManager>.inst.ResLoad("UI/Texture/JJC/JJC2", typeof(Texture2D)) as Texture2D;
        transform.Find("BackGroundMask").GetComponent<UITexture>().mainTexture = tx2;
    }
    public void SetFightBtnState(FightBtnState fightBtnState)
    {
        this.fightBtnState = fightBtnState;

        switch (this.fightBtnState)
        {
            case FightBtnState.Fight:
                spriteDic["Fight"].collider.enabled = true;
                labelDic["Content"].color = Color.white;
                spriteDic["Fight"].color = Color.white;
                spriteDic["Fight"].spriteName = "jjc_img_green";
                labelDic["InfoFightCntValue"].color = Color.yellow;
                labelDic["InfoFightCntValue"].text = PLAYER.challengeCnt + "/" + PLAYER.challengeCntMax;
                labelDic["Content"].transform.localPosition = Vector3.zero;
                labelDic["Content"].text = TEXT.LABEL("ArenaFight");
                labelDic["Content"].effectColor = new Color(47f / 255f, 88f / 255f, 32f / 255f);
                labelDic["Count"].gameObject.SetActive(false);

                labelDic["InfoTimer"].gameObject.SetActive(false);
                labelDic["InfoTimerValue"].gameObject.SetActive(false);

                // Each case rebinds the button's onClick, so a click runs the handler of the state
                // set most recently.
                UIEventListener.Get(spriteDic["Fight"].gameObject).onClick = OnChallenge;

                break;

            case FightBtnState.FightImmed:
                spriteDic["Fight"].collider.enabled = true;
                labelDic["Content"].color = Color.white;
                spriteDic["Fight"].color = Color.white;
                spriteDic["Fight"].spriteName = "jjc_btn_red";
                labelDic["InfoFightCntValue"].color = Color.yellow;
                labelDic["Content"].text = TEXT.LABEL("ArenaFightImmed");
                // The label is shifted 38 units left to make room for the price shown in the Count
                // label.
                labelDic["Content"].transform.localPosition = Vector3.right * -38;
                labelDic["Count"].gameObject.SetActive(true);
                labelDic["Count"].text = mImmediateCost.ToString();
                labelDic["Content"].effectColor = new Color(159f / 255f, 58f / 255f, 49f / 255f);

                labelDic["InfoTimer"].gameObject.SetActive(true);
                labelDic["InfoTimerValue"].gameObject.SetActive(true);

                UIEventListener.Get(spriteDic["Fight"].gameObject).onClick = OnImmedChallenge;
                break;

            case FightBtnState.Buy:
                spriteDic["Fight"].collider.enabled = true;
                labelDic["Content"].color = Color.white;
                spriteDic["Fight"].color = Color.white;
                spriteDic["Fight"].spriteName = "jjc_btn_red";
                labelDic["InfoFightCntValue"].color = Color.red;
                labelDic["Content"].text = TEXT.LABEL("ArenaBuy");
                labelDic["Content"].transform.localPosition = Vector3.right * -38;

                labelDic["Count"].gameObject.SetActive(true);
                Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.REFRESH_JJCBUY);
                DataProperty.Data data = DataProperty.DataListManager.inst.GetData("VIP", VIPManager.Inst.VIPLevel);
                // The number of purchases already made plus one picks the price column. For
                // example, after 2 purchases the column "FreqFee3" is read, and the number after
                // ':' in it becomes the price. A value without ':' or with a non-number after it
                // throws.
                int Count = PLAYER.Currrencise[CurrenciesType.JJCBuyFreq];
                int GetCount = Count + 1;
                mBuyCostPerTime = Int32.Parse(DataProperty.DataListManager.inst.GetData("Jjc", 0).GetString("FreqFee" + GetCount).Split(':')[1]);
                labelDic["Count"].text = mBuyCostPerTime.ToString();
                labelDic["Content"].effectColor = new Color(159f / 255f, 58f / 255f, 49f / 255f);

                labelDic["InfoTimer"].gameObject.SetActive(false);
                labelDic["InfoTimerValue"].gameObject.SetActive(false);

                UIEventListener.Get(spriteDic["Fight"].gameObject).onClick = OnBuy;
                break;

            case FightBtnState.Disable:
                // Only the collider is turned off. The onClick from the previous state stays
                // attached but cannot fire without the collider.
                spriteDic["Fight"].collider.enabled = false;
                spriteDic["Fight"].spriteName = "jjc_img_green";
                labelDic["Content"].transform.localPosition = Vector3.zero;
                labelDic["Content"].text = TEXT.LABEL("ArenaFight");
                labelDic["Content"].color = Color.gray;
                spriteDic["Fight"].color = Color.gray;
                labelDic["Count"].gameObject.SetActive(false);
                labelDic["Content"].effectColor = new Color(47f / 255f, 88f / 255f, 32f / 255f);

                labelDic["InfoTimer"].gameObject.SetActive(false);
                labelDic["InfoTimerValue"].gameObject.SetActive(false);
                break;
        }
    }

    void UpdateImmediateCost(int min)
    {
        // Charges per started minute. With 4 whole minutes left and a rate of 10 the cost is
        // (4+1)*10 = 50. The cost never drops to 0, because even 0 minutes costs one unit.
        mImmediateCost = (min + 1) * mJjcData.GetInt("ImmediateCostPerMin");
        labelDic["Count"].text = mImmediateCost.ToString();
    }

    void ShowRecordSubList(Transform subList)
    {
        recordPanel.gameObject.SetActive(true);
        foreach (KeyValuePair<UISprite, Transform> item in recordPanelChildren)
        {
            if (subList == item.Value)
            {
                item.Value.gameObject.SetActive(true);
                // The active tab loses its collider and shows its highlight, so clicking it again
                // does nothing. The other tab stays clickable.
                item.Key.GetComponent<BoxCollider>().enabled = false;
                item.Key.transform.Find("Highlight").GetComponent<UISprite>().alpha = 1;
            }
            else
            {
                item.Value.gameObject.SetActive(false);
                item.Key.GetComponent<BoxCollider>().enabled = true;
                item.Key.transform.Find("Highlight").GetComponent<UISprite>().alpha = 0;
            }
        }
    }

    void DestroyAllChildren(Transform target)
    {
        // Always removes child 0 with DestroyImmediate, so childCount drops each pass. A deferred
        // Destroy would leave the count unchanged and the loop would never end.
        while (target.childCount > 0)
        {
            DestroyImmediate(target.GetChild(0).gameObject);
        }
    }

    public void UpdateFightRecPanel(
        List<int> pcUid,
        List<string> nameList,
        List<int> levelList,
        List<string> timeList,
        List<int> rankList,
        List<int> resultList,
        List<int> rootIdList,
        List<string> jobList,
        List<int> indexList)
    {
        // Hides the models and releases the wait indicator set by OnFightRecBtnClick before
        // filling the list.
        transform.Find("ModelRoot").transform.localPosition = new Vector3(0, 10000, 0);
        UI.ReleaseWait();
        spriteDic["FightRec"].transform.Find("Sprite_Event").GetComponent<UISprite>().enabled = PLAYER.isRankGoDown;
        // Anyone subscribed to the static OnShowFightRec event is notified on every record
        // refresh.
        if (OnShowFightRec != null)
        {
            OnShowFightRec();
        }
        
        DestroyAllChildren(recordGrid);
        ShowRecordSubList(fightRecListPanel);
        SetRecAlpha(1f);

        // All the lists are read in parallel by the count of nameList, so any shorter list throws.
        for (int i = 0; i < nameList.Count; i++)
        {
            ListItem_ArenaRec item = UI.CreateListItem<ListItem_ArenaRec>(recordGrid, Vector3.zero);
            item.InitRecord(
                pcUid[i],
                nameList[i],
                levelList[i],
                timeList[i],
                rankList[i],
                resultList[i],
                rootIdList[i],
                jobList[i],
                indexList[i]);
        }
        // Reposition runs once after every item exists, so the grid lays them out in one pass.
        recordGrid.GetComponent<UIGrid>().Reposition();
    }

    public void UpdateRankPanel(
        List<int> pcUid,
        List<string> nameList,
        List<int> levelList,
        List<int> rankList,
        List<int> rootIdList,
        List<string> jobList)
    { 
        // Releases the wait started by OnRankListBtnClick.
        UI.ReleaseWait();
        ShowRecordSubList(rankListPanel);
        DestroyAllChildren(rankGrid);

        int Value = PLAYER.rank;
        labelDic["Rank"].text = Value.ToString();
        // Ranks 1 to 3 show a medal sprite and hide the number. Other ranks show the number with
        // an empty sprite name.
        labelDic["Rank"].alpha = Value <= 3 ? 0 : 1;
        spriteDic["Rank"].alpha = Value <= 3 ? 1 : 0;
        spriteDic["Rank"].spriteName = Value == 1 ? "jjc_img_no1" : Value == 2 ? "jjc_img_no2" : Value == 3 ? "jjc_img_no3" : "";

        rankListTexture.material = Singleton<ResManager>.inst.ResLoad("UI/Texture/Hud_Icon/pc/hud_face_Pc_HuoFaS_M", typeof(Material)) as Material;

        labelDic["MyName"].text = PLAYER.CurrentActorInfo.name;
        labelDic["rankDiff"].text = TEXT.LABEL("ArenaRankDiff");
        // A positive difference means the rank number grew, that is the player fell, and it is
        // shown with the down arrow and fail colour. Zero also counts as down. Rank 12 against 15
        // yesterday gives -3, shown as "3" in green with the up arrow.
        int diffRank = PLAYER.rank - PLAYER.yesterdayRank;
        labelDic["rankDiffValue"].text = Mathf.Abs(diffRank).ToString();
        labelDic["rankDiffValue"].color = diffRank >= 0 ? failTextColor : winTextColor;
        spriteDic["Arrow"].spriteName = diffRank >= 0 ? "arrow_down" : "arrow_up";

        for (int i = 0; i < nameList.Count; i++)
        {
            ListItem_RankRec item = UI.CreateListItem<ListItem_RankRec>(rankGrid, Vector3.zero);
            // Ranks past MaxNumRank are overwritten with 10001 in the caller's own list before the
            // item is built.
            if (rankList[i] > mJjcData.GetInt("MaxNumRank"))
                rankList[i] = 10001;
            item.Init(
                pcUid[i],
                nameList[i],
                levelList[i],
                rankList[i],
                rootIdList[i],
                jobList[i]);
        }
        rankGrid.GetComponent<UIGrid>().Reposition();
    }

    void OnMyRankBtnClick(GameObject go)
    {
        UIScrollBar sBar = rankListPanel.Find("ScrollBar").GetComponent<UIScrollBar>();
        // Maps the player's rank onto the scroll bar. Rank 10 gives 10/49 + 0.07, about 0.274.
        sBar.value = PLAYER.rank / 49f + 0.07f;
    }

    private void ShowSelectedActorDetail(GameObject go)
    {
        // The clicked slot's list item becomes the selection. The detail panel is then built from
        // it and the main widgets are hidden.
        selectedActor = go.GetComponent<ListItem_ChallengeActor>();
        OpenActorInfoPanel();
        ShowAll(false);
    }

    public void ContinueTimer()
    {
        // Refreshes the attempts label and restarts the countdown from the current challenge_CD.
        labelDic["InfoFightCntValue"].text = PLAYER.challengeCnt + "/" + PLAYER.challengeCntMax;
        StartCoroutine(StartTimer(challenge_CD));
    }

    void OpenActorInfoPanel() {
        SOUND.PlaySound(SOUND_PATH.BtnClick3, false, null);
        // The podium and challenger row are moved off screen while the preview model is built
        // under the info panel's Model node.
        transform.Find("ModelRoot").transform.localPosition = new Vector3(0, 10000, 0);
        Transform previewRoot = actorInfoPanel.Find("Model");
        actorInfoPanel.gameObject.SetActive(true);
        int[] actorInfoAry = GetActorInfoAry(selectedActor.myActorInfo);

        GameObject previewModel = ZooUtil.MakePreviewCharacter(selectedActor.myActorInfo.jobID, actorInfoAry, previewRoot, true);
        mActorModel = previewModel;

        float plus = 0;

        if (selectedActor.myActorInfo.petId != 0)
        {
            plus = -50;
            DataProperty.Data petData = DataProperty.DataListManager.inst.GetData("Pet", selectedActor.myActorInfo.petId);
            GameObject petObj = ZooUtil.MakePreviewPet(petData.Name, previewRoot, true);
            mActorPetModel = petObj;

            petObj.transform.localPosition = new Vector3(50, -154.7f, 0);
            petObj.transform.localRotation = Quaternion.Euler(0, 180, 0);
            petObj.transform.localScale = Vector3.one * 250;
            // The pet is kept in mActorPetModel for the back button and in challengerList so a
            // challenger refresh also removes it.
            challengerList.Add(petObj);
        }

        previewModel.transform.localPosition = new Vector3(plus, -154.7f, 1);
        previewModel.transform.localRotation = Quaternion.Euler(0, 180, 0);
        previewModel.transform.localScale = Vector3.one * 250;
        DestroyImmediate(previewModel.GetComponent<BoxCollider>());
        Actor a = previewModel.GetComponent<Actor>();
        // The preview shows the character without its weapon effect.
        a.SetWeaponEffVisible(false);
        actorList.Add(previewModel);
        challengerList.Add(previewModel);

        transform.Find("BackGroundMask").gameObject.SetActive(true);

        // Slots 0 to 2 are the podium and cannot be challenged. Otherwise no attempts left means
        // Buy, a running cooldown means FightImmed, and anything else means Fight. Slot "4" with 2
        // attempts and challenge_CD 90 gives FightImmed.
        FightBtnState btnState = FightBtnState.Fight;
        int nIndex = int.Parse(selectedActor.gameObject.name);

        if (nIndex < 3)
            btnState = FightBtnState.Disable;
        else if (PLAYER.challengeCnt <= 0)
            btnState = FightBtnState.Buy;
        else if (challenge_CD > 0)
        {
            btnState = FightBtnState.FightImmed;
            // StartCoroutine runs StartTimer up to its first yield at once. mImmediateCost is
            // therefore already set when SetFightBtnState writes it into the Count label.
            StartCoroutine(StartTimer(challenge_CD));
        }

        //显示
        labelDic["InfoRank"].text = TEXT.LABEL("ArenaInfoRank2");
        labelDic["InfoRankValue"].text = selectedActor.myActorInfo.rank.ToString();
        labelDic["InfoNameValue"].text = selectedActor.myActorInfo.name;
        labelDic["InfoZhanLi"].text = TEXT.LABEL("ArenaInfoPower");
        labelDic["InfoZhanLiValue"].text = selectedActor.myActorInfo.power.ToString();
        labelDic["InfoLevel"].text = TEXT.LABEL("NeedLevel");
        labelDic["InfoLevelValue"].text = "Lv" + selectedActor.myActorInfo.level.ToString();
        labelDic["InfoFightCnt"].text = TEXT.LABEL("ArenaInfoFightCnt");
        labelDic["InfoFightCntValue"].text = PLAYER.challengeCnt + "/" + PLAYER.challengeCntMax;
        labelDic["InfoTimer"].text = TEXT.LABEL("ArenaInfoTimer");
        // Each pet icon is enabled, with its collider and border, only for a positive pet id. The
        // built PetInfoNew is kept for the pet preview and the skill popup.
        if (selectedActor.petIDAry[0] > 0) {
            spriteDic["PIcon1"].enabled = true;
            spriteDic["PIcon1"].collider.enabled = true;
            spriteDic["PBorder1"].enabled = true;
            PetInfoNew pi = new PetInfoNew(selectedActor.petIDAry[0], selectedActor.petLevelAry[0], selectedActor.petStarAry[0]);
            UI.UpdateItemIconSprite(spriteDic["PIcon1"], pi.AtlasName, pi.IconName);
            spriteDic["PBorder1"].spriteName = pi.QualityBorder;

            petInfoAry[0] = pi;
        } else {
            spriteDic["PIcon1"].enabled = false;
            spriteDic["PIcon1"].collider.enabled = false;
            spriteDic["PBorder1"].enabled = false;
        }
        if (selectedActor.petIDAry[1] > 0) {
            spriteDic["PIcon2"].enabled = true;
            spriteDic["PIcon2"].collider.enabled = true;
            spriteDic["PBorder2"].enabled = true;
            PetInfoNew pi = new PetInfoNew(selectedActor.petIDAry[1], selectedActor.petLevelAry[1], selectedActor.petStarAry[1]);
            UI.UpdateItemIconSprite(spriteDic["PIcon2"], pi.AtlasName, pi.IconName);
            spriteDic["PBorder2"].spriteName = pi.QualityBorder;

            petInfoAry[1] = pi;
        } else {
            spriteDic["PIcon2"].enabled = false;
            spriteDic["PIcon2"].collider.enabled = false;
            spriteDic["PBorder2"].enabled = false;
        }
        if (selectedActor.petIDAry[2] > 0) {
            spriteDic["PIcon3"].enabled = true;
            spriteDic["PIcon3"].collider.enabled = true;
            spriteDic["PBorder3"].enabled = true;
            PetInfoNew pi = new PetInfoNew(selectedActor.petIDAry[2], selectedActor.petLevelAry[2], selectedActor.petStarAry[2]);
            UI.UpdateItemIconSprite(spriteDic["PIcon3"], pi.AtlasName, pi.IconName);
            spriteDic["PBorder3"].spriteName = pi.QualityBorder;

            petInfoAry[2] = pi;
        } else {
            spriteDic["PIcon3"].enabled = false;
            spriteDic["PIcon3"].collider.enabled = false;
            spriteDic["PBorder3"].enabled = false;
        }


        // Applied after the labels above, so the state's own text and colours for the attempts
        // label are the ones that remain.
        SetFightBtnState(btnState);

    }

    private void DetailResult(Message.Server.Game.Protocol.ZC.PKS_ZC_PLAYER_DETAIL_INFO msg)
    {
        UI.ReleaseWait();
        // An unknown uid creates a new Friend from the message. A known one has its equipment
        // properties updated from it.
        IFriend friend = Friends.GetFriend(msg.uid);
        if (friend == null)
        {
            friend = new Friend(msg);
        }
        else
        {
            friend.SetEquipProp(msg);
        }
    }

    private IEnumerator StartTimer(int seconds)
    {
        float _lastTime = Time.time;
        // Hours wrap at 24. From one hour up, only the remainder within the hour is kept. 3725 s
        // gives 1 h, 2 min, 5 s, and 90 s gives 0 h, 1 min, 30 s.
        int _hours = seconds / 3600 % 24;
        seconds = _hours < 1 ? seconds : seconds % 3600;
        int _minutes = seconds / 60;
        int _seconds = seconds % 60;
        UpdateTimer(_hours, _minutes, _seconds);

        bool _isTimeUp = false;

        // Counts down only while the detail panel is open. Closing the panel ends the loop without
        // switching the button state.
        while (actorInfoPanel.gameObject.activeSelf)
        {
            // Checked every frame, and a second is taken off only once a full second has passed
            // since the last tick.
            if (Time.time - _lastTime >= 1)
            {
                if (_hours == 0 && _minutes == 0 && _seconds == 0) { _isTimeUp = true; break; }

                _seconds--;
                if (_seconds < 0) { _seconds = 59; _minutes--; }
                if (_minutes < 0) { _minutes = 59; _hours--; }
                if (_hours < 0) _hours = 0;
                UpdateTimer(_hours, _minutes, _seconds);

                _lastTime = Time.time;
            }

            yield return new WaitForEndOfFrame();
        }

        // Only a countdown that reached zero turns the button back to Fight.
        if (_isTimeUp) SetFightBtnState(FightBtnState.Fight);
    }

    private void UpdateTimer(int hours, int minutes, int seconds)
    {
        DateTime now = DateTime.Now;
        // The date is only a carrier for the time of day. The format shows minutes and seconds
        // only, so hours are not displayed.
        DateTime time = new DateTime(now.Year, DateTime.Now.Month, DateTime.Now.Day, hours, minutes, seconds);
        labelDic["InfoTimerValue"].text = string.Format("{0:mm : ss}", time);
        // The price is refreshed on every tick from the whole minutes left.
        UpdateImmediateCost(minutes);
    }

    private void ShowAll(bool isVisible)
    {
        allWidgets.gameObject.SetActive(isVisible);

        GameObject modelRoot = transform.Find("ModelRoot").gameObject;
        UIWidget[] widgetAry = modelRoot.GetComponentsInChildren<UIWidget>();
        foreach (UIWidget weight in widgetAry)
        {
            // Widgets under the model root are set almost transparent instead of deactivated, so
            // their objects stay active.
            weight.alpha = isVisible ? 1f : 1f / 255f;
        }
    }

    private void ChangeActorOutline(float value)
    {
        Renderer[] topChildren = topModelParent.GetComponentsInChildren<Renderer>();
        Renderer[] bottomChildren = bottomModelParent.GetComponentsInChildren<Renderer>();
        foreach (Renderer render in topChildren)
        {
            // Only renderers using one of the three named character shaders get the outline value.
            // Reading render.material gives each renderer its own material instance.
            if (render.material.shader.name == "M3CharacterShader"
                || "M3HeadTopShader" == render.material.shader.name
                || render.material.shader.name == "M3CharacterShader_alpha")
            {
                render.material.SetFloat("_outlinesize", value);
            }
        }

        foreach (Renderer render in bottomChildren)
        {
            if (render.material.shader.name == "M3CharacterShader"
                || "M3HeadTopShader" == render.material.shader.name
                || render.material.shader.name == "M3CharacterShader_alpha")
            {
                render.material.SetFloat("_outlinesize", value);
            }
        }
    }

    /// <summary>
    /// 	规则面板.
    /// </summary>
    private void OnRuleDetailBtnClick(GameObject go)
    {
        // Lays the rule panel out top to bottom. Each block is placed below the previous one by
        // its measured height plus a gap of 24 or 5, and bgSprite.height grows by the same amounts
        // so the scroll background fits the content.
        rulePanel.gameObject.SetActive(true);
        Transform dayRewardGrid = rulePanel.Find("RuleList/ScrollView/CurRewardGrid");
        Transform maxRewardGroup = rulePanel.Find("RuleList/ScrollView/MaxRewardGroup");
        Transform maxRewardGrid = maxRewardGroup.Find("RewardMaxGrid");
        Transform todayRewardGrid = rulePanel.Find("RuleList/ScrollView/RewardTodayGrid");
        UISprite bgSprite = rulePanel.Find("RuleList/ScrollView/ScrollViewBg").GetComponent<UISprite>();

        //得到数据并找金字塔塔尖和塔底的关联数据.
        DataProperty.DataList dataList = DataProperty.DataListManager.inst.GetDataList("JJCReward");
        DataProperty.Data currentData = null;
        DataProperty.Data maxData = null;
        List<DataProperty.Data> towerDataList = new List<DataProperty.Data>();
        int offset = 24;

        //设置规则和奖励的最高限制的描述.
        string commonStr = TEXT.LABEL("ArenaReward");
        labelDic["RewardDetail"].text = commonStr;
        labelDic["RuleTitle"].text = TEXT.LABEL("JJCRuleTitle");
        Bounds bound = NGUIMath.CalculateRelativeWidgetBounds(labelDic["RewardDetail"].transform);

        //我的排名奖励setting.
        Vector3 pos = dayRewardGrid.localPosition;
        pos.y = labelDic["RewardDetail"].transform.localPosition.y - bound.size.y - dayRewardGrid.GetComponent<UIGrid>().cellHeight * 0.5f;
        dayRewardGrid.localPosition = pos;
        // The height is assigned here, which is the first contribution, and every later step adds
        // to it.
        bgSprite.height = (int)bound.size.y;

        // Each "Rank" value has the form "low|high". The rows whose range holds the player's
        // current rank and best rank are remembered, and a later match replaces an earlier one.
        for (int i = 0; i < dataList.Count; i++)
        {
            DataProperty.Data data = dataList.GetByIndex(i);
            string[] splitedStr = data.GetString("Rank").Split('|');
            int rank1 = int.Parse(splitedStr[0]);
            int rank2 = int.Parse(splitedStr[1]);
            if (PLAYER.rank >= rank1 && PLAYER.rank <= rank2)
            {
                currentData = data;
            }
            if (highestRank >= rank1 && highestRank <= rank2)
            {
                maxData = data;
            }
        }

        // Picks six consecutive rows ending at the current row's ID. ID 3 gives 0. ID 10 in a
        // 20-row table gives rows 5 to 10. ID 19 in a 20-row table is not below 19, so it gives
        // rows 14 to 19. If no row matched, currentData is null and this line throws.
        int startIndex = currentData.ID > 5 ? currentData.ID < dataList.Count - 1 ? currentData.ID - 5 : dataList.Count - 6 : 0;
        for (int i = startIndex; i < startIndex + 6; i++)
        {
            towerDataList.Add(dataList.GetByIndex(i));
        }

        //设置实际的列表奖励.
        string[] tempStrs = currentData.GetString("Reward").Split('|');
        List<string> rewardIconNames = new List<string>();
        List<int> rewardIconCounts = new List<int>();
        for (int i = 0; i < tempStrs.Length; i++)
        {
            rewardIconNames.Add(tempStrs[i].Split(':')[0]);
            rewardIconCounts.Add(int.Parse(tempStrs[i].Split(':')[1]));
        }
        ListItem_ArenaRewardGroup content = dayRewardGrid.GetComponent<ListItem_ArenaRewardGroup>();
        content.Init(string.Empty, rewardIconNames, rewardIconCounts);

        bgSprite.height += (int)dayRewardGrid.GetComponent<UIGrid>().cellHeight;

        //设置历史最高排名.
        labelDic["RankMax"].text = TEXT.LABEL("ArenaHighestRank");
        labelDic["RankMaxValue"].text = highestRank.ToString();
        labelDic["RankMaxValue"].alpha = highestRank <= 3 ? 0 : 1;
        spriteDic["RankMaxValue"].alpha = highestRank <= 3 ? 1 : 0;
        spriteDic["RankMaxValue"].spriteName = highestRank == 1 ? "jjc_img_no1" : highestRank == 2 ? "jjc_img_no2" : highestRank == 3 ? "jjc_img_no3" : "";
        bgSprite.height += labelDic["RankMaxValue"].height;

        //赛制规则
        pos = maxRewardGroup.localPosition;
        pos.y = dayRewardGrid.localPosition.y - (int)dayRewardGrid.GetComponent<UIGrid>().cellHeight * 0.5f - offset;
        maxRewardGroup.localPosition = pos;

        labelDic["ArenaFightRule"].text = TEXT.LABEL("ArenaFightRule");
        pos = labelDic["ArenaFightRule"].transform.localPosition;
        pos.y = maxRewardGroup.localPosition.y - labelDic["RankMaxValue"].height * 0.5f - offset;
        labelDic["ArenaFightRule"].transform.localPosition = pos;
        bgSprite.height += labelDic["ArenaFightRule"].height;

        labelDic["FightRuleDetail"].text = TEXT.LABEL("ArenaRuleDetail");
        pos = labelDic["FightRuleDetail"].transform.localPosition;
        pos.y = labelDic["ArenaFightRule"].transform.localPosition.y - labelDic["ArenaFightRule"].height - 5;
        labelDic["FightRuleDetail"].transform.localPosition = pos;
        bound = NGUIMath.CalculateRelativeWidgetBounds(labelDic["FightRuleDetail"].transform);
        bgSprite.height += (int)bound.size.y + offset;

        labelDic["RewardMaxRule"].text = TEXT.LABEL("ArenaRewardMaxRule");
        pos = labelDic["RewardMaxRule"].transform.localPosition;
        pos.y = labelDic["FightRuleDetail"].transform.localPosition.y - (int)bound.size.y - offset;
        labelDic["RewardMaxRule"].transform.localPosition = pos;
        bgSprite.height += labelDic["RewardMaxRule"].height;

        labelDic["RewardMaxRuleDetail"].text = TEXT.LABEL("ArenaRewardMaxRuleDetail");
        pos = labelDic["RewardMaxRuleDetail"].transform.localPosition;
        pos.y = labelDic["RewardMaxRule"].transform.localPosition.y - labelDic["RewardMaxRule"].height - 5;
        labelDic["RewardMaxRuleDetail"].transform.localPosition = pos;
        bound = NGUIMath.CalculateRelativeWidgetBounds(labelDic["RewardMaxRuleDetail"].transform);
        bgSprite.height += (int)bound.size.y + 5;

        labelDic["RewardDayRule"].text = TEXT.LABEL("ArenaRewardDayRule");
        pos = labelDic["RewardDayRule"].transform.localPosition;
        pos.y = labelDic["RewardMaxRuleDetail"].transform.localPosition.y - labelDic["RewardMaxRuleDetail"].height - offset;
        labelDic["RewardDayRule"].transform.localPosition = pos;
        bgSprite.height += labelDic["RewardDayRule"].height + offset;

        labelDic["RewardDayRuleDetail"].text = TEXT.LABEL("ArenaRewardDayRuleDetail");
        pos = labelDic["RewardDayRuleDetail"].transform.localPosition;
        pos.y = labelDic["RewardDayRule"].transform.localPosition.y - labelDic["RewardDayRule"].height - 5;
        labelDic["RewardDayRuleDetail"].transform.localPosition = pos;
        bound = NGUIMath.CalculateRelativeWidgetBounds(labelDic["RewardDayRuleDetail"].transform);
        bgSprite.height += (int)bound.size.y + offset;

        pos = todayRewardGrid.localPosition;
        pos.y = labelDic["RewardDayRuleDetail"].transform.localPosition.y - bound.size.y - offset;
        todayRewardGrid.localPosition = pos;

        //修改为名次类型的奖励.
        for (int i = 0; i < todayRewardGrid.childCount; i++)
        {
            string[] tStrs = towerDataList[i].GetString("Reward").Split('|');
            rewardIconNames.Clear();
            rewardIconCounts.Clear();
            for (int j = 0; j < tStrs.Length; j++)
            {
                rewardIconNames.Add(tStrs[j].Split(':')[0]);
                rewardIconCounts.Add(int.Parse(tStrs[j].Split(':')[1]));
            }
            string[] sss = towerDataList[i].GetString("Rank").Split('|');
            string reward = string.Empty;

            content = todayRewardGrid.GetChild(i).GetComponent<ListItem_ArenaRewardGroup>();
            // A row covering a single rank uses the one-rank text. A real range uses the range
            // text with both ends.
            if (sss[0] == sss[1])
            {
                reward = TEXT.LABEL("ArenaRewardRank");
                reward = string.Format(reward, sss[0]);
            }
            else
            {
                reward = TEXT.LABEL("ArenaRewardRankRange");
                reward = string.Format(reward, sss[0], sss[1]);
            }

            content.Init(reward, rewardIconNames, rewardIconCounts);
            content.myGrid.transform.localPosition = Vector3.right * 200;
        }

        UIGrid grid = todayRewardGrid.GetComponent<UIGrid>();
        grid.Reposition();
        // The background grows by six cell heights, one for each tower row.
        bgSprite.height += (int)(grid.cellHeight * 6);
    }


    private void OnSkillStrategyBtnClick(GameObject go)
    {
        // Opens the skill panel in JJC mode at depth 35, above this panel's 33, and moves the
        // arena models off screen behind it.
        PLAYER.SkillInventoryMode = PLAYER.InventoryMode.JJC;
        Panel_SkillOP p = UI.GetPanel<Panel_SkillOP>();
        mSavedSkillOPDepth = p.transform.GetComponent<UIPanel>().depth;
        p.SetDepth(35);
        p.SetVisible(true);
        transform.Find("ModelRoot").transform.localPosition = new Vector3(0, 10000, 0);
    }

    private void OnShowPrivilege()
    {

    }

    public void EnableActorInfoPanel(bool enable)
    {
        actorInfoPanel.gameObject.SetActive(enable);
    }

    private void OnRankListBtnClick(GameObject go)
    {
        // The wait indicator stays up until UpdateRankPanel calls UI.ReleaseWait.
        UI.Wait(true);
        NET.GAME_REQ.Request_GetArenaRankList();
    }

    private void OnFightRecBtnClick(GameObject go)
    {
        // Released by UpdateFightRecPanel when the record list arrives.
        UI.Wait(true);
        NET.GAME_REQ.Request_GetArenaChallengeList();
    }

    private void OnChangeListBtnClick(GameObject go)
    {
        NET.GAME_REQ.Request_ChangeChallengeList();
    }

    /// <summary>
    /// Static, so subscribers hear every fight record refresh from any instance.
    /// </summary>
    public static event Action OnShowFightRec;

    private void Update()
    {
        // Removes at most one second per frame once a second of game time has passed since the
        // last removal, and stops at 0.
        if (challenge_CD > 0 && Time.time - lastCheckTime >= 1.0f)
        {
            challenge_CD--;
            lastCheckTime = Time.time;
        }
    }

    /// <summary>
    /// Static, so the once-per-second pacing of challenge_CD is shared by every instance.
    /// </summary>
    public static float lastCheckTime;
    private Transform petRoot;
    private GameObject petObj;
    private int PetIdx;
    /// <summary>
    /// Three pet slots matching the three pet icons. Each is written only when that icon is enabled
    /// in OpenActorInfoPanel.
    /// </summary>
    private PetInfoNew[] petInfoAry = new PetInfoNew[3];
}
