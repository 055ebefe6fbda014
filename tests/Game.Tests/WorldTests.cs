/*
 * Drives the game client as a player would, through clicks, holds, drags, taps and typed text, and
 * checks the outcome in client state (PLAYER, actors looked up by id, the current zone) and in the
 * text Client.Screen renders for a panel. Small helpers open and close the character sheet, open a
 * skill's detail, move between zones and wait for a zone to finish loading, and these are shared
 * by the tests. All tests run against one tester character and the same zone state, so each one
 * returns the player to Town and hides its panels in a finally block. Tests that need a fixed
 * level create their own character and delete it at the end, switching back to the tester.
 */
using System.Linq;
using DataProperty;
using Player;
using Share;
using UnityEngine;
using UnityEngine.Internal;
using Xunit;

// The world, movement and combat, the character sheet, job and titles, and the skills.
public class WorldTests
{
    /// <summary>
    /// Path prefix into the HUD's action widget. Joining a child name such as "Sprite_Char" reaches
    /// a button. The hp test rewrites the prefix so it reaches the player widget instead.
    /// </summary>
    const string Hud = "Panel_PlayerInfoSimple(Clone)/Widget_Action/";

    // Panel_RoleInfo opens from the HUD menu's Sprite_Char (Widget_Action_new.OnMenuClick). On the engine
    // stand-in closing throws on its page toggles (a blank togGroup has no children) after the panel is hidden.
    static void OpenSheet()
    {
        // The sheet is opened the way a player opens it, so the zone and its HUD must be up first.
        Client.InZone();
        Client.Click(Hud + "Sprite_Char");
        // Allows up to 10 s for the panel to show, then two more frames before callers read it.
        Client.Until(() => UI.IsPanelVisible<Panel_RoleInfo>(), 10, "the character sheet");
        Client.Frames(2);
    }

    static void CloseSheet()
    {
        // The panel is hidden directly, not through a button. Only the exception described above
        // is swallowed; any other exception fails the calling test.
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
        // 600 ms is past the 0.5 s window, so the second tap is sent even if the first was dropped
        // as the panel's first use.
        System.Threading.Thread.Sleep(600);
        Assert.True(UICamera.Click(first.gameObject));
        // Success is judged by an Emoticon object existing anywhere in the scene, found by a type
        // search, not by any state of the panel.
        Client.Until(() => Object.FindObjectsOfType(typeof(Emoticon)).Length > 0, 10, "the emote over the player");
        // The emote panel is hidden again so later tests start with only the HUD.
        UI.SetVisiblePanel<Panel_Emoticon>(false);
        Client.Frames(2);
    }

    /// <summary>
    /// Names ending in "#" take a one-based index. For example, Skills + 3 is the third item in the
    /// skill list, and HudSlots + "1" is the first HUD slot, which holds GetEquippedSkill(0). Slots
    /// is the slot panel that Change opens.
    /// </summary>
    const string SkillScreen = "Panel_SkillOP(Clone)/", Skills = SkillScreen + "SkillList/Grid/ListItem_SkillInventoryItem(Clone)#",
        Slots = "Panel_SkillSlot(Clone)/EquipSlotRoot/ListItem_SkillIcon(Clone)#", HudSlots = "Panel_Attack(Clone)/SkillRoot/ListItem_SkillIcon(Clone)#";

    // The skill screen from a long press on a HUD slot, a learnt skill's detail there, and its Change: the slots.
    static void ChangeSlots(int skill)
    {
        // The skill screen is opened only when it is not already up, so the helper can be called
        // again while the screen is still open, as the drag test does after its list drags.
        if (!UI.IsPanelVisible<Panel_SkillOP>()) Client.Hold(HudSlots + "1", 1);
        Client.Click(Skills + skill);
        // When a skill is picked from the list, its detail button reads Change. The same button
        // reads Remove when the detail is opened from a slot.
        Assert.Contains("Label_change: label \"Change\"", Client.Screen("Panel_BasicSkillDetail(Clone)"));
        Client.Click("Panel_BasicSkillDetail(Clone)/DetailInfo/Button_change");
        // Allows up to 5 s for the slot panel that the Change press opens.
        Client.Until(() => UI.IsPanelVisible<Panel_SkillSlot>(), 5, "the slots");
    }

    [Fact]
    public void A_skill_is_taken_out_of_its_slot_from_its_detail_and_put_back_by_a_tap_on_the_empty_slot()
    {
        Client.InZone();
        // Waits for the skill list so GetEquippedSkill(0) is not null when its id is read. That id
        // is the one that must come back at the end.
        Client.Until(() => PLAYER.GetEquippedSkill(0) != null, 10, "the skill list");
        int skill = PLAYER.GetEquippedSkill(0).skillID;
        try
        {
            ToZone(Field); // the HUD's skill slots show outside town
            ChangeSlots(1);
            // Tapping the first slot opens the same detail for the equipped skill, now offering
            // Remove.
            Client.Click(Slots + "1");
            Assert.Contains("Label_change: label \"Remove\"", Client.Screen("Panel_BasicSkillDetail(Clone)"));
            Client.Click("Panel_BasicSkillDetail(Clone)/DetailInfo/Button_change");
            Client.Until(() => PLAYER.GetEquippedSkill(0) == null, 10, "the slot emptied");
            // After the removal the detail panel is gone, so only the HUD is left to tap.
            Assert.False(UI.IsPanelVisible<Panel_BasicSkillDetail>());
            // The HUD's empty slot now offers the free skill; a tap puts it there.
            Client.Click(HudSlots + "1");
            Client.Until(() => PLAYER.GetEquippedSkill(0)?.skillID == skill, 10, "the skill back in slot 1");
        }
        finally
        {
            // Screens are hidden and the player is sent back to Town whether the body passed or
            // failed, so the next test does not start in the field with the skill screen open.
            UI.SetVisiblePanel<Panel_SkillOP>(false);
            UI.SetVisiblePanel<Panel_BasicSkillDetail>(false);
            ToZone(Town);
        }
    }

    [Fact]
    public void Skills_go_into_slots_dragged_from_the_skill_screens_list_and_between_the_slots_after_a_Change_but_not_onto_one_cooling_down()
    {
        Client.InZone();
        // Requires index 2 filled and indices 3 and 4 empty, giving two free slots (HUD #4 and #5)
        // to move skills into. If an earlier test left the slots otherwise, this fails within 10
        // s.
        Client.Until(() => PLAYER.GetEquippedSkill(2) != null && PLAYER.GetEquippedSkill(3) == null && PLAYER.GetEquippedSkill(4) == null, 10, "the skill list");
        // The skills in the first two slots are taken to be bash and whirlwind. The later waits
        // compare ids, so only their positions matter.
        int bash = PLAYER.GetEquippedSkill(0).skillID, whirlwind = PLAYER.GetEquippedSkill(1).skillID;
        try
        {
            ToZone(Field);
            // Whirlwind cast, then the skill screen: another skill dropped onto its cooling slot is refused.
            Client.Click(HudSlots + "2");
            Client.Until(() => PLAYER.GetEquippedSkill(1).IsOnCD, 5, "the cooldown");
            // A 1 s hold on a HUD slot opens the skill screen, whose own slot row is the drop
            // target below.
            Client.Hold(HudSlots + "1", 1);
            // The third list item is dropped on the screen's slot #2, which holds the cooling
            // whirlwind. Only the refusal text on screen is checked.
            Client.Drag(Skills + "3/Sprite_icon", SkillScreen + "SlotRoot/ListItem_SkillInventorySlot(Clone)#2/Sprite_icon");
            Assert.Contains("can't equip when skill is on CD", Client.Screen());
            // Whirlwind dragged from the list onto the empty fourth slot.
            Client.Drag(Skills + "2/Sprite_icon", SkillScreen + "SlotRoot/ListItem_SkillInventorySlot(Clone)#4/Sprite_icon");
            // Placing whirlwind in slot #4 also empties its old index 1, so a skill sits in one
            // slot at a time. Both halves are waited on.
            Client.Until(() => PLAYER.GetEquippedSkill(3)?.skillID == whirlwind && PLAYER.GetEquippedSkill(1) == null, 10, "whirlwind in slot 4");
            // Bash's Change: in the slots it is dragged from the first onto the fifth; then both go back.
            ChangeSlots(1);
            // In the slot panel a drag moves the skill: #1 to #5 puts bash at index 4 and leaves
            // index 0 null.
            Client.Drag(Slots + "1", Slots + "5");
            Client.Until(() => PLAYER.GetEquippedSkill(4)?.skillID == bash && PLAYER.GetEquippedSkill(0) == null, 10, "bash in slot 5");
            // The two moves back restore the starting layout (whirlwind #4 to #2, then bash #5 to
            // #1), so later tests find the slots as they were.
            Client.Drag(Slots + "4", Slots + "2");
            Client.Until(() => PLAYER.GetEquippedSkill(1)?.skillID == whirlwind && PLAYER.GetEquippedSkill(3) == null, 10, "whirlwind back");
            Client.Drag(Slots + "5", Slots + "1");
            Client.Until(() => PLAYER.GetEquippedSkill(0)?.skillID == bash && PLAYER.GetEquippedSkill(4) == null, 10, "bash back");
        }
        finally
        {
            UI.SetVisiblePanel<Panel_SkillOP>(false);
            ToZone(Town);
            // A drop's wait (UI_DragDropSkill.OnDragDropRelease) closes by itself after 5 s (UI.Wait).
            Client.Until(() => Object.FindObjectOfType(typeof(Panel_Wait)) == null, 10, "the wait closed");
        }
    }

