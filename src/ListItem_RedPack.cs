/*
 * Lets the player open one red pack from a list entry. A click asks for confirmation, or offers
 * payment when opening is not allowed. A confirmed open is checked against diamonds, and the
 * pack's Open call reports back to OnOpen. Init must supply the pack before any click, since every
 * path reads myPack.
 */
using UnityEngine;

public class ListItem_RedPack : MonoBehaviour {

    private RedPack myPack;

    private GameObject effObj;

    void Awake() {
        UIEventListener.Get(gameObject).onClick = OnBtnClick;
    }

    /// <summary>
    /// When the next open costs 0, the Coin4 label text is removed from the template and the
    /// placeholder is filled with the Free label instead of a number.
    /// </summary>
    void OnBtnClick(GameObject go) {
        if (RedPackManager.CanOpen) {
            string msg = RedPackManager.OpenNextPackCost != 0 ? TEXT.MESSAGE("RedPackOpenConfirm") : TEXT.MESSAGE("RedPackOpenConfirm").Replace(TEXT.LABEL("Coin4") , string.Empty);
            msg = string.Format(msg, RedPackManager.OpenNextPackCost != 0 ? RedPackManager.OpenNextPackCost.ToString() : TEXT.LABEL("Free"));
            UI.MessageBox_YesNo(msg, MsgBoxCallback, "UI");
        }
        else {
            UI.MessageBox_YesNo(TEXT.MESSAGE("RedPackPayConfirm"), "CheckAuthority", "MESSAGE_NO", UI.PayBoxCallBack);
        }
    }

    void MsgBoxCallback(bool isYes) {
        if (isYes) {
            // The diamond balance is checked after confirmation, so the buy prompt replaces the
            // open call when the cost exceeds the balance.
            if (RedPackManager.OpenNextPackCost > PLAYER.Currrencise[CurrenciesType.Diamond]) {
                UI.MessageBox_YesNo(TEXT.LABEL("BuyDiamond"), "MESSAGE_PAY", "MESSAGE_NO", UI.PayBoxCallBack, SOUND_PATH.BuyFaild);
                return;
            }
           
            myPack.Open(OnOpen);
        }
    }

    public void Init(RedPack pack) {
        myPack = pack;
        Refresh();
    }

    /// <summary>
    /// Passed to RedPack.Open as its completion callback; the floating message waits 2 seconds and
    /// the effect is destroyed after 6.
    /// </summary>
    public void OnOpen() {
        Refresh();
        CreateEff();
        Invoke("DoFloatingBox", 2f);
    }

    void DoFloatingBox() {
        var data = DataProperty.DataListManager.inst.GetData("RedPacket", myPack.star);
        string msg = data.GetString("ItemName");
        UI.FloatingBox(string.Format(TEXT.MESSAGE("RedPackOpenSuccess"), msg), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
    }

    void CreateEff() {
        effObj = OBJ.CreateObject("Effect/New_Effect/effect/xitong/eff_ui/Ui_hongbao", transform);
        effObj.transform.localPosition = Vector3.right * -40f;
        effObj.transform.localScale = Vector3.one * 100f;
        if (effObj != null && LayerMask.LayerToName(effObj.layer) != "UI") {
            ZooUtil.ChangeLayersRecursively(effObj.transform, LayerMask.NameToLayer("UI"));
			UIAdapterUtil.SetParticleEffectAdapter(effObj);
        }
        Invoke("DelEff", 6f);
    }

    public void Refresh() {
        var uiSprite = GetComponent<UISprite>();
        // An opened pack loses its collider so it can't be clicked again, and shows the open
        // sprite for its star value; for example, star 3 gives open3.
        if (myPack.isOpen) {
            GetComponent<BoxCollider>().enabled = false;
            GetComponent<UISprite>().spriteName = "open" + myPack.star;
            uiSprite.color = Color.black;
        }
        else {
            GetComponent<BoxCollider>().enabled = true;
            GetComponent<UISprite>().spriteName = "close";
            uiSprite.color = Color.white;
        }
    }

    void DelEff() {
        DestroyImmediate(effObj);
    }
}
