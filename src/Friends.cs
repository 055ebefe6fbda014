/*
 * Keeps the client's friend state in static lists and counters. Requests go out through
 * NET.GAME_REQ, and the matching result or On handlers rebuild allFriends, allNearby or heartList
 * from the server reply before calling the one stored callback for that request type. Heart send
 * and receive counts come from the list replies and rise by one on each successful send or
 * receive. They are checked against limits read from row 1 of the FriendConfig table. A red-dot
 * flag is raised by heart pushes and recomputed from heartList, and PVP invitations open a yes/no
 * box that DoBoxTimer refuses after 30 seconds.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using Message.Server.Game.Protocol.ZC;

public class Friends
{
	public static IFriend curFriend;
	static DataProperty.Data data;
	/// <summary>
	/// Loads row 1 of the FriendConfig table on first access and caches it in data, so every limit
	/// property reads the same row.
	/// </summary>
	static DataProperty.Data mData
	{
		get 
		{
			if (data == null)
			{
				data = DataProperty.DataListManager.inst.GetData("FriendConfig", 1);
			}
			return Friends.data;
		}
	}
	///剩余发送爱心次数.负数时限制到0到SendHeartLimit之间.
	public static int SendHeartCnt { get { sendHeartCnt = Mathf.Clamp(sendHeartCnt,0,SendHeartLimit); return sendHeartCnt; } }
	///剩余接收爱心次数.负数时限制到0到ReciveHeartLimit之间.
	public static int ReceiveHeartCnt { get { receiveHeartCnt = Mathf.Clamp(receiveHeartCnt,0,ReciveHeartLimit); return receiveHeartCnt; } }
	///好友列表中的最大值
	public static int FriendsMaxCnt { get { return mData.GetInt("FriendMaxCnt"); } }
	///活力中友情上限1次数
	public static int SendHeartLimit { get { return mData.GetInt("SentMaxCnt"); } }
	///当前可接收爱心次数上限，每次获得活力值后，该值增加配置中的“接收”值
	public static int ReciveHeartLimit { get { return mData.GetInt("ReceivedMaxCnt"); } }
	///赠送爱心时对方获得的友好度
	public static int FriendDegree { get { return mData.GetInt("FriendPoint"); } }
	///发送赠送爱心消息消耗的耐力值
	public static int Physical { get { return mData.GetInt("Physical"); } }
	///好友界面打开时更新所有好友列表时间间隔
	static int UpdateFriendListInterval { get { return mData.GetInt("UpdateFriendListInterval"); } }

	/// <summary>
	/// Count of hearts already sent: set from the friend list reply and raised by one in
	/// OnSendHeart on success; SendHeartCnt clamps it, while CanSendHeart compares the raw value.
	/// </summary>
	static int sendHeartCnt;
	/// <summary>
	/// Count of hearts already received, set from the heart list reply and raised by one in
	/// OnReceiveHeart on success.
	/// </summary>
	static int receiveHeartCnt;

	/// <summary>
	/// lastOpenTime starts at DateTime.MinValue, so this is true until the first friend list reply
	/// arrives.
	/// </summary>
	public static bool CanUpdateFriendList
	{
		// TimeSpan.TotalMinutes counts the whole elapsed interval, so a gap of 1 hour 5 minutes
		// yields 65.
		get { return (DateTime.Now - lastOpenTime).TotalMinutes >= UpdateFriendListInterval; }
	}
	public static bool CanSendHeart
	{ 
		// With SentMaxCnt 5 and three hearts sent, 3 < 5 gives true; at five sent it turns false.
		get { return sendHeartCnt < SendHeartLimit; } 
	}
	public static bool CanReceiveHeart
	{ 
		get { return receiveHeartCnt < ReciveHeartLimit; } 
	}
	public static bool CanAddFriend
	{
		get { return allFriends.Count < FriendsMaxCnt; }
	}

	static  DateTime lastOpenTime;
	/// <summary>
	/// Red-dot flag for friend hearts, raised by pushes and heart lists and cleared only by
	/// IsReceiveAllHeart or the setter.
	/// </summary>
	static bool isShowRedDot;

	public static void GetRedDot()
	{
		// Skips the server query while a red dot is already shown.
		if (isShowRedDot)
			return;
		NET.GAME_REQ.Request_RedDot();
	}

	public static void OnNewHeart(Message.Server.Game.Protocol.ZC.PKS_ZC_HAS_NEW_HEART msg)
	{
		isShowRedDot = msg.hasNewHeart;
	}

	static void OnHeartListResult(Message.Server.Game.Protocol.ZC.PKS_ZC_HEART_LIST msg)
	{
		// Only raises the flag when some entry is unreceived; it never clears it.
		if (msg.heartList.Count > 0)
		{
			foreach (var info in msg.heartList)
			{
				if (info.received == false)
					isShowRedDot = true;
			}
		}
	}

	public static bool IsShowRedDot
	{
		get { return isShowRedDot; }
		set { isShowRedDot = value; }
	}


	/// <summary>
	/// Recomputes the red dot from heartList and returns true when none is needed: every entry
	/// received, or the received count has reached the limit. Example: limit 3, five entries, three
	/// received gives no dot and true. An empty list also returns true.
	/// </summary>
	public static bool IsReceiveAllHeart()
	{
		bool isYes = true;
		int receiveHeartCnt = 0;
		foreach(IFriend friend in heartList)
		{
			if (friend.IsReceiveHeart == false)
				isYes = false;
			else
				receiveHeartCnt ++;
		}
		isShowRedDot = (isYes || receiveHeartCnt >= ReciveHeartLimit) ? false : true; 
		return !isShowRedDot;
	}

    public static List<IFriend> allFriends = new List<IFriend>();
	public static List<IFriend> allNearby = new List<IFriend>();
	public static List<IFriend> heartList = new List<IFriend>();

	/// <summary>
	/// Each request type keeps one callback slot: a newer request replaces the callback of one
	/// still pending, and the slot is not cleared after use, so a later reply of that type calls it
	/// again.
	/// </summary>
	static NET.Callback_Request<PKS_ZC_FRIEND_LIST> friendListCallback;
	/// <summary>
	/// 查询好友列表
	/// </summary>
	public static void GetAllFriends(NET.Callback_Request<PKS_ZC_FRIEND_LIST> callback = null)
	{
		NET.GAME_REQ.Request_FriendList();
		friendListCallback = callback;
	}
	/// <summary>
	/// 查询好友列表结果
	/// </summary>
	public static void FriendListResult(PKS_ZC_FRIEND_LIST msg)
	{
		// The server's sent count replaces the local one, and lastOpenTime restarts the interval
		// checked by CanUpdateFriendList.
		sendHeartCnt = msg.sentHeart;
		lastOpenTime = DateTime.Now;
		
		allFriends.Clear();
		if (msg.friendList.Count > 0)
		{
			foreach (var info in msg.friendList)
			{
				IFriend friend = new Friend(info);
				friend.IsMyFriend = true;
				allFriends.Add(friend);
				
				PLAYER.UpdateChatter(info.uid, info.points, info.pointsToMe);
			}
		}
		
		WeddingManager.LoverInfo loverInfo = WeddingManager.inst.GetLoverInfo();
		// Order: the lover (when WeddingManager reports one) first, then online before offline,
		// and within each group higher Level first, ties broken by higher Power. Example: an
		// online level 30 friend ranks before an offline level 60 one.
		allFriends.Sort((t1, t2) =>
		                {
			// An element compared with itself must return 0 before the lover tests, which would
			// otherwise return -1 for it.
			if (t1 == t2) return 0;
			int result = -1;
			
			if (loverInfo != null
			    && t1.Uid == loverInfo.loverUid)
			{
				return -1;
			}
			
			if (loverInfo != null
			    && t2.Uid == loverInfo.loverUid)
			{
				return 1;
			}
			
			if (t1.IsLogin == false && t2.IsLogin == false)
			{
				if (t1.Level < t2.Level)
				{
					result = 1;
				}
				else if (t1.Level > t2.Level)
				{
					result = -1;
				}
				else if (t1.Level == t2.Level)
				{
					result = t2.Power.CompareTo(t1.Power);
				}
			}
			else if (t1.IsLogin == true && t2.IsLogin == false)
			{
				result = -1;
			}
			else if (t1.IsLogin == false && t2.IsLogin == true)
			{
				result = 1;
			}
			else if (t1.IsLogin == true && t2.IsLogin == true)
			{
				if (t1.Level < t2.Level)
				{
					result = 1;
				}
				else if (t1.Level > t2.Level)
				{
					result = -1;
				}
				else if (t1.Level == t2.Level)
				{
					result = t2.Power.CompareTo(t1.Power);
				}
			}
			return result;
		});
		
		// Runs after the rebuild and sort, so the callback sees the final order.
		if (friendListCallback != null)
		{
			friendListCallback(msg);
		}
	}

	static NET.Callback_Request<PKS_ZC_PLAYER_NEARBY> nearbyCallback;
	/// <summary>
	/// 查询附近的玩家
	/// </summary>
	public static void GetNearBy(NET.Callback_Request<PKS_ZC_PLAYER_NEARBY> callback = null)
	{
		NET.GAME_REQ.Request_NearBy();
		nearbyCallback = callback;
	}
	/// <summary>
	/// 查询附近的玩家结果
	/// </summary>
	public static void NearByResult(PKS_ZC_PLAYER_NEARBY msg)
	{
		allNearby.Clear();
		foreach (var info in msg.strangeList)
		{
			IFriend friend = new Friend(info);
			allNearby.Add(friend);
		}
		if (nearbyCallback != null)
		{
			nearbyCallback(msg);
		}
	}

	public  delegate void FindFriendDelegate(IFriend friend);
	static FindFriendDelegate findCallback;
	/// <summary>
	/// 搜索朋友
	/// </summary>
	public static void Find(string name, FindFriendDelegate callback = null)
	{
		NET.GAME_REQ.Request_SearchFriend(name);
		findCallback = callback;
	}
	/// <summary>
	/// 搜索到的结果
	/// </summary>
	public static void FindResult(PKS_ZC_SEARCH_FRIEND_INFO msg)
	{
		// friend stays null on failure or when a successful reply carries no info; the callback
		// gets null in both cases.
		IFriend friend = null;
		if (msg.result == PKS_ZC_SEARCH_FRIEND_INFO.Result.SUCCESS)
		{
			if (msg.info != null)
			{
				friend = new Friend(msg.info);
			}
		}
		else
		{
			UI.FloatingBox(TEXT.MESSAGE("FindFail"), 99, default(Color), 400, "UI", "Sound/system/button_click_2");
		}
		
		if (findCallback != null)
		{
			findCallback(friend);
		}
	}

	static NET.Callback_Request<PKS_ZC_PLAYER_DETAIL_INFO> detailCallback;
	/// <summary>
	/// 查询某个玩家的详细信息
	/// </summary>
	public static void GetDetail(int uid, NET.Callback_Request<PKS_ZC_PLAYER_DETAIL_INFO> callback = null)
	{
		NET.GAME_REQ.Request_FriendDetail(uid);
		detailCallback = callback;
	}
	/// <summary>
	/// 查询结果
	/// </summary>
	public static void DetailResult(PKS_ZC_PLAYER_DETAIL_INFO msg)
	{
		if (detailCallback != null)
		{
			detailCallback(msg);
		}
	}


	static NET.Callback_Request<PKS_ZC_HEART_LIST> heartListCallback;
	/// <summary>
	/// 查询爱心列表
	/// </summary>
	public static void GetHeartList(NET.Callback_Request<PKS_ZC_HEART_LIST> callback = null)
	{
		NET.GAME_REQ.Request_HeartList();
		heartListCallback = callback;
	}
	/// <summary>
	/// 查询爱心列表结果
	/// </summary>
	public static void HeartListResult(PKS_ZC_HEART_LIST msg)
	{
		receiveHeartCnt = msg.receivedHeart;
	
		heartList.Clear();
		if (msg.heartList.Count > 0)
		{
			foreach (var info in msg.heartList)
			{
				// Reuses the object from allFriends when the sender is already a friend, so heart
				// state lands on the same object the friend list shows; without a loaded friend
				// list a separate Friend is built.
				IFriend friend = Friends.GetFriend(info.uid);
				if (friend != null)
				{
					((Friend)friend).SetHeartParam(info);
					heartList.Add(friend);
				}
				else
				{
					friend = new Friend(info);
					heartList.Add(friend);
				}
			}
			SortHearList();
		}
		if (heartListCallback != null)
		{
			heartListCallback(msg);
		}
		// Runs after the callback, recomputing the red dot from the sorted list before the Friend
		// red event is flagged.
		IsReceiveAllHeart();
		RedEventManager.inst.EventDic[RedEventManager.EventType.Friend].Changed = true;
	}

	public static void SortHearList()
	{
		// Order: unreceived hearts first; among received ones, those not yet sent back come before
		// those sent; remaining ties go to Compare. Two entries both received and sent compare as
		// equal.
		Friends.heartList.Sort((t1, t2) =>
		                       {
			if (t1 == t2) return 0;
			int result = -1;
			
			if (t1.IsReceiveHeart == false && t2.IsReceiveHeart == false)
			{
				result = Friends.Compare(t1, t2);
			}
			else if (t1.IsReceiveHeart == true && t2.IsReceiveHeart == false)
			{
				result = 1;
			}
			else if (t1.IsReceiveHeart == false && t2.IsReceiveHeart == true)
			{
				result = -1;
			}
			else if (t1.IsReceiveHeart == true && t2.IsReceiveHeart == true)
			{
				if (t1.IsSendHeart == false && t2.IsSendHeart == false)
				{
					result = Friends.Compare(t1, t2);
				}
				else if (t1.IsSendHeart == true && t2.IsSendHeart == false)
				{
					result = 1;
				}
				else if (t1.IsSendHeart == false && t2.IsSendHeart == true)
				{
					result = -1;
				}
				else if (t1.IsSendHeart == true && t2.IsSendHeart == true)
				{
					result = 0;
				}
			}
			
			return result;
		});
	}
	/// <summary>
	/// Friends before non-friends, then higher Level, then higher Power; two non-friends compare as
	/// equal. A negative result puts t1 first.
	/// </summary>
	private static int Compare(IFriend t1, IFriend t2)
	{
		int result = -1;
		
		if (t1.IsMyFriend == true && t2.IsMyFriend == true)
		{
			if (t1.Level < t2.Level)
			{
				result = 1;
			}
			else if (t1.Level > t2.Level)
			{
				result = -1;
			}
			else if (t1.Level == t2.Level)
			{
				result = t2.Power.CompareTo(t1.Power);
			}
		}
		else if (t1.IsMyFriend == true && t2.IsMyFriend == false)
		{
			result = -1;
		}
		else if (t1.IsMyFriend == false && t2.IsMyFriend == true)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		
		return result;
	}
	
	/// <summary>
	/// 通过uid获得朋友
	/// </summary>
	public static IFriend GetFriend(int uid)
	{
		foreach (var friend in allFriends)
		{
			if (friend.Uid == uid)
			{
				return friend;
			}
		}
		return null;
	}
	/// <summary>
	/// 添加好友
	/// </summary>
	public static void OnAddFriend(PKS_ZC_ADD_FRIEND msg)
	{
		// The reply is matched to curFriend; with no current friend it is dropped, even on
		// success.
		if (curFriend == null) 
		{
			return;
		}
		if (msg.result == PKS_ZC_ADD_FRIEND.Result.SUCCESS)
		{
			// On success the friend is marked online and as a friend, then added only if its Uid
			// is not already listed.
			curFriend.LastLoginTime = msg.lastLogin;
			curFriend.IsLogin = true;
			curFriend.IsMyFriend = true;
			AddFriend(curFriend);
		}
		curFriend.AddFriendResult(msg);
	}

	/// <summary>
	/// 赠送爱心列表
	/// </summary>
	public static void OnSendHeart(PKS_ZC_SEND_HEART msg)
	{
		if (curFriend != null)
		{
            curFriend.SendHeartResult(msg);
		}
		
		// The count and panel update happen even when no current friend is set.
		if (msg.result == PKS_ZC_SEND_HEART.RESULT.SUCCESS)
		{
			++sendHeartCnt;
			Panel_Friends panel = UI.GetPanel<Panel_Friends>();
			panel.isInvalidateSentCnt = true;
			panel.Invalidate();
			
			PLAYER.UpdateChatter(msg.friendUid, msg.points, msg.pointsToMe);
		}
	}
	/// <summary>
	/// 接收爱心列表
	/// </summary>
	public static void OnReceiveHeart(PKS_ZC_RECEIVE_HEART msg)
	{
		if (curFriend != null)
		{
            curFriend.ReceiveHeartResult(msg);
		}
		
		if (msg.result == PKS_ZC_RECEIVE_HEART.RESULT.SUCCESS)
		{
			++receiveHeartCnt;
			Panel_Friends panel = UI.GetPanel<Panel_Friends>();
			panel.isInvalidateReceCnt = true;
			panel.Invalidate();
			
			RedEventManager.inst.EventDic[RedEventManager.EventType.Friend].Changed = true;
		}
	}
	/// <summary>
	/// 删除好友
	/// </summary>
	public static void OnRemoveFriend(PKS_ZC_REMOVE_FRIEND msg)
	{
		if (curFriend != null)
		{
            curFriend.RemoveResult(msg);
		}
		
		if (msg.result == PKS_ZC_REMOVE_FRIEND.Result.SUCCESS && curFriend != null)
		{
			// Runs only when a current friend is selected, like the guarded call above.
			curFriend.IsMyFriend = false;
			RemoveFriend(curFriend);
		}
	}

	/// <summary>
	/// 推送赠送爱心
	/// </summary>
	public static void OnNotifyHeart(PKS_ZC_NOTIFY_HEART msg)
	{
		IsShowRedDot = true;
		PLAYER.UpdateChatter(msg.senderUid, msg.points, msg.pointsToMe);
		
		// Redraws only when the panel already exists and is visible.
		Panel_Friends panel = UI.GetPanelExist<Panel_Friends>();
		if (panel != null && panel.IsVisible())
		{
			panel.isInvalidateRedDot = true;
			panel.Invalidate();
		}
		
		RedEventManager.inst.EventDic[RedEventManager.EventType.Friend].Changed = true;
	}

	public static void AddFriend(IFriend friend)
	{
		// Duplicate Uids are ignored, so repeated add replies leave one entry.
		bool isIn = false;
		foreach (var f in allFriends)
		{
			if (f.Uid == friend.Uid)
			{
				isIn = true;
			}
		}
		if (isIn == false)
		{
            allFriends.Add(friend);
		}
	}
	public static void RemoveFriend(IFriend friend)
	{
        allFriends.Remove(friend);
	}

	public static PKS_ZC_ASK_PVP_CHALLENGE ChallengeSourceInfo;
	static float showAskTime;
	static GameObject msgBox;
	static Coroutine c;
    static int inviterUid;
	/// <summary>
	/// 通知他人邀请PVP对战
	/// </summary>
	public static void OnAskPVPChallenge(PKS_ZC_ASK_PVP_CHALLENGE msg)
	{
		// Invitations from uids on FunBlackUIDList are dropped before any box opens;
		// MsgBoxCallback adds to that list when the checkbox is ticked.
		if (PLAYER.FunBlackUIDList.Contains(msg.sourceUid))
			return;
		ChallengeSourceInfo = msg;
		string message = string.Format(TEXT.MESSAGE("InviteFun"), msg.sourceName);
		string messageChecker = TEXT.MESSAGE("RefuseInvite");
		msgBox = UI.MessageBox_YesNoCheckBox(message, messageChecker, MsgBoxCallback);
		showAskTime = Time.time;
        inviterUid = msg.sourceUid;
        c = GameManager.inst.OnAskPVPChallenge();
	}

	public static System.Collections.IEnumerator DoBoxTimer()
	{
		// Waits frame by frame until 30 seconds of Time.time have passed since the box opened,
		// then removes it and refuses the invitation.
		while(Time.time - showAskTime < 30)
		{
			yield return new WaitForEndOfFrame();
		}
		GameObject.DestroyImmediate(msgBox);
		NET.GAME_REQ.Request_AnswerPVPChallenge(false,ChallengeSourceInfo.sourceUid);
	}

	static void MsgBoxCallback(bool isYes, bool isChecked)
	{
		// A transformed actor always declines, whatever button was pressed.
		if (PLAYER.CurrentActor.isTransformer)
		{
			UI.FloatingBox(TEXT.MESSAGE("TransformerLimit"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
			NET.GAME_REQ.Request_AnswerPVPChallenge(false, ChallengeSourceInfo.sourceUid);
		}
		else
		{
			NET.GAME_REQ.Request_AnswerPVPChallenge(isYes, ChallengeSourceInfo.sourceUid);
		}
        if (isChecked && !PLAYER.FunBlackUIDList.Contains(inviterUid))
		{
			PLAYER.FunBlackUIDList.Add(inviterUid);
		}
		// Stops the coroutine stored when the invitation arrived, once the answer has been sent.
		GameManager.inst.StopCoroutine(c);
	}



	/// <summary>
	/// 通知即将开始对战
	/// </summary>
	public static void OnPVPChallenge(PKS_ZC_PVP_CHALLENGE msg)
	{
		// Only a refusal shows a message; an accepted challenge shows nothing here.
		if (!msg.agree)
		{
			string message = string.Format(TEXT.MESSAGE("RefuseFun"), msg.destName);
			UI.FloatingBox(message, 100,default(Color), 400, "UI", "Sound/system/button_click_2");
		}
	}
}
