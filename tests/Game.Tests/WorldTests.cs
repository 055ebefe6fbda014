using System.Linq;
using Player;
using Share;
using UnityEngine;
using Xunit;

// Jobs of jobs.md sections D (world, movement, combat), E (character sheet, job, titles) and J (skills).
public class WorldTests
{
    const string Hud = "Panel_PlayerInfoSimple(Clone)/action/";

    // Panel_RoleInfo opens as the HUD menu's Sprite_Char opens it (Widget_Action_new.OnMenuClick). On the
    // engine stand-in its preview model (a blank shader_mananger) throws after the panel is shown, and
    // closing throws on its page toggles (a blank togGroup has no children) after the panel is hidden.
    static void OpenSheet()
    {
        Client.InZone();
        try { UI.SetVisiblePanel<Panel_RoleInfo>(true); } catch (System.NullReferenceException) { }
        Client.Until(() => UI.IsPanelVisible<Panel_RoleInfo>(), 10, "the character sheet");
    }

    static void CloseSheet()
    {
        try { UI.GetPanel<Panel_RoleInfo>().SetVisible(false); } catch (System.ArgumentOutOfRangeException) { }
        Client.Frames(2);
    }

    [Fact]
    public void An_emote_picked_from_the_emote_panel_plays_over_the_player()
    {
        Client.InZone();
        Client.Click(Hud + "Button_Emoticon");
        Client.Until(() => UI.IsPanelVisible<Panel_Emoticon>(), 10, "the emote panel");
        var first = UI.GetPanel<Panel_Emoticon>().GetComponentsInChildren<ListItem_Emoticon>().First();
        // GAME_REQ.Emoticon drops taps within 0.5 s of the last sent one (or of its own first use).
        Assert.True(UICamera.Click(first.gameObject));
        System.Threading.Thread.Sleep(600);
        Assert.True(UICamera.Click(first.gameObject));
        Client.Until(() => Object.FindObjectsOfType(typeof(Emoticon)).Length > 0, 10, "the emote over the player");
        UI.SetVisiblePanel<Panel_Emoticon>(false);
        Client.Frames(2);
    }

    [Fact]
    public void A_skill_is_put_into_a_slot_and_taken_out_again()
    {
        Client.InZone();
        Client.Until(() => PLAYER.GetEquippedSkill(0) != null, 10, "the skill list");
        int skill = PLAYER.GetEquippedSkill(0).skillID;
        var mode = PLAYER.SkillInventoryMode;
        // The skill slot panel's mode (ListItem_SkillIcon.Init).
        PLAYER.SkillInventoryMode = PLAYER.InventoryMode.Normal;
        PLAYER.Request_SkillInventoryEquipSkill(4, skill);
        Client.Until(() => PLAYER.GetEquippedSkill(3)?.skillID == skill, 10, "the skill in slot 4");
        Assert.Null(PLAYER.GetEquippedSkill(0));
        PLAYER.Request_SkillInventoryEquipSkill(1, skill);
        Client.Until(() => PLAYER.GetEquippedSkill(0)?.skillID == skill, 10, "the skill back in slot 1");
        Assert.Null(PLAYER.GetEquippedSkill(3));
        PLAYER.SkillInventoryMode = mode;
    }

    [Fact]
    public void An_arena_skill_set_is_saved_apart_from_the_normal_one()
    {
        Client.InZone();
        Client.Until(() => PLAYER.GetEquippedSkill(2) != null, 10, "the skill list");
        int skill = PLAYER.GetEquippedSkill(2).skillID;
        var mode = PLAYER.SkillInventoryMode;
        // The arena skill panel's mode (Panel_PVPSkillSlot).
        PLAYER.SkillInventoryMode = PLAYER.InventoryMode.JJC;
        PLAYER.Request_SkillInventoryEquipSkill(2, skill);
        Client.Until(() => PLAYER.GetEquippedSkillPVP(1)?.skillID == skill, 10, "the arena slot");
        PLAYER.SkillInventoryMode = mode;
        Assert.Equal(skill, PLAYER.GetEquippedSkill(2).skillID);
    }

