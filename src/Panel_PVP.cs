/*
 * PVP match HUD that shows a health widget and a buff list for each fighter, plus the name of
 * JJCManager's first actor. OnOpen takes entries 0 and 1 of JJCManager's ActorList as the player
 * and the target, so that list needs at least two actors by then. Invalidate_Buff sets a flag that
 * makes the next OnUpdate rebind both buff lists, and every update advances them by the frame
 * time. The parent's Title object is hidden while the panel is open and shown again on close.
 */
using UnityEngine;
using Share;

public class Panel_PVP : IPanel
{
	Widget_Hud_PVP mPlayer;
	Widget_Hud_PVP mTarget;
	UILabel mLabel;
	UISprite mFirName;
	

    public Share.Actor_Info Own = null;
    public Share.Actor_Info Target = null;

    private Widget_BuffList buff_list_mine;
    private Widget_BuffList buff_list_target;
    private Vector2 buff_list_mine_position    = new Vector2(290, -130);
    private Vector2 buff_list_target_position  = new Vector2(995, -130);

    /// <summary>
    /// This flag starts true, so the first OnUpdate binds both buff lists without any call to
    /// Invalidate_Buff.
    /// </summary>
    bool isInvalidateBuff = true;

    protected override void OnAwake()
	{
		UI.AddPanel <Panel_PVP>(this);
        mPlayer = transform.FindChild("Widget_Hud_Player").GetComponent<Widget_Hud_PVP>();
        mTarget = transform.FindChild("Widget_Hud_Target").GetComponent<Widget_Hud_PVP>();
        mLabel = transform.FindChild("Sprite_FirstName").FindChild("Label_FirstName").GetComponent<UILabel>();
        mFirName = transform.FindChild("Sprite_FirstName").GetComponent<UISprite>();

        Singleton<JJCManager>.inst.OnActorHPChanged = Invalidate;
        buff_list_mine = UI.CreateObjectItem<Widget_BuffList>(transform);
        buff_list_target = UI.CreateObjectItem<Widget_BuffList>(transform);
   }

    protected override void OnOpen()
	{
        // With no first actor, the name label is emptied and its backing sprite is made fully
        // transparent.
        if(Singleton<JJCManager>.inst.FirstActor != null)
        {
            mLabel.text = Singleton<JJCManager>.inst.FirstActor.Info.name;
            mFirName.alpha = 1.0f;
        }
        else
        {
            mLabel.text = string.Empty;
            mFirName.alpha = 0.0f;
        }
		Own = Singleton<JJCManager>.inst.ActorList[0].Info;
		Target  = Singleton<JJCManager>.inst.ActorList[1].Info;
		mPlayer.OnInit(Own);
		mTarget.OnInit(Target);
        UI.GetPanel<Panel_PlayerInfoSimple>().SetResourceEnable(false);

        transform.parent.FindChild("Title").gameObject.SetActive(false);

        // Both buff lists are placed at fixed offsets from the panel's top-left corner: the
        // player's at (290, -130) and the target's at (995, -130).
        buff_list_mine.transform.localPosition = GetTopLeft() + buff_list_mine_position;
        buff_list_target.transform.localPosition = GetTopLeft() + buff_list_target_position;

        buff_list_mine.Clear();
        buff_list_target.Clear();
    }

    protected override void OnUpdate()
	{
        mPlayer.OnUpdate();
		mTarget.OnUpdate();

        if (isInvalidateBuff)
        {
            isInvalidateBuff = false;
            buff_list_mine.Bind(Singleton<JJCManager>.inst.ActorList[0]);
            // The extra true argument is passed only for the target's list.
            buff_list_target.Bind(Singleton<JJCManager>.inst.ActorList[1], true);
        }

        float elapsedTime = Time.deltaTime;
        buff_list_mine.Process(elapsedTime);
        buff_list_target.Process(elapsedTime);
    }

    protected override void OnClose()
	{
        transform.parent.FindChild("Title").gameObject.SetActive(true);
    }

    void Invalidate()
	{
    }

	public void UpdateLife(bool target)
	{
        // Calls made before the first OnOpen, while Own and Target are still null, are ignored.
        if (Own == null || Target == null)
            return;

        if (target == true)
            mTarget.OnInvalidate(Target.hp, Target.nature[NatureType.PRO_MAX_HP]);
        else
            mPlayer.OnInvalidate(Own.hp, Own.nature[NatureType.PRO_MAX_HP]);
    }

    public void Invalidate_Buff()
    {
        isInvalidateBuff = true;
    }
}
