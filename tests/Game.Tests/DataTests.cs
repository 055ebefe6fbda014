using System.Linq;
using DataProperty;
using Xunit;

// The table rules that the jobs rest on, on the tables as the program loaded them at its start.
public class DataTests
{
    [Fact]
    public void A_missing_column_gives_minus_seven_or_empty_text_and_a_guide_without_texts_keeps_its_steps()
    {
        Client.InZone();
        Data row = DataListManager.inst.GetData("Guide", 101);
        Assert.Null(row.Get("NoSuchColumn"));
        Assert.Equal(-7, row.GetInt("NoSuchColumn"));
        Assert.Equal(-7f, row.GetFloat("NoSuchColumn"));
        Assert.Equal(string.Empty, row.GetString("NoSuchColumn"));
        Assert.Equal(-7, row.GetInt("Target"));

        // A table is named by its idspace, whatever key it is parsed under (as the welfare activities reload theirs).
        DataListManager.inst.Parse(null, "<idspace id=\"DataTestsGuide\"><row ID=\"7\" Name=\"NoText\" Target=\"Widget_Quest|Panel_Pet\" /></idspace>");
        var info = new GuideInfo(DataListManager.inst.GetData("DataTestsGuide", "NoText"));
        Assert.Equal(new[] { "Widget_Quest", "Panel_Pet" }, info.Steps.Select(s => s.Target));
        Assert.All(info.Steps, s => Assert.Equal(string.Empty, s.Text + s.Path));
        Assert.Equal(-7, info.Trigger.StartType);
    }

    [Fact]
    public void A_bar_list_column_gives_one_guide_step_an_entry_and_an_empty_entry_stays_empty()
    {
        Client.InZone();
        var info = new GuideInfo(DataListManager.inst.GetData("Guide", 102));
        Assert.Equal(new[] { "Widget_Action_new", "Panel_RoleInfo" }, info.Steps.Select(s => s.Target));
        Assert.Equal(new[] { "Sprite_Char", "tabGroup/Tab2" }, info.Steps.Select(s => s.Path));
        Assert.Equal("Open the second tab to see your skills.", info.Steps[1].Text);

        var pet = new GuideInfo(DataListManager.inst.GetData("Guide", "Pet"));
        Assert.Equal(new[] { "Sprite_Pet", "" }, pet.Steps.Select(s => s.Path));
        Assert.Equal(44, pet.Trigger.LimitReq);
    }
}
