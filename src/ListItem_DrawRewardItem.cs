/*
 * Renders one lucky-draw reward slot and opens a detail popup when its icon is clicked. UpdateInfo
 * stores the reward and uses its type string ("pet", "card" or "currency") to fill the name,
 * colour, count position and icon. It then shows a tip badge from the TurntableExt row named by
 * XMLId. UpdateTip is wired to the icon in Awake and reads the stored reward, so UpdateInfo must
 * run before the icon is clicked. The popup opens on the side of the item that faces the screen
 * centre.
 */
using UnityEngine;
using System.Collections.Generic;
using DataProperty;
using Message.Server.Game.Protocol;
using Message.Server.Game.Protocol.ZC;

public class ListItem_DrawRewardItem : MonoBehaviour
{
    private Dictionary<string, UILabel> mLabel;
    private Dictionary<string, UISprite> mSprite;
    private LuckyDrawRewardInfo mItem;
    protected UIRoot uiroot;                      //root节点
    protected Camera uicamera;                     //界面的摄像机

    public int Area;

    void Awake()
    {
        mLabel = UI.GetUIElement<UILabel>(transform);
        mSprite = UI.GetUIElement<UISprite>(transform);
        uiroot = GameObject.Find("UI Root").GetComponent<UIRoot>();
        uicamera = GameObject.Find("UI Root/Camera").GetComponent<Camera>();
        // The highlight mask starts hidden; EnableMask later turns it on and picks the normal or
        // the advanced frame.
        mSprite["BgMask"].enabled = false;
        UIEventListener.Get(mSprite["Icon"].gameObject).onClick = UpdateTip;
    }

    public void EnableMask(bool enable, bool isAdvanced)
    {
        mSprite["BgMask"].spriteName = !isAdvanced ? "select_bg" : "select_bg1";
        mSprite["BgMask"].enabled = enable;
    }

    public void UpdateInfo(LuckyDrawRewardInfo item)
    {
        mItem = item;
        mLabel["Num"].text = "x" + item.Num;
        // The icon is reset to 78x78 on every update because the currency branch resizes it to its
        // sprite's native size, which would otherwise carry over when the slot shows another type.
        mSprite["Icon"].SetDimensions(78, 78);
        if (item.Type == "pet")
        {
            PetInfoNew info = new PetInfoNew(item.Id, 1, 1);
            mLabel["Name"].text = info.Name_CN;
            mLabel["Name"].color = info.QualityColor;
            // Pet and card counts sit at x 37, while currency counts are centred at x 0.
            mLabel["Num"].transform.localPosition = new Vector2(37, -22);
            UI.UpdateItemIconSprite(mSprite["Icon"], info.AtlasName, info.IconName);
        }
        else if (item.Type == "card")
        {
            DataProperty.Data data = DataListManager.inst.GetData("Card", item.Id);
            Share.CardInfo info = new Share.CardInfo(data);
            mLabel["Name"].text = info.CNName;
            mLabel["Num"].transform.localPosition = new Vector2(37, -22);
            if (info.IsJewel)
            {
                mLabel["Name"].color = COLOR_CARD.GetQualityColor(info.Quality, true);
            }
            else
            {
                mLabel["Name"].color = COLOR_CARD.GetQualityColor(info.Quality);
            }
            UI.UpdateItemIconSprite(mSprite["Icon"], info.AtlasName, info.IconName);

            // If the card is one of the player's combine materials, the ChristmasExchange red-dot
            // event is flagged as changed; the loop stops at the first match.
            foreach (int id in PLAYER.GetCombineMaterialIDs())
            {
                if (item.Id == id)
                {
                    Singleton<RedEventManager>.inst.EventDic[RedEventManager.EventType.ChristmasExchange].Changed = true;
                    break;
                }
            }
        }
        else if (item.Type == "currency")
        {
            mLabel["Name"].text = DataListManager.inst.GetData("Currencies", item.Id).GetString("describe");
            mLabel["Name"].color = COLOR.Coin_GlodColor;
            mLabel["Num"].transform.localPosition = new Vector2(0, -22);
            UI.UpdateItemIconSprite(mSprite["Icon"], "CoinAtlas", DEF_CURRENCY.GetSpriteName(item.Id));
            // Currency icons take the native width and height of their sprite in the atlas instead
            // of the fixed 78x78.
            var stt = mSprite["Icon"].atlas.GetSprite(mSprite["Icon"].spriteName);
            mSprite["Icon"].SetDimensions(stt.width, stt.height);
        }
        DataProperty.Data turntableExtData = DataListManager.inst.GetData("TurntableExt", item.XMLId);
        string tip = turntableExtData.GetString("TipLabel");
        // An empty TipLabel hides the red tip badge; any other text is shown on the badge's Label
        // child.
        if (tip == string.Empty)
        {
            mSprite["RedTip"].gameObject.SetActive(false);
        }
        else
        {
            mSprite["RedTip"].gameObject.SetActive(true);
            mSprite["RedTip"].transform.FindChild("Label").GetComponent<UILabel>().text = tip;
        }
    }

