/*
 * Evolves a pet from its previous form into the current one. Init runs first: it caches the labels
 * and sprites, wires the mask, hatch and material buttons and leaves the panel hidden. Open fills
 * both info blocks and the material row, builds two rotated preview models and moves the panel to
 * -350 on z. Hatch sends the Illusion request; on success OnHatched sets isHuanHuaOK and starts
 * the effect, and a coroutine later closes the panel and asks the parent to preview the new form.
 * The preview objects and isHuanHuaOK are shared by Open, OnMaskBtnClick and that coroutine.
 */
using Message.Server.Game.Protocol.ZC;
using static NET;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Share;
using DataProperty;

/// <summary>
/// Panel that evolves a pet from its previous form into the current one. It shows both models side
/// by side.
/// </summary>
public class Panel_PetHatch : MonoBehaviour
{
    /// <summary>
    /// Set by Init and used after a successful evolution to open the new form's preview.
    /// </summary>
    private Panel_PetTreeChildren parentPanel;

    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;

    private IPetInfo curPet;
    private ListItem_PetHuanHua petHhItem;
    private ListItem_PetTreeNode petTreeNode;
    private GameObject leftPetObj;
    private GameObject rightPetObj;
    private Transform leftPreviewRoot;
    private Transform rightPreviewRoot;
    /// <summary>
    /// Set only by a successful reply; OnMaskBtnClick reads it to choose between resetting the tree
    /// toggle and clearing the flag.
    /// </summary>
    private bool isHuanHuaOK = false;
    /// <summary>
    /// Needs Init to have run, since mLabels and mSprites are filled there, and needs a petHhItem,
    /// whose gameObject is read at once.
    /// </summary>
    public void Open(IPetInfo prevPet, IPetInfo curPet, ListItem_PetHuanHua petHhItem)
    {
        gameObject.SetActive(true);
        this.curPet = curPet;
        this.petHhItem = petHhItem;
        // The tree node is looked up so that a cancelled evolution can restore the node's previous
        // toggle.
        this.petTreeNode = NGUITools.FindInParents<ListItem_PetTreeNode>(petHhItem.gameObject);
        mLabels["Hatch"].text = TEXT.LABEL("PetHatch");

        SetPetInfo(mSprites["Pet1"], prevPet);
        SetPetInfo(mSprites["Pet2"], curPet);

        // Called after curPet is stored, because it reads curPet's material.
        UpdateMaterial();

        var controlData = DataListManager.inst.GetData("Pet", prevPet.Type_id);
        // The old preview is destroyed before a new one is made, so reopening the panel does not
        // stack models.
        DestroyImmediate(leftPetObj);
        leftPetObj = ZooUtil.MakePreviewPet(controlData.Name, leftPreviewRoot, true);
        // Both models get the same placement: y -72, scale 240, and their parent turned -145
        // degrees about the y axis.
        leftPetObj.transform.localPosition = new Vector3(0, -72);
        leftPetObj.transform.localScale = Vector3.one * 240;
        leftPetObj.transform.parent.localRotation = Quaternion.Euler(0, -145, 0);

        controlData = DataListManager.inst.GetData("Pet", curPet.Type_id);
        DestroyImmediate(rightPetObj);
        rightPetObj = ZooUtil.MakePreviewPet(controlData.Name, rightPreviewRoot, true);
        rightPetObj.transform.localPosition = new Vector3(0, -72);
        rightPetObj.transform.localScale = Vector3.one * 240;
        rightPetObj.transform.parent.localRotation = Quaternion.Euler(0, -145, 0);

        // BeautifulEffectCallBack sets this position back to zero when the panel closes after a
        // success.
        transform.localPosition = Vector3.forward * -350;
    }

    public void UpdateMaterial()
    {
        // A single evolution material. The button is enabled only when the owned count reaches the
        // needed count.
        INeedMaterial needMat = curPet.IllusionMaterail;
        mSprites["Mat"].atlas = UI.AtlasList[needMat.Material.AtlasName];
        mSprites["Mat"].spriteName = needMat.Material.IconName;
        mLabels["Mat"].text = needMat.CurrentCount + " / " + needMat.NeedCount;
        // With 5 of 5 held the button turns green and its collider takes clicks; with 4 of 5 it
        // turns grey and its collider is off.
        if (needMat.CurrentCount >= needMat.NeedCount)
        {
            mSprites["Hatch"].spriteName = "Btn_Green";
            mSprites["Hatch"].transform.collider.enabled = true;
            mSprites["HighLight"].enabled = true;

            mSprites["Effyuan"].gameObject.SetActive(false);
            mSprites["Effkuang"].gameObject.SetActive(true);
        }
        else
        {
            mSprites["Hatch"].spriteName = "Btn_Gray";
            mSprites["Hatch"].transform.collider.enabled = false;
            mSprites["HighLight"].enabled = false;
            mSprites["Effyuan"].gameObject.SetActive(true);
            mSprites["Effkuang"].gameObject.SetActive(false);
        }
        // The material is read as a CardInfo for its frame type and item type.
        CardInfo cardInfo = (CardInfo)needMat.Material;
        // The border choice depends on the card's frame type and item type both being 3.
        if (cardInfo.TypeForFrame == 3 && cardInfo.ItemType == 3)
        {
            mSprites["MatBorder"].spriteName = "border1";
        }
        else
        {
            mSprites["MatBorder"].spriteName = "Border2";
        }

    }

