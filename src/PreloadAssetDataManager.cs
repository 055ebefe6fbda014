/*
 * Plain data types that describe what a zone preloads. Each SceneInfo names a zone and a base, a
 * list of resources to preload, and named spawn pools; each pool lists resources with preload
 * counts and culling settings.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Security;
using System.IO;

public class ResInfo
{
    //为了兼容特殊字符,改引用类型为string
    public string Type;
    public string Name;
    public string Path;
}

public class SpawnInfo
{
    public ResInfo Info;
    public int PreloadAmount;
    public bool ShowLog;
    public bool CullDespawned;
    public int CullAbove;
    public int CullDelay;
    public int CullMaxPerPass;
}

public class SpawnPoolInfo
{
    public List<SpawnInfo> Spawn = new List<SpawnInfo>();
}

public class PreloadInfo
{
    public List<ResInfo> Preload = new List<ResInfo>();
    //为了兼容特殊字符,改引用类型为string
    public Dictionary<string, SpawnPoolInfo> Pools = new Dictionary<string, SpawnPoolInfo>();
}

public class SceneInfo
{
    public int ZoneID;
    public string Base = string.Empty;
    public PreloadInfo Load = new PreloadInfo(); 
}
