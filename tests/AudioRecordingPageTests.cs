/*
 * Drives the Audio recording page and its recording-speed dialog, then checks what OK writes to
 * the settings file; a second test checks the page's mapping between speed values and slider
 * positions.
 */
using System.Windows.Forms;
using Xunit;
using S = CDigitalCaptureConfig.HsdPredefinedSpeed;

public unsafe class AudioRecordingPageTests
{
    [Fact]
    public void ShowsAndSavesSpeedAndRecordingSpeedDialogEditsHsdData()
    {
        string path = Ui.Settings("Options.HsdPredefinedSpeed=5", "Host.HsdNoOfDevices=4", "Host.HsdRecommendedNoOfDevices=2",
            "Host.HsdNoOfDevicesInUse=3", "Host.HsdStaticScheduling=1", "Host.HsdAcceleration=6", "Host.HsdMaxAccelerationWithWmp=2.5");
        Ui.Sheet(sheet =>
        {
            var page = Ui.Page(sheet, "Audio recording");
            Assert.Equal(5, Ui.Ctl<TrackBar>(page, 3139).Value);
            Assert.Equal("Recording speed: Fast", Ui.Ctl(page, 3134).Text);
            // Moving the slider from 5 to 1 is expected back as Options.HsdPredefinedSpeed=1 after
            // the sheet's OK.
            Ui.Ctl<TrackBar>(page, 3139).Value = 1;
            Ui.Click(page, 3140);
        }, dlg =>
        {
            Assert.Contains("of 4, recommended 2", Ui.Ctl(dlg, 3174).Text);
            Assert.Contains("2.5 with WMP", Ui.Ctl(dlg, 3175).Text);
            Assert.Equal("3", Ui.Ctl(dlg, 3173).Text);
            Assert.Equal("6", Ui.Ctl(dlg, 3176).Text);
            Ui.Ctl(dlg, 3173).Text = "2";
            Ui.Ctl(dlg, 3176).Text = "4";
            // Clicking 3172 is what changes Host.HsdStaticScheduling from the loaded 1 to the
            // saved 0.
            Ui.Click(dlg, 3172);
            Ui.Ok(dlg);
        }, Ui.Ok);
        Assert.Equal("1", Ui.Setting(path, "Options.HsdPredefinedSpeed"));
        Assert.Equal("2", Ui.Setting(path, "Host.HsdNoOfDevicesInUse"));
        Assert.Equal("0", Ui.Setting(path, "Host.HsdStaticScheduling"));
        Assert.Equal("4", Ui.Setting(path, "Host.HsdAcceleration"));
    }

    [Fact]
    public void SpeedMapsToSliderPositionsAndBack()
    {
        for (int pos = 0; pos <= 6; pos++)
        {
            // Positions and speed values 0 to 6 map to each other one to one in both directions.
            Assert.Equal(pos, Module1.AudioRecordingPage_SpeedToSliderPos(null, (S)pos));
            Assert.Equal((S)pos, Module1.AudioRecordingPage_SliderPosToSpeed(null, pos));
        }
        // Out-of-range input falls back: speed 9 gives position 3, and positions 7 and -1 give the
        // Normal speed.
        Assert.Equal(3, Module1.AudioRecordingPage_SpeedToSliderPos(null, (S)9));
        Assert.Equal(S.e_HsdPredefinedSpeed_Normal, Module1.AudioRecordingPage_SliderPosToSpeed(null, 7));
        Assert.Equal(S.e_HsdPredefinedSpeed_Normal, Module1.AudioRecordingPage_SliderPosToSpeed(null, -1));
    }
}
