/*
 * Builds the convert-and-process page and its fade track borders dialog. The page keeps two
 * CFadingData copies: the one at +1176 is loaded from the host config and later written back, and
 * the one at +1220 is the working copy. The three fade checkboxes and the borders dialog edit that
 * working copy. Load copies the saved copy into the working one and sets the checkboxes with
 * BM_SETCHECK; Save reads them back with BM_GETCHECK and passes both copies to
 * FadingData_SaveToConfig. The normalize, tag, lyrics and trim-silence flags and the normalize dB
 * value go through the sheet's CConfigData instead.
 */
using System;
using ManagedInterfaces;

internal unsafe partial class Module1
{
    // CConvertAndProcessPage: +1176 the CFadingData as loaded, +1220 as edited
    internal static COptionsPage* CConvertAndProcessPage_new()
    {
        var e = (COptionsPage*)operator_new(1280);
        // The three zeros leave the OnInitDialog slot and the two after it empty, so the load and
        // save handlers land in slots 5 and 6.
        COptionsPage_ctor(e, 108, "Convert && Process|C3075 Normalize to (dB)|E3076|U3077|C3074 Insert tags|S3090|C3080 Add lyrics|C3081 Trim silence|S3065|C3213 Fade in|C3214 Fade out|C3216 User-defined track borders|B3042 Fade track borders...", "CConvertAndProcessPage",
            (nint)(delegate*<CConvertAndProcessPage*, AFX_MSGMAP*>)&ConvertAndProcessPage_GetMessageMap, 
            (nint)(delegate*<CConvertAndProcessPage*, CDataExchange*, void>)&ConvertAndProcessPage_DoDataExchange, 0, 0, 0,
            (nint)(delegate*<CConvertAndProcessPage*, CConfigData*, void>)&ConvertAndProcessPage_Load,
            (nint)(delegate*<CConvertAndProcessPage*, CConfigData*, void>)&ConvertAndProcessPage_Save);
        return e;
    }

    /// <summary>
    /// Checkboxes 3080 and 3081 share one handler.
    /// </summary>
    internal static AFX_MSGMAP* ConvertAndProcessPage_GetThisMessageMap() => AfxMessageMap("CConvertAndProcessPage", COptionsPage_GetThisMessageMap(),
        ON_BN_CLICKED(3075, (nint)(delegate*<CConvertAndProcessPage*, void>)&ConvertAndProcessPage_OnNormalize), ON_BN_CLICKED(3074, (nint)(delegate*<CConvertAndProcessPage*, void>)&ConvertAndProcessPage_OnTagInsertion),
        ON_BN_CLICKED(3080, (nint)(delegate*<CConvertAndProcessPage*, void>)&ConvertAndProcessPage_OnAddLyricsOrTrimSilence), ON_BN_CLICKED(3081, (nint)(delegate*<CConvertAndProcessPage*, void>)&ConvertAndProcessPage_OnAddLyricsOrTrimSilence),
        ON_BN_CLICKED(3216, (nint)(delegate*<CConvertAndProcessPage*, void>)&ConvertAndProcessPage_OnUserDefinedTrackBorders),
        ON_BN_CLICKED(3042, (nint)(delegate*<CConvertAndProcessPage*, void>)&ConvertAndProcessPage_OnFadeTrackBorders));

