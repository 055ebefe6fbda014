using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class PetTests
{
    // The zone's first load sends MAP_LOADING_DONE (MapManager.OnEnterZone), which brings the pets, mounts and cards.
    static void InZone()
    {
        Client.InZone();
        if (PLAYER.PetList == null) { Singleton<MapManager>.inst.OnEnterZone(); Client.Until(() => PLAYER.PetList != null); }
        Client.Frames(5);
    }

    // The action menu's buttons are blank here, so the menu's own click handler is called with the button it names.
    static void Menu(string button)
    {
        Widget_Action_new menu = UI.GetPanel<Panel_PlayerInfoSimple>().action;
        typeof(Widget_Action_new).GetMethod("OnMenuClick", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(menu, new object[] { menu.transform.Find(button).gameObject });
        Client.Frames(5);
    }

    // The prefab's tab toggles, which a blank lacks: four under tabGroup, where the panel's Awake looks for them.
    static T Tabs<T>(T panel) where T : Component
    {
        FieldInfo field = typeof(T).GetField("togAry", BindingFlags.NonPublic | BindingFlags.Instance);
        if (((UIToggle[])field.GetValue(panel)).Length > 0) return panel;
        Transform group = panel.transform.Find("tabGroup");
        field.SetValue(panel, Enumerable.Range(0, 4).Select(i =>
        {
            var tab = new GameObject("Tab" + i);
            tab.transform.parent = group;
            return tab.AddComponent<UIToggle>();
        }).ToArray());
        return panel;
    }

    static GameObject Under(Component root, string name)
    {
        return root.GetComponentsInChildren<Transform>(true).First(t => t.name == name).gameObject;
    }

    static void Press(Component root, string name, int frames = 10)
    {
        Assert.True(UICamera.Click(Under(root, name)), "click " + name);
        Client.Frames(frames);
    }

    // The pet menu button opens Panel_Pet (on its treasure page). The server's open day, which the local server list does not carry, is set first.
    static Panel_Pet PetPanel()
    {
        ServerManager.Instance.CurServer.OpenTime = "2026-01-01 00:00:00";
        Tabs(UI.GetPanel<Panel_Pet>());
        Tabs(UI.GetPanel<Panel_PetDetail>());
        Menu("Sprite_Pet");
        return UI.GetPanel<Panel_Pet>();
    }

    // The pet list's page, and a click on the pet's row opens its detail.
    static Panel_PetDetail Detail(PetInfoNew pet)
    {
        var detail = UI.GetPanel<Panel_PetDetail>();
        PetPanel().ShowPage2();
        Client.Frames(2);
        var item = UI.GetPanel<Panel_Pet>().GetComponentsInChildren<ListItem_Pet>().First(i => i.petInfo == pet);
        Assert.True(UICamera.Click(item.gameObject));
        Client.Frames(5);
        Assert.True(detail.gameObject.activeInHierarchy);
        return detail;
    }

    [Fact]
    public void G1_G2_pet_list_detail_and_deploy_or_rest()
    {
        InZone();
        var list = PetPanel();
        Assert.True(list.gameObject.activeInHierarchy);
        list.ShowPage2();
        Client.Frames(2);
        Assert.Equal(PLAYER.m_pet_list.Count, list.GetComponentsInChildren<ListItem_Pet>().Length);
        var item = list.GetComponentsInChildren<ListItem_Pet>().First(i => !i.petInfo.IsEquip);
        Assert.True(UICamera.Click(item.gameObject));
        Client.Frames(5);
        var detail = UI.GetPanel<Panel_PetDetail>();
        Assert.True(detail.gameObject.activeInHierarchy);
        PetInfoNew pet = item.petInfo;
        Press(detail, "Sprite_Equip");
        Client.Until(() => pet.IsEquip);
        Assert.Contains(pet, PLAYER.EquipPetList);
        Press(detail, "Sprite_Equip");
        Client.Until(() => !pet.IsEquip);
        Press(detail, "Sprite_Close");
        UI.GetPanel<Panel_Pet>().SetVisible(false);
    }

    [Fact]
    public void I1_I2_monster_cards_equip_all_and_unequip()
    {
        InZone();
        // Panel_MonsterCardMain maps computed keys ("Type" + i, "Equip" + j) that a blank lacks, so its one-click button's handler is called here.
        MonsterCardControl.EquipAll(null);
        Client.Until(() => MonsterCardControl.equipedList.Count(c => c != null) == 2);
        MonsterCardControl.equipedList.First(c => c != null).Unequip(null);
        Client.Until(() => MonsterCardControl.equipedList.Count(c => c != null) == 1);
    }

    [Fact]
    public void G8_G2_free_treasure_draw_gives_a_pet_and_a_fourth_pet_is_not_deployed()
    {
        InZone();
        var list = PetPanel();
        int pets = PLAYER.m_pet_list.Count, free = PLAYER.fruitFreeNum;
        list.ShowPage1();
        Press(list, "Sprite_1Buy1", 30);
        Client.Until(() => PLAYER.m_pet_list.Count == pets + 1);
        Assert.Equal(free - 1, PLAYER.fruitFreeNum);
        list.SetVisible(false);

        foreach (PetInfoNew pet in PLAYER.m_pet_list.Where(p => !p.IsEquip).ToList())
        {
            Press(Detail(pet), "Sprite_Equip");
            Client.Frames(10);
        }
        Assert.Equal(3, PLAYER.EquipPetList.Count);
        Assert.Equal(1, PLAYER.m_pet_list.Count(p => !p.IsEquip));
        UI.GetPanel<Panel_PetDetail>().SetVisible(false);
    }

    [Fact]
    public void G5_G6_raising_stars_without_gold_opens_the_coin_purchase_and_rebirth_below_max_stars_is_refused()
    {
        InZone();
        PetInfoNew pet = PLAYER.m_pet_list.First(p => p.Id == 40012101);
        int stars = pet.Stars;
        var detail = Detail(pet);
        Press(detail, "Sprite_LevelStar");
        Assert.True(UI.GetPanel<Panel_BuyCoin>().gameObject.activeInHierarchy);
        Assert.Equal(stars, pet.Stars);
        UI.GetPanel<Panel_BuyCoin>().SetVisible(false);
        // Rebirth needs the last star first; that is checked before the gold.
        Press(detail, "Sprite_Hatch");
        Assert.False(UI.GetPanel<Panel_BuyCoin>().gameObject.activeInHierarchy);
        Assert.Equal(40012101, pet.Id);
        detail.SetVisible(false);
    }

    [Fact]
    public void G11_open_an_ability_book_and_its_second_row_but_not_a_book_whose_pet_is_missing()
    {
        InZone();
        var panel = UI.GetPanel<Panel_PetBookChildren>();
        var book = (AbiltyBook)PetTree.AbilityBooks[1];
        panel.OpenAbilityBook(book, null);
        Client.Frames(2);
        if (!book.IsHavaBook)
        {
            Press(panel, "Sprite_Open");
            Client.Until(() => book.IsHavaBook);
        }
        if (book.A2.Type == Message.Server.Game.Protocol.ZC.PKS_ZC_AbilityType.RESULT.IS_CLOSED)
        {
            Press(panel, "Sprite_Slot2");
            Client.Until(() => book.A2.Type != Message.Server.Game.Protocol.ZC.PKS_ZC_AbilityType.RESULT.IS_CLOSED);
        }
        Assert.Equal(Message.Server.Game.Protocol.ZC.PKS_ZC_AbilityType.RESULT.IS_CLOSED, book.A3.Type);

        var locked = (AbiltyBook)PetTree.AbilityBooks[2];
        panel.OpenAbilityBook(locked, null);
        Client.Frames(2);
        Press(panel, "Sprite_Open", 20);
        Assert.False(locked.IsHavaBook);
        panel.SetVisible(false);
    }

    [Fact]
    public void G10_pet_tree_daily_resources_are_claimed_once_a_day()
    {
        InZone();
        var panel = UI.GetPanel<Panel_GetMaterial>();
        panel.Init(null, CurrenciesType.VirtueValue, 2);
        panel.SetVisible(true);
        Client.Frames(2);
        if (!PetTree.IsGetEveryday)
        {
            Press(panel, "Sprite_Way1");
            Client.Until(() => PetTree.IsGetEveryday);
            Assert.True(UI.GetPanel<Panel_PetRewards>().gameObject.activeInHierarchy);
            UI.GetPanel<Panel_PetRewards>().SetVisible(false);
        }
        Press(panel, "Sprite_Way1", 20);
        Assert.False(UI.GetPanel<Panel_PetRewards>().gameObject.activeInHierarchy);
        panel.SetVisible(false);
    }
}
