/*
 * Scrolls one notice leftward across the panel. OnNotice shows the backdrop, sets the label and
 * tweens it left by 1280 plus the text's printed width, at half a second per character (20
 * characters take 10 seconds). When the tween ends, OnNoticeFinish hides the backdrop, clears the
 * text and moves the label back to its fixed start position.
 */
using UnityEngine; 

using System.Collections.Generic; 

/// <summary>
/// 显示notice
/// </summary>
public class  Panel_Notice : IPanel  {
	Dictionary<string,UILabel> labelDic;
	Dictionary<string,UISprite> spriteDic;
	
	public void OnNotice(string content)
	{
		spriteDic["Notice"].alpha = 1;
		labelDic["Notice"].text = content;
		
		Vector2 tsize=NGUIText.CalculatePrintedSize(content);
		Vector3 end = -Vector3.right*(1280+tsize.x)+labelDic["Notice"].transform.localPosition;
		TweenPosition t = TweenPosition.Begin(labelDic["Notice"].gameObject,content.Length/2f,end);
		t.worldSpace = false;
		t.AddOnFinished(OnNoticeFinish);
	}
	void OnNoticeFinish()
	{
		spriteDic["Notice"].alpha = 0;
		labelDic["Notice"].text = string.Empty;
		labelDic["Notice"].transform.localPosition = new Vector3(648,300,0-200);
	}
	
	protected override void OnAwake()
	{
	    UI.AddPanel<Panel_Notice>(this); 
	    labelDic = UI.GetUIElement<UILabel>(transform);
	    spriteDic =  UI.GetUIElement<UISprite>(transform);
	}
}
