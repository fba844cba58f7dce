/*
 * Switching the skin from Blue to Dark and pressing OK must raise a restart prompt and store Dark;
 * a second run, with Dark already stored, must finish on OK without one.
 */
using System.Windows.Forms;
using Xunit;

public class AskForRestartTests
{
    [Fact]
    public void ChangedSkinAsksForRestartUnchangedDoesNot()
    {
        string path = Ui.Settings("Host.Skins=Blue;Dark", "UISettings.Skin=Blue");
        Ui.Sheet(sheet => { Ui.Ctl<ComboBox>(Ui.Page(sheet, "UI settings"), 3030).SelectedIndex = 1; Ui.Ok(sheet); },
            dlg =>
            {
                Assert.Equal("Later", Ui.Ctl(dlg, 2).Text);
                Assert.Contains("restart", Ui.Ctl(dlg, 1101).Text);
                Ui.Ok(dlg);
            });
        Assert.Equal("Dark", Ui.Setting(path, "UISettings.Skin"));
        // Only one step, so a restart prompt here would stay open until the 30-second watchdog
        // fails the run.
        Ui.Sheet(sheet => Ui.Ok(sheet));
    }
}
