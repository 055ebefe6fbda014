// One way of getting an item: a shop (opens the shop panel), a dungeon (jumps there) or the top-up (pay).
using System;

public class AccessNew : IAccessNew
{
    private string kind;
    private int id;
    private IPanel targetPanel;

    public AccessNew(string kind, int id)
    {
        this.kind = kind;
        this.id = id;
    }

    private IAccess Dungeon
    {
        // The `as` cast gives null instead of throwing when the returned object is not an IAccess,
        // and every kind other than "dungeon" also gets null, so all callers test for null.
        get { return kind == "dungeon" ? PLAYER.GetDungeonInfo(id) as IAccess : null; }
    }

    public string DropText
    {
        get
        {
            if (kind == "shop")
                return PLAYER.Shoplist.ContainsKey(id) ? PLAYER.Shoplist[id].ShopData.GetString("NameCN") : string.Empty;
            if (kind == "pay")
                return TEXT.LABEL("PayMoney");
            return Dungeon != null ? Dungeon.CNName : string.Empty;
        }
    }

    public bool IsOpen
    {
        get
        {
            if (kind == "shop")
                return PLAYER.Shoplist.ContainsKey(id) && Util.Verification.Verify(PLAYER.GetOpenID(id), PLAYER.CurrentActor);
            // `&&` binds tighter than `||`, so "pay" is open without any condition, and an unknown
            // kind is closed because Dungeon is null.
            return kind == "pay" || Dungeon != null && Dungeon.IsOpen;
        }
    }

    public string SpriteName
    {
        get { return IsOpen ? "btn_yellow" : "btn_gray"; }
    }

    public string ButtonName
    {
        // Every kind except shop, including pay, gets the GoDungeon label.
        get { return TEXT.LABEL(kind == "shop" ? "GoShop" : "GoDungeon"); }
    }

    public IPanel TargetPanel
    {
        get { return targetPanel; }
    }

    public bool Check()
    {
        if (!IsOpen)
            UI.FloatingBox(TEXT.MESSAGE("FunctionNotOpen"));
        // IsOpen is evaluated again here, so the message and the returned value both reflect the
        // same live lookup.
        return IsOpen;
    }

    public void Go(Action callback)
    {
        // Go does not test IsOpen itself; Check is the step that refuses and shows the not-open
        // message.
        if (kind == "shop")
        {
            Panel_ShopSystem panel = UI.GetPanel<Panel_ShopSystem>();
            panel.Init(id);
            panel.SetVisible(true);
            // targetPanel stays null until Go runs for a shop or pay, and a dungeon jump leaves
            // the earlier value unchanged.
            targetPanel = panel;
        }
        else if (kind == "pay")
        {
            UI.PayBoxCallBack(true); // as the store's "Recharge?" Yes
            targetPanel = UI.GetPanel<Panel_VIP>();
        }
        else if (Dungeon != null)
        {
            Dungeon.Go();
        }
        // The callback runs after every branch, including an unknown kind or a null Dungeon where
        // nothing happened.
        if (callback != null)
            callback();
    }
}
