// One <Resource .../> entry of Res.xml / localRes.xml.
public class VersionAssetData
{
    public string ID = string.Empty;
    public string Path = string.Empty;
    public int Size;
    public string Md5 = string.Empty;
    public string DeCompressMd5 = string.Empty;
}
