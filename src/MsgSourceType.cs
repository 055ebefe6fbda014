// A message shown from the local send box keeps the unset source.
public static class MsgSourceType
{
    public const YunvaIM.MsgSouce SendBox = YunvaIM.MsgSouce.Unkown;
}
