/*
 * Handles two replies from the barrack server: the server list, which refreshes one group of
 * ServerManager items and the server list panel, and the announcement list, which decides whether
 * the servers count as open. OnServerList takes the group from the first listed main id and marks
 * each item of that group visible with the sent state or hidden. It then sets the recommended
 * flag, refreshes the panel if it is shown, and finally calls ServerManager.OnRecServerList.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using Util;
using Message.Server.Barrack.Protocol.Client;

public static partial class NET
{
    internal static partial class BARRACK_RES
    {
        public static bool OnServerList(MemoryStream stream)
        {
            PKS_BC_SERVER_LIST recvMsg = m_protocol.OnMessageParse<PKS_BC_SERVER_LIST>(stream);
            // The wait indicator is released before the group is checked, so it also closes when
            // the reply is rejected below.
            UI.ReleaseWait();
            ServerManager serverManager = ServerManager.Instance;

            // An empty list falls back to group 1.
            int recommendedZoneId = 1;
			if(recvMsg.list.Count>0)
			{
				int mainId =  recvMsg.list[0].mainid;
				// Each run of four main ids maps to one group ID, and only the first entry decides
				// it: main id 6 gives (6-1)/4+1 = 2, while ids 1–4 all give 1. Entries from other
				// groups never match an item below.
				recommendedZoneId = (mainId-1)/4 + 1;
			}

            ServerGroup serverGroup = null;
            foreach (ServerGroup group in serverManager.Groups.Values)
            {
                if (group.ID == recommendedZoneId)
                {
                    serverGroup = group;
                    break;
                }
                
            }
            // Failing here returns before any item, the panel or OnRecServerList is touched.
            if (serverGroup == null)
            {
                Debug.LogError("Wrong Server List");
                return false;
            }

            foreach (ServerItem item in serverGroup.Items.Values)
            {
	            ServerItem onlinedService = null;
	            // Linear search of the reply for each item; an item matches the first entry whose
	            // mainid equals its ID.
	            for (int i=0; i<recvMsg.list.Count; ++i)
	            {
		            PKS_BC_SERVER_LIST.ServerInfo server = recvMsg.list[i];
		            if (item.ID== server.mainid)
		            {
			            item.StateInfo = (ServerItem.State)server.state;
			            item.Hide = false;
			            onlinedService = item;
			            break;
		            }
	            }
	            // Servers in the group that the reply does not list are hidden until a later reply
	            // lists them again.
	            if (onlinedService==null)
	            {
		            item.Hide = true;
	            }
	            // Every item in the group has its flag rewritten, so a previous recommendation
	            // inside the group is cleared.
	            if (item.ID == recvMsg.recommendMainId) item.Recommand = true;
                else item.Recommand = false;
            }

            serverManager.RecommandId = recvMsg.recommendMainId;
            // Also flags the entry in ServerManager.Items when that id is present, which reaches
            // an item outside the chosen group; an absent id is skipped.
            if (serverManager.Items.ContainsKey(serverManager.RecommandId)) serverManager.Items[serverManager.RecommandId].Recommand = true;

            if (UI.IsPanelVisible<Panel_ServerList>())
            {
                Panel_ServerList panel = UI.GetPanel<Panel_ServerList>();
                panel.UpdateGroup(serverGroup, recvMsg.recommendMainId);
            }
			
			ServerManager.Instance.OnRecServerList();
            return true;
        }

		static bool OnAnnoucement(MemoryStream stream)
		{
			PKS_BC_ANNOUNCEMENT recvMsg = m_protocol.OnMessageParse<PKS_BC_ANNOUNCEMENT>(stream);

			bool maintenance = false;
			for(int i=0; i<recvMsg.list.Count; ++i) {
				PKS_BC_ANNOUNCEMENT.ANNOUNCEMENT ann = recvMsg.list[i];
				// A single entry of type 1 is enough to set maintenance, and the loop stops there.
				if( ann.type == 1)
				{
					maintenance = true;
					break;
				}
			}

			// IsOpen is rewritten on every announcement, so a reply with no type 1 entry,
			// including an empty one, sets the servers open again.
			if( maintenance )
			{
				ServerManager.Instance.IsOpen = false;
			}
			else
			{
				ServerManager.Instance.IsOpen = true;
			}

			if(UI.IsPanelVisible<Panel_Login>())
			{
				UI.GetPanel<Panel_Login>().SetLoginBtn(true);
			}
			
			// On the Login scene the announcement is shown through GetPanel, whether or not the
			// visibility check above passed.
			if(Application.loadedLevelName=="Login")
			{
				UI.GetPanel<Panel_Login>().ShowAnno();
			}

			return true;
		}
    }
}
