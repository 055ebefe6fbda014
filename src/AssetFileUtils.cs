// Md5 of downloaded bundles, writing them, and reading localRes.xml.
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;

public static class AssetFileUtils
{
    public static string GetMd5(byte[] bytes)
    {
        using (MD5 md5 = MD5.Create())
            return ToHex(md5.ComputeHash(bytes));
    }

    public static string GetMd5(Stream stream)
    {
        using (MD5 md5 = MD5.Create())
            return ToHex(md5.ComputeHash(stream));
    }

    private static string ToHex(byte[] hash)
    {
        // BitConverter gives "0A-FF-..."; removing the dashes and lowering gives plain lowercase
        // hex, e.g. bytes 0x0A,0xFF become "0aff", 32 characters for an MD5 hash.
        return System.BitConverter.ToString(hash).Replace("-", string.Empty).ToLowerInvariant();
    }

    public static bool WriteLocalAsset(string path, byte[] bytes)
    {
        try
        {
            // The parent directories are created first because WriteAllBytes fails on a missing
            // folder.
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
            File.WriteAllBytes(path, bytes);
            return true;
        }
        catch (System.Exception)
        {
            // Any failure, IO or permission alike, collapses to false, so the caller learns
            // nothing about the cause.
            return false;
        }
    }

    public static Dictionary<string, VersionAssetData> GetLocalRes()
    {
        string file = Config.GetPersistentPath() + "/localRes.xml";
        // A missing file gives null, not an empty dictionary; a malformed file throws from the
        // parser.
        return File.Exists(file) ? Config.ParserResVersionList(File.ReadAllText(file)) : null;
    }
}
