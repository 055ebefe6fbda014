/*
 * Orders a chat table's rows newest first by send time. The time is taken from either front-chat
 * item or call-message component, whichever the row carries.
 */
using UnityEngine;
using System;


using System.Collections.Generic;

public class ChatTable : UITable
{
    protected override void Sort(List<Transform> list)
    {
        list.Sort(delegate(Transform c1, Transform c2)
        {
            ListItem_FrontChatMsg Item1 = c1.GetComponent<ListItem_FrontChatMsg>();
            ListItem_FrontChatMsg Item2 = c2.GetComponent<ListItem_FrontChatMsg>();
            ChatCallMsg CItem1 = c1.GetComponent<ChatCallMsg>();
            ChatCallMsg CItem2 = c2.GetComponent<ChatCallMsg>();

            DateTime compareSrc;
            // The front-chat component is preferred. A row with neither component compares as
            // equal to every other row.
            if (Item1 == null)
            {
                if(CItem1 == null)
                    return 0;
                else
                    compareSrc = CItem1.Info.SendTime;
            }
            else
                compareSrc = Item1.Info.SendTime;
            
            DateTime compareDst;
            if (Item2 == null)
            {
                if(CItem2 == null)
                    return 0;
                else
                    compareDst = CItem2.Info.SendTime;
            }
            else
                compareDst = Item2.Info.SendTime;

            // Sorting is descending. A later send time returns -1, so a 12:05 message sorts above
            // a 12:00 one.
            if (compareSrc == compareDst)
            {
                return 0;
            }
            else if (compareSrc > compareDst)
            {
                return -1;
            }
            else
                return 1;
        });
    }
}
