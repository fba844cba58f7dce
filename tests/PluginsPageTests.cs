/*
 * Checks the Plugins page's check-all, invert and clear buttons on the post-processing and search
 * lists, the info dialog for a chosen plugin, and the keys OK writes; a second test checks that OK
 * with nothing checked only warns.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public class PluginsPageTests
{
    /// <summary>
    /// Each entry is name:id:flags; with P a plugin appears in the post-processing list 3159 and
    /// with S in the search list 3160, so Covers is in both.
    /// </summary>
    const string Plugins = "Host.Plugins=Lyrics:11:P;Covers:12:PS;Finder:13:S";

    [Fact]
    public void InvertAllSelectionPluginInfoAndOkSaveChecks()
    {
        string path = Ui.Settings(Plugins, "Host.PostProcessingPluginsToUse=Lyrics", "Host.Plugin12.Version=1.2");
        Ui.Sheet(sheet =>
        {
            var p = Ui.Page(sheet, "Plugins");
            CheckedListBox post = Ui.Ctl<CheckedListBox>(p, 3159), search = Ui.Ctl<CheckedListBox>(p, 3160);
            // Inverting a list where only Lyrics is checked leaves only Covers, index 1, checked.
            Ui.Click(p, 3161);
            Assert.Equal(new[] { 1 }, post.CheckedIndices.Cast<int>());
            Ui.Click(p, 3163);
            Assert.Equal(2, post.CheckedItems.Count);
            Ui.Click(p, 3166);
            Assert.Equal(2, search.CheckedItems.Count);
            Ui.Click(p, 3165);
            Assert.Empty(search.CheckedItems);
            Assert.False(Ui.Ctl(p, 3164).Enabled);
            search.SetItemChecked(1, true);
            search.SelectedIndex = 1;
            Assert.True(Ui.Ctl(p, 3164).Enabled && Ui.Ctl(p, 3167).Enabled && !Ui.Ctl(p, 3162).Enabled);
            // Item 1 is Covers, id 12, so the info dialog reads Host.Plugin12.Version.
            Ui.Ctl<ListView>(p, 3332).Items[1].Selected = true;
            Ui.Click(p, 3276);
        }, info =>
        {
            Assert.Equal("Name: Covers", Ui.Ctl(info, 1023).Text);
            Assert.Equal("Version: 1.2", Ui.Ctl(info, 1024).Text);
            Ui.Ok(info);
        }, Ui.Ok);
        Assert.Equal("Finder", Ui.Setting(path, "Host.SearchPluginsToUse"));
        Assert.Equal("Lyrics;Covers", Ui.Setting(path, "Host.PostProcessingPluginsToUse"));
        Assert.Equal("11;12;13", Ui.Setting(path, "Host.PluginsEnabled"));
    }

    [Fact]
    public void NothingCheckedWarnsAndKeepsTheSheetOpen()
    {
        string path = Ui.Settings(Plugins, "Host.PostProcessingPluginsToUse=", "Host.SearchPluginsToUse=", "Host.PluginsEnabled=");
        // OK is the first step; the warning box is the second, and the third step finds the sheet
        // still open.
        Ui.Sheet(Ui.Ok, box =>
        {
            // The box's text is read from its private msgbox_text field.
            Assert.Equal("Please choose at least one plugin.", box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
            box.Close();
        }, sheet =>
        {
            Assert.Equal("Options", sheet.Text);
            Ui.Cancel(sheet);
        });
        Assert.Equal("", Ui.Setting(path, "Host.SearchPluginsToUse"));
    }
}
