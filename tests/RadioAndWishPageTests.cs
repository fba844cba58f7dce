/*
 * With radio off, the Radio && Wishes page hides 3296; clicking 3303 clears
 * ClipIdFilter.AudioResults in the file at once and swaps 3327 for 3329, and 3326 leads to
 * DownloadOneResultPerPlugin=1 on OK.
 */
using System.Windows.Forms;
using Xunit;

public class RadioAndWishPageTests
{
    [Fact]
    public void HidesRadioClearsSearchWishAndSavesSuccessorResult()
    {
        string path = Ui.Settings("TormeraInfo.HasRadio=0", "ClipIdFilter.AudioResults=2", "PostProcessingConfig.DownloadOneResultPerPlugin=0");
        Ui.Sheet(sheet =>
        {
            var page = Ui.Page(sheet, "Radio && Wishes");
            Assert.False(Ui.Ctl(page, 3296).Visible);
            Assert.True(Ui.Ctl(page, 3327).Visible && !Ui.Ctl(page, 3329).Visible);
            Ui.Click(page, 3303);
            // The value is read while the sheet is open, so the click itself writes the file.
            Assert.Equal("0", Ui.Setting(path, "ClipIdFilter.AudioResults"));
            Assert.True(!Ui.Ctl(page, 3327).Visible && Ui.Ctl(page, 3329).Visible);
            Ui.Click(page, 3326);
            Ui.Ok(sheet);
        });
        Assert.Equal("1", Ui.Setting(path, "PostProcessingConfig.DownloadOneResultPerPlugin"));
    }
}
