/*
 * Shows queued notices one at a time in a strip that scrolls leftward. Each Update moves all of
 * NoticeManager.Inst.AboveQue into a local list and handles the head notice. Start lays out its
 * text and icons and switches it to Process. Process starts MoveToLeft once, guarded by mMoving.
 * Done destroys the created icons and drops the notice. When the list is empty, the panel calls
 * SetVisible(false, false). In the text, %M00 is removed, and any other three-letter %-tag becomes
 * blank space with a sprite drawn over it.
 */
using UnityEngine; 
using System;
using System.Collections.Generic; 
using System.Collections; 

public class Panel_NoticeAbove:IPanel
{
	/// <summary>
    /// 图标预制体
    /// </summary>
	public UISprite CampPrefab;
	public Vector3 WidgetStartPos = new Vector3(280,0,0);
	
	UILabel mLabel;
	UILabel tempLabel;
	Transform mWidget;
	UISprite mBG;
	
	List<IconInfo> icoPosList = new List<IconInfo>();
	List<NoticeInfo> noticeList = new List<NoticeInfo>();
	NoticeInfo curNotice;

    List<GameObject> mCachedCamp = new List<GameObject>();
    bool mMoving;


    protected override void OnAwake() 
    {
	    UI.AddPanel<Panel_NoticeAbove>(this); 
		mWidget = transform.FindChild("Widget");
		mLabel = mWidget.FindChild("Label_Message").GetComponent<UILabel>();
		tempLabel = mWidget.FindChild("Label_Temp").GetComponent<UILabel>();
		mBG = transform.FindChild("Sprite_BG").GetComponent<UISprite>();
		SetShowPosition (new Vector2(0,IPanel.GetBottom(UI.GetRootPanel()).y+11));
		mBG.alpha = 0;
		mWidget.localPosition = WidgetStartPos;
	} 
	
	void InitLayout()
	{
		icoPosList.Clear();
		mLabel.text = curNotice.text;
		// Splitting on '%' makes every piece after the first begin with a tag, e.g. "Win %M01now"
		// gives "Win " and "M01now". The loop stops one short, so text[i+1] always exists.
		string[] text = mLabel.text.Split('%');
		string s=string.Empty;
		for(int i=0;i<text.Length-1;i++)
		{
			s += text[i];
			tempLabel.text = s;
			// The printed width of the text before the tag becomes the icon's x offset. Because
			// each tag in text[i+1] is swapped for the same blanks, later widths include the space
			// left for earlier icons.
			Vector2 widget = NGUIText.CalculatePrintedSize(s); 
			string name = text[i+1].Substring(0,3); 
			if(name == "M00")
			{
				mLabel.text = mLabel.text.Replace("%M00",string.Empty); 
			}
			else      
			{
				string n = "%"+name;
				mLabel.text = mLabel.text.Replace(n,"        ");
				Vector2 pos = new Vector2(widget.x,3);
				
				text[i+1] = text[i+1].Replace(name,"        ");
				
				// M01 and M02 map to the camp1 and camp2 sprites; any other tag is used as the
				// sprite name as it stands.
				if(name == "M01")
					name = "camp1";
				if(name == "M02")
					name = "camp2";
				IconInfo info = new IconInfo{Name=name,Pos=pos};
				icoPosList.Add(info);
			}
		}
		
		CreateIcons();
	} 
	
	/// <summary>
	/// 根据label的width计算字符串的大小
	/// </summary>
	float GetStrTotalDiffWidth(string str,float width)
	{
		// Adds one character at a time to the temp label. Whenever the printed width passes width,
		// the gap left on that line (width minus the last width that fit) is added to the total,
		// and a new line starts from that character.
		float totle=0;
		Vector3 curTween = Vector2.zero;
		Vector3 lastTween = Vector3.zero;
		tempLabel.text = string.Empty;
		for(int i=0;i<str.Length;i++)
		{
			tempLabel.text += str.Substring(i,1);
			curTween = NGUIText.CalculatePrintedSize(tempLabel.text);
			if(curTween.x>width)
			{
				totle += width-lastTween.x;
				tempLabel.text = str.Substring(i,1);
			}
			else
				lastTween = curTween;
		}
		return totle;
	}
	
	void CreateIcons()
	{
		foreach(var info in icoPosList) 
		{
			GameObject go = (GameObject)GameObject.Instantiate(CampPrefab.gameObject); 
			UISprite spri= go.GetComponent<UISprite>(); 
			spri.spriteName = info.Name;
			// Parenting icons to the label makes them scroll with it.
			go.transform.parent = mLabel.transform;
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = mLabel.transform.localPosition+info.Pos; 
		    mCachedCamp.Add(go);
		}
	}
	
	void Update()
	{
		while(NoticeManager.Inst.AboveQue.Count > 0) 
		{ 
			NoticeInfo info = NoticeManager.Inst.AboveQue.Dequeue(); noticeList.Add(info);
		}

		if(noticeList.Count > 0)
		{
		    curNotice = noticeList[0]; 
		    if(curNotice.status == NoticeInfo.State.Done) 
		    {
                for (int i = 0; i < mCachedCamp.Count;i++) 
                {
                    DestroyImmediate(mCachedCamp[i], true);
                }

                mCachedCamp.Clear(); 
			    noticeList.RemoveAt(0); 
		    }
		    else if(curNotice.status == NoticeInfo.State.Start)
		        InitPos();
		    else if(curNotice.status == NoticeInfo.State.Process && !mMoving)
		    {
		        mMoving = true;
		        StartCoroutine(MoveToLeft());
		    }
		}
		else if(IsVisible())
		{
			SetVisible(false, false); 
		}
	}
	
	void InitPos()
	{
	    mCachedCamp.Clear();
		mWidget.localPosition = WidgetStartPos; 
		InitLayout();
		curNotice.status = NoticeInfo.State.Process;
	}

	void OnDisable()
	{
		// Hiding stops MoveToLeft, so the next Update starts it again.
		mMoving = false;
	}
	
	IEnumerator MoveToLeft()
	{
		// Waits 15 seconds, then moves the widget left by the notice's speed each frame; the notice
		// is Done once it has moved past the label and background widths plus a 20-unit margin.
		yield return new WaitForSeconds(15);
		mBG.alpha = 1;
		NoticeInfo notice = curNotice;
		while(notice.status == NoticeInfo.State.Process)
		{
			mWidget.localPosition -= new Vector3(notice.speed,0,0); 
			int width = mLabel.width;
			float moveLen = Mathf.Abs(mWidget.localPosition.x - WidgetStartPos.x);
			if(moveLen > (mLabel.width + mBG.width + 20))
				notice.status = NoticeInfo.State.Done;
			else
				yield return null;
		}
		// Clearing the flag lets Update start the coroutine again for the next notice that reaches
		// Process.
		mMoving = false;
		
	}
} 
