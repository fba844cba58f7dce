/*
 * Builds the general page. It fills the sound device combo and the connection list from host
 * settings, reflects the signed-in user in three buttons and opens the marketing dialog. Its load
 * and save slots are SetConfigData and GetConfigData; GetConfigData copies the write-logs flag and
 * the chosen device into the sheet's CConfigData.
 */
using System;
using System.Runtime.InteropServices;
using ManagedInterfaces;

internal unsafe partial class Module1
{
    internal static COptionsPage* CGeneralPage_new()
    {
        var e = (COptionsPage*)operator_new(960);
        COptionsPage_ctor(e, 101, "General|C3022 Write logs|S3016 Sound output device:|X3017|S3250 Connection:|L3251|L3031|S3020|B3019 Log in...|B3026 Create user...|B3037 Sign out" +
            "|B3036 Buy now|B3021 Edit licence...|B3023 About...|B3024 Marketing...", "CGeneralPage",
            (nint)(delegate*<CGeneralPage*, AFX_MSGMAP*>)&GeneralPage_GetMessageMap,
            (nint)(delegate*<CGeneralPage*, CDataExchange*, void>)&GeneralPage_DoDataExchange,
            (nint)(delegate*<CGeneralPage*, int>)&GeneralPage_OnInitDialog, 0, 0,
            (nint)(delegate*<CGeneralPage*, CConfigData*, void>)&GeneralPage_SetConfigData,
            (nint)(delegate*<CGeneralPage*, CConfigData*, void>)&GeneralPage_GetConfigData);
        return e;
    }

    /// <summary>
    /// Casts a one-argument handler to nint so that the message map entries stay short.
    /// </summary>
    static nint GeneralPage_Fn(delegate*<CGeneralPage*, void> f) => (nint)f;

    internal static AFX_MSGMAP* GeneralPage_GetThisMessageMap() => AfxMessageMap("CGeneralPage", COptionsPage_GetThisMessageMap(),
        ON_LBN_SELCHANGE(3251, GeneralPage_Fn(&GeneralPage_OnSelectionChange)), ON_BN_CLICKED(3036, GeneralPage_Fn(&GeneralPage_OnBuyNow)),
        ON_BN_CLICKED(3021, GeneralPage_Fn(&GeneralPage_OnEditLicense)), ON_BN_CLICKED(3019, GeneralPage_Fn(&GeneralPage_OnLogin)),
        ON_BN_CLICKED(3026, GeneralPage_Fn(&GeneralPage_OnCreateUser)), ON_BN_CLICKED(3037, GeneralPage_Fn(&GeneralPage_OnSignOut)),
        ON_BN_CLICKED(3023, GeneralPage_Fn(&GeneralPage_OnAbout)), ON_BN_CLICKED(3024, GeneralPage_Fn(&GeneralPage_OnMarketing)),
        ON_WM_DESTROY(GeneralPage_Fn(&GeneralPage_OnDestroy)));

    // the host's lists: "Host.SoundDevices=A;B", "Host.Connections=Name:itemdata;..."
    static int GeneralPage_OnInitDialog(CGeneralPage* e)
    {
        CPropertyPage_OnInitDialog((CDialog*)e);
        foreach (var s in TormeraSettings.GetList("Host.SoundDevices")) CComboBox_AddString((CWnd*)((int)e + 192), s);
        foreach (var s in TormeraSettings.GetList("Host.Connections"))
        {
            // Appending ":0" gives an item with no data part the value 0. For example, "LAN"
            // splits into ["LAN","0"], while "LAN:5" splits into ["LAN","5","0"] and uses 5.
            var p = (s + ":0").Split(':');
            CListBox_SetItemData((CWnd*)((int)e + 320), CListBox_AddString((CWnd*)((int)e + 320), p[0]), int.Parse(p[1]));
        }
        GeneralPage_UpdateProxyListState(e);
        return 1;
    }

    static void GeneralPage_GetConfigData(CGeneralPage* e, CConfigData* configData)
    {
        // The int at +184 is read as the write-logs flag; the sheet's UpdateData(TRUE) just before
        // this slot keeps it current.
        CConfigData_SetWriteLogs(configData, *(int*)((int)e + 184) != 0);
        var device = (ATL.CString*)operator_new(4);
        // The device name is taken from the combo's text as shown.
        CWnd_GetWindowTextW((CWnd*)((int)e + 192), device);
        CConfigData_SetSoundOutputDevice(configData, device);
        ATL_CString_dtor(device); operator_delete(device);
    }

    static void GeneralPage_UpdateSignInControls(CGeneralPage* e)
    {
        string user = TormeraLoginManager.Instance.SignedInUser;
        // An empty user name means nobody is signed in. The controls at +448 and +576 are enabled
        // only then, and the one at +704 only when someone is signed in.
        CWnd_SetWindowTextW(CWnd_GetDlgItem((CWnd*)e, 3020), user == "" ? "Not signed in" : "Signed in as " + user);
        CWnd_EnableWindow((CWnd*)((int)e + 448), user == "" ? 1 : 0);
        CWnd_EnableWindow((CWnd*)((int)e + 576), user == "" ? 1 : 0);
        CWnd_EnableWindow((CWnd*)((int)e + 704), user != "" ? 1 : 0);
    }

    static void GeneralPage_OnMarketing(CGeneralPage* e)
    {
        var dlg = CMarketingDlg_new();
        CDialog_DoModal((CWnd*)dlg);
        // The dialog's two GC handles at +172 and +176 are released after DoModal returns and
        // before its block is freed.
        FreeKernelHandle((GCHandle*)((int)dlg + 172)); FreeListenerHandle((GCHandle*)((int)dlg + 176));
        operator_delete(dlg);
        GeneralPage_UpdateBuyNowButton(e);
    }
}
