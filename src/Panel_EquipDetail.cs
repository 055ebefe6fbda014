public class Panel_EquipDetail : IPanel
{
}
