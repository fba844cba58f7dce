/*
 * Opens the Video capture page under different performance-issue and profile settings and checks
 * when its hints show and which profile controls are usable; each run cancels the sheet.
 */
using System.Windows.Forms;
using Xunit;

public class DRMPageTests
{
    const string Issue = "MainWndStatus.CaptureSession_PerformanceIssue=";

    /// <summary>
    /// Loads the given settings, opens the sheet, runs the step on the Video capture tab and
    /// cancels.
    /// </summary>
    static void Page(string[] settings, System.Action<TabPage> step) { Ui.Settings(settings); Ui.Sheet(s => { step(Ui.Page(s, "Video capture")); Ui.Cancel(s); }); }

    [Fact]
    public void ProfileHintRadiosAndChangeProfile()
    {
        string[] profiles = { "EncodingProfilesConfig.ProfileRecomendedForVideoCapture=Fast", "EncodingProfilesDataModel.VideoSelectedProfile=HQ" };
        Page(new[] { Issue + "1", "MainWndStatus.IsChangeProfilesEnabled=0", profiles[0], profiles[1] }, p =>
        {
            Assert.True(Ui.Ctl(p, 3435).Visible);
            Assert.False(Ui.Ctl(p, 3297).Enabled);
            Assert.False(Ui.Ctl(p, 3158).Enabled);
            // Clicking 3334 enables 3158, and clicking 3333 disables it again.
            Ui.Click(p, 3334);
            Assert.True(Ui.Ctl(p, 3158).Enabled);
            Ui.Click(p, 3333);
            Assert.False(Ui.Ctl(p, 3158).Enabled);
        });
        Page(new[] { Issue + "0", profiles[0], profiles[1] }, p =>
        {
            Assert.False(Ui.Ctl(p, 3435).Visible);
            // Ui.Click fails on a disabled control, so this checks that 3297 is usable when
            // profile changes aren't turned off.
            Ui.Click(p, 3297);
        });
    }

    // hint shown (1) per position chosen, from the last to the first
    [Theory]
    [InlineData(0, 1, "0001")]
    [InlineData(2, 1, "1101")]
    [InlineData(2, 0, "0000")]
    public void PlayPositionHintFollowsChosenPosition(int limit, int issue, string shown)
    {
        Page(new[] { Issue + issue, "Host.VideoPlayPositions=A;B;C;D", "Host.VideoPlayPositionLimit=" + limit }, p =>
        {
            for (int i = 3; i >= 0; i--)
            {
                Ui.Ctl<ComboBox>(p, 3160).SelectedIndex = i;
                // For limit 2 with an issue, the string 1101 means that choosing D, C or A shows
                // 3436 and choosing B hides it.
                Assert.Equal(shown[3 - i] == '1', Ui.Ctl(p, 3436).Visible);
            }
        });
    }
}
