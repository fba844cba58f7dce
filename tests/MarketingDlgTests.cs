/*
 * Opens the marketing dialog from the General page, toggles its options, starts and stops the
 * notifier, and checks the settings it writes and that the General page's button 3036 is hidden
 * afterwards.
 */
using System.Windows.Forms;
using Xunit;

public class MarketingDlgTests
{
    [Fact]
    public void OpensFromGeneralShowsOptionsSavesClicksStartsStopsAndTogglesAutoStart()
    {
        string path = Ui.Settings("CommonConfig.MarketingTormeraFooter=1");
        Ui.Sheet(sheet => Ui.Click(Ui.Page(sheet, "General"), 3024), dlg =>
        {
            Assert.True(Ui.Ctl<CheckBox>(dlg, 3322).Checked && Ui.Ctl<CheckBox>(dlg, 3380).Checked);
            Assert.False(Ui.Ctl<CheckBox>(dlg, 3320).Checked || Ui.Ctl<CheckBox>(dlg, 3319).Checked || Ui.Ctl(dlg, 3299).Visible);
            Ui.Click(dlg, 3320);
            Ui.Click(dlg, 3297);
            Assert.True(Ui.Ctl(dlg, 3299).Visible && !Ui.Ctl(dlg, 3297).Visible && TormeraHost.Kernel.isTormeraNotifierRunning());
            Ui.Click(dlg, 3299);
            Assert.True(Ui.Ctl(dlg, 3297).Visible && !TormeraHost.Kernel.isTormeraNotifierRunning());
            // AutoStart is read from the file while the dialog is still open, so clicking 3319
            // writes it at once.
            Ui.Click(dlg, 3319);
            Assert.Equal("1", Ui.Setting(path, "TormeraNotifier.AutoStart"));
            Ui.Click(dlg, 3380);
            Ui.Ok(dlg);
        }, sheet =>
        {
            Assert.False(Ui.Ctl(Ui.Page(sheet, "General"), 3036).Visible);
            Ui.Cancel(sheet);
        });
        // The sheet was cancelled, so this key comes from the dialog's own OK.
        Assert.Equal("1", Ui.Setting(path, "CommonConfig.MarketingTormeraNotifier"));
    }
}
