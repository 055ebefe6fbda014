/*
 * Quit dialog whose button sends a LeaveWorld request and then calls Application.Quit; fades use
 * 0.15 seconds.
 */
using UnityEngine;

public class Panel_Quit : IPanel
{
	protected override void OnAwake()
	{
		UI.AddPanel(this);
		EnableFade(0.15f, 0.15f);
		UIEventListener.Get(transform.Find("Button_Quit").gameObject).onClick = go => OnButton_Quit();
	}

	public void OnButton_Quit()
	{
		NET.GAME_REQ.LeaveWorld(true);
		Application.Quit();
	}
}
