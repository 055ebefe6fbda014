/*
 * Fills an arena challenge row with an opponent's data, in one of two layouts. InitTop shows the
 * name and moves the title, and InitBottom shows rank and power. Both store the actor and pet
 * arrays in public fields.
 */
using UnityEngine;
using System.Collections.Generic;

public class ListItem_ChallengeActor : MonoBehaviour
{
    public Share.Actor_Info myActorInfo;
    Dictionary<string, UILabel> labelDic;
	Dictionary<string, UISprite> spriteDic;
	Transform mTitle;
	
	public int[] petIDAry;
    public int[] petLevelAry;
    public int[] petStarAry;
	
	public void InitTop(Share.Actor_Info actorInfo,int[] petIDAry, int[] petLevelAry, int[] petStarAry, Vector3 pos)
	{
		// Title is looked up once and kept for later InitTop calls. The label and sprite
		// dictionaries are rebuilt on every Init, since there is no Awake.
		if(mTitle == null)
			mTitle = transform.FindChild("Title");
        myActorInfo = actorInfo;
        mTitle.localPosition = pos;
        labelDic = UI.GetUIElement<UILabel>(transform);
        spriteDic = UI.GetUIElement<UISprite>(transform);
        labelDic["Name"].text = myActorInfo.name;
        // The arrays are stored as passed, so this item and the caller hold the same array
        // objects.
        this.petIDAry = petIDAry;
        this.petLevelAry = petLevelAry;
        this.petStarAry = petStarAry;
	}
	

    public void InitBottom(Share.Actor_Info actorInfo, int[] petIDAry, int[] petLevelAry, int[] petStarAry)
	{
        myActorInfo = actorInfo;
        labelDic = UI.GetUIElement<UILabel>(transform);
        spriteDic = UI.GetUIElement<UISprite>(transform);
        labelDic = UI.GetUIElement<UILabel>(transform);
        // The first two labels are captions, and the next two are the actor's rank and power
        // values.
        labelDic["PaiMing"].text = TEXT.LABEL("ArenaInfoRank2");
        labelDic["ZhanLi"].text = TEXT.LABEL("ArenaInfoPower");
        labelDic["PaiMingValue"].text = actorInfo.rank.ToString();
        labelDic["ZhanLiValue"].text = actorInfo.power.ToString();
        this.petIDAry = petIDAry;
        this.petLevelAry = petLevelAry;
        this.petStarAry = petStarAry;
	}
}