    [Fact]
    public void A_skill_levels_up_from_its_detail_panel_whose_buttons_refuse_without_gold_or_max_level()
    {
        Client.InZone();
        Client.Until(() => PLAYER.GetEquippedSkill(1) != null, 10, "the skill list");
        SkillInfo info = PLAYER.GetEquippedSkill(1);
        int level = info.Level;
        // What a tap on a slotted skill opens (ListItem_SkillIcon.ShowSkillsDetail).
        var panel = UI.GetPanel<Panel_BasicSkillDetail>();
        panel.Init(info, Panel_BaseSkillDetail.STATE.CHANGE);
        panel.SetVisible(true, true);
        Client.Frames(2);
        const string detail = "Panel_BasicSkillDetail(Clone)/DetailInfo/";
        Assert.False(Client.WaitFor(detail + "Button_upgrade").GetComponent<UIButton>().isEnabled);
        Assert.False(Client.WaitFor(detail + "Button_break").GetComponent<UIButton>().isEnabled);
        // What the upgrade button sends (Panel_BasicSkillDetail.OnUpgradeClick).
        PLAYER.RequestSkillLevelUp(info.skillID, panel.Invalidate);
        Client.Until(() => PLAYER.GetSkillInfoByID(info.skillID).Level == level + 1, 10, "the level up");
        Client.Frames(2);
        Assert.Contains("\"LV " + (level + 1) + "\"", Client.Screen("Panel_BasicSkillDetail(Clone)"));
        panel.SetVisible(false);
        Client.Frames(2);
    }

    [Fact]
    public void A_title_is_worn_and_taken_off_from_the_title_tab_and_an_unowned_title_is_refused()
    {
        OpenSheet();
        Client.Until(() => PLAYER.titleDic.ContainsKey(1), 10, "the title list");
        var sheet = UI.GetPanel<Panel_RoleInfo>();
        // The title tab, as its toggle's prefab wiring calls it.
        var tab = sheet.transform.Find("tabGroup/Tab3").GetComponent<UIToggle>();
        UIToggle.current = tab;
        tab.value = true;
        sheet.OnTabChange();
        Client.Frames(2);
        Transform grid = sheet.transform.Find("Title/ScrollView/Grid");
        Assert.True(UICamera.Click(grid.Find("1").gameObject));
        Client.Until(() => PLAYER.titleDic[1].isEquip != -1, 10, "the title worn");
        PLAYER.titleDic[99] = new Title(99, -1);
        Client.Frames(2);
        Assert.True(UICamera.Click(grid.Find("1").gameObject));
        Client.Until(() => PLAYER.titleDic[1].isEquip == -1, 10, "the title off");
        Assert.True(UICamera.Click(grid.Find("99").gameObject));
        Client.Frames(10);
        Assert.Equal(-1, PLAYER.titleDic[99].isEquip);
        PLAYER.titleDic.Remove(99);
        CloseSheet();
        Assert.False(UI.IsPanelVisible<Panel_RoleInfo>());
    }

    [Fact]
    public void The_name_is_changed_from_the_rename_panel_and_a_too_long_name_is_refused()
    {
        Client.InZone();
        Rename("ABCDEFGHIJKLMNOPQ");
        Client.Frames(10);
        Assert.Equal("Tester", PLAYER.CurrentActorInfo.name);
        Assert.True(UI.IsPanelVisible<Panel_ChangeName>());
        Rename("Tester2");
        Client.Until(() => PLAYER.CurrentActorInfo.name == "Tester2", 10, "the new name");
        Rename("Tester");
        Client.Until(() => PLAYER.CurrentActorInfo.name == "Tester", 10, "the old name back");
        Assert.False(UI.IsPanelVisible<Panel_ChangeName>());
    }

    // What the character sheet's EditName sprite opens (Panel_RoleInfo.OnEditName).
    static void Rename(string name)
    {
        UI.GetPanel<Panel_ChangeName>().SetVisible(true);
        Client.Type("Panel_ChangeName(Clone)/Input", name);
        Client.Click("Panel_ChangeName(Clone)/Sprite_Confirm");
    }
}