    [Fact]
    public void An_arena_skill_dragged_onto_an_empty_arena_slot_is_saved_apart_from_the_normal_one()
    {
        Client.InZone();
        Client.Until(() => PLAYER.GetEquippedSkill(2) != null, 10, "the skill list");
        int skill = PLAYER.GetEquippedSkill(2).skillID;
        // Picks the first empty arena slot among indices 0 to 2. First throws when all three are
        // filled, failing the test before anything is changed.
        int slot = Enumerable.Range(0, 3).First(i => PLAYER.GetEquippedSkillPVP(i) == null);
        // Saved because opening the arena's skills switches the mode to JJC. The finally block
        // puts it back.
        var mode = PLAYER.SkillInventoryMode;
        try
        {
            // The arena's skill button opens the skills in arena mode (Panel_Arena.OnSkillStrategyBtnClick).
            Client.Click("Widget_Function/Sprite_Arena");
            Client.Click("Panel_Arena(Clone)/Sprite_SkillStrategy");
            Assert.Equal(PLAYER.InventoryMode.JJC, PLAYER.SkillInventoryMode);
            Transform op = Client.WaitFor("Panel_SkillOP(Clone)").transform;
            var item = op.GetComponentsInChildren<ListItem_SkillInventoryItem>().First(x => x.SkillInfo.skillID == skill);
            // EquippedSlotID is one-based, hence slot + 1. The target slot is found by that id
            // rather than by its place in the hierarchy.
            var target = op.GetComponentsInChildren<ListItem_SkillInventorySlot>().First(x => x.EquippedSlotID == slot + 1);
            // The item's icon carries its drag (DragDropSkillItem).
            GameObject icon = item.transform.Find("Sprite_icon").gameObject;
            // The drag goes from the list item's icon to the slot's icon, the object that carries
            // the drop. The helper's result is asserted true.
            Assert.True(Finger.Drag(icon, target.transform.Find("Sprite_icon").gameObject));
            Client.Until(() => PLAYER.GetEquippedSkillPVP(slot)?.skillID == skill, 10, "the arena slot");
            Client.Frames(2);
            // Two frames after the arena slot fills, the slot's sprite must show the skill's icon,
            // which shows the slot view follows the arena slot.
            Assert.Equal(PLAYER.GetSkillInfoByID(skill).icon, target.transform.Find("Sprite_icon").GetComponent<UISprite>().spriteName);
            // Normal slot index 2 still holds the same skill, so the arena slot was stored apart
            // from it.
            Assert.Equal(skill, PLAYER.GetEquippedSkill(2).skillID);
        }
        finally
        {
            UI.SetVisiblePanel<Panel_SkillOP>(false);
            UI.SetVisiblePanel<Panel_Arena>(false);
            PLAYER.SkillInventoryMode = mode;
            Client.Frames(2);
        }
    }

    [Fact]
    public void A_skill_levels_up_from_its_detail_panel_whose_buttons_refuse_without_gold_or_max_level()
    {
        // A character of its own at level 1, where its skill is at the player's level (the tester's level depends on the tests before).
        StartTests.NewCharacterAt(1, "Learner");
        Client.Until(() => PLAYER.GetEquippedSkill(1) != null, 10, "the skill list");
        // The SkillInfo object and its starting level are read before the level up, so the wait
        // can compare against level + 1.
        SkillInfo info = PLAYER.GetEquippedSkill(1);
        int level = info.Level;
        try
        {
            var panel = SkillDetail(info.skillID);
            const string detail = "Panel_BasicSkillDetail(Clone)/DetailInfo/";
            // For this fresh level 1 character both buttons start disabled.
            Assert.False(Client.WaitFor(detail + "Button_upgrade").GetComponent<UIButton>().isEnabled);
            Assert.False(Client.WaitFor(detail + "Button_break").GetComponent<UIButton>().isEnabled);
            // What the upgrade button sends (Panel_BasicSkillDetail.OnUpgradeClick).
            PLAYER.RequestSkillLevelUp(info.skillID, panel.Invalidate);
            // The callback passed above is the panel's Invalidate, so the panel redraws once the
            // reply arrives. Two frames later its text must read "LV n+1"; for example, 1 becomes
            // "LV 2".
            Client.Until(() => PLAYER.GetSkillInfoByID(info.skillID).Level == level + 1, 10, "the level up");
            Client.Frames(2);
            Assert.Contains("\"LV " + (level + 1) + "\"", Client.Screen("Panel_BasicSkillDetail(Clone)"));
        }
        finally { CloseSkills(); StartTests.DeleteAndBackToTester("Learner"); }
    }

    // A skill's detail as the player opens it: a long press on a HUD skill slot (shown outside town) opens the
    // skills (Panel_SkillOP), a tap on one of them its detail (ListItem_SkillInventoryItem).
    static Panel_BasicSkillDetail SkillDetail(int skill)
    {
        // The HUD slots are hidden in town, so the helper moves to the field first. CloseSkills
        // undoes this by returning to Town.
        ToZone(Field);
        Client.Hold("Panel_Attack(Clone)/SkillRoot/ListItem_SkillIcon(Clone)#2", 1);
        // Each poll re-finds the skill screen and returns the list item for the skill, or null
        // while it is not listed yet. The wait returns the item once found, within 5 s.
        var item = Client.Until(() => Client.WaitFor("Panel_SkillOP(Clone)").GetComponentsInChildren<ListItem_SkillInventoryItem>().FirstOrDefault(i => i.SkillInfo.skillID == skill), 5, "skill " + skill);
        // The click is asserted to have reached the item; two frames later the detail must be
        // visible before it is returned.
        Assert.True(UICamera.Click(item.gameObject));
        Client.Frames(2);
        Assert.True(UI.IsPanelVisible<Panel_BasicSkillDetail>());
        return UI.GetPanel<Panel_BasicSkillDetail>();
    }

    static void CloseSkills()
    {
        // The detail is hidden before the list it was opened from; then the zone goes back to
        // Town.
        UI.SetVisiblePanel<Panel_BasicSkillDetail>(false);
        UI.SetVisiblePanel<Panel_SkillOP>(false);
        ToZone(Town);
    }

    [Fact]
    public void A_title_is_worn_and_taken_off_from_the_title_tab_and_an_unowned_title_is_refused()
    {
        OpenSheet();
        // Waits for title 1 in titleDic; the grid names each entry by its title id, so "1" below
        // is that title's entry.
        Client.Until(() => PLAYER.titleDic.ContainsKey(1), 10, "the title list");
        var sheet = UI.GetPanel<Panel_RoleInfo>();
        // Tab3 is the title tab; the grid read next lives under the sheet's Title node.
        Client.Click("Panel_RoleInfo(Clone)/tabGroup/Tab3");
        Transform grid = sheet.transform.Find("Title/ScrollView/Grid");
        Assert.True(UICamera.Click(grid.Find("1").gameObject));
        // An isEquip of -1 means not worn, so any other value means title 1 is now worn.
        Client.Until(() => PLAYER.titleDic[1].isEquip != -1, 10, "the title worn");
        // Title 99 is added only to the client's dictionary, with isEquip -1. It gives the grid an
        // entry the player does not own, and the next two frames let the grid show it.
        PLAYER.titleDic[99] = new Title(99, -1);
        Client.Frames(2);
        // A second tap on title 1 takes it off, which brings its isEquip back to -1.
        Assert.True(UICamera.Click(grid.Find("1").gameObject));
        Client.Until(() => PLAYER.titleDic[1].isEquip == -1, 10, "the title off");
        Assert.True(UICamera.Click(grid.Find("99").gameObject));
        // After 10 frames the tap on 99 must have left it unworn.
        Client.Frames(10);
        Assert.Equal(-1, PLAYER.titleDic[99].isEquip);
        // The injected title is removed so later tests see only the titles the game sent.
        PLAYER.titleDic.Remove(99);
        CloseSheet();
        Assert.False(UI.IsPanelVisible<Panel_RoleInfo>());
    }

    [Fact]
    public void The_name_is_changed_from_the_rename_panel_and_a_too_long_name_is_refused()
    {
        OpenSheet();
        try
        {
            // A 17-letter name. After 10 frames the name is unchanged and the rename panel is
            // still open, which shows it was refused.
            Rename("ABCDEFGHIJKLMNOPQ");
            Client.Frames(10);
            Assert.Equal("Tester", PLAYER.CurrentActorInfo.name);
            Assert.True(UI.IsPanelVisible<Panel_ChangeName>());
            // The name is changed and then changed back, so the shared tester character keeps its
            // name for later tests.
            Rename("Tester2");
            Client.Until(() => PLAYER.CurrentActorInfo.name == "Tester2", 10, "the new name");
            Rename("Tester");
            Client.Until(() => PLAYER.CurrentActorInfo.name == "Tester", 10, "the old name back");
            // The panel closes only after an accepted rename, unlike the refused one above.
            Assert.False(UI.IsPanelVisible<Panel_ChangeName>());
        }
        finally { UI.SetVisiblePanel<Panel_ChangeName>(false); CloseSheet(); }
    }

