/*
 * Checks that the Storages && Output page shows the loaded output folder and that OK saves the
 * path typed over it.
 */
using Xunit;

public class StoragesPageTests
{
    [Fact]
    public void ShowsOutputFolderAndOkWritesTheTypedOne()
    {
        string path = Ui.Settings("Options.OutputDir=/media/rec");
        Ui.Sheet(s =>
        {
            var edit = Ui.Ctl(Ui.Page(s, "Storages && Output"), 3205);
            Assert.Equal("/media/rec", edit.Text);
            edit.Text = "/srv/music";
            Ui.Ok(s);
        });
        Assert.Equal("/srv/music", Ui.Setting(path, "Options.OutputDir"));
    }
}
