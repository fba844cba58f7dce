/*
 * Builds the UI settings page: a skin combo box, a startup-script combo box and ten check states
 * kept by control id, plus a restart prompt when the skin changes. Load fills both combos from
 * Host.Skins and Host.StartupScripts, copies the saved skin, script index and check states into
 * page fields, and then pushes the fields to the controls. Save calls the two update helpers and
 * writes the same fields back. The skin read at load is also kept at +2704, and
 * COptionsDlg_AskForRestart compares it with the current skin at +2696 to decide whether to ask.
 * Nine buttons, starting at +1376 in steps of 128, form a mode group for the helpers that read and
 * clear their checks.
 */
using System;
using ManagedInterfaces;
using TormeraComponents;

internal unsafe partial class Module1
{
    // +2704 the skin loaded, for COptionsDlg_AskForRestart (pages[3])
    internal static COptionsPage* CUISettingsPage_new()
    {
        // 2708 bytes end just after the CString at +2704, the last field the page uses.
        var e = (COptionsPage*)operator_new(2708);
        // Template 104 and this page's handlers go to the base constructor; the zeros pass no
        // handler in those slots.
        COptionsPage_ctor(e, 104, "UI settings|S3025 Skin:|X3030|S3404 Startup script:|X3045|S3032 Modes:|C3300 Asterisk|C3303 Asterisk (Mozilla)|C3305 Font|C3306 HTML control|C3307 HTML control (Mozilla)|C3309 URL|C3310 URL (Mozilla)|C3311 Normal|C3312 Normal (Mozilla)|C3320 Other windows|B3035 Select all", "CUISettingsPage",
            (nint)(delegate*<CUISettingsPage*, AFX_MSGMAP*>)&CUISettingsPage_GetMessageMap,
            (nint)(delegate*<CUISettingsPage*, CDataExchange*, void>)&CUISettingsPage_DoDataExchange,
            0, 0, 0,
            (nint)(delegate*<CUISettingsPage*, CConfigData*, void>)&CUISettingsPage_Load,
            (nint)(delegate*<CUISettingsPage*, CConfigData*, void>)&CUISettingsPage_Save);
        return e;
    }

    /// <summary>
    /// Nine of the check buttons and button 3035 each have their own click handler, and WM_DESTROY
    /// also reaches the page; any other message falls through to the COptionsPage map.
    /// </summary>
    internal static AFX_MSGMAP* CUISettingsPage_GetThisMessageMap() => AfxMessageMap("CUISettingsPage", COptionsPage_GetThisMessageMap(),
        ON_BN_CLICKED(3300, (nint)(delegate*<CUISettingsPage*, void>)&CUISettingsPage_OnBnClickedRadioAsterisk),
        ON_BN_CLICKED(3303, (nint)(delegate*<CUISettingsPage*, void>)&CUISettingsPage_OnBnClickedRadioAsteriskMozillaMode),
        ON_BN_CLICKED(3305, (nint)(delegate*<CUISettingsPage*, void>)&CUISettingsPage_OnBnClickedRadioFont),
        ON_BN_CLICKED(3306, (nint)(delegate*<CUISettingsPage*, void>)&CUISettingsPage_OnBnClickedRadioHtmlControl),
        ON_BN_CLICKED(3307, (nint)(delegate*<CUISettingsPage*, void>)&CUISettingsPage_OnBnClickedRadioHtmlControlMozillaMode),
        ON_BN_CLICKED(3309, (nint)(delegate*<CUISettingsPage*, void>)&CUISettingsPage_OnBnClickedRadioUrl),
        ON_BN_CLICKED(3310, (nint)(delegate*<CUISettingsPage*, void>)&CUISettingsPage_OnBnClickedRadioUrlMozillaMode),
        ON_BN_CLICKED(3311, (nint)(delegate*<CUISettingsPage*, void>)&CUISettingsPage_OnBnClickedRadioNormal),
        ON_BN_CLICKED(3312, (nint)(delegate*<CUISettingsPage*, void>)&CUISettingsPage_OnBnClickedRadioNormalMozillaMode),
        ON_BN_CLICKED(3035, (nint)(delegate*<CUISettingsPage*, void>)&CUISettingsPage_enableSelectedsCheckboxes),
        ON_WM_DESTROY((nint)(delegate*<CUISettingsPage*, void>)&CUISettingsPage_OnDestroy));

    /// <summary>
    /// Position i ties an id to its setting key and its state field: i = 2 is 3305, saved as
    /// "UISettings.Check3305" and held at +2656 + 8 = +2664.
    /// </summary>
    static readonly int[] CUISettingsPage_Ids = { 3300, 3303, 3305, 3306, 3307, 3309, 3310, 3311, 3312, 3320 };