    private void PlayGetEff()
    {
        GameObject effObj = Instantiate(Singleton<ResManager>.inst.ResLoad("Effect/UI/effect/UI_effect/chongwuhuanhua_Bomb", typeof(GameObject))) as GameObject;
        effObj.transform.position = mSprites["HighLight"].transform.position;
        mSprites["Effkuang"].gameObject.SetActive(false);
        // The burst effect is removed 1.5 seconds after it is created.
        Destroy(effObj, 1.5f);

        // The pet sound starts 0.5 seconds after the effect.
        StartCoroutine(SOUND.PlaySoundDelay("Sound/system/pet_get", 0.5f));
        // The panel closes after 1.45 seconds, shortly before the 1.5 second effect is destroyed,
        // and then the new form's preview opens.
        StartCoroutine(BeautifulEffectCallBack(1.45f));
    }

    private void SetPetInfo(UISprite petInfoRoot, IPetInfo curPet)
    {
        UILabel petNameLabel = petInfoRoot.transform.Find("Sprite_PetName/Label_PetName").GetComponent<UILabel>();
        petNameLabel.text = curPet.Name;

        UILabel petLevelLabel = petInfoRoot.transform.Find("Sprite_PetName/Label_PetLevel").GetComponent<UILabel>();
        // Quality 3 gives "-3", the Stage label, then "-".
        petLevelLabel.text = "-" + curPet.Quality + TEXT.LABEL("Stage") + "-";

        UILabel FitValuelabel = petInfoRoot.transform.Find("Label_FitValue").GetComponent<UILabel>();
        UILabel ExtraDamageValue = petInfoRoot.transform.Find("Label_ExtraDamageValue").GetComponent<UILabel>();
        // Like the other lookups, this one reads the pet table by Type_id.
        var controlData = DataListManager.inst.GetData("Pet", curPet.Type_id);
        // An SPDRatio of 15 gives the PetExtraDamage label followed by "+15%".
        ExtraDamageValue.text = TEXT.LABEL("PetExtraDamage") + "+" + controlData.GetInt("SPDRatio") + "%";

        Transform starRoot = petInfoRoot.transform.Find("StarRoot");

        for (int i = 0; i < starRoot.childCount; i++)
        {
            // One star child is shown per star count. Stars beyond the number of child objects are
            // not shown.
            starRoot.GetChild(i).gameObject.SetActive(i < curPet.StarCount);
        }
        starRoot.GetComponent<UIGrid>().Reposition();
    }

    public void Init(Panel_PetTreeChildren parentPanel)
    {
        this.parentPanel = parentPanel;
        // The object is only active while the elements are collected and is hidden again right
        // after; it stays hidden until Open.
        gameObject.SetActive(true);
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        gameObject.SetActive(false);

        leftPreviewRoot = transform.Find("MainModel1");
        rightPreviewRoot = transform.Find("MainModel2");

        // The handlers are wired once here, not in Open.
        UIEventListener.Get(mSprites["Mask"].gameObject).onClick = this.OnMaskBtnClick;
        UIEventListener.Get(mSprites["Hatch"].gameObject).onClick = this.OnHatchBtnClick;
        UIEventListener.Get(mSprites["Mat"].gameObject).onClick = this.OnMatBtnClick;

        // Both material effects start off until UpdateMaterial turns one of them on.
        mSprites["Effyuan"].gameObject.SetActive(false);
        mSprites["Effkuang"].gameObject.SetActive(false);
    }

    private void OnMaskBtnClick(GameObject go)
    {
        // Closing without a successful evolution resets the tree toggle; after a success, only the
        // flag is cleared.
        if(!isHuanHuaOK)
        {
            petTreeNode.ReSetLastTog();
        }else
        {
            isHuanHuaOK = false;
        }
        DestroyImmediate(leftPetObj);
        DestroyImmediate(rightPetObj);
        gameObject.SetActive(false);
    }

    private void OnHatchBtnClick(GameObject go)
    {
        // The reply is handled in OnHatched.
        curPet.Illusion((Callback_Request<PKS_ZC_PetHatch>)OnHatched);
    }

    private void OnMatBtnClick(GameObject go)
    {
    }

    private void OnHatched(PKS_ZC_PetHatch msg)
    {
        // A failed reply changes nothing, and the panel stays open with the hatch button as it
        // was.
        if (msg.result == PKS_ZC_PetHatch.RESULT.SUCCESS)
        {
            isHuanHuaOK = true;
            PlayGetEff();
            // Unity's bool test on the item is false for null and for a destroyed object alike.
            if (petHhItem)
            {
                    petHhItem.Select();
            }
        }
    }

    private IEnumerator BeautifulEffectCallBack(float delaytime)
    {
        // After the delay the models are destroyed, the position is reset and the panel is hidden
        // before the parent opens curPet's preview.
        yield return new WaitForSeconds(delaytime);
        DestroyImmediate(leftPetObj);
        DestroyImmediate(rightPetObj);
        transform.localPosition = Vector3.zero;
        gameObject.SetActive(false);
        SOUND.PlaySound("Sound/system/sys_status_wiz_up");
        parentPanel.OpenPreview(curPet);
    }
}