    // The character sheet's EditName sprite opens the rename panel (Panel_RoleInfo.OnEditName).
    static void Rename(string name)
    {
        // Each call reopens the panel, types into its input and confirms. Callers wait for the
        // outcome themselves.
        Client.Click("Panel_RoleInfo(Clone)/Sprite_EditName");
        Client.Type("Panel_ChangeName(Clone)/Input", name);
        Client.Click("Panel_ChangeName(Clone)/Sprite_Confirm");
    }

    /// <summary>
    /// Town and Field are zone ids sent in MoveZone and compared with MapManager.zoneID. Poring is
    /// the actor id used to look up the field's and the dungeon's monster.
    /// </summary>
    const int Town = 2, Field = 4, Poring = 90001;

    /// <summary>
    /// The tests read a null result as the actor not being present, for example the Poring after
    /// the return to Town.
    /// </summary>
    static Actor ActorOf(int id) { return Singleton<CharacterManager>.inst.GetActor(id); }

    // Waits until the zone has loaded (MapManager.OnEnterZone has run) with the player in it.
    internal static void Loaded(int zone)
    {
        // All three must hold together: the zone id matches, no map change is in progress, and the
        // player actor exists. The limit is 30 s, then 10 more frames pass before callers go on.
        Client.Until(() => Singleton<MapManager>.inst.zoneID == zone && !PLAYER.MapTransforming && PLAYER.CurrentActor != null, 30, "zone " + zone);
        Client.Frames(10);
    }

    internal static void ToZone(int zone)
    {
        // Read before the request is sent. For example, in Town a call of ToZone(Town) already
        // sees zoneID 2 and no transform running, so without the extra wait Loaded would pass on
        // the old state before the reload begins.
        bool held = Singleton<MapManager>.inst.zoneID == zone;
        // The move is requested straight over the network, not through any panel, so it works from
        // any screen.
        NET.GAME_REQ.MoveZone(zone, 0);
        if (held) Client.Until(() => PLAYER.MapTransforming, 10, "the reload begun");   // the zone held already: its reload comes first
        Loaded(zone);
    }

    [Fact]
    public void The_character_sheet_opens_from_the_HUD_menu_with_the_players_level_job_and_power()
    {
        Client.InZone();
        try
        {
            // No wait follows the click, so the sheet must be visible as soon as the click
            // returns.
            Client.Click(Hud + "Sprite_Char");
            Assert.True(UI.IsPanelVisible<Panel_RoleInfo>());
            string sheet = Client.Screen("Panel_RoleInfo(Clone)");
            // Client.Screen renders a label as its name, ": label " and its quoted text. Each
            // expected line is built from PLAYER's own values, so it holds at whatever level
            // earlier tests left the tester.
            Assert.Contains("Label_Levell: label \"Lv." + PLAYER.CurrentActorInfo.level + "\"", sheet);
            Assert.Contains("Label_PowerValue: label \"Power:" + PLAYER.Power + "\"", sheet);
            Assert.Contains("Sprite_JobIcon: sprite " + PLAYER.CurrentActor.jobData.GetString("Icon"), sheet);
            Assert.Contains("Label_Name: label \"" + PLAYER.CurrentActorInfo.name + "\"", sheet);
        }
        finally { CloseSheet(); }
        // Checked after the finally block, so only when the body succeeded.
        Assert.False(UI.IsPanelVisible<Panel_RoleInfo>());
    }

    [Fact]
    public void The_HUD_shows_the_players_hp_from_the_zone_entry()
    {
        Client.InZone();
        // Max hp comes from the nature table and must be positive, so the label cannot pass as
        // something like "hp/0".
        int max = PLAYER.CurrentActorInfo.nature[NatureType.PRO_MAX_HP];
        Assert.True(max > 0);
        // The Replace turns the prefix into "Panel_PlayerInfoSimple(Clone)/Widget_Hud_Player".
        // With hp 100 and max 120 the expected line is Label_hp: label "100/120".
        Assert.Contains("Label_hp: label \"" + PLAYER.CurrentActorInfo.hp + "/" + max + "\"", Client.Screen(Hud.Replace("Widget_Action/", "Widget_Hud_Player")));
    }

    [Fact]
    public void The_job_changes_from_the_sheet_after_yes_and_a_job_above_the_players_level_is_refused()
    {
        // A character of its own at level 1, below the Assassin's level 5 (the tester's level depends on the tests before).
        StartTests.NewCharacterAt(1, "Changer");
        // The character's record on the test server, found by uid. Its jobID is checked at the end
        // to show the change was stored on the server as well as in the client.
        var character = Client.Server.Accounts["tester"].Characters.First(c => c.uid == PLAYER.current_character_uid);
        const string job = "Panel_JobChangingNew(Clone)/", confirm = "Panel_JobChangingConfirm(Clone)/";
        try
        {
            OpenSheet();
            Client.Click("Panel_RoleInfo(Clone)/Sprite_JobInfo");
            // The first branch offered is Knight, whose level 1 condition shows in green because
            // this character meets it.
            string next = Client.Screen("Panel_JobChangingNew(Clone)");
            Assert.Contains("Label_NextJob: label \"Knight\"", next);
            Assert.Contains("[00FF00]Level 1 or higher", next);
            // The other branch (Assassin) asks for level 5.
            Client.Click(job + "Button_Switch");
            // Switching to the other branch shows its level 5 condition in red.
            Assert.Contains("[FF0000]Level 5 or higher", Client.Screen(job + "Label_Condition"));
            Client.Click(job + "Button_Change");
            Client.Click(confirm + "Button_Yes");
            // After the yes and 10 frames, the jobID is still the starting job's and the confirm
            // panel is still open, which shows the change was refused.
            Client.Frames(10);
            Assert.Equal("ChuXinZ", PLAYER.CurrentActor.Info.jobID);
            Assert.True(UI.IsPanelVisible<Panel_JobChangingConfirm>());
            // No closes the confirm. The switch goes back to Knight, whose confirm text names both
            // jobs.
            Client.Click(confirm + "Button_No");
            Client.Click(job + "Button_Switch");
            Client.Click(job + "Button_Change");
            Assert.Contains("Novice -> Knight", Client.Screen(confirm + "Label_Text"));
            Client.Click(confirm + "Button_Yes");
            Client.Until(() => PLAYER.CurrentActor.Info.jobID == "QiShi", 10, "the knight");
            Assert.Equal("QiShi", character.jobID);
            // The client's job data must follow the new jobID as well, not only the id string.
            Assert.Equal(3, PLAYER.CurrentActor.jobData.ID);
            Assert.False(UI.IsPanelVisible<Panel_JobChangingNew>());
        }
        finally
        {
            UI.SetVisiblePanel<Panel_JobChangingConfirm>(false);
            UI.SetVisiblePanel<Panel_JobChangingNew>(false);
            CloseSheet();
            StartTests.DeleteAndBackToTester("Changer");
        }
    }

    [Fact]
    public void The_become_stronger_guide_opens_from_the_HUD_and_shows_each_tabs_conditions()
    {
        Client.InZone();
        try
        {
            Client.Click("Panel_PlayerInfoSimple(Clone)/Widget_Function/Sprite_Stronger");
            Assert.True(UI.IsPanelVisible<Panel_Stronger>());
            var panel = UI.GetPanel<Panel_Stronger>();
            // The guide opens on its equipment tab, with the skill tab hidden.
            Assert.True(panel.transform.Find("Equip").gameObject.activeSelf);
            Assert.False(panel.transform.Find("Skill").gameObject.activeSelf);
            var skills = panel.GetComponentsInChildren<ListItem_StrongerItem>().First(i => i.Info.Name == "skill");
            // Tabs are switched by clicking an item's background sprite. The item is found by its
            // Info.Name, not by its position.
            Assert.True(UICamera.Click(skills.transform.Find("Sprite_Bg").gameObject));
            Client.Frames(2);
            Assert.True(panel.transform.Find("Skill").gameObject.activeSelf);
            Assert.False(panel.transform.Find("Equip").gameObject.activeSelf);
            // The skill tab's conditions include the every-skill-at-level-5 line.
            Assert.Contains("Every skill at level 5 or more", Client.Screen("Panel_Stronger(Clone)/Skill"));
            Client.Click("Panel_Stronger(Clone)/Sprite_Close");
        }
        finally { UI.SetVisiblePanel<Panel_Stronger>(false); Client.Frames(2); }
        // Checked after the finally block, which hides the guide even when the close click did
        // not.
        Assert.False(UI.IsPanelVisible<Panel_Stronger>());
    }

