/*
 * Starts the program and runs the Options property sheet. Main builds the single application
 * object, registers its cleanup and calls InitInstance, which shows the sheet modally and then
 * frees it. The sheet's constructor creates nine pages, gives each one the host's manager and
 * stores it both in its own page array and in the sheet. OnInitDialog loads a CConfigData from the
 * host settings and passes it to each page's load slot. OnOK first asks every page for a warning;
 * only when none reports one does it save each page into the CConfigData and write that back
 * through the key table.
 */
using System;
using System.Runtime.InteropServices;
using ManagedInterfaces;

internal unsafe partial class Module1 : Afx
{
    /// <summary>
    /// Owned by Main and AtExitCleanup; it is set back to null after freeing, so a second cleanup
    /// does nothing.
    /// </summary>
    static COptionsDlgApp* theApp;

    [STAThread]
    internal static void Main()
    {
        // The constructor writes only the vtable pointer into this 176-byte block.
        theApp = (COptionsDlgApp*)operator_new(176);
        COptionsDlgApp_ctor(theApp);
        // The cleanup is registered after the constructor has run, so it only ever sees a
        // constructed object; InitInstance's return value is ignored and Main simply returns.
        InitializeAtExitCleanup();
        COptionsDlgApp_InitInstance(theApp);
    }

    static void AtExitCleanup()
    {
        // Guards against a repeated call or a call before Main has allocated the object.
        if (theApp == null) return;
        COptionsDlgApp_dtor(theApp);
        operator_delete(theApp);
        theApp = null;
    }

    internal static void COptionsDlgApp_ctor(COptionsDlgApp* e) =>
        *(int*)e = AfxVtable("COptionsDlgApp", (nint)(delegate*<COptionsDlgApp*, AFX_MSGMAP*>)&COptionsDlgApp_GetMessageMap);

    internal static AFX_MSGMAP* COptionsDlgApp_GetThisMessageMap() => AfxMessageMap("COptionsDlgApp", null);

    // opens the Options sheet; returns FALSE, so that the application ends when the sheet closes
    internal static int COptionsDlgApp_InitInstance(COptionsDlgApp* e)
    {
        // The sheet owns its pages and its CConfigData, so the destructor must run before the
        // block is freed. DoModal's result is not checked, so OK and Cancel both end up here.
        var dlg = (COptionsDlg*)operator_new(200);
        COptionsDlg_ctor(dlg);
        CDialog_DoModal((CWnd*)dlg);
        COptionsDlg_dtor(dlg);
        operator_delete(dlg);
        return 0;
    }

    // COptionsDlg, the property sheet: +28 destroyed, +168 gcroot of the host's ITormeraOptionsDialog,
    // +172 CArray of the pages (+176 data, +180 count), +192 the CConfigData being edited
    internal static void COptionsDlg_ctor(COptionsDlg* e)
    {
        // The template is registered before CDialog_ctor, which looks it up by id 100.
        Templates[100] = "Options|B2 Cancel|B1 OK";
        CDialog_ctor((CWnd*)e, 100);
        *(int*)e = AfxVtable("COptionsDlg", (nint)(delegate*<COptionsDlg*, AFX_MSGMAP*>)&COptionsDlg_GetMessageMap, 0,
            (nint)(delegate*<COptionsDlg*, int>)&COptionsDlg_OnInitDialog, (nint)(delegate*<COptionsDlg*, void>)&COptionsDlg_OnOK);
        // Keeps the host's options dialog object alive for the sheet's lifetime; COptionsDlg_dtor
        // releases it.
        gcroot_ITormeraOptionsDialog_Assign(gcroot_ITormeraOptionsDialog_ctor((gcroot_ITormeraOptionsDialog*)((int)e + 168)), TormeraHost.OptionsDialog);
        // This order is the tab order and the order in which OnInitDialog and OnOK walk the pages.
        COptionsPage*[] pages =
        {
            CGeneralPage_new(), CNetworkPage_new(), CPluginsPage_new(), CUISettingsPage_new(), CRadioAndWishPage_new(),
            CStoragesAndOutputPage_new(), CAudioRecordingPage_new(), CConvertAndProcessPage_new(), CDRMPage_new(),
        };
        var array = (CArray_COptionsPagePtr*)((int)e + 172);
        // SetSize allocates the data block at +176 and sets the count at +180 to 9, so the loop
        // below can write into it by index.
        CArray_COptionsPagePtr_SetSize(array, pages.Length, -1);
        for (int i = 0; i < pages.Length; i++)
        {
            COptionsPage_SetManager(pages[i], TormeraHost.Manager);
            ((int*)*(int*)((int)array + 4))[i] = (int)pages[i];
            CPropertySheet_AddPage((CWnd*)e, (CWnd*)pages[i]);
        }
        *(int*)((int)e + 192) = (int)operator_new(1248);
    }

