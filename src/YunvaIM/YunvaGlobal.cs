/*
 * Holds one static network state value shared by all callers.
 */
namespace YunvaIM
{
	public class YunvaGlobal
	{
		public static YvNet netState;
	}
}
