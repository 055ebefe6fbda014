/*
 * A fading popup that, on start, shows the zone list panel and re-parents it at its own origin so
 * the list sits inside it. Its close sprite hides the popup.
 */
using UnityEngine;


public class Panel_ZoneMove : IPanel
{

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_ZoneMove>(this);
        EnableFade( 0.2f, 0.1f );

        // Without a "Sprite_close" child the popup gets no click-to-close hook.
        Transform trCloseBtn = transform.FindChild("Sprite_close");

        if( trCloseBtn != null )
        {

            UIEventListener.Get( trCloseBtn.gameObject ).onClick += OnCloseClick;

        }

    }

    protected override void OnStart()
    {

        Panel_ZoneList panel = UI.SetVisiblePanel<Panel_ZoneList>(true, false);

        if( panel != null )
        {
            panel.transform.parent = transform;
            panel.transform.localPosition = Vector3.zero;
        }


    }


    void OnCloseClick(GameObject go)
    {

        SetVisible(false,false);
    }


}