    [Fact]
    public void Become_strongers_exp_and_gold_tabs_list_their_hints_and_its_go_buttons_open_the_gold_exchange_and_a_conditions_detail()
    {
        Client.InZone();
        var panel = UI.GetPanel<Panel_Stronger>();
        // A local helper that clicks the named tab item's background and lets two frames pass, so
        // the tab's contents are in place before they are read.
        void Tab(string name) { Assert.True(UICamera.Click(panel.GetComponentsInChildren<ListItem_StrongerItem>().First(i => i.Info.Name == name).transform.Find("Sprite_Bg").gameObject)); Client.Frames(2); }
        try
        {
            Client.Click("Panel_PlayerInfoSimple(Clone)/Widget_Function/Sprite_Stronger");
            Tab("exp");
            // Assert.Equal compares the two sequences in order, so the exp tab must list exactly
            // these two entries and in this order.
            Assert.Equal(new[] { "ExpDungeon", "RewardTask" }, panel.transform.Find("Exp").GetComponentsInChildren<ListItem_StrongerGoTo>().Select(i => i.Info.Name));
            Tab("gold");
            // The exchange is taken as the gold tab's last entry, and its name is checked before
            // its button is pressed.
            var exchange = panel.transform.Find("Gold").GetComponentsInChildren<ListItem_StrongerGoTo>().Last();
            Assert.Equal("GoldExchange", exchange.Info.Name);
            Assert.True(UICamera.Click(exchange.transform.Find("Sprite_Btn").gameObject));
            Client.Frames(2);
            Assert.True(UI.IsPanelVisible<Panel_BuyCoin>());
            // The coin panel is hidden before the next tab, so it does not stay over the guide.
            UI.SetVisiblePanel<Panel_BuyCoin>(false);
            Client.Frames(2);
            // A condition of the equipment tab: its detail, whose go button opens the equipment screen.
            Tab("equip");
            // The first condition of the equipment tab opens its detail panel, whose go button is
            // clicked next.
            Assert.True(UICamera.Click(panel.transform.Find("Equip").GetComponentsInChildren<ListItem_StrongerCondition>().First().transform.Find("Sprite_Btn").gameObject));
            Client.Frames(2);
            Assert.True(UI.IsPanelVisible<Panel_StrongerEquip>());
            Client.Click("Panel_StrongerEquip(Clone)/Sprite_Go");
            Assert.True(UI.IsPanelVisible<Panel_EquipOperation>());
            UI.SetVisiblePanel<Panel_EquipOperation>(false);
            // Hiding the equipment screens also leaves the guide hidden, so it is opened again
            // before the skill tab is used.
            UI.SetVisiblePanel<Panel_StrongerEquip>(false);
            // A skill condition's detail, whose go button opens the character sheet on its skills.
            Client.Click("Panel_PlayerInfoSimple(Clone)/Widget_Function/Sprite_Stronger");
            Tab("skill");
            Assert.True(UICamera.Click(panel.transform.Find("Skill").GetComponentsInChildren<ListItem_StrongerCondition>().First().transform.Find("Sprite_Btn").gameObject));
            Client.Frames(2);
            Assert.True(UI.IsPanelVisible<Panel_StrongerSkill>());
            Client.Click("Panel_StrongerSkill(Clone)/Sprite_Go");
            Client.Frames(2);
            Assert.True(UI.IsPanelVisible<Panel_RoleInfo>());
            // The sheet must open on its second tab, the one the skill detail leads to.
            Assert.Contains("Tab2: toggle on", Client.Screen("Panel_RoleInfo(Clone)/tabGroup"));
        }
        finally
        {
            // Same swallowed exception as in CloseSheet. Every other panel this test may have
            // opened is hidden after it, whatever step failed.
            try { UI.GetPanel<Panel_RoleInfo>().SetVisible(false); } catch (System.ArgumentOutOfRangeException) { }
            UI.SetVisiblePanel<Panel_StrongerSkill>(false);
            UI.SetVisiblePanel<Panel_EquipOperation>(false);
            UI.SetVisiblePanel<Panel_StrongerEquip>(false);
            UI.SetVisiblePanel<Panel_BuyCoin>(false);
            UI.SetVisiblePanel<Panel_Stronger>(false);
            Client.Frames(2);
        }
    }

    [Fact]
    public void Become_strongers_equipment_go_button_opens_the_equipment_screen_on_a_new_character()
    {
        StartTests.NewCharacterAt(1, "Newbie");
        try
        {
            Client.Click("Panel_PlayerInfoSimple(Clone)/Widget_Function/Sprite_Stronger");
            // On a new character the guide's first condition item is the equipment one, and its
            // button leads to the detail.
            Client.Click("ListItem_StrongerCondition(Clone)#1/Sprite_Btn");
            Client.Click("Panel_StrongerEquip(Clone)/Sprite_Go");
            Assert.True(UI.IsPanelVisible<Panel_EquipOperation>());
            // The equipment screen lists the new character's starting sword.
            Assert.Contains("Iron Sword", Client.Screen("Panel_EquipOperation(Clone)"));
        }
        finally
        {
            UI.SetVisiblePanel<Panel_EquipOperation>(false);
            UI.SetVisiblePanel<Panel_StrongerEquip>(false);
            UI.SetVisiblePanel<Panel_Stronger>(false);
            StartTests.DeleteAndBackToTester("Newbie");
        }
    }

    // A star raised on the sword and a ruby set in it: the stars row counts the pieces at their stars, the jewels row the
    // pieces with a gem, and the details show each piece's stars and highest gem.
    [Fact]
    public void Become_strongers_equipment_rows_count_a_raised_star_and_a_set_gem()
    {
        StartTests.NewCharacterAt(1, "Striver");
        const string Grid = "Panel_StrongerEquip(Clone)/Grid/ListItem_StrongerEquip(Clone)#";
        try
        {
            // The sword is the inventory item of type 1001. First throws if it is missing, failing
            // the test before any change.
            var sword = PLAYER.inven.Values.First(c => c.type_id == 1001);
            ItemsTests.OpenEquipScreen(2);
            ItemsTests.Pick(sword);
            ItemsTests.RaiseStar(sword);
            Client.Click(ItemsTests.Equip + "tabGroup/Tab3");
            Client.Click(ItemsTests.Equip + "Inlay/SV2/Grid/ListItem_JewelDetail(Clone)");
            // Waits until the first jewel slot of the sword is filled after the inlay item is
            // clicked.
            Client.Until(() => sword.jewelList[0] != null, 10, "the ruby set");
            Client.Click(ItemsTests.Equip + "Sprite_Close");
            Client.Click("Panel_PlayerInfoSimple(Clone)/Widget_Function/Sprite_Stronger");
            // Condition #2 is the stars row and #3 the jewels row; each reports a count out of
            // four.
            Assert.Contains("at 1 or more: 2/4", Client.Screen("ListItem_StrongerCondition(Clone)#2/Label_Tip"));
            Assert.Contains("at 1 or more: 1/4", Client.Screen("ListItem_StrongerCondition(Clone)#3/Label_Tip"));
            Client.Click("ListItem_StrongerCondition(Clone)#2/Sprite_Btn");
            // Each line is cut at its quotes, and index 1 is the quoted text. For example,
            // Label_Tip: label "+2" splits into "Label_Tip: label ", "+2" and "", giving "+2".
            // Items 1 and 3 of the grid are compared.
            Assert.Equal(new[] { "+2", "+1" }, new[] { 1, 3 }.Select(n => Client.Screen(Grid + n + "/Label_Tip").Split('"')[1]));
            Client.Click("Panel_StrongerEquip(Clone)/Sprite_Close");
            Client.Click("ListItem_StrongerCondition(Clone)#3/Sprite_Btn");
            Assert.Equal(new[] { "+1", "+0" }, new[] { 1, 3 }.Select(n => Client.Screen(Grid + n + "/Label_Tip").Split('"')[1]));
        }
        finally
        {
            UI.SetVisiblePanel<Panel_EquipOperation>(false);
            UI.SetVisiblePanel<Panel_StrongerEquip>(false);
            UI.SetVisiblePanel<Panel_Stronger>(false);
            StartTests.DeleteAndBackToTester("Striver");
        }
    }

    [Fact]
    public void A_rise_in_battle_power_shows_on_the_HUD_with_the_power_change_tip()
    {
        Client.InZone();
        // Waits for a nonzero power so the starting value is the one the server sent, not a
        // default.
        Client.Until(() => PLAYER.Power > 0, 10, "the battle power");
        int before = PLAYER.Power;
        // A skill level up raises the power (the server then sends POWER).
        PLAYER.RequestSkillLevelUp(1103, null);
        // The new power must be exactly 10 above the old one; for example, 250 becomes 260.
        Client.Until(() => PLAYER.Power == before + 10, 10, "the new power");
        Client.Frames(2);
        Assert.Contains("\"Power:" + (before + 10) + "\"", Client.Screen(Power));
        // The power-change tip must have been recorded, and its Up label must show the same +10.
        Assert.NotNull(PLAYER.BeforePowerTip);
        Assert.Contains("\"+10\"", Client.Screen("Widget_CalPower(Clone)/Up"));
    }

