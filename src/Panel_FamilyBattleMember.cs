// The family war roster window; FamilyBattleManager fills and refreshes it.
public class Panel_FamilyBattleMember : IPanel
{
    protected override void OnAwake()
    {
        UI.AddPanel<Panel_FamilyBattleMember>(this);
        UIEventListener.Get(transform.Find("Close").gameObject).onClick = delegate { SetVisible(false, false); };
    }
}