    static void ConvertAndProcessPage_Load(CConvertAndProcessPage* e, CConfigData* config)
    {
        // The saved copy is reloaded from config each time the sheet loads the page and then
        // copied over the working copy, which discards earlier unsaved edits from the borders
        // dialog.
        var data = (CFadingData*)((int)e + 1220);
        FadingData_LoadFromConfig((CFadingData*)((int)e + 1176));
        FadingData_Assign(data, (CFadingData*)((int)e + 1176));
        // 241 is BM_SETCHECK. Each checkbox's window handle sits 32 bytes into its control object:
        // user-defined borders at +1048, fade in at +792 and fade out at +920.
        SendMessageW(*(int*)((int)e + 1048 + 32), 241, FadingData_GetFadeUserDefined(data) ? 1u : 0u, 0);
        SendMessageW(*(int*)((int)e + 792 + 32), 241, FadingData_GetFade(data) ? 1u : 0u, 0);
        SendMessageW(*(int*)((int)e + 920 + 32), 241, FadingData_GetFadeOut(data) ? 1u : 0u, 0);
        (*(int*)((int)e + 184), *(int*)((int)e + 188), *(int*)((int)e + 192), *(int*)((int)e + 196)) = (CConfigData_GetNormalize(config) ? 1 : 0, CConfigData_GetTagInsertion(config) ? 1 : 0, CConfigData_GetAddLyrics(config) ? 1 : 0, CConfigData_GetTrimSilence(config) ? 1 : 0);
        // The four flags were just stored as ints at +184 to +196, so UpdateData(FALSE) pushes
        // them into their checkboxes.
        CWnd_UpdateData((CWnd*)e, 0);
        // Written in invariant culture to match how Save parses it; for example, -0.5 shows as
        // "-0.5".
        CWnd_SetWindowTextW((CWnd*)((int)e + 200), CConfigData_GetNormalizeDb(config).ToString(System.Globalization.CultureInfo.InvariantCulture));
        // Runs the normalize click handler once, so the page reacts to the freshly loaded checkbox
        // as it would to a click.
        ConvertAndProcessPage_OnNormalize(e);
        ConvertAndProcessPage_EnableFadeControls(e, true);
    }

    static void ConvertAndProcessPage_Save(CConvertAndProcessPage* e, CConfigData* config)
    {
        var data = (CFadingData*)((int)e + 1220);
        // 240 is BM_GETCHECK; any nonzero state counts as checked.
        FadingData_SetFadeUserDefined(data, SendMessageW(*(int*)((int)e + 1048 + 32), 240, 0, 0) != 0);
        FadingData_SetFade(data, SendMessageW(*(int*)((int)e + 792 + 32), 240, 0, 0) != 0);
        FadingData_SetFadeOut(data, SendMessageW(*(int*)((int)e + 920 + 32), 240, 0, 0) != 0);
        // Both copies go to SaveToConfig: the loaded copy at +1176 first, then the edited copy at
        // +1220.
        FadingData_SaveToConfig((CFadingData*)((int)e + 1176), data);
        // These ints are current because the sheet calls UpdateData(TRUE) on the page just before
        // this save slot.
        CConfigData_SetNormalize(config, *(int*)((int)e + 184) != 0); CConfigData_SetTagInsertion(config, *(int*)((int)e + 188) != 0); CConfigData_SetAddLyrics(config, *(int*)((int)e + 192) != 0); CConfigData_SetTrimSilence(config, *(int*)((int)e + 196) != 0);
        var db = (ATL.CString*)operator_new(4);
        CWnd_GetWindowTextW((CWnd*)((int)e + 200), db);
        // Unparsable text stores 0 dB, since TryParse leaves value at 0 on failure.
        double.TryParse(CString_ToString(db), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double value);
        CConfigData_SetNormalizeDb(config, value);
        ATL_CString_dtor(db); operator_delete(db);
    }

    static void ConvertAndProcessPage_OnFadeTrackBorders(CConvertAndProcessPage* e)
    {
        var dlg = (CFadeTrackBordersDlg*)operator_new(2672);
        CFadeTrackBordersDlg_ctor(dlg);
        // The dialog edits its own copy at +168; the page's working copy changes only when the
        // dialog returns 1.
        FadingData_Assign((CFadingData*)((int)dlg + 168), (CFadingData*)((int)e + 1220));
        if (CDialog_DoModal((CWnd*)dlg) == 1)
            ConvertAndProcessPage_CopyTrackBorders(e, (CFadingData*)((int)dlg + 168), (CFadingData*)((int)e + 1220));
        operator_delete(dlg);
    }

