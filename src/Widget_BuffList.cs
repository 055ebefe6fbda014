/*
 * Shows an actor's visible buffs as a grid of ListItem_Buff entries, keyed by buff packet ID. Bind
 * destroys the current entries and rebuilds them from the actor. UpdateBuff either copies a new
 * lifetime into an existing entry or adds a new one, and Process forwards frame time to each
 * entry. An entry's grid slot is fixed by the entry count at the moment it is added.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Widget_BuffList:UnityEngine.MonoBehaviour
{
    private Dictionary<int, ListItem_Buff> m_buff_list = new Dictionary<int, ListItem_Buff>();
    private float m_step_x = 50;
    private float m_step_y = 50;
    private GameObject bubble_object;

    private bool m_isRight;

    public Widget_BuffList()
    {

    }

    public void Clear()
    {
        // Entries whose items were already destroyed by Unity compare as null and are skipped
        // before the map is emptied.
        foreach (var buff in m_buff_list)
        {
            if (buff.Value != null)
                Destroy(buff.Value.gameObject);
        }
        m_buff_list.Clear();
    }

    public void Bind(Actor actor, bool isRight = false)
    {
        Clear();
        if (actor != null)
        {
            m_isRight = isRight;
            for (int i = 0; i < actor.Info.GetBuffCount(); i++)
            {
                Share.Buff buff = actor.Info.GetBuffByIndex(i);
                // Only buffs whose config has IsVisible equal to 1 are listed.
                if(buff != null && buff.Info.GetInt("IsVisible") == 1)
                {
                    // Binding has a side effect: "FC" buffs also set NOTMOVE and NOTATTACK control
                    // on the actor for the buff's lifetime.
                    if( buff.Info.GetString("Type") == "FC" )
                    {
                        actor.Info.SetControlInfo(Share.Actor_Info.ControlType.NOTMOVE, buff.Packet.LifeTime, true);
                        actor.Info.SetControlInfo(Share.Actor_Info.ControlType.NOTATTACK, buff.Packet.LifeTime, true);
                    }
                    UpdateBuff(buff);
                }   
            }
        }
    }

    public void AddBuff(Share.Buff buff)
    {        
        // The layout has three columns of 50 units. With 4 existing entries the slot is column 1,
        // row 1, so x = 50 (or -50 when m_isRight) and y = -50, with rows growing downward.
        int count = m_buff_list.Count;        
        float x = 0;
        if (m_isRight)
            x = -(count % 3) * m_step_x;
        else
            x = (count % 3) * m_step_x;
        float y = -(count / 3) * m_step_y;
        Vector3 pos = new Vector3(x, y, 0);

        ListItem_Buff item = UI.CreateListItem<ListItem_Buff>(this.transform, pos);
        item.Bind(buff);
        item.name = buff.Info.Name;
        // Dictionary.Add throws on a duplicate ID; UpdateBuff only calls AddBuff for IDs not
        // present.
        m_buff_list.Add(buff.Packet.ID, item);
    }

    public void UpdateBuff(Share.Buff buff)
    {
        if (m_buff_list.ContainsKey(buff.Packet.ID))
        {
            // Only the lifetime is refreshed, and the entry keeps its slot and bound buff.
            m_buff_list[buff.Packet.ID].Status.Packet.LifeTime = buff.Packet.LifeTime;
        }
        else
        {
            AddBuff(buff);
        }
    }

    public void Process(float deltaTime)
    {
        foreach (var item in m_buff_list)
        {
            if (item.Value != null)
                item.Value.Processs(deltaTime);
        }
    }

    /// <summary>
    /// This replaces any open bubble. It reads the buff id from the item's label text and the name
    /// from go.name, and the bubble destroys itself after 3 seconds.
    /// </summary>
    private void OnBuffClick(GameObject go)
    {
        if (bubble_object != null)
        {
            DestroyImmediate(bubble_object);
        }

        int id = go.GetComponentInChildren<UILabel>().text.ToInt();
        string bubble = "UI/Comment/Bubble_UI";
        bubble_object = OBJ.CreateObject(bubble, UI.GetGroupUIMSG(), true);
        bubble_object.GetComponentInChildren<UILabel>().text = UI.GetBuffDescription(go.name, id, 15);
        bubble_object.transform.position = go.transform.position;
        Destroy(bubble_object, 3.0f);
    }
}