    [Fact]
    public void A_move_from_the_travel_gates_zone_list_loads_the_field_with_its_monsters_and_the_town_without_them()
    {
        Client.InZone();
        try
        {
            // The wait returns the travel gate actor once it exists, and Tap touches it by its
            // object name.
            Tap(Client.Until(() => ActorOf(7103), 10, "the travel gate"));
            Client.Until(() => UI.IsPanelVisible<Panel_ZoneMove>(), 10, "the zone move panel");
            Client.Frames(2);
            // The zone list entry is chosen by Zone_ID, not by its position in the list.
            var field = Client.WaitFor("Panel_ZoneMove(Clone)").GetComponentsInChildren<ListItem_ZoneMoveBtn>().First(i => i.Zone_ID == Field);
            Assert.True(UICamera.Click(field.gameObject));
            Loaded(Field);
            // The field loads in the scene named "Zone", which the sign-in test below waits for as
            // well.
            Assert.Equal("Zone", Application.loadedLevelName);
            // The HUD's power label must show PLAYER.Power again after the load.
            Client.Until(() => PLAYER.Power > 0 && Client.Screen(Power).Contains("\"Power:" + PLAYER.Power + "\""), 10, "the power in the field");
            Client.Until(() => ActorOf(Poring), 10, "the Poring");
            Assert.Equal("Poring", ActorOf(Poring).Info.name);
            // The Poring is freshly spawned at its full 100 hp.
            Assert.Equal(100, ActorOf(Poring).Info.hp);
            Assert.False(UI.IsPanelVisible<Panel_ZoneMove>());
        }
        finally
        {
            UI.SetVisiblePanel<Panel_ZoneMove>(false);
            ToZone(Town);
        }
        // Checked after the return to Town: the Poring is gone, the zone is Town, and the power
        // label is restored.
        Assert.Null(ActorOf(Poring));
        Assert.Equal(Town, Singleton<MapManager>.inst.zoneID);
        Client.Until(() => PLAYER.Power > 0 && Client.Screen(Power).Contains("\"Power:" + PLAYER.Power + "\""), 10, "the power in town");
        Assert.Null(ScreenText.Find("Widget_LeaveDungeon/Grid/Sprite_LeaveDungeon")); // a leave is for dungeons
    }

    const string Power = "Panel_PlayerInfoSimple(Clone)/Widget_Hud_Player/Label_power";

    const string WorldMap = "Panel_WorldMap(Clone)/";

    [Fact]
    public void The_world_maps_areas_list_their_maps_and_a_pick_takes_the_player_there_and_home_again()
    {
        Client.InZone();
        try
        {
            Client.Click("Panel_MiniMap(Clone)/Sprite_WorldMap");
            // Area Map_3 is labelled Geffen, and area Map_1's label carries an Icon child.
            Assert.Contains("Label: label \"Geffen\"", Client.Screen(WorldMap + "Map_3"));
            Assert.Contains("Icon", Client.Screen(WorldMap + "Map_1/Label"));
            // A tap on an area opens its submenu of maps; the close sprite shuts it before the
            // next area is tapped.
            Client.Tap(WorldMap + "Map_3");
            Assert.Contains("Map1: label \"Geffen Field\"", Client.Screen(WorldMap + "SubMenu/Grid"));
            Client.Click(WorldMap + "SubMenu/Sprite_CloseMenu");
            Client.Tap(WorldMap + "Map_1");
            Assert.Contains("Map3: label \"Prontera Field\"", Client.Screen(WorldMap + "SubMenu/Grid"));
            // Map1 in Map_1's submenu loads zone 1.
            Client.Click(WorldMap + "SubMenu/Grid/Map1");
            Loaded(1);
            Assert.Contains("Label_MapName: label \"Prontera\"", Client.Screen("Panel_MiniMap(Clone)"));
            Client.Click("Panel_MiniMap(Clone)/Sprite_WorldMap");
            Client.Tap(WorldMap + "Map_1");
            // Map2 in the same submenu loads Town (zone 2), and the world map closes with the
            // move.
            Client.Click(WorldMap + "SubMenu/Grid/Map2");
            Loaded(Town);
            Assert.False(UI.IsPanelVisible<Panel_WorldMap>());
        }
        finally
        {
            UI.SetVisiblePanel<Panel_WorldMap>(false);
            // Moves only when not already in Town, which avoids a needless reload.
            if (Singleton<MapManager>.inst.zoneID != Town) ToZone(Town);
        }
    }

    [Fact]
    public void The_world_maps_battlefield_asks_for_a_yes_and_refuses_a_player_without_a_ticket()
    {
        Client.InZone();
        try
        {
            Client.Click("Panel_MiniMap(Clone)/Sprite_WorldMap");
            Client.Tap(WorldMap + "Map_9");
            Assert.Contains("Enter the battlefield?", Client.Screen("Panel_MessageBoxInfo1(Clone)"));
            Client.Click("Panel_MessageBoxInfo1(Clone)/Button_Yes");
            // After the yes, a toast gives the refusal for lack of a ticket.
            Assert.Contains("You need a ticket.", Client.Screen("Panel_DungeonToast(Clone)"));
            Client.Frames(10);
            // After 10 frames the player is still in Town, and the world map stays open for
            // another choice.
            Assert.Equal(Town, Singleton<MapManager>.inst.zoneID);
            Assert.True(UI.IsPanelVisible<Panel_WorldMap>());
        }
        finally { UI.SetVisiblePanel<Panel_WorldMap>(false); Client.Frames(2); }
    }

    [Fact]
    public void A_skill_hurts_the_monster_in_the_field_a_tap_in_its_cooldown_does_not_and_the_attack_button_targets_it()
    {
        Client.InZone();
        try
        {
            ToZone(Field);
            Client.Until(() => ActorOf(Poring), 10, "the Poring");
            // The wait returns the HUD slot holding skill 1102 once one exists.
            var slot = Client.Until(() => PLAYER.mESkillSlots.FirstOrDefault(s => s.SkillInfo?.skillID == 1102), 10, "the whirlwind slot");
            Assert.True(UICamera.Click(slot.gameObject));
            // Whirlwind does 30 damage: 100 becomes 70.
            Client.Until(() => ActorOf(Poring).Info.hp == 70, 10, "the whirlwind");
            Assert.True(slot.IsOnCD);
            // A tap during the cooldown changes nothing: after 15 frames the hp is still 70.
            Assert.True(UICamera.Click(slot.gameObject));
            Client.Frames(15);
            Assert.Equal(70, ActorOf(Poring).Info.hp);
            // The hit landed with no target picked. The attack button then picks the Poring as the
            // target.
            Assert.Null(PLAYER.CurrentActor.TargetActor);
            Client.Click("Panel_Attack(Clone)/Button_Attack");
            Client.Until(() => PLAYER.CurrentActor.TargetActor == ActorOf(Poring), 10, "the attack's target");
            // On a new Poring, whirlwind and first aid are cast once their cooldowns (Skill CoolTime, 5 s) end, and again after them.
            ToZone(Field);
            slot = PLAYER.mESkillSlots.First(s => s.SkillInfo?.skillID == 1102);
            var aid = PLAYER.mESkillSlots.First(s => s.SkillInfo?.skillID == 1103);
            for (int round = 0; round < 2; round++)
            {
                Client.Until(() => !slot.IsOnCD && !aid.IsOnCD, 10, "the cooldowns' end");
                int hp = ActorOf(Poring).Info.hp;
                Assert.True(UICamera.Click(slot.gameObject));
                Client.Until(() => ActorOf(Poring)?.Info.hp == hp - 30, 10, "the whirlwind");
                Assert.True(UICamera.Click(aid.gameObject));
                // At 0 hp the Poring may already be gone, so a null actor counts as hp 0.
                Client.Until(() => (ActorOf(Poring)?.Info.hp ?? 0) == System.Math.Max(0, hp - 60), 10, "first aid");
            }
        }
        finally { ToZone(Town); }
    }

    // A finger put down on the actor and lifted: the typed line tap (GestureInputOnPhone picks it by raycast).
    internal static void Tap(Actor actor) { Client.Tap(actor.name); }

    [Fact]
    public void A_tap_on_the_towns_warp_takes_the_player_to_the_field_and_one_above_his_level_says_so()
    {
        Client.InZone();
        try
        {
            Tap(Client.Until(() => ActorOf(7102), 10, "the ruins' warp"));
            Assert.Contains("Reach level 60 to enter.", Client.Screen());
            Assert.Equal(Town, Singleton<MapManager>.inst.zoneID);
            Tap(Client.Until(() => ActorOf(7101), 10, "the field's warp"));
            Loaded(Field);
        }
        finally { ToZone(Town); }
    }

    [Fact]
    public void A_tap_on_the_supply_crate_in_town_collects_it()
    {
        Client.InZone();
        var crate = Client.Until(() => ActorOf(7201), 10, "the crate");
        Tap(crate);
        Client.Until(() => ActorOf(7201) == null, 10, "the crate taken");
    }

    // The player as a second player sees him on his arrival in town.
    static Message.Server.Game.Protocol.ZC.PKS_ZC_CHAR_SIMPLE_INFO SeenBy(ChatTests.Other other)
    {
        // Loading done on Town, sent from the second connection, makes the server list the
        // characters present. The lists are gathered with Took and searched in every batch.
        other.Send(new Message.Server.Game.Protocol.CZ.PKS_CZ_MAP_LOADING_DONE { mapId = Town, channel = 1 });
        // The entry found for the player is returned, so callers can compare its position.
        return Client.Until(() => other.Took<Message.Server.Game.Protocol.ZC.PKS_ZC_CHARACTER_ENTERList>().SelectMany(l => l.character_list).FirstOrDefault(c => c.id == PLAYER.CurrentActorInfo.id), 10, "the player seen");
    }

