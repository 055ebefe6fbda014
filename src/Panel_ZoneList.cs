/*
 * Lists every row of the "Zone" data table as a column of move buttons. Clicking a button requests
 * a move to that zone and hides the zone-move panel that hosts this list.
 */
using UnityEngine;
using System.Collections.Generic;
using static NET;
using DataProperty;


public class Panel_ZoneList : IPanel
{
    protected override void OnAwake()
    {
        UI.AddPanel<Panel_ZoneList>(this);
        SetShowPosition_Right();
    }

    protected override void OnInvalidate()
    {


        DataList list = DataListManager.inst.GetDataList("Zone");

        int idx = 0;

        foreach( KeyValuePair<int,Data> pair in list )
        {

            Data data = pair.Value;

            if( data == null )
                continue;

            Vector2 vec = GetTop();

            // Buttons sit 100 units apart and the first is centred 50 below the top. So idx 0
            // gives top minus 50 and idx 2 gives top minus 250. idx only counts non-null rows, so
            // a skipped row leaves no gap.
            vec.y -= ( idx * 100 + 50 );

            ListItem_ZoneMoveBtn item = UI.CreateListItem<ListItem_ZoneMoveBtn>( transform, vec, OnZoneMoveBtnClick, null );
            item.Init( data.ID, data.GetString("mapName"), 0, new Vector2( data.GetFloat("begin_pos_x"), data.GetFloat("begin_pos_y") ) );

            idx++;

        }

    }


    void OnZoneMoveBtnClick(GameObject go)
    {
        ListItem_ZoneMoveBtn item = go.GetComponent<ListItem_ZoneMoveBtn>();

        if( item != null )
        {
            GAME_REQ.MoveZone( item.Zone_ID , 0);

            UI.SetVisiblePanel<Panel_ZoneMove>(false, false );
        }
    }



}