    static void CUISettingsPage_Load(CUISettingsPage* e, CConfigData* config)
    {
        // Kept for the IndexOf below, which finds the saved skin by its position in this list.
        var skins = TormeraSettings.GetList("Host.Skins");
        foreach (var skin in skins)
        {
            // Each skin item owns a separate heap CString of its name as item data.
            var data = (ATL.CString*)operator_new(4);
            CString_Set(data, skin);
            CComboBox_SetItemData((CWnd*)((int)e + 992), CComboBox_AddString((CWnd*)((int)e + 992), skin), (int)data);
        }
        var scripts = TormeraSettings.GetList("Host.StartupScripts");
        // Script items carry their list index as item data instead of a string.
        for (int i = 0; i < scripts.Length; i++) CComboBox_SetItemData((CWnd*)((int)e + 1120), CComboBox_AddString((CWnd*)((int)e + 1120), scripts[i]), i);
        CString_Set((ATL.CString*)((int)e + 2696), TormeraSettings.Get("UISettings.Skin"));
        // This copy is the as-loaded skin that the restart check compares against.
        ATL_CString_Assign((ATL.CString*)((int)e + 2704), (ATL.CString*)((int)e + 2696));
        *(int*)((int)e + 2700) = TormeraSettings.GetInt("UISettings.StartupScript");
        // State i lands at +2656 + 4 * i, ten ints up to +2692, just before the current skin at
        // +2696.
        for (int i = 0; i < 10; i++) *(int*)((int)e + 2656 + 4 * i) = TormeraSettings.GetInt("UISettings.Check" + CUISettingsPage_Ids[i]);
        // CB_SETCURSEL (0x14E) selects by position in Host.Skins. With "Dark;Light" and a saved
        // "Light" that is 1; a skin not in the list gives -1, which clears the selection.
        SendMessageW(*(HWND__**)((int)e + 992 + 32), 0x14Eu, (uint)Array.IndexOf(skins, TormeraSettings.Get("UISettings.Skin")), 0);
        // The script combo is selected by the saved index itself.
        SendMessageW(*(HWND__**)((int)e + 1120 + 32), 0x14Eu, (uint)*(int*)((int)e + 2700), 0);
        // UpdateData(FALSE) copies fields into the controls, so it runs only after every field is
        // set.
        CWnd_UpdateData((CWnd*)e, 0);
    }

    static void CUISettingsPage_Save(CUISettingsPage* e, CConfigData* config)
    {
        // Both helpers run before any write below, and those writes read only page fields.
        CUISettingsPage_updateSkinUsageToUse(e);
        CUISettingsPage_updateStartupScriptToUse(e);
        TormeraSettings.Set("UISettings.Skin", CString_ToString((ATL.CString*)((int)e + 2696)));
        TormeraSettings.Set("UISettings.StartupScript", *(int*)((int)e + 2700));
        // Same keys and field slots as Load, so each state written here comes back into the same
        // field.
        for (int i = 0; i < 10; i++) TormeraSettings.Set("UISettings.Check" + CUISettingsPage_Ids[i], *(int*)((int)e + 2656 + 4 * i));
    }

    /// <summary>
    /// Button i of the nine sits at +1376 + 128 * i, from +1376 for i = 0 to +2400 for i = 8.
    /// </summary>
    static int CUISettingsPage_ModeButton(CUISettingsPage* e, int i) => (int)e + 1376 + 128 * i;
    /// <summary>
    /// BM_GETCHECK (240) on the handle at +32 returns 0 unchecked, 1 checked, 2 indeterminate.
    /// </summary>
    static int CUISettingsPage_Checked(int button) => SendMessageW(*(int*)(button + 32), 240, 0, 0);
    /// <summary>
    /// BM_SETCHECK (241) with 0 sets BST_UNCHECKED.
    /// </summary>
    static void CUISettingsPage_Uncheck(int button) => SendMessageW(*(int*)(button + 32), 241, 0, 0);

    // The nine mode buttons, after a click on b: all in one state stay so; else b turned on stays the only one on; else (b turned off) only the first one on stays on.
    static bool CUISettingsPage_onlyEqualStateForAllRadioButtons(CUISettingsPage* e, CButton* b)
    {
        // True only when each of the nine returns the same check value as b, b included if it is
        // one of them; an indeterminate 2 does not equal a checked 1. Nothing is changed.
        for (int i = 0; i < 9; i++)
            if (CUISettingsPage_Checked(CUISettingsPage_ModeButton(e, i)) != CUISettingsPage_Checked((int)b)) return false;
        return true;
    }

