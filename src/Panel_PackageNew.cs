public class Panel_PackageNew : IPanel
{
}
