public class Panel_UseItem : IPanel
{
}