    static bool CUISettingsPage_onlyNextStateAvailableForRadioButtons(CUISettingsPage* e, CButton* b)
    {
        // An unchecked b leaves every button as it is and gives false.
        if (CUISettingsPage_Checked((int)b) == 0) return false;
        // b is found by address, so every other one of the nine is cleared and b stays on.
        for (int i = 0; i < 9; i++)
            if (CUISettingsPage_ModeButton(e, i) != (int)b) CUISettingsPage_Uncheck(CUISettingsPage_ModeButton(e, i));
        return true;
    }

    static void CUISettingsPage_setRadioButtonsStateToFirstActiveStateAvailable(CUISettingsPage* e, CButton* b)
    {
        // on counts the checked buttons met so far. on++ > 0 is evaluated only for a checked
        // button and is false for the first one, so that one stays and every later checked one is
        // cleared. With 2, 5 and 7 checked, 2 stays on and 5 and 7 go off.
        int on = 0;
        for (int i = 0; i < 9; i++)
            if (CUISettingsPage_Checked(CUISettingsPage_ModeButton(e, i)) != 0 && on++ > 0) CUISettingsPage_Uncheck(CUISettingsPage_ModeButton(e, i));
    }

    static CAskForRestartDlg* CAskForRestartDlg_ctor(CAskForRestartDlg* e)
    {
        // The template and both strings are registered each time a dialog is built, before
        // CDialog_ctor and LoadString read them.
        Templates[116] = "Tormera|S1101|B1 OK|B2 Cancel";
        StringTable[5401] = "The new skin is used after Tormera restarts. Restart Tormera now?";
        StringTable[5402] = "Later";
        // As in the plugin info dialog, the vtable at offset 0 is stored after the base
        // constructor.
        CDialog_ctor((CWnd*)e, 116);
        *(int*)e = AfxVtable("CAskForRestartDlg", (nint)(delegate*<CAskForRestartDlg*, AFX_MSGMAP*>)&CAskForRestartDlg_GetMessageMap,
            (nint)(delegate*<CAskForRestartDlg*, CDataExchange*, void>)&CAskForRestartDlg_DoDataExchange, (nint)(delegate*<CAskForRestartDlg*, int>)&CAskForRestartDlg_OnInitDialog);
        // One temporary CString carries both texts in turn, 5401 for the message and then 5402 for
        // the cancel button; it is destroyed and freed before returning.
        var text = (ATL.CString*)operator_new(4);
        ATL_CString_LoadString(text, 5401);
        CAskForRestartDlg_SetMessage(e, text);
        ATL_CString_LoadString(text, 5402);
        CAskForRestartDlg_SetCancelButtonMessage(e, text);
        ATL_CString_dtor(text); operator_delete(text);
        return e;
    }

    static int CAskForRestartDlg_OnInitDialog(CAskForRestartDlg* e)
    {
        // Control 1101 gets the text held at +172.
        CWnd_SetWindowTextW(CWnd_GetDlgItem((CWnd*)e, 1101), CString_ToString((ATL.CString*)((int)e + 172)));
        // Button id 2, the template's Cancel (IDCANCEL), gets the text held at +168.
        CWnd_SetWindowTextW(CWnd_GetDlgItem((CWnd*)e, 2), CString_ToString((ATL.CString*)((int)e + 168)));
        return 1;
    }

    static void COptionsDlg_AskForRestart(COptionsDlg* e)
    {
        // Page 3 is read as the UI settings page; its +2696 and +2704 are the current and the
        // loaded skin.
        COptionsPage* page = COptionsDlg_Page(e, 3);
        // An ordinal comparison: loaded "Dark" against current "Light" asks, "Dark" against "dark"
        // also asks since case counts, and equal names return with no dialog.
        if (CString_ToString((ATL.CString*)((int)page + 2696)) == CString_ToString((ATL.CString*)((int)page + 2704))) return;
        // 176 bytes reach the dialog's last field, the CString at +172.
        var dlg = CAskForRestartDlg_ctor((CAskForRestartDlg*)operator_new(176));
        // Only a result of 1 (IDOK) restarts; Cancel and closing the dialog do not.
        if (CDialog_DoModal((CWnd*)dlg) == 1) TormeraGUICallbacks.Action_RestartTormera();
        // Both CStrings are destroyed first, because operator_delete only releases the dialog's
        // own block.
        ATL_CString_dtor((ATL.CString*)((int)dlg + 168)); ATL_CString_dtor((ATL.CString*)((int)dlg + 172));
        operator_delete(dlg);
    }

    /// <summary>
    /// No entries and no base map.
    /// </summary>
    static AFX_MSGMAP* CAskForRestartDlg_GetThisMessageMap() => AfxMessageMap("CAskForRestartDlg", null);
}