    [Fact]
    public void A_tap_on_the_ground_walks_the_player_to_that_point_and_a_second_player_sees_the_walk()
    {
        Client.InZone();
        using var other = new ChatTests.Other();
        try
        {
            SeenBy(other);
            // The tapped point's ray is cut at height 0. For example, an origin at y 10 with
            // direction y of -0.5 gives t = 20, a point 20 units along the ray.
            Ray ray = Camera.main.ScreenPointToRay(new Vector3(900, 500, 0));
            Vector3 there = ray.origin + ray.direction * (-ray.origin.y / ray.direction.y);
            // The tap is at the same screen point as the ray, so the player should walk to the
            // same spot.
            Client.Tap("900 500");
            // Allows up to 20 s for the walk to end within 1 unit of that point.
            Client.Until(() => Vector3.Distance(PLAYER.CurrentActor.transform.position, there) < 1, 20, "the walk there");
            var walk = other.Get<Message.Server.Game.Protocol.ZC.PKS_ZC_FieldObject_MOVE>();
            Assert.Equal(PLAYER.CurrentActorInfo.id, walk.instance_id);
            // The message's destination x and y are compared against the world x and z of the
            // point, with the height taken from the point itself.
            Assert.True(Vector3.Distance(new Vector3(walk.destination.x, there.y, walk.destination.y), there) < 1);
        }
        finally { ToZone(Town); }
    }

    [Fact]
    public void A_long_press_on_a_HUD_skill_slot_opens_the_skill_screen()
    {
        Client.InZone();
        try
        {
            ToZone(Field); // the HUD's skill slots show outside town
            Client.Hold("Panel_Attack(Clone)/SkillRoot/ListItem_SkillIcon(Clone)#2", 1);
            // The skill screen's list shows whirlwind by name, which shows it opened from the held
            // slot.
            Assert.Contains("Label_name: label \"Whirlwind\"", Client.Screen("Panel_SkillOP(Clone)/SkillList"));
        }
        finally
        {
            UI.SetVisiblePanel<Panel_SkillOP>(false);
            ToZone(Town);
        }
    }

    [Fact]
    public void The_joystick_runs_the_player_the_way_it_is_pushed_and_letting_go_stops_him_where_a_second_player_arriving_sees_him()
    {
        Client.InZone();
        // The start is saved before the hold so the screen shift can be measured.
        Vector3 start = PLAYER.CurrentActor.transform.position;
        using var other = new ChatTests.Other();
        try
        {
            SeenBy(other);
            // A finger held on the ground shows the joystick (FrameWork_Zone.ProcessInput); slid to the right, it runs him to the right on the screen.
            Client.Hold("640 100 840 100", 2);
            Client.Until(() => PLAYER.CurrentActor.State == Util.CharacterState.IDLE, 5, "the stop");
            Vector3 was = Camera.main.WorldToScreenPoint(start), now = Camera.main.WorldToScreenPoint(PLAYER.CurrentActor.transform.position);
            // Both points are projected back to the screen: at least 50 px to the right, and under
            // 5 px up or down.
            Assert.True(now.x > was.x + 50);
            Assert.True(Mathf.Abs(now.y - was.y) < 5);
            Assert.Equal(PLAYER.CurrentActorInfo.id, other.Get<Message.Server.Game.Protocol.ZC.PKS_ZC_FieldObject_MOVE>().instance_id);
            // A second arrival lists him again, and his listed spot must match where he stopped to
            // within 0.01.
            var seen = SeenBy(other);   // he comes in again
            Assert.True((new Util.Vec2(seen.posX, seen.posY) - PLAYER.CurrentActor.Pos).magnitude < 0.01f);
        }
        finally { ToZone(Town); }
    }

    [Fact]
    public void Auto_hunt_switched_on_in_the_field_fights_the_target_and_is_not_offered_in_town()
    {
        Client.InZone();
        const string toggle = Hud + "Toggle_AutoHunt";
        // In town the auto-hunt toggle is not on screen at all.
        Assert.Null(ScreenText.Find(toggle));
        try
        {
            ToZone(Field);
            Assert.Null(PLAYER.CurrentActor.TargetActor);   // nothing picked: auto-hunt finds the monster itself
            Client.Click(toggle);
            Assert.Contains("toggle on", Client.Screen(toggle));
            // A single click sets both auto_hunt and auto_hunt_mode.
            Assert.True(PLAYER.auto_hunt);
            Assert.True(PLAYER.auto_hunt_mode);
            // Auto-hunt fights the target with the first skill that is ready (Actor.UpdateAutoAttack).
            var bash = PLAYER.mESkillSlots.First(s => s.SkillInfo?.skillID == 1101);
            Client.Until(() => bash.IsOnCD, 10, "the auto cast");
            // While that cools down it goes on with the other skills and the plain attack, down to the Poring's death.
            Client.Until(() => ActorOf(Poring) == null || ActorOf(Poring).IsDead, 20, "the Poring hunted down");
            // A second click clears both flags again.
            Client.Click(toggle);
            Assert.False(PLAYER.auto_hunt);
            Assert.False(PLAYER.auto_hunt_mode);
        }
        finally
        {
            // Both flags are cleared directly so a failure mid-test never leaves auto-hunt on for
            // later tests.
            PLAYER.auto_hunt = PLAYER.auto_hunt_mode = false;
            ToZone(Town);
        }
    }
    [Fact]
    public void Two_players_in_the_field_see_each_other_one_kills_the_other_who_revives_and_the_killed_player_without_diamonds_is_refused_the_paid_revive()
    {
        Client.InZone();
        using var rival = new ChatTests.Other(); // a second player on a connection of his own
        try
        {
            ToZone(Field); // at peace within a camp (Zone PVPType 3): he joins the other one
            // The rival's connection sends a camp join, a zone move, then loading done, in the
            // order a client would, before he can appear in the field.
            rival.Send(new Message.Server.Game.Protocol.CZ.PKS_CZ_JOININ_CAMP { CampId = PLAYER.CurrentActorInfo.Camp == Util.CampType.Freedom ? 2 : 1 });
            rival.Send(new Message.Server.Game.Protocol.CZ.PKS_CZ_MOVE_ZONE { zone_id = Field });
            rival.Send(new Message.Server.Game.Protocol.CZ.PKS_CZ_MAP_LOADING_DONE { mapId = Field, channel = 1 });
            // The rival's uid serves as his actor id. The rival must also have been told of the
            // player.
            var foe = Client.Until(() => ActorOf(rival.Uid), 10, "the rival seen");
            Assert.Contains(rival.Get<Message.Server.Game.Protocol.ZC.PKS_ZC_CHARACTER_ENTERList>().character_list, c => c.id == PLAYER.CurrentActorInfo.id);
            // Tapped, he is the target; the attack button hits him down (10 a hit of his 100 hp), then he revives.
            Tap(foe);
            Client.Until(() => PLAYER.CurrentActor.TargetActor == foe, 10, "the rival targeted");
            // Each poll returns at once if he is dead. Otherwise it clicks attack and lets 10
            // frames pass, within 40 s.
            Client.Until(() => { if (foe.IsDead) return true; Client.Click("Panel_Attack(Clone)/Button_Attack"); Client.Frames(10); return false; }, 40, "the rival killed");
            // The rival's connection must have been told of his PvP death.
            Assert.NotNull(rival.Get<Message.Server.Game.Protocol.ZC.PKS_ZC_PVP_DEAD>());
            rival.Send(new Message.Server.Game.Protocol.CZ.PKS_CZ_REVIVE());
            Client.Until(() => !foe.IsDead, 10, "the rival revived");
            var start = PLAYER.CurrentActor.Pos;
            // A walk of more than 1 unit before the player's death lets the later position check
            // tell the revive spot from the walk's end.
            Client.Tap("760 400");   // a walk before his death
            Client.Until(() => PLAYER.CurrentActor.State == Util.CharacterState.IDLE && (PLAYER.CurrentActor.Pos - start).magnitude > 1, 10, "the walk");
            // He hits back ten times: the player dies, told who killed him; without diamonds the paid revive is refused.
            for (int i = 0; i < 10; i++) rival.Send(new Message.Server.Game.Protocol.CZ.PKS_CZ_CHARACTER_ATTACK { target_instance_id = PLAYER.CurrentActorInfo.id });
            Client.Until(() => UI.IsPanelVisible<Panel_Dead>(), 10, "the death");
            Client.Until(() => Client.Screen().Contains(rival.Name + " defeated you."), 10, "the notice");
            // A precondition: the tester holds no diamonds, so the paid revive must be refused.
            Assert.Equal(0, PLAYER.Currrencise[CurrenciesType.Diamond]);
            Client.Click("Panel_Dead(Clone)/Sprite_Revive");
            Assert.Contains("Not enough diamonds.", Client.Screen("Panel_MessageBox(Clone)"));
            Client.Click("Panel_MessageBox(Clone)/Button_No");
            // After the refusal the player is still dead; Recall is the revive that then works.
            Assert.True(PLAYER.CurrentActor.IsDead);
            Client.Click("Panel_Dead(Clone)/Sprite_Recall");
            Client.Until(() => PLAYER.CurrentActor.State == Util.CharacterState.IDLE, 10, "the revive");
            Assert.False(UI.IsPanelVisible<Panel_Dead>());
            // He comes in again: he sees the player where he revived, not where his walk ended.
            rival.Send(new Message.Server.Game.Protocol.CZ.PKS_CZ_MAP_LOADING_DONE { mapId = Field, channel = 1 });
            var seen = Client.Until(() => rival.Took<Message.Server.Game.Protocol.ZC.PKS_ZC_CHARACTER_ENTERList>().SelectMany(l => l.character_list).FirstOrDefault(c => c.id == PLAYER.CurrentActorInfo.id), 10, "the player seen");
            // The rival's new listing must place the player at his current, revived position to
            // within 0.01.
            Assert.True((new Util.Vec2(seen.posX, seen.posY) - PLAYER.CurrentActor.Pos).magnitude < 0.01f);
            // He goes to town: gone from the field.
            rival.Send(new Message.Server.Game.Protocol.CZ.PKS_CZ_MOVE_ZONE { zone_id = Town });
            rival.Send(new Message.Server.Game.Protocol.CZ.PKS_CZ_MAP_LOADING_DONE { mapId = Town, channel = 1 });
            // The rival's move to Town removes his actor from the field.
            Client.Until(() => ActorOf(rival.Uid) == null, 10, "the rival gone");
        }
        finally
        {
            UI.SetVisiblePanel<Panel_Dead>(false);
            UI.SetVisiblePanel<Panel_UIFloating>(false);
            ToZone(Town);
        }
    }

