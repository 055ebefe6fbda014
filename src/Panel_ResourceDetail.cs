public class Panel_ResourceDetail : IPanel
{
}