    internal static AFX_MSGMAP* COptionsDlg_GetMessageMap(COptionsDlg* e) => AfxMessageMap("COptionsDlg", null);

    static COptionsPage* COptionsDlg_Page(COptionsDlg* e, int i) => (COptionsPage*)((int*)*(int*)((int)e + 176))[i];

    // page vtable slots after CDialog's: 5 load from CConfigData, 6 save to it, 7 HasWarning
    static nint COptionsPage_Slot(COptionsPage* page, int slot) => ((nint*)*(int*)page)[slot];

    internal static int COptionsDlg_OnInitDialog(COptionsDlg* e)
    {
        var config = (CConfigData*)*(int*)((int)e + 192);
        CConfigData_Load(config);
        // A zero slot means the page has no load handler and is skipped; every page receives the
        // same CConfigData pointer.
        for (int i = 0; i < *(int*)((int)e + 180); i++)
            if (COptionsPage_Slot(COptionsDlg_Page(e, i), 5) != 0)
                ((delegate*<COptionsPage*, CConfigData*, void>)COptionsPage_Slot(COptionsDlg_Page(e, i), 5))(COptionsDlg_Page(e, i), config);
        // Returning 1 lets the framework set the default focus.
        return 1;
    }

    internal static void COptionsDlg_OnOK(COptionsDlg* e)
    {
        var config = (CConfigData*)*(int*)((int)e + 192);
        // One CString is shared by all the pages' warning checks. The first page that reports a
        // warning stops OnOK before any page is saved, so the sheet stays open.
        var message = (ATL.CString*)operator_new(4);
        for (int i = 0; i < *(int*)((int)e + 180); i++)
        {
            COptionsPage* page = COptionsDlg_Page(e, i);
            // A page with no slot 7 falls back to the base COptionsPage_HasWarning.
            var hasWarning = COptionsPage_Slot(page, 7) != 0 ? (delegate*<COptionsPage*, ATL.CString*, bool>)COptionsPage_Slot(page, 7) : &COptionsPage_HasWarning;
            if (hasWarning(page, message))
            {
                // Shows the text written by the page whose check failed, then destroys and frees
                // the CString before leaving.
                AfxMessageBox(CString_ToString(message));
                ATL_CString_dtor(message); operator_delete(message);
                return;
            }
        }
        operator_delete(message);
        // Second pass: UpdateData(TRUE) pulls each page's controls into its members before its
        // save slot copies them into the shared CConfigData.
        for (int i = 0; i < *(int*)((int)e + 180); i++)
        {
            COptionsPage* page = COptionsDlg_Page(e, i);
            CWnd_UpdateData((CWnd*)page, 1);
            if (COptionsPage_Slot(page, 6) != 0) ((delegate*<COptionsPage*, CConfigData*, void>)COptionsPage_Slot(page, 6))(page, config);
        }
        // The settings are written before the restart question and before the sheet closes with
        // result 1.
        CConfigData_Save(config);
        COptionsDlg_AskForRestart(e);
        CDialog_EndDialog((CWnd*)e, 1);
    }

