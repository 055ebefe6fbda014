using System.Linq;
using Message.Server.Game.Protocol.ZC;
using Share;
using Xunit;

// Section F (bag and equipment), Q (shop, recharge, VIP) and R (mail) of the jobs.
public class ItemsTests
{
    // The blank Widget_Action has no Sprite_Inventory child in its menu list, so the bag opens as
    // its OnMenuClick does.
    static Panel_PackageNew OpenBag()
    {
        Client.InZone();
        Client.Until(() => PLAYER.inven.Count > 0, 30, "the bag");
        var bag = UI.GetPanel<Panel_PackageNew>();
        bag.SetVisible(true);
        Client.Frames(3);
        return bag;
    }

    static void Close(IPanel panel) { panel.OnButtonClose(); Client.Frames(3); }

    static CardInfo Held(int typeId) { return PLAYER.inven.Values.FirstOrDefault(c => c.type_id == typeId); }

    static string Capacity() { return Client.Screen("Panel_PackageNew(Clone)/Label_Capacity"); }

    [Fact]
    public void The_bag_lists_what_is_held_with_its_counts()
    {
        var bag = OpenBag();
        string screen = Client.Screen("Panel_PackageNew(Clone)");
        Assert.Contains("Label_Capacity: label \"" + PLAYER.GetPackgeItemCnt() + "/" + PLAYER.PackCntMax + "\"", screen);
        Assert.Contains("Label_Count: label \"" + Held(3001).pileNum + "\"", screen);
        Assert.Equal(PLAYER.GetPackgeItemCnt(), bag.transform.Find("ScrollView/Grid").childCount);
        Close(bag);
    }

    [Fact]
    public void Gear_is_put_on_from_the_bag_and_taken_off_again()
    {
        var bag = OpenBag();
        var sword = Held(1001);
        bag.PlayEquipAnim(sword);
        Client.Until(() => sword.IsEquipped, 10, "the sword worn");
        Assert.Contains(sword.uid, PLAYER.equipSlots);

        sword.Unequip();
        Client.Until(() => !sword.IsEquipped, 10, "the sword taken off");
        Assert.DoesNotContain(sword.uid, PLAYER.equipSlots);
        Close(bag);
    }

    [Fact]
    public void The_bag_grows_for_a_certificate_and_asks_for_diamonds_without_one()
    {
        var bag = OpenBag();
        int max = PLAYER.PackCntMax;
        Client.Click("Panel_PackageNew(Clone)/Sprite_Expand");
        Client.Click("Panel_MessageBox(Clone)/Button_Yes");
        Client.Until(() => PLAYER.PackCntMax == max + 5, 10, "the bag expanded");
        Client.Until(() => Capacity().Contains("/" + (max + 5)), 10, "the bag redrawn");

        Client.Click("Panel_PackageNew(Clone)/Sprite_Expand");
        Client.Click("Panel_MessageBox(Clone)/Button_Yes");
        Assert.Contains("Not enough diamonds", Client.Screen("Panel_MessageBox(Clone)/Label_Message"));
        Client.Click("Panel_MessageBox(Clone)/Button_No");
        Client.Frames(5);
        Assert.Equal(max + 5, PLAYER.PackCntMax);
        Close(bag);
    }

    [Fact]
    public void Using_a_potion_takes_one_from_its_pile()
    {
        var bag = OpenBag();
        var potion = Held(3001);
        int had = potion.pileNum;
        potion.Use();
        Client.Until(() => PLAYER.GetItemNum(3001) == had - 1, 10, "one potion used");
        Close(bag);
    }

    [Fact]
    public void Selling_removes_the_item_but_worn_gear_is_refused()
    {
        var bag = OpenBag();
        var armor = Held(1002);
        bag.PlayEquipAnim(armor);
        Client.Until(() => armor.IsEquipped, 10, "the armor worn");
        armor.Sell();
        Assert.Contains("FAILED_EQUIPED_ITEM", Client.Screen("Panel_MessageBox(Clone)/Label_Message"));
        Client.Click("Panel_MessageBox(Clone)/Button_Close");
        Assert.NotNull(Held(1002));

        var stone = Held(2001);
        stone.Sell();
        Client.Until(() => Held(2001) == null, 10, "the stones sold");
        armor.Unequip();
        Client.Until(() => !armor.IsEquipped, 10, "the armor taken off");
        Close(bag);
    }

    [Fact]
    public void A_recharge_stays_unpaid_until_the_platform_says_paid()
    {
        Client.InZone();
        int exp = VIPManager.Inst.VIPExp;
        int orders = PlatformSDK.PlatformSdk.Orders.Count;
        VIPManager.Inst.PayForProduct("1002", "Diamonds", 6, PLAYER.PayServerID.ToString(), 0);
        Client.Frames(10);
        var order = PlatformSDK.PlatformSdk.Orders[orders];
        Assert.Equal(PlatformSDK.PayState.Unpaid, order.State);
        Assert.Equal(exp, VIPManager.Inst.VIPExp);

        PlatformSDK.PlatformSdk.SetPaidForTest(order.OrderId);
        Client.Until(() => VIPManager.Inst.VIPExp > exp, 10, "the recharge credited");
    }


    [Fact]
    public void Buying_gold_with_no_diamonds_asks_for_a_top_up()
    {
        Client.InZone();
        var panel = UI.GetPanel<Panel_BuyCoin>();
        panel.Init();
        panel.SetVisible(true);
        Client.Frames(3);
        Assert.Equal("10", Client.Screen("Panel_BuyCoin(Clone)/Label_Price").Split('"')[1]);
        int gold = PLAYER.Currrencise[CurrenciesType.GOLD];
        Client.Click("Panel_BuyCoin(Clone)/Sprite_OK");
        Assert.Contains("Not enough diamonds", Client.Screen("Panel_MessageBox(Clone)/Label_Message"));
        Client.Click("Panel_MessageBox(Clone)/Button_No");
        Client.Click("Panel_BuyCoin(Clone)/Sprite_Cancel");
        Assert.Equal(gold, PLAYER.Currrencise[CurrenciesType.GOLD]);
        Assert.False(panel.IsVisible());
    }

    // Panel_Email's tabs are read by child index (TabGroup.GetChild), which a blank prefab lacks,
    // so the mailbox is driven through EmailManager and IEmail as the panel and its list items call them.
    [Fact]
    public void Mail_is_listed_read_and_its_attachment_picked_up_once()
    {
        Client.InZone();
        EmailManager.Open(null);
        Client.Until(() => EmailManager.emailList.Count == 2, 10, "the mailbox");
        IEmail welcome = EmailManager.emailList.Find(m => m.Title == "Welcome");
        string detail = null;
        welcome.GetDetail(msg => detail = msg.Detail);
        Client.Until(() => detail != null, 10, "the mail read");
        Assert.Equal("Welcome to the world.", welcome.Detail);
        Assert.Equal(2, welcome.ItemRewardDic[3001]);

        int potions = PLAYER.GetItemNum(3001);
        welcome.Receive(null);
        Client.Until(() => welcome.IsReceive, 10, "the attachment picked up");
        Client.Until(() => PLAYER.GetItemNum(3001) == potions + 2, 10, "the potions in the bag");

        PKS_ZC_ATTACHMENT_PICKUP again = null;
        welcome.Receive(msg => again = msg);
        Client.Until(() => again != null, 10, "the second pick-up answered");
        Assert.Equal(PKS_ZC_ATTACHMENT_PICKUP.RESULT.FAILED_ALREADY_PICKUP, again.Result);
        Assert.Equal(potions + 2, PLAYER.GetItemNum(3001));
    }
}