    [Fact]
    public void The_Porings_exp_raises_the_level_on_the_HUD_and_reveals_the_skill_it_unlocks()
    {
        // A character of its own at level 4 (the tester's level depends on the tests before), ten short of its end
        // (exp table: 1600): the Poring's 10 make level 5, where First Aid opens.
        StartTests.NewCharacterAt(4, "Climber");
        var me = Client.Server.Accounts["tester"].Characters.First(c => c.uid == PLAYER.current_character_uid);
        // The server's record is set to 1590 before the Poring is fought.
        me.exp = 1590;
        try
        {
            ToZone(Field);
            Client.Click("Panel_Attack(Clone)/Button_Attack");
            // The attack button picks the Poring as target; the wait passes once TargetActor is
            // set.
            Client.Until(() => PLAYER.CurrentActor.TargetActor, 10, "the target");
            // Bash and Whirlwind (30 each) once (the slots' cooldown never counts down here), then the attack button (10 a hit).
            foreach (var s in PLAYER.mESkillSlots.Where(s => s.SkillInfo?.skillID == 1101 || s.SkillInfo?.skillID == 1102).ToArray())
                Assert.True(UICamera.Click(s.gameObject));
            // Each poll clicks attack and lets 10 frames pass, until level 5 within 30 s.
            Client.Until(() =>
            {
                Client.Click("Panel_Attack(Clone)/Button_Attack");
                Client.Frames(10);
                return PLAYER.CurrentActorInfo.level == 5;
            }, 30, "the level up");
            Client.Until(() => Client.Screen("Panel_PlayerInfoSimple(Clone)/Widget_Hud_Player").Contains("Label_level: label \"Lv5\""), 5, "Lv5 on the HUD");
            // The server's record reached level 5 as well.
            Assert.Equal(5, me.level);
            // While the reveal is on screen, First Aid is still locked.
            Assert.True(PLAYER.GetSkillInfoByID(1103).IsLocked);
            Assert.Contains("First Aid", Client.Screen("Panel_SkillUnLock(Clone)"));
            string unlock = Client.Screen("Panel_MenuUnLock(Clone)");
            Assert.Contains("Sprite_MenuIcon: sprite main_btn_rank", unlock);   // the function level 5 opens (Limit 107)
            Assert.Contains("\"Rankings\"", unlock);
            // The reveals end by unlocking the skill and closing themselves.
            Client.Until(() => !UI.IsPanelVisible<Panel_SkillUnLock>() && !UI.IsPanelVisible<Panel_MenuUnLock>(), 15, "the reveals' end");
            // The skill is unlocked once the reveals have closed.
            Assert.False(PLAYER.GetSkillInfoByID(1103).IsLocked);
        }
        finally
        {
            UI.SetVisiblePanel<Panel_SkillUnLock>(false);
            ToZone(Town);
            StartTests.DeleteAndBackToTester("Climber");
        }
    }
    [Fact]
    public void A_skill_raised_to_its_max_level_breaks_through_from_its_detail_panel()
    {
        // A character that starts at level 10: a skill levels up to below the player's level.
        StartTests.NewCharacterAt(10, "Breaker");
        // The wait returns skill 1101's info once the list holds it.
        SkillInfo info = Client.Until(() => PLAYER.GetSkillInfoByID(1101), 10, "the skill list");
        // The break level is saved so the breakthrough can be checked as one more.
        int breaks = info.BreakLevel;
        const string detail = "Panel_BasicSkillDetail(Clone)/DetailInfo/";
        try
        {
            SkillDetail(info.skillID);
            // Each step clicks upgrade and waits for the next level. The wait runs inside the same
            // iteration, so the captured lv is still that step's value when it is read.
            for (int lv = info.Level; lv < info.MaxLevel; lv++)
            {
                Client.Click(detail + "Button_upgrade");
                Client.Until(() => info.Level == lv + 1, 10, "skill level " + (lv + 1));
                Client.Frames(2);
            }
            // At max level the upgrade button is disabled, leaving the break button.
            Assert.False(Client.WaitFor(detail + "Button_upgrade").GetComponent<UIButton>().isEnabled);
            Client.Click(detail + "Button_break");
            Client.Until(() => PLAYER.GetSkillInfoByID(1101).BreakLevel == breaks + 1, 10, "the breakthrough");
        }
        finally
        {
            CloseSkills();
            StartTests.DeleteAndBackToTester("Breaker");
        }
    }

    [Fact]
    public void In_a_dungeon_its_monster_comes_and_the_attack_button_hits_it_until_its_death_wins_the_dungeon()
    {
        Client.InZone();
        var me = Client.Server.Accounts["tester"].Characters.First(c => c.uid == PLAYER.current_character_uid);
        // The exp is saved and written back in finally because the dungeon win changes it.
        int exp = me.exp;
        try
        {
            QuestTests.RunDungeon(inside: () =>
            {
                var poring = Client.Until(() => ActorOf(Poring), 10, "the dungeon's monster");
                Client.Click("Panel_Attack(Clone)/Button_Attack");
                // The first hit: the Poring is the target and below its 100 hp.
                Client.Until(() => PLAYER.CurrentActor.TargetActor == poring && poring.Info.hp < 100, 10, "the first hit");
                // Each poll clicks attack and lets 10 frames pass, until the monster is dead,
                // within 30 s.
                Client.Until(() =>
                {
                    Client.Click("Panel_Attack(Clone)/Button_Attack");
                    Client.Frames(10);
                    return poring.IsDead;
                }, 30, "the monster's death");
                Assert.Equal(0, poring.Info.hp);
            }, won: true);
        }
        finally { me.exp = exp; }
        // The tester is back in Town after the dungeon.
        Loaded(Town);
    }

    [Fact]
    public void The_HUD_menus_channel_switch_takes_the_player_to_the_zones_other_channel_and_back()
    {
        Client.InZone();
        const string menu = "Panel_PlayerInfoSimple(Clone)/Widget_Menu/";
        // The menu is opened first so its channel popup can take the typed choice.
        Client.Click(menu + "Sprite_menu");
        Client.Type(menu + "PopupList_mapBranch", "频道 2");
        Client.Until(() => PLAYER.Channel == 2, 10, "channel 2");
        // The channel switch reloads the zone, so the load is awaited before the next switch.
        Loaded(Town);
        Client.Type(menu + "PopupList_mapBranch", "频道 1");
        Client.Until(() => PLAYER.Channel == 1, 10, "channel 1");
        Loaded(Town);
        // Clicking the menu sprite again closes the menu.
        Client.Click(menu + "Sprite_menu");
    }

    [Fact]
    public void A_skill_cast_just_before_a_channel_change_is_cast_again_by_auto_hunt_in_the_new_channel()
    {
        Client.InZone();
        const string menu = "Panel_PlayerInfoSimple(Clone)/Widget_Menu/";
        try
        {
            ToZone(Field);
            var whirlwind = Client.Until(() => PLAYER.mESkillSlots.FirstOrDefault(s => s.SkillInfo?.skillID == 1102), 10, "the whirlwind slot");
            // HUD slot names are one-based, so the slot's list index is shifted by one.
            Client.Click(HudSlots + (PLAYER.mESkillSlots.IndexOf(whirlwind) + 1));
            var info = whirlwind.SkillInfo;
            Client.Until(() => info.IsOnCD, 10, "the whirlwind's cooldown");
            Client.Click(menu + "Sprite_menu");
            Client.Type(menu + "PopupList_mapBranch", "频道 2");
            Client.Until(() => PLAYER.Channel == 2, 10, "channel 2");
            // The switch reloads the same field.
            Loaded(Field);
            Client.Click(menu + "Sprite_menu");
            // The cooldown started before the switch still ends in the new channel.
            Client.Until(() => !info.IsOnCD, 10, "the cooldown's end");
            Client.Click("Panel_Attack(Clone)/Button_Attack");
            Client.Until(() => PLAYER.CurrentActor.TargetActor, 10, "the target");
            Client.Click(Hud + "Toggle_AutoHunt");
            // Auto-hunt casts whirlwind again, which shows as a fresh cooldown.
            Client.Until(() => info.IsOnCD, 10, "the whirlwind cast by auto-hunt");
        }
        finally
        {
            PLAYER.auto_hunt = PLAYER.auto_hunt_mode = false;
            ToZone(Town);
        }
    }

