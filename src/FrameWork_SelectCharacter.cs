/*
 * Runs "SelectCharacter": shows the barracks panel with "Barrack" music. The back key reconnects
 * the network before returning to Login, and leaving runs UI scene cleanup.
 */
using UnityEngine;

public class FrameWork_SelectCharacter : IFrameWork
{
	public override string ID
	{
		get
		{
			return "SelectCharacter";
		}
	}

    protected override void BeginScene()
    {
        UI.SetVisiblePanel<Panel_Barracks>(true, false);
        SOUND.PlayBGM("Barrack", 0);
    }

	protected override void Process(float deltaTime) { }

    protected override void OnInputBack()
    {
        NET.Reconnect();
        Singleton<GameManager>.inst.ChangeScene("Login");
    }

    protected override void EndScene()
    {
        UI.OnEndScene();
    }
}
