using System;
using ManagedInterfaces;

internal unsafe partial class Module1
{
    internal static COptionsPage* CAudioRecordingPage_new()
    {
        var e = (COptionsPage*)operator_new(1024);
        COptionsPage_ctor(e, 107, "Audio recording|S3139|C3147|S3134|S3157", "CAudioRecordingPage",
            (nint)(delegate*<CAudioRecordingPage*, AFX_MSGMAP*>)&awf, 
            (nint)(delegate*<CAudioRecordingPage*, CDataExchange*, void>)&awl);
        return e;
    }

    internal static AFX_MSGMAP* awg() => AfxMessageMap("CAudioRecordingPage", COptionsPage_GetThisMessageMap());

    static void awu(CAudioRecordingPage* e) { }
    static AFX_MSGMAP* bcw() => AfxMessageMap("CDRMRecordingSpeed", null);
    static AFX_MSGMAP* bgp() => AfxMessageMap("CHsdDetectionDlg", null);
}