    internal static void COptionsDlg_dtor(COptionsDlg* e)
    {
        // Every page is freed first and the array emptied after, so no stored page pointer
        // outlives its memory; the CConfigData block at +192 is freed last.
        for (int i = 0; i < *(int*)((int)e + 180); i++) operator_delete(COptionsDlg_Page(e, i));
        CArray_COptionsPagePtr_SetSize((CArray_COptionsPagePtr*)((int)e + 172), 0, -1);
        gcroot_ITormeraOptionsDialog_dtor((gcroot_ITormeraOptionsDialog*)((int)e + 168));
        operator_delete((void*)*(int*)((int)e + 192));
        *(byte*)((int)e + 28) = 1;
    }

    internal static AFX_MSGMAP* COptionsPage_GetThisMessageMap() => AfxMessageMap("COptionsPage", null);

    // a page's start: its template, vtable and the interfaces handle that pages keep at +184 where they use it
    internal static void COptionsPage_ctor(COptionsPage* e, uint idd, string template, string cls, params nint[] slots)
    {
        // Each page registers its template under its own id before CDialog_ctor looks it up. The
        // slots are the page's vtable entries in order, with 0 for an unused entry.
        Templates[idd] = template;
        CDialog_ctor((CWnd*)e, idd);
        *(int*)e = AfxVtable(cls, slots);
    }

    // CConfigData from the host's settings and back: offset, kind (b bool, s CString, i int, d double) and key
    static readonly (int offset, char kind, string key, int def)[] CConfigData_Keys =
    {
        (44, 'b', "Options.WriteLogs", 0), (56, 's', "Options.SoundOutputDevice", 0), (64, 's', "Options.OutputDir", 0),
        (1144, 's', "Options.HttpProxy", 0), (1156, 'b', "PostProcessingConfig.DownloadOneResultPerPlugin", 0), (1188, 'i', "Options.HsdPredefinedSpeed", 3),
        (1126, 'b', "PostProcessingConfig.Normalize", 0), (1125, 'b', "PostProcessingConfig.TagInsertion", 0), (1140, 'b', "PostProcessingConfig.AddLyrics", 0),
        (1141, 'b', "PostProcessingConfig.TrimSilence", 0), (1128, 'd', "PostProcessingConfig.NormalizeDb", 0),
    };

    /// <summary>
    /// Reload refreshes the host settings before each key is copied to its offset. For example, the
    /// entry (1188, 'i', "Options.HsdPredefinedSpeed", 3) stores GetInt(key, 3) as an int at +1188,
    /// so a missing key yields 3. A 'd' value that fails to parse leaves 0 at its offset, because
    /// TryParse writes 0 on failure.
    /// </summary>
    internal static void CConfigData_Load(CConfigData* e)
    {
        TormeraSettings.Reload();
        foreach (var k in CConfigData_Keys)
            if (k.kind == 'b') *(bool*)((int)e + k.offset) = TormeraSettings.GetBool(k.key);
            else if (k.kind == 'i') *(int*)((int)e + k.offset) = TormeraSettings.GetInt(k.key, k.def);
            else if (k.kind == 'd') double.TryParse(TormeraSettings.Get(k.key, "0"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out *(double*)((int)e + k.offset));
            else CString_Set((ATL.CString*)((int)e + k.offset), TormeraSettings.Get(k.key));
    }

    /// <summary>
    /// Writes every key back in table order. Bools and ints are boxed as they are, doubles go out
    /// as invariant-culture text so that Load parses them with the same culture, and CStrings go
    /// out as managed strings.
    /// </summary>
    internal static void CConfigData_Save(CConfigData* e)
    {
        foreach (var k in CConfigData_Keys)
            TormeraSettings.Set(k.key, k.kind == 'b' ? *(bool*)((int)e + k.offset) : k.kind == 'i' ? *(int*)((int)e + k.offset) : k.kind == 'd' ? ((*(double*)((int)e + k.offset)).ToString(System.Globalization.CultureInfo.InvariantCulture)) : (object)CString_ToString((ATL.CString*)((int)e + k.offset)));
    }
}
