/*
 * Exercises the Convert and Process page, covering the normalize spin, the fade boxes and their
 * user-defined switch, and the borders dialog, then checks the saved keys; a second test calls the
 * private fading save routine on hand-built data to see which fade keys it writes.
 */
using System.Reflection;
using System.Windows.Forms;
using Xunit;

public unsafe class ConvertAndProcessPageTests
{
    [Fact]
    public void UserDefinedTogglesBordersAndDialogValuesAreSaved()
    {
        string path = Ui.Settings("PostProcessingConfig.FadeOut=1", "PostProcessingConfig.CompleteBordersEnd=1", "PostProcessingConfig.CompleteBordersEndValue=3000",
            "PostProcessingConfig.Normalize=1", "PostProcessingConfig.NormalizeDb=-6");
        Ui.Sheet(sheet =>
        {
            var p = Ui.Page(sheet, "Convert && Process");
            // the spin's arrows as a click scrolls them: down takes one away, up adds one
            foreach (var arrow in new[] { "SmallIncrement", "SmallIncrement", "SmallDecrement" })
                typeof(ScrollBar).GetMethod(arrow, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Ui.Ctl(p, 3077), null);
            // Loaded at -6, the three arrow steps go -6, -7, -8, -7.
            Assert.Equal("-7", Ui.Ctl(p, 3076).Text);
            // FadeOut=1 is loaded into 3214, while 3213 stays clear with no Fade key given.
            Assert.True(Ui.Ctl<CheckBox>(p, 3214).Checked && !Ui.Ctl<CheckBox>(p, 3213).Checked);
            Assert.True(Ui.Ctl(p, 3213).Enabled && Ui.Ctl(p, 3214).Enabled && !Ui.Ctl(p, 3042).Enabled);
            // Clicking 3216 greys out both fade boxes; the run later expects FadeUserDefined=1 in
            // the file.
            Ui.Click(p, 3216);
            Assert.True(!Ui.Ctl(p, 3213).Enabled && !Ui.Ctl(p, 3214).Enabled);
            // Ui.Click asserts the control is enabled, so this also checks that 3042, disabled at
            // first, became usable after 3216.
            Ui.Click(p, 3042);
        }, dlg =>
        {
            Assert.True(Ui.Ctl<CheckBox>(dlg, 3056).Checked && !Ui.Ctl<CheckBox>(dlg, 3055).Checked);
            Assert.Equal("3000", Ui.Ctl(dlg, 3226).Text);
            // Only the begin value is edited; the end value must still be saved as the loaded
            // 3000.
            Ui.Ctl(dlg, 3225).Text = "1500";
            Ui.Ok(dlg);
        }, sheet => Ui.Ok(sheet));
        Assert.Equal("1500", Ui.Setting(path, "PostProcessingConfig.CompleteBordersBeginValue"));
        Assert.Equal("3000", Ui.Setting(path, "PostProcessingConfig.CompleteBordersEndValue"));
        Assert.Equal("1", Ui.Setting(path, "PostProcessingConfig.FadeUserDefined"));
        Assert.Equal("-7", Ui.Setting(path, "PostProcessingConfig.NormalizeDb"));
    }

    [Fact]
    public void SaveToConfigWritesFadeAndFadeOutOnlyWhenChanged()
    {
        // Takes a raw function pointer to the private static save routine, which receives the
        // loaded and the edited fading data.
        var save = (delegate*<CFadingData*, CFadingData*, void>)typeof(Module1).GetMethod("FadingData_SaveToConfig", BindingFlags.NonPublic | BindingFlags.Static).MethodHandle.GetFunctionPointer();
        // fade, fade out as loaded -> as edited; expected Fade, FadeOut keys (null: not written)
        foreach (var (was, now, fade, fadeOut) in new[] { ((0, 1), (1, 1), "1", null), ((1, 0), (1, 1), null, "1"), ((1, 1), (0, 0), "0", "0"), ((0, 0), (0, 0), null, null) })
        {
            // A fresh empty file for each case, so a key the routine skips reads back as null.
            string path = Ui.Settings();
            // Offsets 4 and 5 hold fade and fade out in both blocks; the edited block also gets
            // bytes 6 and 20 and the int at 40, which come back as the three keys checked in every
            // case.
            byte* a = (byte*)Afx.operator_new(44), b = (byte*)Afx.operator_new(44);
            (a[4], a[5], b[4], b[5], b[6], b[20]) = ((byte)was.Item1, (byte)was.Item2, (byte)now.Item1, (byte)now.Item2, 1, 1);
            *(int*)(b + 40) = 700;
            save((CFadingData*)a, (CFadingData*)b);
            // In the first case fade goes from 0 to 1 while fade out stays 1, so Fade=1 is written
            // and FadeOut is absent.
            Assert.Equal(fade, Ui.Setting(path, "PostProcessingConfig.Fade"));
            Assert.Equal(fadeOut, Ui.Setting(path, "PostProcessingConfig.FadeOut"));
            Assert.Equal("1", Ui.Setting(path, "PostProcessingConfig.FadeUserDefined"));
            Assert.Equal("1", Ui.Setting(path, "PostProcessingConfig.IncompleteBordersBegin"));
            Assert.Equal("700", Ui.Setting(path, "PostProcessingConfig.PositionChangedEndValue"));
        }
    }
}
