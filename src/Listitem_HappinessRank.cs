/*
 * One row of the wedding happiness ranking. Init caches the widgets, stores the entry, and fills
 * both partners' names, the happiness value, the rank number and the portraits. It then picks
 * backgrounds: rank-specific sprites for the top three, plain ones for the rest. Each portrait is
 * the pc hud face material chosen by that partner's job type.
 */
using UnityEngine;
using System.Collections.Generic;
using DataProperty;
using System.Text;
using Message.Server.Game.Protocol.ZC;

public class Listitem_HappinessRank : MonoBehaviour {

    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;
    private Dictionary<string, UITexture> mTextures;
    private WeddingManager.RankingInfo info;

    public void InitWidgets() {
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        mTextures = UI.GetUIElement<UITexture>(transform);
    }

    public void Init(WeddingManager.RankingInfo info) {
        // Widgets are looked up again on every Init call rather than once in Awake.
        InitWidgets();
        this.info = info;
        InitBasic();
        UpdateSprites();
    }

    private void InitBasic() {
        mLabels["Name1"].text = info.name1;
        mLabels["Name2"].text = info.name2;
        mLabels["HappinessValue"].text = string.Format(TEXT.LABEL("HappinessValue"), info.happyValue.ToString());
        mLabels["Rank"].text = info.rank.ToString();
        // The path is the hud_face_ prefix plus the type string from the partner's Job row. A
        // fresh builder is used for the second face so the first type is not appended twice.
        StringBuilder sb = new StringBuilder("UI/Texture/Hud_Icon/pc/hud_face_");
        mTextures["1"].material = ResManager.inst.ResLoad(sb.Append(DataListManager.inst.GetData("Job", info.job1).GetString("type")).ToString(), typeof(Material)) as Material;
        sb = new StringBuilder("UI/Texture/Hud_Icon/pc/hud_face_");
        mTextures["2"].material = ResManager.inst.ResLoad(sb.Append(DataListManager.inst.GetData("Job", info.job2).GetString("type")).ToString(), typeof(Material)) as Material;
    }

    private void UpdateSprites() {
        // Ranks of 3 or less hide the number label and show medal sprites; for example,
        // SetSpriteNames("2") selects n2, no2IconBg, no2NameBg and no2Bg.
        if (info.rank <= 3) {
            mLabels["Rank"].gameObject.SetActive(false);
            mSprites["Rank"].gameObject.SetActive(true);
            SetSpriteNames(info.rank.ToString());
        } else {
            // Ranks above 3 reset the icon and row backgrounds to plain sprites; the name
            // backgrounds are left as they were.
            mLabels["Rank"].gameObject.SetActive(true);
            mSprites["Rank"].gameObject.SetActive(false);
            mSprites["IconBg1"].spriteName = "iconBg";
            mSprites["IconBg2"].spriteName = "iconBg";
            mSprites["Bg"].spriteName = "itembg";
        }
    }

    public void SetSpriteNames(string no) {
        mSprites["Rank"].spriteName = string.Format("n{0}", no);
        mSprites["IconBg1"].spriteName = string.Format("no{0}IconBg", no);
        mSprites["IconBg2"].spriteName = string.Format("no{0}IconBg", no);
        mSprites["Name1Bg"].spriteName = string.Format("no{0}NameBg", no);
        mSprites["Name2Bg"].spriteName = string.Format("no{0}NameBg", no);
        mSprites["Bg"].spriteName = string.Format("no{0}Bg", no);
    }
}
