/*
 * Checks that the UI settings page saves the chosen skin by name and the startup script by index
 * and clears its skin item data, and how its mode check boxes react to each other.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

public unsafe class UISettingsPageTests
{
    [Fact]
    public void SecondSkinAndScriptAreSavedAndSkinEntriesFreed()
    {
        string path = Ui.Settings("Host.Skins=Blue;Dark", "Host.StartupScripts=None;Radio");
        int[] data = null;
        Ui.Sheet(sheet =>
        {
            var p = Ui.Page(sheet, "UI settings");
            var skins = Ui.Ctl<ComboBox>(p, 3030);
            // 0x150 is CB_GETITEMDATA, sent through the handle held in the combo's Tag for both
            // skins before the sheet closes.
            data = Enumerable.Range(0, 2).Select(i => Afx.SendMessageW((int)skins.Tag, 0x150, (uint)i, 0)).ToArray();
            skins.SelectedIndex = 1; Ui.Ctl<ComboBox>(p, 3045).SelectedIndex = 1;
            Ui.Ok(sheet);
        }, Ui.Cancel);
        Assert.Equal("Dark", Ui.Setting(path, "UISettings.Skin"));
        Assert.Equal("1", Ui.Setting(path, "UISettings.StartupScript"));
        // After the sheet closes, the first int at each item-data address must be 0.
        Assert.All(data, d => Assert.Equal(0, *(int*)d));
    }

    [Fact]
    public void ModeButtonRules()
    {
        Ui.Settings("UISettings.Check3320=1");
        Ui.Sheet(sheet =>
        {
            var p = Ui.Page(sheet, "UI settings");
            int[] ids = { 3300, 3303, 3305, 3306, 3307, 3309, 3310, 3311, 3312 };
            string On() => string.Join(" ", ids.Where(id => Ui.Ctl<CheckBox>(p, id).Checked));
            Ui.Click(p, 3305); Assert.Equal("3305", On());       // next state: the only one on
            Ui.Click(p, 3309); Assert.Equal("3309", On());
            Ui.Click(p, 3035); Assert.Equal(9, On().Split(' ').Length); // all in one state stay so
            Ui.Click(p, 3309); Assert.Equal("3300", On());       // first active state
            Ui.Click(p, 3300); Assert.Equal("", On());           // equal state
            // None of the mode clicks touches 3320, which was loaded checked from
            // UISettings.Check3320=1.
            Assert.True(Ui.Ctl<CheckBox>(p, 3320).Checked);
            Ui.Cancel(sheet);
        });
    }
}
