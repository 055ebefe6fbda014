/*
 * Shows queued notices one at a time, each for a fixed duration. Update moves
 * NoticeManager.Inst.BelowQue into a local list and handles the head notice. Start activates the
 * widget, sets the camp sprite from the first %M00, %M01 or %M02 tag found, and switches to
 * Process. Process marks the notice Done once more than its duration in seconds has passed since
 * InitPos. Done deactivates the widget and removes the notice. When the list is empty, the panel
 * calls SetVisible(false, false).
 */
using UnityEngine; 
using System;
using System.Collections.Generic; 

public class Panel_NoticeBelow:IPanel
{
	
	FrontCustomLabel mLabel;
	Transform mWidget;
	UISprite mCamp;
	UISprite mBG;

    Dictionary<string, Vector3> icoPosList = new Dictionary<string, Vector3>(); 
    List<NoticeInfo> noticeList = new List<NoticeInfo>();
    NoticeInfo curNotice;
	DateTime mLastTime;
	
	protected override void OnAwake()
	{
	    UI.AddPanel<Panel_NoticeBelow>(this); 
		mWidget = transform.FindChild("Widget");
		mLabel = mWidget.FindChild("Label_Content").GetComponent<FrontCustomLabel>();
		mCamp = mWidget.FindChild("Sprite_Camp").GetComponent<UISprite>(); 
		mBG = transform.FindChild("Sprite_BG").GetComponent<UISprite>();
		SetShowPosition (new Vector2(0,IPanel.GetTop(UI.GetRootPanel()).y-140));
	} 

	void Update()
	{
		while(NoticeManager.Inst.BelowQue.Count > 0) 
		{ 
			NoticeInfo info = NoticeManager.Inst.BelowQue.Dequeue(); noticeList.Add(info);
		}
		
		if(noticeList.Count > 0)
		{
		    curNotice = noticeList[0]; 
		    if(curNotice.status == NoticeInfo.State.Done) 
		    {
		        mWidget.gameObject.SetActive(false);
			    noticeList.RemoveAt(0); 
		    }
		    else if(curNotice.status == NoticeInfo.State.Start) 
		        InitPos(); 
		    else if(curNotice.status == NoticeInfo.State.Process)
		        CheckHide();  
		}
		else if(IsVisible()) 
		{
			SetVisible(false, false);
		}
	}
	
	void InitPos()
	{
	    mWidget.gameObject.SetActive(true);
	    mLastTime = DateTime.Now;
		string content = curNotice.text;  
		// The M01 or M02 tag is replaced by these blanks to leave room beside the camp sprite,
		// while %M00 clears the sprite and leaves no gap.
		string tmp = "       ";
		if(curNotice.text.Contains("%M00"))
		{
		    mCamp.spriteName = string.Empty;
			content = content.Replace("%M00","");
		}
		else if(curNotice.text.Contains("%M01"))
		{
		    mCamp.spriteName = "camp1";
			content = content.Replace("%M01",tmp);  
		}
		else if(curNotice.text.Contains("%M02"))
		{
		    mCamp.spriteName = "camp2";
			content = content.Replace("%M02",tmp);  
		}
		
		mLabel.text = content;
		curNotice.status = NoticeInfo.State.Process;
	}
	
	void CheckHide()
	{
		if((DateTime.Now - mLastTime).TotalSeconds>curNotice.duration)
		{
			curNotice.status = NoticeInfo.State.Done;
		}
	}
}
