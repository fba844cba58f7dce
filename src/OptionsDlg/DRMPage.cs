/*
 * Builds the video capture page, which has no load or save handler in its slot list, and the child
 * dialog that forms the page's top part. OnInitDialog fills the play position combo from host
 * settings and reads a limit. It then creates the top part inside the page and refreshes the hints
 * and the stop-recording radio state.
 */
using System;
using ManagedInterfaces;

internal unsafe partial class Module1
{
    // the top part lies in the page at +1608
    internal static COptionsPage* CDRMPage_new()
    {
        var e = (COptionsPage*)operator_new(1936);
        COptionsPage_ctor(e, 109, "Video capture|S3435 Your computer is too slow for this profile: choose the recommended one.|S3111 Capture video played on this computer.|S3195" +
            "|S3066 Record|R3321 the video window|R3322 the whole screen|S3157 Stop recording|R3333 at the end of the video|R3334 after a set time|S3158 Time set in the video settings" +
            "|S3159 Play position|X3160|S3436 Your computer is too slow for this play position.|S3161|B3437 Video settings", "CDRMPage",
            (nint)(delegate*<CDRMPage*, AFX_MSGMAP*>)&DRMPage_GetMessageMap, 
            (nint)(delegate*<CDRMPage*, CDataExchange*, void>)&DRMPage_DoDataExchange,
            (nint)(delegate*<CDRMPage*, int>)&DRMPage_OnInitDialog);
        return e;
    }

    /// <summary>
    /// Both stop-recording radios, 3333 and 3334, go to one handler that receives the command id.
    /// </summary>
    internal static AFX_MSGMAP* DRMPage_GetThisMessageMap() => AfxMessageMap("CDRMPage", COptionsPage_GetThisMessageMap(),
        ON_CBN_SELCHANGE(3160, (nint)(delegate*<CDRMPage*, void>)&DRMPage_OnPlayPositionChange),
        ON_COMMAND_RANGE(3333, 3334, (nint)(delegate*<CDRMPage*, uint, void>)&DRMPage_OnStopRecordingRadio),
        ON_BN_CLICKED(3437, (nint)(delegate*<CDRMPage*, void>)&DRMPage_OnVideoSettings));

    static AFX_MSGMAP* DRMPageTop_GetThisMessageMap() => AfxMessageMap("CDRMPage_Top", null, ON_BN_CLICKED(3297, (nint)(delegate*<CDRMPage_Top*, void>)&DRMPageTop_OnChangeProfile));

    static int DRMPage_OnInitDialog(CDRMPage* e)
    {
        CPropertyPage_OnInitDialog((CDialog*)e);
        // Falls back to "0;1;2;3;4" when the host has no list, which gives five entries.
        foreach (var s in TormeraSettings.GetList("Host.VideoPlayPositions", "0;1;2;3;4"))
            CComboBox_AddString((CWnd*)((int)e + 1128), s);
        // 0x14E is CB_SETCURSEL; index 0 selects the first entry.
        SendMessageW(*(int*)((int)e + 1128 + 32), 0x14E, 0, 0);
        *(int*)((int)e + 188) = TormeraSettings.GetInt("Host.VideoPlayPositionLimit");
        // The top part is constructed in place inside the page's own block at +1608 and created as
        // a child window of the page.
        var top = (CDRMPage_Top*)((int)e + 1608);
        CDRMPage_Top_ctor(top, e);
        CDialog_Create((CWnd*)top, (CWnd*)e);
        DRMPage_UpdateProfileHint(e);
        DRMPage_UpdatePlayPositionHint(e);
        // The stored radio index at +1120 is turned into its command id, 0 into 3333 and 1 into
        // 3334, and run through the click handler as if that radio had been clicked.
        DRMPage_OnStopRecordingRadio(e, 3333u + (uint)*(int*)((int)e + 1120));
        return 1;
    }

    /// <summary>
    /// Keeps the owning page's pointer at +312.
    /// </summary>
    static void CDRMPage_Top_ctor(CDRMPage_Top* e, CDRMPage* page)
    {
        Templates[117] = "Video capture top part|S3093 Video capture profile|B3297 Change profile";
        CDialog_ctor((CWnd*)e, 117);
        *(int*)e = AfxVtable("CDRMPage_Top", (nint)(delegate*<CDRMPage_Top*, AFX_MSGMAP*>)&DRMPageTop_GetMessageMap,
            (nint)(delegate*<CDRMPage_Top*, CDataExchange*, void>)&DRMPageTop_DoDataExchange, (nint)(delegate*<CDRMPage_Top*, int>)&DRMPageTop_OnInitDialog);
        *(int*)((int)e + 312) = (int)page;
    }
}
