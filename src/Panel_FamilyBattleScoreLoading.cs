// The bar shown while the player scores at the family war's centre point.
public class Panel_FamilyBattleScoreLoading : IPanel
{
    protected override void OnAwake()
    {
        UI.AddPanel<Panel_FamilyBattleScoreLoading>(this);
    }
}
