// The launcher's log, written to the engine log and to a file.
using System.IO;
using UnityEngine;

public static class LogSystem
{
    /// <summary>
    /// Stays null until Init runs; while it is null, Write skips the file and lines only reach the
    /// engine log.
    /// </summary>
    static string mPath;

    public static void Init(string path, bool console, bool append, int maxKb)
    {
        mPath = path;
        // Without append, an old file is removed so this run starts fresh.
        if (!append && File.Exists(path)) File.Delete(path);
    }

    public static void Log(params object[] args)
    {
        // Arguments are joined by single spaces, so Log("port", 80) writes "port 80".
        string line = string.Join(" ", args);
        Debug.Log(line);
        Write(line);
    }

    public static void LogError(params object[] args)
    {
        string line = string.Join(" ", args);
        Debug.LogError(line);
        Write("ERROR " + line);
    }

    static void Write(string line)
    {
        if (mPath == null) return;
        // Each call appends one line; a write that fails with IOException is dropped rather than
        // thrown to the caller.
        try { File.AppendAllText(mPath, line + "\n"); } catch (IOException) { }
    }
}
