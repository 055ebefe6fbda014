// The launcher's paths, addresses, versions, words and manifests.
// Address, Word and Servers (table ServerList) are idspace tables, parsed into DataListManager.
using System.Collections.Generic;
using System.Xml.Linq;
using DataProperty;
using UnityEngine;

public static class Config
{
    public class GameAddress
    {
        public string strIPAddress;
        public string strDomainAddress;
    }

    public static string version = string.Empty;
    public static string mstrVersionRemote = string.Empty;
    public static bool mbVerifyVersion;
    public static string strNoticeName = "Notice.xml";

    /// <summary>
    /// Empty until ParseLocalVersion runs, and also empty after a broken Version.xml.
    /// </summary>
    private static string mstrVersionLocal = string.Empty;
    private static string mStreamSuffix = string.Empty;
    private static string mAssetBundleRootPath = string.Empty;
    private static string mStreamRootPath = string.Empty;
    private static string mSourceRootPath = string.Empty;

    /// <summary>
    /// Paths are stored as given with no normalising, and the getters return "" until they are set.
    /// </summary>
    public static void SetStreamSuffix(string path) { mStreamSuffix = path; }
    public static void SetAssetBundleRootPath(string path) { mAssetBundleRootPath = path; }
    public static void SetStreamRootPath(string path) { mStreamRootPath = path; }
    public static void SetSourceRootPath(string path) { mSourceRootPath = path; }
    public static string GetAssetBundleRootPath() { return mAssetBundleRootPath; }
    public static string GetStreamRootPath() { return mStreamRootPath; }
    public static string GetSourceRootPath() { return mSourceRootPath; }

    public static string GetPersistentPath()
    {
        return Application.persistentDataPath;
    }

    public static void SetUpdaterAddress(TextAsset asset)
    {
        // A later parse of the same idspace replaces the whole table.
        DataListManager.inst.Parse("XML/Local/Address", asset.text);
    }

    public static GameAddress GetUpdaterAddress(string name)
    {
        // Rows are looked up by their Name attribute; an unknown name gives null.
        Data data = DataListManager.inst.GetData("Address", name);
        if (data == null)
            return null;
        return new GameAddress { strIPAddress = data.GetString("strIPAddress"), strDomainAddress = data.GetString("strDomainAddress") };
    }

    public static string GetUpdaterConfig(string name, string column)
    {
        Data data = DataListManager.inst.GetData("Address", name);
        // A missing row or column gives "".
        return data == null ? string.Empty : data.GetString(column);
    }

    public static void SetWordsInfo(string text)
    {
        DataListManager.inst.Parse("XML/Local/Word", text);
    }

    public static string GetUdpateLangage(string key)
    {
        Data data = DataListManager.inst.GetData("Word", key);
        // The key itself is the fallback, so an untranslated word still shows something.
        return data == null ? key : data.GetString("text");
    }

    /// <summary>Servers.xml is the table ServerList; its rows become ServerManager's list.</summary>
    public static void ParserServerList(string text)
    {
        DataListManager.inst.Parse("XML/Local/Servers", text);
        // The list is cleared first so a second parse does not add every server twice.
        ServerManager.Instance.Clear();
        // Rows come from AllData, which is keyed by ID, so two rows with one ID yield a single
        // server.
        foreach (Data row in DataListManager.inst.GetDataList("ServerList").AllData.Values)
        {
            var item = new ServerItem
            {
                ID = row.ID,
                Name = row.Name,
                OpenTime = row.GetString("openTime"),
                IP = row.GetString("ip"),
                ChatServerID = row.GetInt("chat"),
                PayServerID = row.GetInt("pay"),
                Note = row.GetString("note"),
                Recommand = row.GetString("recommand") == "true",
            };
            ServerManager.Instance.Add(item, row.GetInt("group"), row.GetString("groupName"));
        }
    }

    public static void ParseLocalVersion(string text)
    {
        mstrVersionLocal = ReadVersion(text);
    }

    public static string GetLocalVersion()
    {
        return mstrVersionLocal;
    }

    public static void SetRemoteVersion(string text)
    {
        mstrVersionRemote = ReadVersion(text);
    }

    public static bool IsRemoteVersionCorrect()
    {
        // Only emptiness is checked, not the format.
        return !string.IsNullOrEmpty(mstrVersionRemote);
    }

    /// <summary>Version.xml is &lt;Version Version="1.0.0" /&gt;; a broken file gives "".</summary>
    private static string ReadVersion(string text)
    {
        try
        {
            // Casting a missing attribute to string gives null, which becomes "", e.g. <Version
            // Version="1.2.3"/> gives "1.2.3".
            return (string)XDocument.Parse(text).Root.Attribute("Version") ?? string.Empty;
        }
        catch (System.Xml.XmlException)
        {
            return string.Empty;
        }
    }

    public static string GetAssetName(string id, string path)
    {
        // For example id "ui.bundle" with path "Res/UI" gives "Res/UI/ui.bundle".
        return path + "/" + id;
    }

    /// <summary>Reads the &lt;Resource ID Path Size Md5 DecompressMd5 /&gt; entries of a manifest, keyed by GetAssetName.</summary>
    public static Dictionary<string, VersionAssetData> ParserResVersionList(string text)
    {
        var list = new Dictionary<string, VersionAssetData>();
        // Unlike ReadVersion, malformed XML is not caught here and the exception reaches the
        // caller.
        foreach (XElement e in XDocument.Parse(text).Root.Elements("Resource"))
        {
            var data = new VersionAssetData
            {
                ID = (string)e.Attribute("ID") ?? string.Empty,
                Path = (string)e.Attribute("Path") ?? string.Empty,
                Size = (int?)e.Attribute("Size") ?? 0,
                Md5 = (string)e.Attribute("Md5") ?? string.Empty,
                DeCompressMd5 = (string)e.Attribute("DecompressMd5") ?? string.Empty,
            };
            // A repeated ID and Path pair keeps the later entry.
            list[GetAssetName(data.ID, data.Path)] = data;
        }
        return list;
    }
}
