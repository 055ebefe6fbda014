// What Verification checks a Limit row against (Actor has it).
namespace Util
{
    public interface Conditions
    {
        int Level { get; }
        int JobLevel { get; }
        int Task { get; }
        int VipLevel { get; }
    }
}
