/*
 * Opens the sheet with all its pages, flips WriteLogs on the General page, and checks that OK
 * writes the change while keeping the other keys, and that Cancel leaves the file unchanged line
 * for line.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class SheetTests
{
    [Fact]
    public void StartOpensAllPagesLoadsSettingsAndOkWritesThem()
    {
        string path = Ui.Settings("Options.WriteLogs=1", "Options.OutputDir=/media/rec");
        string[] titles = null;
        Ui.Sheet(sheet =>
        {
            // The titles are taken inside the step because the sheet is closed once Ui.Sheet
            // returns.
            titles = sheet.Controls.OfType<TabControl>().Single().TabPages.Cast<TabPage>().Select(t => t.Text).ToArray();
            Assert.True(Ui.Ctl<CheckBox>(Ui.Page(sheet, "General"), 3022).Checked);
            Ui.Click(Ui.Page(sheet, "General"), 3022);
            Ui.Ok(sheet);
        });
        Assert.Equal(9, titles.Length);
        Assert.Equal("0", Ui.Setting(path, "Options.WriteLogs"));
        Assert.Equal("/media/rec", Ui.Setting(path, "Options.OutputDir"));
        // OK writes both plugin keys even though the input file never set them.
        Assert.Equal("Lyrics", Ui.Setting(path, "Host.PostProcessingPluginsToUse"));
        Assert.Equal("Finder", Ui.Setting(path, "Host.SearchPluginsToUse"));
    }

    [Fact]
    public void CancelWritesNothing()
    {
        string path = Ui.Settings("Options.WriteLogs=1");
        var before = File.ReadAllLines(path);
        Ui.Sheet(sheet => { Ui.Click(Ui.Page(sheet, "General"), 3022); Ui.Cancel(sheet); });
        Assert.Equal(before, File.ReadAllLines(path));
    }
}
