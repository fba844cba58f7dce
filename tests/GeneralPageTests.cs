/*
 * Loads sound devices, connections and a login user into the General page, checks what it shows
 * and enables, clicks 3021 with the test-only paid flag set, and checks that OK writes the newly
 * chosen sound device.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class GeneralPageTests
{
    [Fact]
    public void ShowsDevicesConnectionsBuyNowSignInAndOkWritesTheDevice()
    {
        string path = Ui.Settings("Host.SoundDevices=Speakers;Headphones", "Options.SoundOutputDevice=Headphones", "Options.WriteLogs=1",
            "Host.Connections=Direct:0;Proxy:1", "Login.User=ann");
        Ui.Sheet(sheet =>
        {
            var p = Ui.Page(sheet, "General");
            var devices = Ui.Ctl<ComboBox>(p, 3017);
            var list = Ui.Ctl<ListBox>(p, 3251);
            Assert.Equal(new[] { "Speakers", "Headphones" }, devices.Items.Cast<object>().Select(o => o.ToString()));
            Assert.Equal("Headphones", devices.Text);
            Assert.True(Ui.Ctl<CheckBox>(p, 3022).Checked);
            // Connections come as name:flag; choosing Proxy:1 enables 3031 and choosing Direct:0
            // disables it.
            list.SelectedIndex = 1;
            Assert.True(Ui.Ctl(p, 3031).Enabled);
            list.SelectedIndex = 0;
            Assert.False(Ui.Ctl(p, 3031).Enabled);
            Assert.True(Ui.Ctl(p, 3036).Visible && Ui.Ctl(p, 3036).Enabled);
            Assert.False(Ui.Ctl(p, 3019).Enabled);
            // Clicking 3037 enables 3019 and 3026 and disables 3037 itself.
            Ui.Click(p, 3037);
            Assert.True(Ui.Ctl(p, 3019).Enabled && Ui.Ctl(p, 3026).Enabled && !Ui.Ctl(p, 3037).Enabled);
            Assert.Equal("Not signed in", Ui.Ctl(p, 3020).Text);
            devices.SelectedIndex = 0;
            // The flag is reset in finally, so it doesn't stay set if the click or the assertion
            // throws.
            Dialog_API.DialogAPI.Instance.PaidForTest = true;
            try { Ui.Click(p, 3021); Assert.False(Ui.Ctl(p, 3036).Visible); }
            finally { Dialog_API.DialogAPI.Instance.PaidForTest = false; }
            Ui.Ok(sheet);
        });
        // Index 0, chosen earlier, is saved by name; WriteLogs keeps its loaded 1.
        Assert.Equal("Speakers", Ui.Setting(path, "Options.SoundOutputDevice"));
        Assert.Equal("1", Ui.Setting(path, "Options.WriteLogs"));
    }
}
