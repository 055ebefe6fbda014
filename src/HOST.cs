/*
 * Keeps a static map from server keys to addresses, plus the chosen server and the barrack and
 * zone ports. LoadServerList rebuilds the map, putting the localhost entry first and then one
 * entry per row of the "Server_List" data list.
 */
using UnityEngine;
using System.Collections.Generic;

using DataProperty;

public static class HOST
{
    public static bool isDomain = false; // 도메인 서버를 사용한다면 true, IP서버를 사용한다면 false

	public static Dictionary<string,string> server_list = new Dictionary<string, string>();

	public static string default_server_key = "localhost";
	
    public static string default_server_ip = "127.0.0.1";

	/// <summary>
	/// Both copy the defaults when HOST is first used; later changes to the defaults do not carry
	/// over.
	/// </summary>
	public static string current_server_key = default_server_key;
	public static string current_server_ip = default_server_ip;

	public static int barrack_port = 8001;
	public static int zone_port = 8002;

	public static void LoadServerList()
	{
		server_list.Clear();
		server_list.Add(default_server_key, default_server_ip);
		
		DataList svrlist = DataListManager.inst.GetDataList("Server_List");
		for(int i=0;i<svrlist.Count;i++)
		{
			Data si = svrlist.GetByIndex(i);
			string key = si.GetString("key");
			string ip = si.GetString("ip");
			// Drops each ip's first character, so an empty ip makes Substring throw. A repeated
			// key, including "localhost", makes Add throw.
			ip = ip.Substring(1);
			server_list.Add(key, ip);
		}
	}
}
