using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Drives the program as a user would: settings file in, clicks on the shown windows, settings file out.
static class Ui
{
    public static string Settings(params string[] lines)
    {
        // Each call uses a unique file, so tests never share settings.
        string path = Path.Combine(Path.GetTempPath(), "tormera-test-" + Guid.NewGuid().ToString("N") + ".settings");
        File.WriteAllLines(path, lines);
        // The program finds its file through TORMERA_SETTINGS; Reload drops values read from an
        // earlier file.
        Environment.SetEnvironmentVariable("TORMERA_SETTINGS", path);
        TormeraSettings.Reload();
        return path;
    }

    /// <summary>
    /// The first line starting with "key=" wins; null when the key is absent, and the "=" keeps a
    /// key from matching a longer one.
    /// </summary>
    public static string Setting(string path, string key) =>
        File.ReadAllLines(path).Where(l => l.StartsWith(key + "=")).Select(l => l.Substring(key.Length + 1)).FirstOrDefault();

    // starts the program's own path; each step gets the top window once the program waits for input
    public static void Run(Action start, params Action<Form>[] steps)
    {
        // depth counts the windows held open by steps that are still running.
        int next = 0, depth = 0;
        Exception error = null;
        EventHandler idle = (s, a) =>
        {
            var forms = Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList();
            // each step that waits in a dialog it opened adds a window; a closed one first returns to its opener
            if (forms.Count != depth + 1 || next >= steps.Length) return;
            // depth rises during a step, so a dialog the step opens modally runs the next step in
            // its own message loop, one window deeper.
            try { depth++; steps[next++](forms.Last()); }
            catch (Exception e) { error = error ?? e; next = steps.Length; foreach (var f in Application.OpenForms.Cast<Form>().ToList()) f.Close(); }
            finally { depth--; }
        };
        // After 30 s without progress, every form is closed so that start returns and the run
        // fails, naming the step number.
        var watchdog = new Timer { Interval = 30000 };
        watchdog.Tick += (s, a) => { error = error ?? new TimeoutException("step " + next); next = steps.Length; foreach (var f in Application.OpenForms.Cast<Form>().ToList()) f.Close(); };
        Application.Idle += idle;
        watchdog.Start();
        try { start(); }
        finally { Application.Idle -= idle; watchdog.Dispose(); }
        // A step's exception is rethrown only after start has returned.
        if (error != null) throw new Exception("UI step failed", error);
        // Every step must have run; a window that never appeared fails here.
        Assert.Equal(steps.Length, next);
    }

    public static void Sheet(params Action<Form>[] steps) => Run(Module1.Main, steps);

    public static TabPage Page(Form sheet, string title)
    {
        var tabs = sheet.Controls.OfType<TabControl>().Single();
        // Single throws when the title is missing or duplicated; selecting the page brings it up
        // before its controls are used.
        tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(t => t.Text == title);
        return tabs.SelectedTab;
    }

    /// <summary>
    /// Depth-first search by dialog id; returns null when no control has it.
    /// </summary>
    public static Control Ctl(Control root, int id)
    {
        foreach (Control c in root.Controls)
        {
            if (Afx.DlgId(c) == id) return c;
            var found = Ctl(c, id);
            if (found != null) return found;
        }
        return null;
    }

    public static T Ctl<T>(Control root, int id) where T : Control => (T)Ctl(root, id);

    // a click as the user makes it: only on a shown, enabled control
    public static void Click(Control root, int id)
    {
        var c = Ctl(root, id);
        Assert.True(c.Enabled && c.Visible, "control " + id + " can be clicked");
        // OnClick is protected, so it is called through reflection to run the same handlers a real
        // click does.
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
    }

    /// <summary>
    /// 1 and 2 are the Win32 IDOK and IDCANCEL button ids.
    /// </summary>
    public static void Ok(Form f) => Click(f, 1);
    public static void Cancel(Form f) => Click(f, 2);
}
