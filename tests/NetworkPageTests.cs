/*
 * Checks that the use-proxy box on the Network page switches between 3030 and 3210, and that the
 * proxy dialog stores host and port as host:port, which a second run reads back.
 */
using System.Windows.Forms;
using Xunit;

public class NetworkPageTests
{
    static bool On(Control w, int id) => Ui.Ctl(w, id).Enabled;

    [Fact]
    public void UseProxyTogglesButtonsAndProxyDialogStoresHostAndPort()
    {
        string path = Ui.Settings();
        Ui.Sheet(s =>
        {
            var p = Ui.Page(s, "Network");
            Assert.False(On(p, 3030)); Assert.True(On(p, 3210));
            Ui.Click(p, 3209); Assert.True(On(p, 3030)); Assert.False(On(p, 3210));
            Ui.Click(p, 3209); Assert.False(On(p, 3030)); Assert.True(On(p, 3210));
            // The box is left checked so that 3030 can be clicked to open the dialog.
            Ui.Click(p, 3209); Ui.Click(p, 3030);
        }, d =>
        {
            Assert.False(On(d, 3063)); Assert.False(On(d, 3064));
            Ui.Click(d, 3061); Assert.True(On(d, 3063)); Assert.True(On(d, 3064));
            // Choosing 3060 disables the host field again, and 3061 re-enables it.
            Ui.Click(d, 3060); Assert.False(On(d, 3063));
            Ui.Click(d, 3061);
            Ui.Ctl(d, 3063).Text = "proxy.local"; Ui.Ctl(d, 3064).Text = "8080";
            Ui.Ok(d);
        }, Ui.Ok);
        Assert.Equal("proxy.local:8080", Ui.Setting(path, "Options.HttpProxy"));
        Ui.Sheet(s => Ui.Click(Ui.Page(s, "Network"), 3030), d =>
        {
            Assert.True(Ui.Ctl<RadioButton>(d, 3061).Checked);
            Assert.Equal("proxy.local", Ui.Ctl(d, 3063).Text); Assert.Equal("8080", Ui.Ctl(d, 3064).Text);
            // The port text 80ab1 comes back saved as 80.
            Ui.Ctl(d, 3064).Text = "80ab1";
            Ui.Ok(d);
        }, Ui.Ok);
        Assert.Equal("proxy.local:80", Ui.Setting(path, "Options.HttpProxy"));
    }
}
