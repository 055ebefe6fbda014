// Mu3.TEXT, the name that Panel_GiftPack uses: the same texts as TEXT.
namespace Mu3
{
    public class TEXT : global::TEXT
    {
    }
}
