/*
 * Dialog whose button calls UI.Wait with "QUITBARRACK_WAIT", sends a BackToBarrack request and
 * hides itself; fades use 0.15 seconds.
 */
using UnityEngine;

public class Panel_QuitToBarrack : IPanel
{
	protected override void OnAwake()
	{
		UI.AddPanel(this);
		EnableFade(0.15f, 0.15f);
		UIEventListener.Get(transform.Find("Button_Quit").gameObject).onClick = go => OnButton_Quit();
	}

	public void OnButton_Quit()
	{
		UI.Wait("QUITBARRACK_WAIT");
		NET.GAME_REQ.BackToBarrack();
		SetVisible(false);
	}
}
