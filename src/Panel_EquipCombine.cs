public class Panel_EquipCombine : IPanel
{
}
