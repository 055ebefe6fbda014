/*
 * Registers itself with UI so other code can look it up. Opening and closing do nothing.
 */
using UnityEngine;

public class Panel_DefaultBack : IPanel
{
    protected override void OnAwake()
    {
        UI.AddPanel<Panel_DefaultBack>(this);
    }

    protected override void OnOpen()
    {
        
    }
    protected override void OnClose()
    {

    }
}
