// The zone HUD (player and target huds, buffs,
// exp bar, quest and team list, action buttons, function menu, auto-hunt and effect-mask toggles).
using UnityEngine;

public class Panel_PlayerInfoSimple : IPanel
{
    /// <summary>
    /// The public widgets are reached from other code through this panel.
    /// </summary>
    public Widget_Action_new action;
    public Widget_Function function;
    public Widget_HonorBattleInfo HonorBattle;
    public Widget_Hud_Boss worldBoss;
    public Widget_LeaveDungeon LeaveDungeon;
    public Widget_PassNow PassNow;
    private Widget_Hud_Player hudPlayer;
    private Widget_Hud hudTarget;
    private Widget_Quest quest;
    private Widget_BuffList buffMine;
    private Widget_BuffList buffTarget;
    private UISlider expBar;
    private GameObject team;
    private GameObject resource;
    /// <summary>
    /// While true, the next OnUpdate with a current actor rebinds both buff lists; it starts true
    /// so the first frame binds them.
    /// </summary>
    private bool isInvalidateBuff = true;
    /// <summary>
    /// A one-shot flag set by notInvalidate_TargetHud: the next Invalidate_TargetHud with no target
    /// leaves the hud visible and clears the flag.
    /// </summary>
    private bool keepTargetHud;
    private bool battleMode;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_PlayerInfoSimple>(this);
        hudPlayer = transform.FindChild("Widget_Hud_Player").GetComponent<Widget_Hud_Player>();
        hudTarget = transform.FindChild("Widget_Hud_Target").GetComponent<Widget_Hud>();
        worldBoss = transform.FindChild("Widget_Hud_Boss").GetComponent<Widget_Hud_Boss>();
        action = transform.FindChild("Widget_Action").GetComponent<Widget_Action_new>();
        function = transform.FindChild("Widget_Function").GetComponent<Widget_Function>();
        quest = transform.FindChild("Widget_Quest").GetComponent<Widget_Quest>();
        HonorBattle = transform.FindChild("Widget_HonorBattleInfo").GetComponent<Widget_HonorBattleInfo>();
        LeaveDungeon = transform.FindChild("Widget_LeaveDungeon").GetComponent<Widget_LeaveDungeon>();
        PassNow = transform.FindChild("Widget_PassNow").GetComponent<Widget_PassNow>();
        expBar = transform.FindChild("Widget_ExpBar").GetComponent<UISlider>();
        team = transform.FindChild("Widget_Team").GetComponent<Widget_Team>().gameObject;
        resource = transform.FindChild("Widget_Resource").gameObject;
        // Two separate buff lists are created: buffMine is bound to the player and buffTarget to
        // the player's target in OnUpdate.
        buffMine = UI.CreateObjectItem<Widget_BuffList>(transform);
        buffTarget = UI.CreateObjectItem<Widget_BuffList>(transform);
        action.OnInit();
        function.OnInit();
        quest.OnInit();
        messageLine.OnInit();
        transform.FindChild("Widget_Menu").GetComponent<Widget_Menu>().OnInit();
    }

    protected override void OnOpen()
    {
        Share.Actor_Info me = PLAYER.CurrentActorInfo;
        if (me != null) // the power from PLAYER, as OnInvalidate reads it: a zone's new actor info has none until POWER
            hudPlayer.OnInit(me.jobID, me.name, me.level, me.hp, me.nature[NatureType.PRO_MAX_HP], PLAYER.Power);
        // Each open hides the target hud, the boss hud and the team list, and marks the buffs for
        // rebinding.
        hudTarget.gameObject.SetActive(false);
        worldBoss.gameObject.SetActive(false);
        team.SetActive(false);
        isInvalidateBuff = true;
        Invalidate_ExpBar();
    }

    protected override void OnUpdate()
    {
        // While the panel is hidden, neither the huds nor the buffs are updated.
        if (!IsVisible())
            return;
        hudPlayer.OnUpdate();
        if (hudTarget.gameObject.activeSelf)
            hudTarget.OnUpdate();
        // The flag is cleared only once an actor exists, so rebinding is tried again every frame
        // until then.
        if (isInvalidateBuff && PLAYER.CurrentActor != null)
        {
            isInvalidateBuff = false;
            buffMine.Bind(PLAYER.CurrentActor);
            // The extra true argument marks this list as the target's.
            buffTarget.Bind(PLAYER.CurrentActor.TargetActor, true);
        }
        // Both buff lists advance by the frame time on every visible frame.
        buffMine.Process(Time.deltaTime);
        buffTarget.Process(Time.deltaTime);
    }

    public void Invalidate_PlayerHud()
    {
        if (!IsVisible())
            return;
        Share.Actor_Info me = PLAYER.CurrentActorInfo;
        // Both are required, since the VIP level comes from the actor and the rest from the info.
        if (me != null && PLAYER.CurrentActor != null)
            hudPlayer.OnInvalidate(me.hp, me.nature[NatureType.PRO_MAX_HP], me.level, PLAYER.CurrentActor.VipLevel);
    }

    public void Invalidate_TargetHud()
    {
        if (!IsVisible())
            return;
        Actor target = PLAYER.CurrentActor != null ? PLAYER.CurrentActor.TargetActor : null;
        if (target == null)
        {
            // A lost target hides the hud unless the one-shot keep flag was set.
            if (!keepTargetHud)
                hudTarget.gameObject.SetActive(false);
            keepTargetHud = false;
            return;
        }
        Share.Actor_Info t = target.Info;
        hudTarget.gameObject.SetActive(true);
        hudTarget.OnInit(t.jobID, t.name, t.level, t.hp, t.nature[NatureType.PRO_MAX_HP], true);
        // A new target makes the next OnUpdate rebind buffTarget to it.
        isInvalidateBuff = true;
    }

    public void notInvalidate_TargetHud() { keepTargetHud = true; }

    public bool IsVisible_TargetHud() { return hudTarget.gameObject.activeSelf; }

    public void Invalidate_Buff() { isInvalidateBuff = true; }

    // PLAYER.BindExp has put the current level's exp range into exp_min..exp_max.
    public void Invalidate_ExpBar()
    {
        if (PLAYER.CurrentActorInfo == null)
            return;
        // With exp_min 1000, exp_max 1500 and 1200 exp, 200 / 500 gives 0.4; a range of 0 gives an
        // empty bar, and Clamp01 holds values past the range between 0 and 1.
        int range = PLAYER.exp_max - PLAYER.exp_min;
        int exp = PLAYER.Currrencise[CurrenciesType.Exp] - PLAYER.exp_min;
        expBar.value = range > 0 ? Mathf.Clamp01((float)exp / range) : 0f;
    }

    public void Invalidate_Quest() { quest.OnInvalidate(); }

    public void Invalidate_Function() { function.OnInvalidate(); }

    public void Invalidate_Activity() { action.UpdateMenuItems(); }

    public void Invalidate_Email() { function.CheckRedDot(); }

    public void Function_RedDot() { function.RedDotInvalidate(); }

    public bool Function_IsMenuVisible() { return function.IsMenuVisible(); }

    public void HideFuncEmailRedDot() { function.HideEmailRedDot(); }

    public void EnableFunctionMenu(bool enable) { function.gameObject.SetActive(enable); }

    public void ShowMenu(bool isVisible) { function.SetVisible(isVisible); }

    /// <summary>
    /// Flips the menu to the opposite of its current visibility.
    /// </summary>
    public void SetToggleFunction() { function.SetVisible(!function.IsMenuVisible()); }

    public void ShowShopTip(float minDiscount) { function.SetShopTip(minDiscount); }

    public void SetQuestRed(bool enable) { quest.SetRed(enable); }

    public void ShowQuest(bool isVisible) { quest.gameObject.SetActive(isVisible); }

    public string GetGuideIcon() { return quest.GuideIcon(); }

    public void DestroyGuide() { quest.DestroyGuide(); }

    public void SetPlayerEvent(bool flag) { hudPlayer.SetEvent(flag); }

    public void UpdateName(string name) { hudPlayer.OnUpdateName(name); }

    public void ShowCaptain(bool isVisible) { hudPlayer.ShowCaptain(isVisible); }

    public bool IsAutoHunt() { return action.IsAutoHuntEnable(); }

    public void SetAutoHuntWork(bool work) { action.SetAutoHuntWork(work); }

    public void SetActionAutoHunt(bool visible) { action.SetAutoHuntVisible(visible); }

    public bool IsEffMask() { return action.IsEffMaskEnable(); }

    public void SetEffMaskWork(bool work) { action.SetEffMaskWork(work); }

    public void SetActionEffMask(bool visible) { action.SetEffMaskVisible(visible); }

    public void ActionToggleClick() { action.SetShowItem(); }

    public bool Action_IsShowTime() { return action.IsShowItem(); }

    public void SetForChatPos(bool isHide) { action.SetForChatPos(isHide); }

    public void SetPackageEnable(bool enable) { action.SetPackageEnable(enable); }

    public void ShowTeamDungeon(bool isVisible) { action.ShowTeamDungeon(isVisible); }

    public void SetPetDie(bool enable) { action.SetPetDie(enable); }

    public void Check_PetDie() { action.Check_PetDie(); }

    public void SetResourceEnable(bool enable) { resource.SetActive(enable); }

    public void SetBattleMode(bool isBattle)
    {
        battleMode = isBattle;
        action.SetSkillWidgetEnable(isBattle);
        // The leave button inside LeaveDungeon is shown only while battle mode is on.
        LeaveDungeon.transform.Find("Grid/Sprite_LeaveDungeon").gameObject.SetActive(isBattle); // a leave is for dungeons and camp maps
    }

    public void HideHud()
    {
        hudPlayer.gameObject.SetActive(false);
        hudTarget.gameObject.SetActive(false);
    }

    public void OnArenaPanelOpen()
    {
        HideHud();
        quest.gameObject.SetActive(false);
        function.gameObject.SetActive(false);
    }

    /// <summary>
    /// Undoes OnArenaPanelOpen, then redraws the huds; the target hud reappears only if a target
    /// exists.
    /// </summary>
    public void Restore()
    {
        hudPlayer.gameObject.SetActive(true);
        quest.gameObject.SetActive(true);
        function.gameObject.SetActive(true);
        Invalidate_PlayerHud();
        Invalidate_TargetHud();
    }

    public void EnableTeam(bool hideQuest) { quest.EnableTeam(hideQuest); }

    public void DisableTeam() { quest.DisableTeam(); }

    /// <summary>
    /// InitTeam and ShowTeam both show the team list, and RestTeam and HideTeam both hide it.
    /// </summary>
    public void InitTeam() { team.SetActive(true); }

    public void RestTeam() { team.SetActive(false); }

    public void ShowTeam() { team.SetActive(true); }

    public void HideTeam() { team.SetActive(false); }

    public bool IsTeamVisible() { return team.activeSelf; }

    /// <summary>
    /// The team list's visibility follows TeamManager.InTeam.
    /// </summary>
    public void Invalidate_Team() { team.SetActive(TeamManager.InTeam); }

    // TeamManager.DoBoxTimer closes the prompt after 30 seconds and refuses the applicant
    // (flag true) or accepts the captaincy (flag false).
    public Coroutine OnJoinTeam(int applyUid)
    {
        // The coroutine is returned so the caller can stop it before it runs out.
        return StartCoroutine(TeamManager.DoBoxTimer(applyUid, true));
    }

    public Coroutine OnTransferCaptain(int uid)
    {
        return StartCoroutine(TeamManager.DoBoxTimer(uid, false));
    }
}
