// The camp-war maps and the name keys of their zone goods.
using Util;

public static class DEF_PVP
{
    public const int ZONE1 = 1101;
    public const int ZONE2 = 1102;
    public const PVPType Camp = PVPType.CAMP;
    public const string XianFengQ = "XianFengQ";
    public const string JiaChi = "JiaChi";
    public const string BanZhuan = "BanZhuan";
}
