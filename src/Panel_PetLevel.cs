/*
 * Shows a pet's icon, level and experience bar above a grid of level-up materials, with one list
 * item per entry from PLAYER.GetPetLvMaterial. Init rebuilds the grid for a pet, while
 * OnInvalidate reuses the existing grid children in the same order, so the child count must match
 * the material list. Items report clicks through OnClickNotify, which resets every other item's
 * click time. Closing clears the grid and can reopen Panel_PetDetail.
 */
using System;
using System.Collections.Generic;
using DataProperty;
using Message.Server.Game.Protocol.ZC;
using UnityEngine;

public class Panel_PetLevel : IPanel
{
    //*******************UI元素*******************//
    PetInfoNew petInfo;
    UISlider expSlider;
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;
    UIGrid grid;
    /// <summary>
    /// Decides whether closing reopens Panel_PetDetail; OnCloseClick resets it to true, so only the
    /// Init call that passes false suppresses it.
    /// </summary>
    private bool mShowPetDetail = true;

    //*******************初始化*******************//

    //构造
    public Panel_PetLevel() : base()
    {

    }

    public void Init(PetInfoNew petInfo, bool closeShowPetDetail = true)
    {
        //初始化数据
        this.petInfo = petInfo;
        //清空数据
        ClearGrid();
        //初始化
        int i = 0;
        foreach (var v in PLAYER.GetPetLvMaterial())
        {
            ListItem_PetLevelMaterial item = UI.CreateListItem<ListItem_PetLevelMaterial>(grid.transform);
            // The pre-increment gives 1-based indices, so the first item gets index 1.
            item.Init(petInfo, v, ++i, this.OnClickNotify);
        }
        mShowPetDetail = closeShowPetDetail;

    }
    /// <summary>
    /// 点击通用处理
    /// </summary>
    /// <param name="index"></param>
    public void OnClickNotify(int index)
    {
        for (int i = 0; i < grid.transform.childCount; i++)
        {
            ListItem_PetLevelMaterial li = grid.transform.GetChild(i).GetComponent<ListItem_PetLevelMaterial>();
            // Every item except the clicked one has its click time reset.
            if (li.Index != index)
                li.OnResetClickTime();
        }
    }

    //*******************逻辑*******************//
    protected override void OnInvalidate()
    {
        UI.UpdateItemIconSprite(mSprites["Icon"], petInfo.AtlasName, petInfo.IconName);
        mLabels["Name"].text = petInfo.Name_CN;
        mLabels["Name"].color = petInfo.QualityColor;
        mSprites["Border"].spriteName = petInfo.QualityBorder;
        mLabels["Level"].text = "[b]Lv." + petInfo.Level + "[/b]";
        expSlider.value = petInfo.EXPNormalize;
        mLabels["Process"].text = petInfo.EXP_Label;
        int i = 0;
        foreach (var v in PLAYER.GetPetLvMaterial())
        {
            // The post-increment reads child i and then passes i + 1, matching the 1-based
            // numbering used in Init.
            ListItem_PetLevelMaterial li = grid.transform.GetChild(i++).GetComponent<ListItem_PetLevelMaterial>();
            li.Init(petInfo, v, i, this.OnClickNotify);
        }
        grid.Reposition();
    }
    protected override void OnAwake()
    {
        UI.AddPanel<Panel_PetLevel>(this);
        mLabels = UI.GetUIElement<UILabel>(this.transform);
        mSprites = UI.GetUIElement<UISprite>(this.transform);
        expSlider = transform.GetComponentInChildren<UISlider>();
        grid = transform.Find("Scroll View/Grid").GetComponent<UIGrid>();

        UIEventListener.Get(mSprites["Close"].gameObject).onClick = this.OnCloseClick;
    }
    /// <summary>
    /// 把Grid上边的东西清空
    /// </summary>
    void ClearGrid()
    {
        // DestroyImmediate removes the child at once, so childCount drops each pass; Unity's
        // deferred Destroy would leave the count unchanged and the loop would not end.
        while (grid.transform.childCount > 0)
        {
            DestroyImmediate(grid.transform.GetChild(0).gameObject);
        }
    }
    private void OnCloseClick(GameObject go)
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick1);
        ClearGrid();
        SetVisible(false);
        if (this.mShowPetDetail)
        {
            UI.GetPanel<Panel_PetDetail>().SetVisible(true);
        }
        this.mShowPetDetail = true;
    }
    protected override void OnOpen()
    {
        this.transform.localPosition = Vector3.forward * -200;
        grid.Reposition();
    }

    /// <summary>
    /// 播放升级特效
    /// </summary>
    public void playEff()
    {
        // The effect is attached to the pet icon and removed after 1.5 seconds.
        GameObject effObj = OBJ.CreateObject("Effect/UI/effect/UI_effect/UI_effect_chongwuhuizhangxilian", mSprites["Icon"].transform, true);
        GameObject.Destroy(effObj, 1.5f);
    }
}