    void UpdateTip(GameObject obj)
    {
        // Centre is taken in screen pixels: a 1920x1080 screen gives a centre of (960, 540).
        Vector2 pos = uicamera.WorldToScreenPoint(transform.position) - new Vector3(Screen.width * 0.5f, Screen.height * 0.5f); //用对象的坐标 - 正中心的坐标 得到相对于正中心的偏移值
        int dirX = (pos.x < 0) ? 1 : -1; //判断偏移值的x分量 ， 用以判断对象位于左边 还是右边， 左边为 1， 右边为-1
        int dirY = (pos.y > 0) ? -1 : 1; //判断偏移值的y分量 ， 用以判断对象位于上边 还是下边， 上边为-1， 下边为1

        // The localPosition terms cancel, so offset is just half the icon size pointing toward the
        // screen centre. For example, a 78x78 icon left of and below centre gives (39, 39).
        Vector3 offset = transform.localPosition +
           new Vector3(dirX * mSprite["Icon"].width * 0.5f, dirY * mSprite["Icon"].height * 0.5f) - transform.localPosition;
        // Converts the local offset into world space, including parent scale, so it can be added
        // to the world position.
        Vector3 localOffset = transform.TransformVector(offset); //确定弹出面板中 x离左边的距离（就是左边缩进值），Y离顶部的距离
       
        ListItem_ItemNew item = new ListItem_ItemNew();
        // Currency opens the resource panel and pet opens the pet preview with no offset; every
        // other type is treated as a card.
        if (mItem.Type == "currency")
        {
            item.resID = mItem.Id;
            Panel_ResourceDetail panel = UI.GetPanel<Panel_ResourceDetail>();
            panel.SetVisible(true);
            panel.transform.position = transform.position + localOffset;
            // The normalized offset tells the panel which way to open, e.g. about (0.71, 0.71) for
            // (39, 39).
            panel.Init(item, (Vector2)offset.normalized);
        }
        else if (mItem.Type == "pet")
        {
            Panel_PetPreviewNew panel = UI.GetPanel<Panel_PetPreviewNew>();
            PetInfoNew petInfo = new PetInfoNew(mItem.Id, 1, 1);
            petInfo.PieceCount = -1;
            // Pieces use the four-argument Init with every flag false; whole pets use the
            // two-argument form.
            if (petInfo.IsPiece)
                panel.Init(petInfo, false, false, false);
            else
                panel.Init(petInfo, false);
            panel.SetVisible(true);
        }
        else
        {
            DataProperty.Data data = DataListManager.inst.GetData("Card", mItem.Id);
            Share.CardInfo info = new Share.CardInfo(data);
            item.mCardInfo = info;
            // Equipment cards open the equipment detail panel. All other cards open the item
            // detail panel, which also receives the IPanel found among this item's parents.
            if (info.Type == (int)Share.CardType.EQUIP)
            {
                bool isBattlePhase = true;
                Panel_EquipDetail panel = UI.GetPanel<Panel_EquipDetail>();
                panel.SetVisible(true);
                panel.transform.position = transform.position + localOffset;
                panel.Init(item, (Vector2)offset.normalized, false, isBattlePhase);
                UIPanel panel2 = NGUITools.FindInParents<UIPanel>(gameObject);
            }
            else
            {
                Panel_ItemDetail panel = UI.GetPanel<Panel_ItemDetail>();
                panel.SetVisible(true);
                panel.transform.position = transform.position + localOffset;
                IPanel srcPanel = NGUITools.FindInParents<IPanel>(gameObject);
                panel.Init(item, (Vector2)offset.normalized, false, false, srcPanel);
            }
        }
    }
}
