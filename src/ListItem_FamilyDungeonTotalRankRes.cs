/*
 * Renders one row of the family total damage ranking, the variable-length board that ChangeGrid
 * fills from TotalDamage. It takes a DamageInfo just like the single-player row. The only
 * difference is the localized template used for the damage text. Awake collects the child widgets
 * so Init can be called as soon as the row is created or reused.
 */
using UnityEngine;
using System.Collections.Generic;

public class ListItem_FamilyDungeonTotalRankRes : MonoBehaviour
{
    Dictionary<string, UILabel> labelDic;
    Dictionary<string, UISprite> spriteDic;
    UITexture myTexture;
    int targetID;
    FamilyDungeonManager.DamageInfo mInfo;

    Color no1NameColor = new Color(0.9f, 0.85f, 0.25f); // No1 Name Color
    Color no2NameColor = new Color(0.93f, 0.93f, 0.93f);
    Color no3NameColor = new Color(0.91f, 0.78f, 0.60f);
    Color nameColor = new Color(0.37f, 0.33f, 0.29f);

    public FamilyDungeonManager.DamageInfo Info { get { return mInfo; } }

    void Awake()
    {
        InitWidgets();
    }

    public void Init(FamilyDungeonManager.DamageInfo info)
    {
        mInfo = info;
        int rank = mInfo.Rank;
        // For example, rank 10001 gives the out-of-ranking text. Rank 3 gives the jjc_img_no3
        // badge on a no3Bg background, and rank 12 gives the plain itembg row labelled "12".
        if (rank > 10000)
        {
            labelDic["Rank"].text = TEXT.LABEL("JJCRankBeyond");       // 미도달
        }
        else
        {
            labelDic["Rank"].text = rank.ToString();
        }

        // 순위표 label, sprite 출력 유무
        spriteDic["Rank"].alpha = rank > 3 ? 0 : 1;
        spriteDic["Rank"].spriteName = rank == 1 ? "jjc_img_no1" : rank == 2 ? "jjc_img_no2" : rank == 3 ? "jjc_img_no3" : string.Empty;
        spriteDic["Bg"].spriteName = rank == 1 ? "no1Bg" : rank == 2 ? "no2Bg" : rank == 3 ? "no3Bg" : "itembg";

        // Hidden for ranks 1 to 3, where the badge sprite takes its place.
        labelDic["Rank"].alpha = rank > 3 ? 1 : 0;

        // An empty Name marks a vacant slot. A null Name is not equal to string.Empty, so it takes
        // the filled branch.
        if (mInfo.Name == string.Empty)
        {
            labelDic["Name"].text = string.Empty;
            labelDic["Damage"].text = string.Empty;
            labelDic["Note"].gameObject.SetActive(true);
            spriteDic["IconBg"].gameObject.SetActive(false);
            // Reset so a recycled row shows no stale portrait.
            myTexture.material = null;
        }
        else
        {
            labelDic["Name"].text = mInfo.Name;
            // This is the same FamilylDungeonMTotal template that the bottom strip uses for the
            // player's own family damage.
            labelDic["Damage"].text = string.Format(TEXT.LABEL("FamilylDungeonMTotal"), mInfo.Damage);
            labelDic["Note"].gameObject.SetActive(false);
            spriteDic["IconBg"].gameObject.SetActive(true);

            // Loaded on every Init call; nothing is cached here.
            myTexture.material = Singleton<ResManager>.inst.ResLoad("UI/Texture/Hud_Icon/pc/" + mInfo.Hud, typeof(Material)) as Material;
        }
    }

    void InitWidgets()
    {
        labelDic = UI.GetUIElement<UILabel>(transform);
        spriteDic = UI.GetUIElement<UISprite>(transform);
        myTexture = transform.Find("Texture").GetComponent<UITexture>();
    }

    void TargetDetail(GameObject go)
    {
    }        
}
