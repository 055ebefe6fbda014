/*
 * Fills one row of the camp ranking list from a CampCelebrity: portrait material, name, rank
 * badge, background sprites, peerage title and prestige text. Widget lookups happen on the first
 * Init call and are cached in two dictionaries that Init indexes by string key. Rank is zero-based
 * here. Values 0, 1 and 2 each get their own colors and sprites. Any higher value falls back to
 * the plain style with a numeric label.
 */
using UnityEngine;
using System.Collections.Generic;

public class ListItem_CampRankRes : MonoBehaviour
{
    /// <summary>
    /// Child labels and sprites under this transform. These stay null until InitWidgets fills them,
    /// which is why Init can use labelDic as its "already set up" check.
    /// </summary>
    Dictionary<string, UILabel> labelDic;
    Dictionary<string, UISprite> spriteDic;

    UITexture myTexture;
    /// <summary>
    /// Uid of the celebrity last shown; written by Init.
    /// </summary>
    int targetID;

    Color no1NameColor = new Color(0.9f, 0.85f, 0.25f); // No1 Name Color
    Color no2NameColor = new Color(0.93f, 0.93f, 0.93f);
    Color no3NameColor = new Color(0.91f, 0.78f, 0.60f);
    Color nameColor = new Color(0.37f, 0.33f, 0.29f);

    /// <summary>
    /// Runs InitWidgets on first use, since this class has no Awake calling it.
    /// </summary>
    public void Init(CampCelebrity celebrityInfo)
    {
        if (labelDic == null)
            InitWidgets();
        // The portrait path ends with the "type" string from the Job table row for this
        // celebrity's job. Because the load result is cast with as, an asset that is missing or of
        // the wrong type leaves the material null.
        myTexture.material = Singleton<ResManager>.inst.ResLoad("UI/Texture/Hud_Icon/pc/hud_face_" + 
                DataProperty.DataListManager.inst.GetData("Job",  celebrityInfo.Job).GetString("type"), typeof(Material)) as Material;

        labelDic["RecName"].text = celebrityInfo.Name;

        // Name Color Change
        labelDic["RecName"].color = celebrityInfo.Rank == 0 ? no1NameColor : 
            celebrityInfo.Rank == 1 ? no2NameColor : 
                celebrityInfo.Rank == 2 ? no3NameColor : nameColor;

        // Label & Image Function Change
        if (celebrityInfo.Rank > 2)
        {
            // Ranks 3 and up, displayed as 4th onward, show the number label between the two arrow
            // sprites. The top three hide these and show the badge sprite instead.
            labelDic["Rank"].alpha = 1;
            spriteDic["ArrawL"].alpha = 1;
            spriteDic["ArrawR"].alpha = 1;
            spriteDic["Rank"].alpha = 0;
        }
        else
        {
            labelDic["Rank"].alpha = 0;
            spriteDic["ArrawL"].alpha = 0;
            spriteDic["ArrawR"].alpha = 0;
            spriteDic["Rank"].alpha = 1;
        }

        // The displayed rank is one-based, so Rank 0 shows "1" and Rank 4 shows "5". This text is
        // set even when the label was just hidden.
        labelDic["Rank"].text = (celebrityInfo.Rank + 1).ToString();
        // Below the top three the badge gets an empty sprite name, while its alpha is already zero
        // from the branch above.
        spriteDic["Rank"].spriteName = celebrityInfo.Rank == 0 ? "n1" : celebrityInfo.Rank == 1 ? "n2" :
            celebrityInfo.Rank == 2 ? "n3" : string.Empty;
        
        string begundImg = celebrityInfo.Rank == 0 ? "no1IconBg" : celebrityInfo.Rank == 1 ? "no2IconBg" :
            celebrityInfo.Rank == 2 ? "no3IconBg" : "iconBg";

        spriteDic["RecIcoBg"].spriteName = begundImg;
        spriteDic["NameBg"].spriteName = celebrityInfo.Rank == 0 ? "no1NameBg" : celebrityInfo.Rank == 1 ? "no2NameBg" :
            celebrityInfo.Rank == 2 ? "no3NameBg" : "nameBg";
        // The sprite on this row's own GameObject is the row background, restyled per rank like
        // the icon and name backgrounds.
        GetComponent<UISprite>().spriteName = celebrityInfo.Rank == 0 ? "no1Bg" : celebrityInfo.Rank == 1 ? "no2Bg" :
            celebrityInfo.Rank == 2 ? "no3Bg" : "itembg";

        string imageName = celebrityInfo.Rank == 0 ? "no1Arrow" : celebrityInfo.Rank == 1 ? "no2Arrow" :
            celebrityInfo.Rank == 2 ? "no3Arrow" : string.Empty;

        spriteDic["NameArrowL"].spriteName = imageName;
        spriteDic["NameArrowR"].spriteName = imageName;
        
        targetID = celebrityInfo.Uid;
        // 공적 , 계급 실제 받아온 값을 변환시켜 Display
        labelDic["Peerage"].text = CampManager.GetPeerage(celebrityInfo.Prestige);
        // Prestige appears twice: CampManager turns it into a peerage title above, and here the
        // raw number follows the localized Coin5 caption.
        labelDic["Prestige"].text = TEXT.LABEL("Coin5") + ":" + celebrityInfo.Prestige;
    }

    void InitWidgets()
    {
        // Init reads keys such as RecName, Rank, Peerage and Prestige from the label dictionary. A
        // key absent from either dictionary makes the indexer throw during Init.
        labelDic = UI.GetUIElement<UILabel>(transform);
        spriteDic = UI.GetUIElement<UISprite>(transform);
        myTexture = transform.Find("Texture").GetComponent<UITexture>();
    }
}
