/*
 * Registers itself with UI on wake; opening and closing do nothing.
 */
using UnityEngine;

public class Panel_SkillMask: IPanel
{
	protected override void OnAwake()
	{
		UI.AddPanel(this);

    }

	protected override void OnOpen()
    {
    }

    protected override void OnClose()
    {
    }
}
