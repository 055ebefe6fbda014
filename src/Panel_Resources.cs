public class Panel_Resources : IPanel
{
}
