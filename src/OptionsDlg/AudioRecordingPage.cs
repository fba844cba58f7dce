/*
 * Builds the audio recording page and the two modal dialogs it opens. The page keeps a slider at
 * +200 whose positions 0 to 6 stand for the host's HSD predefined speed; load and save convert
 * between the two, and a label at +328 names the current step. The recording speed dialog is
 * filled from Host.Hsd settings and, on OK, writes the devices in use, static scheduling and
 * acceleration back to them. The detection dialog starts detection with two notification objects
 * at +168 and +172; after it closes, the page sends 1229 to its own window.
 */
using System.Globalization;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    internal static COptionsPage* CAudioRecordingPage_new()
    {
        // The sixth and seventh slot entries are the load and save handlers that the sheet calls
        // as slots 5 and 6; the two zeros leave slots 3 and 4 empty.
        var e = (COptionsPage*)operator_new(1024);
        COptionsPage_ctor(e, 107, "Audio recording|S3134|T3139|C3147|B3157 Capture audio settings...|B3140 Recording speed...|B3141 HSD detection...", "CAudioRecordingPage",
            (nint)(delegate*<CAudioRecordingPage*, AFX_MSGMAP*>)&AudioRecordingPage_GetMessageMap, (nint)(delegate*<CAudioRecordingPage*, CDataExchange*, void>)&AudioRecordingPage_DoDataExchange,
            (nint)(delegate*<CAudioRecordingPage*, int>)&AudioRecordingPage_OnInitDialog, 0, 0,
            (nint)(delegate*<CAudioRecordingPage*, CConfigData*, void>)&AudioRecordingPage_SetConfigData,
            (nint)(delegate*<CAudioRecordingPage*, CConfigData*, void>)&AudioRecordingPage_GetConfigData);
        *(int*)((int)e + 184) = (int)GCHandle.ToIntPtr(GCHandle.Alloc(TormeraHost.Interfaces));
        return e;
    }

    /// <summary>
    /// Chains to COptionsPage's map so the base entries still apply, and routes 1229 to
    /// OnHsdDetectionDone.
    /// </summary>
    internal static AFX_MSGMAP* AudioRecordingPage_GetThisMessageMap() => AfxMessageMap("CAudioRecordingPage", COptionsPage_GetThisMessageMap(),
        ON_WM_HSCROLL((nint)(delegate*<CAudioRecordingPage*, void>)&AudioRecordingPage_OnHScroll),
        ON_BN_CLICKED(3157, (nint)(delegate*<CAudioRecordingPage*, void>)&AudioRecordingPage_OnCaptureAudioSettings),
        ON_BN_CLICKED(3140, (nint)(delegate*<CAudioRecordingPage*, void>)&AudioRecordingPage_OnRecordingSpeed),
        ON_BN_CLICKED(3141, (nint)(delegate*<CAudioRecordingPage*, void>)&AudioRecordingPage_OnHsdDetection),
        ON_MESSAGE(1229, (nint)(delegate*<CAudioRecordingPage*, uint, int, int>)&AudioRecordingPage_OnHsdDetectionDone));

    static int AudioRecordingPage_OnInitDialog(CAudioRecordingPage* e)
    {
        CPropertyPage_OnInitDialog((CDialog*)e);
        // Seven positions, 0 to 6, one for each name that UpdateControls indexes.
        CSliderCtrl_SetRange((CWnd*)((int)e + 200), 0, 6);
        return 1;
    }

    static void AudioRecordingPage_SetConfigData(CAudioRecordingPage* e, CConfigData* c)
    {
        // The stored speed is turned into a slider position before SetPos, and the label is then
        // refreshed to match.
        CSliderCtrl_SetPos((CWnd*)((int)e + 200), AudioRecordingPage_SpeedToSliderPos(e, CConfigData_GetHsdPredefinedSpeed(c)));
        AudioRecordingPage_UpdateControls(e);
    }

    static void AudioRecordingPage_GetConfigData(CAudioRecordingPage* e, CConfigData* c) => CConfigData_SetHsdPredefinedSpeed(c, AudioRecordingPage_SliderPosToSpeed(e, CSliderCtrl_GetPos((CWnd*)((int)e + 200))));

    /// <summary>
    /// The name is picked by the speed that the slider position maps to, not by the position
    /// itself, so that speed must lie in 0..6. For example, speed 3 shows "Recording speed:
    /// Normal".
    /// </summary>
    static void AudioRecordingPage_UpdateControls(CAudioRecordingPage* e) =>
        CWnd_SetWindowTextW((CWnd*)((int)e + 328), "Recording speed: " + "Slowest|Slow|Almost slow|Normal|Almost fast|Fast|Fastest".Split('|')[(int)AudioRecordingPage_SliderPosToSpeed(e, CSliderCtrl_GetPos((CWnd*)((int)e + 200)))]);

    static void AudioRecordingPage_OnRecordingSpeed(CAudioRecordingPage* e)
    {
        // The dialog's data sits at fixed offsets: doubles at +424 and +432 and ints from +440,
        // which OnInitDialog reads, plus edits at +168 and +296.
        var dlg = (CDRMRecordingSpeed*)operator_new(464);
        CDRMRecordingSpeed_ctor(dlg);
        // Every value is a Host.Hsd-prefixed setting parsed as an invariant double. The int
        // arguments are truncating casts, and StaticScheduling counts as true when it is nonzero.
        DRMRecordingSpeed_SetHsdData(dlg, HostHsd("MaxAccelerationWithWmp"), HostHsd("MaxAccelerationWithItunes"), (int)HostHsd("RecommendedAcceleration"), (int)HostHsd("NoOfDevices"),
            (int)HostHsd("RecommendedNoOfDevices"), (int)HostHsd("NoOfDevicesInUse"), HostHsd("StaticScheduling") != 0, (int)HostHsd("Acceleration"));
        // Settings change only when the dialog returns 1 (OK), and only devices in use, static
        // scheduling and acceleration are written back; Cancel leaves them as they were.
        if (CDialog_DoModal((CWnd*)dlg) == 1)
        {
            int n, inUse, accel; bool st;
            DRMRecordingSpeed_GetHsdData(dlg, &n, &inUse, &st, &accel);
            TormeraSettings.Set("Host.HsdNoOfDevicesInUse", inUse); TormeraSettings.Set("Host.HsdStaticScheduling", st); TormeraSettings.Set("Host.HsdAcceleration", accel);
        }
        operator_delete(dlg);
    }

    /// <summary>
    /// A missing or unparsable value gives 0, since TryParse sets d to 0 on failure. For example,
    /// key "NoOfDevices" reads the setting Host.HsdNoOfDevices.
    /// </summary>
    static double HostHsd(string key) { double.TryParse(TormeraSettings.Get("Host.Hsd" + key), NumberStyles.Float, CultureInfo.InvariantCulture, out double d); return d; }

    // 1229: the detection is over
    static void AudioRecordingPage_OnHsdDetection(CAudioRecordingPage* e)
    {
        var dlg = (CHsdDetectionDlg*)operator_new(320);
        CHsdDetectionDlg_ctor(dlg);
        CDialog_DoModal((CWnd*)dlg);
        operator_delete(dlg);
        // Sent only after the modal loop has returned, so the page handles 1229 synchronously once
        // the detection dialog is gone; the target is the window handle stored at +32.
        SendMessageW(*(int*)((int)e + 32), 1229, 0, 0);
    }

    static void CDRMRecordingSpeed_ctor(CDRMRecordingSpeed* e)
    {
        // Template 113 lists the dialog's controls; the last vtable entry makes OnOK the override
        // that reads the two edits back.
        Templates[113] = "Recording speed|S3174|E3173|C3172 Static scheduling|S3175|E3176|B1 OK|B2 Cancel";
        CDialog_ctor((CWnd*)e, 113);
        *(int*)e = AfxVtable("CDRMRecordingSpeed", (nint)(delegate*<CDRMRecordingSpeed*, AFX_MSGMAP*>)&DRMRecordingSpeed_GetMessageMap,
            (nint)(delegate*<CDRMRecordingSpeed*, CDataExchange*, void>)&DRMRecordingSpeed_DoDataExchange,
            (nint)(delegate*<CDRMRecordingSpeed*, int>)&DRMRecordingSpeed_OnInitDialog, (nint)(delegate*<CDRMRecordingSpeed*, void>)&DRMRecordingSpeed_OnOK);
    }

    static AFX_MSGMAP* DRMRecordingSpeed_GetThisMessageMap() => AfxMessageMap("CDRMRecordingSpeed", null);

    static int DRMRecordingSpeed_OnInitDialog(CDRMRecordingSpeed* e)
    {
        CPropertyPage_OnInitDialog((CDialog*)e);
        // The two labels are filled with the stored limits, and the two edits start at the stored
        // devices-in-use and acceleration values; OnOK reads the same two edits back.
        int* d = (int*)((int)e + 440);
        CWnd_SetWindowTextW(CWnd_GetDlgItem((CWnd*)e, 3174), $"Devices in use (of {d[1]}, recommended {d[2]}):");
        CWnd_SetWindowTextW((CWnd*)((int)e + 168), d[3].ToString());
        CWnd_SetWindowTextW(CWnd_GetDlgItem((CWnd*)e, 3175), $"Acceleration (recommended {d[0]}; at most {*(double*)((int)e + 424)} with WMP, {*(double*)((int)e + 432)} with iTunes):");
        CWnd_SetWindowTextW((CWnd*)((int)e + 296), d[5].ToString());
        return 1;
    }

    static void DRMRecordingSpeed_OnOK(CDRMRecordingSpeed* e)
    {
        var s = (ATL.CString*)operator_new(4);
        // One loop serves both edits, 128 bytes apart: i = 0 reads the edit at +168 into the int
        // at +452, and i = 1 reads the edit at +296 into +460. _wtoi yields 0 for text that is not
        // a number.
        for (int i = 0; i < 2; i++) { CWnd_GetWindowTextW((CWnd*)((int)e + 168 + 128 * i), s); *(int*)((int)e + 452 + 8 * i) = _wtoi(ATL_CString_GetString(s)); }
        ATL_CString_dtor(s); operator_delete(s);
        // The base OnOK runs after the fields are written, so GetHsdData sees the new values once
        // DoModal returns 1.
        CDialog_OnOK((CWnd*)e);
    }

    static void CHsdDetectionDlg_ctor(CHsdDetectionDlg* e)
    {
        Templates[114] = "HSD detection|S-1 Detecting HSD devices...|P1227|B2 Close";
        CDialog_ctor((CWnd*)e, 114);
        *(int*)e = AfxVtable("CHsdDetectionDlg", (nint)(delegate*<CHsdDetectionDlg*, AFX_MSGMAP*>)&HsdDetectionDlg_GetMessageMap,
            (nint)(delegate*<CHsdDetectionDlg*, CDataExchange*, void>)&HsdDetectionDlg_DoDataExchange, (nint)(delegate*<CHsdDetectionDlg*, int>)&HsdDetectionDlg_OnInitDialog);
        *(int*)((int)e + 168) = AfxVtable("CHsdDetectionDlg start", (nint)(delegate*<CHsdDetectionDlg*, void>)&HsdDetectionDlg_SendStartNotification);
        *(int*)((int)e + 172) = AfxVtable("CHsdDetectionDlg end", (nint)(delegate*<CHsdDetectionDlg*, void>)&HsdDetectionDlg_SendEndNotification);
    }

    static AFX_MSGMAP* HsdDetectionDlg_GetThisMessageMap() => AfxMessageMap("CHsdDetectionDlg", null,
        ON_WM_TIMER((nint)(delegate*<CHsdDetectionDlg*, uint, void>)&HsdDetectionDlg_OnTimer),
        ON_MESSAGE(1224, (nint)(delegate*<CHsdDetectionDlg*, uint, int, int>)&HsdDetectionDlg_OnCustomMessage),
        ON_MESSAGE(1228, (nint)(delegate*<CHsdDetectionDlg*, uint, int, int>)&HsdDetectionDlg_OnCustomMessage));

    static int HsdDetectionDlg_OnInitDialog(CHsdDetectionDlg* e)
    {
        CPropertyPage_OnInitDialog((CDialog*)e);
        // Timer id 6 fires every 100 ms while the dialog is open.
        CWnd_SetTimer((CWnd*)e, 6, 100);
        // Detection is given the addresses of the two notification objects at +168 and +172, not
        // the dialog itself.
        HsdDetector.Detect((void*)((int)e + 168), (void*)((int)e + 172));
        return 1;
    }
}
