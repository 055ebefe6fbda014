// Stands in for the name Mu3.TEXT that Panel_GiftPack uses: the same texts as TEXT.
namespace Mu3
{
    public class TEXT : global::TEXT
    {
    }
}
