/*
 * Runs the "Login" scene. On entry, debug builds first parse a local Servers XML if present, then
 * the server list is updated. Announcements are filled if empty, and the login panel and music
 * start. On exit the panel is hidden and UI scene cleanup runs.
 */
using UnityEngine;

public class FrameWork_Login : IFrameWork
{
	public override string ID
	{
		get
		{
			return "Login";
		}
	}

    protected override void BeginScene()
    {
        if (CFG.DebugMode)
        {
            UnityEngine.TextAsset asset = UnityEngine.Resources.Load("XML/Local/Servers") as UnityEngine.TextAsset;
            if (asset != null)
            {
                Config.ParserServerList(asset.text);
            }
        }
        ServerManager.Instance.UpdateServerList();

        // The Count check means announcements load only once, and a re-entered login scene keeps
        // the existing list.
        if (NoticeManager.Inst.AnnounceList.Count == 0)
        {
            NoticeManager.Inst.InitAnnounceList();
        }

        UI.SetVisiblePanel<Panel_Login>(true, false);
        SOUND.PlayBGM("Login", 0);
    }

	protected override void Process(float deltaTime)
	{
        
	}

    protected override void OnInputBack()
    {
        bool send = Singleton<SDKUtil>.inst.SendExit();
    }

    protected override void EndScene()
    {
        UI.SetVisiblePanel<Panel_Login>(false, false);
        UI.OnEndScene();
    }
}
