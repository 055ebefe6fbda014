public class Panel_ItemDetail : IPanel
{
}
