public class Panel_BaptizeTenResult : IPanel
{
}