    [Fact]
    public void A_name_held_by_another_is_refused_and_a_new_name_is_kept_after_a_map_change_at_the_barrack_and_after_a_sign_in()
    {
        StartTests.NewCharacterAt(1, "Namer");
        // The uid is saved so the sign-in wait can tell this character from the tester.
        int uid = PLAYER.current_character_uid;
        try
        {
            OpenSheet();
            Rename("Tester");   // held by another character
            // The refusal arrives as a toast, and the name stays unchanged.
            Client.Until(() => Client.Screen("Panel_DungeonToast(Clone)").Contains("\"That name is taken.\""), 10, "the refusal");
            Assert.Equal("Namer", PLAYER.CurrentActorInfo.name);
            Rename("Renamed");
            Client.Until(() => PLAYER.CurrentActorInfo.name == "Renamed", 10, "the new name");
            CloseSheet();
            // The name is still set after a map change.
            ToZone(Field);
            Assert.Equal("Renamed", PLAYER.CurrentActorInfo.name);
            StartTests.BackToBarrack();
            // The barrack shows the new name before the character is entered again.
            Assert.Contains("label \"Renamed\"", Client.Screen("Panel_Barracks(Clone)/Label_Name"));
            StartTests.EnterSelected();
            Assert.Equal("Renamed", PLAYER.CurrentActorInfo.name);
            StartTests.SignOut();
            Client.Type("Input_Id", "tester");
            Client.Type("Input_Password", "secret1");
            Client.Click("Button_Login");
            Client.Click("Panel_Barracks(Clone)/Button_Enter");
            // After the sign-in and Enter, allows up to 120 s for the zone scene with this
            // character.
            Client.Until(() => Application.loadedLevelName == "Zone" && PLAYER.CurrentActor != null && PLAYER.CurrentActorInfo.uid == uid, 120, "the zone");
            Assert.Equal("Renamed", PLAYER.CurrentActorInfo.name);
        }
        finally
        {
            // The offline exp panel is hidden in case the sign-in opened it.
            UI.SetVisiblePanel<Panel_OfflineExp>(false, false);
            // The character is deleted under its new name.
            StartTests.DeleteAndBackToTester("Renamed");
        }
    }

    // Raised skills (one of them the new job's, raised after a job change), the title worn and the mount ridden are as left
    // after the barrack and back and after a sign-out and in.
    [Fact]
    public void Skill_levels_also_the_new_jobs_the_title_and_the_mount_are_kept_after_the_barrack_and_a_new_sign_in()
    {
        StartTests.NewCharacterAt(3, "Keeper");
        try
        {
            Client.Until(() => PLAYER.GetEquippedSkill(1) != null, 10, "the skill list");
            int skill = PLAYER.GetEquippedSkill(1).skillID;
            SkillDetail(skill);
            Client.Click("Panel_BasicSkillDetail(Clone)/DetailInfo/Button_upgrade");
            // Level 2 is the value the barrack and sign-in rounds compare against.
            Client.Until(() => PLAYER.GetSkillInfoByID(skill).Level == 2, 10, "the level up");
            CloseSkills();
            OpenSheet();
            Client.Click("Panel_RoleInfo(Clone)/tabGroup/Tab3");
            Client.Until(() => PLAYER.titleDic.ContainsKey(1), 10, "the title list");
            // Title 1 is worn from the title tab, read back through titleID.
            Assert.True(UICamera.Click(UI.GetPanel<Panel_RoleInfo>().transform.Find("Title/ScrollView/Grid/1").gameObject));
            Client.Until(() => PLAYER.CurrentActorInfo.titleID == 1, 10, "the title worn");
            CloseSheet();
            Client.Click(Hud + "Sprite_Mount");
            // The horse is found in the mount grid by its pet id, the same id that mountId must
            // hold.
            var horse = UI.GetPanel<Panel_MountNew>().grid.GetComponentsInChildren<ListItem_MountNew>().First(r => r.petInfo.ID == 50027099);
            Assert.True(UICamera.Click(horse.gameObject));
            Client.Click("Panel_MountNew(Clone)/Sprite_GreenBtn");
            Client.Until(() => PLAYER.CurrentActorInfo.mountId == 50027099, 10, "the mount ridden");
            Client.Click("Panel_MountNew(Clone)/Sprite_Exit");
            // The knight's first skill, raised after the job change: its level shows at once, and past the player's level (3) it is refused.
            OpenSheet();
            Client.Click("Panel_RoleInfo(Clone)/Sprite_JobInfo");
            Client.Click("Panel_JobChangingNew(Clone)/Button_Change");
            Client.Click("Panel_JobChangingConfirm(Clone)/Button_Yes");
            Client.Until(() => PLAYER.CurrentActor.Info.jobID == "QiShi", 10, "the knight");
            UI.SetVisiblePanel<Panel_JobChangingNew>(false);
            CloseSheet();
            // The knight's first basic skill is the one raised after the job change.
            int knights = Share.SkillInfo.GetBasicSkillIDsByJob("QiShi")[0];
            SkillDetail(knights);
            // Two clicks raise it to LV 2 and LV 3. Each waits for the detail's text, so the level
            // shows at once.
            for (int lv = 2; lv <= 3; lv++)
            {
                Client.Click("Panel_BasicSkillDetail(Clone)/DetailInfo/Button_upgrade");
                Client.Until(() => Client.Screen("Panel_BasicSkillDetail(Clone)").Contains("\"LV " + lv + "\""), 10, "LV " + lv);
            }
            // At LV 3, the player's level, the upgrade button is disabled.
            Assert.False(Client.WaitFor("Panel_BasicSkillDetail(Clone)/DetailInfo/Button_upgrade").GetComponent<UIButton>().isEnabled);
            CloseSkills();
            // Round 0 goes through the barrack; round 1 signs out and in as the tester. Both enter
            // the selected character and check the same four values.
            for (int i = 0; i < 2; i++)
            {
                if (i == 0) StartTests.BackToBarrack();
                else
                {
                    StartTests.SignOut();
                    Client.Type("Input_Id", "tester");
                    Client.Type("Input_Password", "secret1");
                    Client.Click("Button_Login");
                }
                StartTests.EnterSelected();
                Assert.Equal("Keeper", PLAYER.CurrentActorInfo.name);
                Client.Until(() => PLAYER.GetSkillInfoByID(skill)?.Level == 2, 10, "the skill's level");
                Assert.Equal(3, PLAYER.GetSkillInfoByID(knights)?.Level);
                Assert.Equal(1, PLAYER.CurrentActorInfo.titleID);
                Assert.Equal(50027099, PLAYER.CurrentActorInfo.mountId);
            }
            // The offline reward from the sign-in is closed before the skill detail is opened.
            StartTests.CloseOfflineReward();
            // The knight's skill's detail reads the entry's level, still refused at the player's level.
            SkillDetail(knights);
            Assert.Contains("\"LV 3\"", Client.Screen("Panel_BasicSkillDetail(Clone)"));
            Assert.False(Client.WaitFor("Panel_BasicSkillDetail(Clone)/DetailInfo/Button_upgrade").GetComponent<UIButton>().isEnabled);   // at the player's level
        }
        finally { CloseSkills(); StartTests.DeleteAndBackToTester("Keeper"); }
    }

    [Fact]
    public void A_second_players_walk_moves_his_figure_and_the_player_arriving_again_sees_him_where_he_stopped()
    {
        Client.InZone();
        using var other = new ChatTests.Other();
        try
        {
            other.Send(new Message.Server.Game.Protocol.CZ.PKS_CZ_MAP_LOADING_DONE { mapId = Town, channel = 1 });
            var him = Client.Until(() => ActorOf(other.Uid), 10, "the other seen");
            // The walk's goal is two units along x from where the other player stands.
            var to = him.Pos + new Util.Vec2(2, 0);
            other.Send(new Message.Server.Game.Protocol.CZ.PKS_CZ_CHARACTER_MOVE { x = to.x, y = to.y });
            // His figure on this client must reach the goal to within 0.01.
            Client.Until(() => (him.Pos - to).magnitude < 0.01f, 10, "his walk there");
            // A reload of the zone already held. On arrival the other player must be listed where
            // he stopped.
            ToZone(Town);
            Client.Until(() => ActorOf(other.Uid) != null && (ActorOf(other.Uid).Pos - to).magnitude < 0.01f, 10, "him where he stopped");
        }
        finally { ToZone(Town); }
    }

    [Fact]
    public void A_tap_or_hold_whose_ray_meets_no_ground_sends_no_walk_and_the_player_stays()
    {
        Client.InZone();
        using var other = new ChatTests.Other();
        try
        {
            SeenBy(other);
            // The position is saved before the touches, to compare after them.
            Vector3 at = PLAYER.CurrentActor.transform.position;
            // At the top of the screen the touch's ray ends before the ground: its point is the mark 999,999,999.
            Client.Tap("640 715");
            Client.Hold("640 715", 1);
            // 30 frames give any walk time to start before the checks.
            Client.Frames(30);
            Assert.Equal(at, PLAYER.CurrentActor.transform.position);
            // The second connection received no move for the player.
            Assert.Empty(other.Took<Message.Server.Game.Protocol.ZC.PKS_ZC_FieldObject_MOVE>());
        }
        finally { ToZone(Town); }
    }
}
