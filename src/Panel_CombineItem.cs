public class Panel_CombineItem : IPanel
{
}