    // CFadeTrackBordersDlg: +168 its CFadingData; checks from +216 (128 apart), edits from +984 (280 apart)
    static void CFadeTrackBordersDlg_ctor(CFadeTrackBordersDlg* e)
    {
        // Six check, edit and spin triples, in the same order as the two offset tables below.
        Templates[112] = "Fade track borders|C3055 Complete tracks: begin|E3225|U3233|C3056 Complete tracks: end|E3226|U3234|C3057 Incomplete tracks: begin|E3227|U3235"
            + "|C3058 Incomplete tracks: end|E3228|U3236|C3059 Position changed: begin|E3229|U3237|C3060 Position changed: end|E3230|U3238|B1 OK|B2 Cancel";
        CDialog_ctor((CWnd*)e, 112);
        *(int*)e = AfxVtable("CFadeTrackBordersDlg", (nint)(delegate*<CFadeTrackBordersDlg*, AFX_MSGMAP*>)&FadeTrackBordersDlg_GetMessageMap,
            (nint)(delegate*<CFadeTrackBordersDlg*, CDataExchange*, void>)&FadeTrackBordersDlg_DoDataExchange,
            (nint)(delegate*<CFadeTrackBordersDlg*, int>)&FadeTrackBordersDlg_OnInitDialog, (nint)(delegate*<CFadeTrackBordersDlg*, void>)&FadeTrackBordersDlg_OnOK);
    }

    static AFX_MSGMAP* FadeTrackBordersDlg_GetThisMessageMap() => AfxMessageMap("CFadeTrackBordersDlg", null);

    // the twelve border values in CFadingData, in its order: complete, incomplete, position changed; begin, end
    static readonly int[] FadeTrackBorders_Checks = { 7, 8, 20, 21, 32, 33 }, FadeTrackBorders_Values = { 12, 16, 24, 28, 36, 40 };

    static int FadeTrackBordersDlg_OnInitDialog(CFadeTrackBordersDlg* e)
    {
        CPropertyPage_OnInitDialog((CDialog*)e);
        // i walks the six pairs. Check i's control object is at +216 + 128*i, with its handle 32
        // bytes further in, and edit i is at +984 + 280*i. For example, i = 2 (incomplete tracks,
        // begin) uses the byte at +188 and the int at +192, with the check at +472 and the edit at
        // +1544.
        for (int i = 0; i < 6; i++)
        {
            // BM_SETCHECK, with the stored byte as the check state.
            SendMessageW(*(int*)((int)e + 216 + 128 * i + 32), 241, *(byte*)((int)e + 168 + FadeTrackBorders_Checks[i]), 0);
            CWnd_SetWindowTextW((CWnd*)((int)e + 984 + 280 * i), (*(int*)((int)e + 168 + FadeTrackBorders_Values[i])).ToString());
        }
        return 1;
    }

    static void FadeTrackBordersDlg_OnOK(CFadeTrackBordersDlg* e)
    {
        var text = (ATL.CString*)operator_new(4);
        for (int i = 0; i < 6; i++)
        {
            *(bool*)((int)e + 168 + FadeTrackBorders_Checks[i]) = SendMessageW(*(int*)((int)e + 216 + 128 * i + 32), 240, 0, 0) != 0;
            // _wtoi turns empty or non-numeric text into 0.
            CWnd_GetWindowTextW((CWnd*)((int)e + 984 + 280 * i), text);
            *(int*)((int)e + 168 + FadeTrackBorders_Values[i]) = _wtoi(ATL_CString_GetString(text));
        }
        ATL_CString_dtor(text); operator_delete(text);
        // The base OnOK runs after the write-back, so the caller sees the new values once DoModal
        // returns 1.
        CDialog_OnOK((CWnd*)e);
    }
}
