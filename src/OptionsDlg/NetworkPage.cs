internal unsafe partial class Module1
{
    // +712 the CConfigData the sheet loaded the page from: the HTTP proxy dialog edits its proxy
    internal static COptionsPage* CNetworkPage_new()
    {
        // The slot list passes LoadSettings and SaveSettings as slots 5 and 6, so the sheet calls
        // them with its CConfigData.
        var e = (COptionsPage*)operator_new(716);
        COptionsPage_ctor(e, 102, "Network|S3207|S3208|C3209 Use HTTP proxy|B3030 HTTP proxy...|B3210|S3179|S3180", "CNetworkPage",
            (nint)(delegate*<CNetworkPage*, AFX_MSGMAP*>)&CNetworkPage_GetMessageMap,
            (nint)(delegate*<CNetworkPage*, CDataExchange*, void>)&CNetworkPage_DoDataExchange,
            (nint)(delegate*<CNetworkPage*, int>)&CNetworkPage_OnInitDialog, 0, 0,
            (nint)(delegate*<CNetworkPage*, CConfigData*, void>)&CNetworkPage_LoadSettings,
            (nint)(delegate*<CNetworkPage*, CConfigData*, void>)&CNetworkPage_SaveSettings);
        return e;
    }

    internal static AFX_MSGMAP* CNetworkPage_GetThisMessageMap() => AfxMessageMap("CNetworkPage", COptionsPage_GetThisMessageMap(),
        ON_BN_CLICKED(3209, (nint)(delegate*<CNetworkPage*, void>)&CNetworkPage_OnUseHttpProxy),
        ON_BN_CLICKED(3030, (nint)(delegate*<CNetworkPage*, void>)&CNetworkPage_OnHttpProxy));

    static void CNetworkPage_InitControls(CNetworkPage* e) => CNetworkPage_EnableDependentControls(e);

    static void CNetworkPage_OnUseHttpProxy(CNetworkPage* e)
    {
        // UpdateData(TRUE) first pulls the checkbox into the int at +320, so the enabling that
        // follows sees the new state.
        CWnd_UpdateData((CWnd*)e, 1);
        CNetworkPage_EnableDependentControls(e);
    }

    // CConfigData holds only the proxy: 3209 shows whether one is set, and cleared saves none
    static void CNetworkPage_LoadSettings(CNetworkPage* e, CConfigData* c)
    {
        *(int*)((int)e + 712) = (int)c;
        *(int*)((int)e + 320) = CString_ToString(CConfigData_GetHttpProxy(c)) != "" ? 1 : 0;
        // The stored pointer lets the HTTP proxy button edit the same CConfigData that the sheet
        // will save. For example, a stored proxy "proxy:8080" sets +320 to 1, and
        // UpdateData(FALSE) shows the box checked.
        CWnd_UpdateData((CWnd*)e, 0);
        CNetworkPage_InitControls(e);
    }

    static void CNetworkPage_SaveSettings(CNetworkPage* e, CConfigData* c)
    {
        int none = 0;
        // When the checkbox value at +320 is 0, the proxy is replaced by the value built from the
        // zeroed local; otherwise the CConfigData keeps whatever the proxy dialog wrote into it.
        if (*(int*)((int)e + 320) == 0) CConfigData_SetHttpProxy(c, (ATL.CString*)&none);
    }

    static void CNetworkPage_OnHttpProxy(CNetworkPage* e)
    {
        var dlg = (CHTTPProxyDlg*)operator_new(724);
        // The dialog receives the page's stored CConfigData pointer, so it relies on LoadSettings
        // having run first.
        CHTTPProxyDlg_ctor(dlg, (CConfigData*)*(int*)((int)e + 712));
        CDialog_DoModal((CWnd*)dlg);
        // The CString member at +176 is destroyed by hand before the block is freed, since no
        // dialog destructor is called.
        ATL_CString_dtor((ATL.CString*)((int)dlg + 176));
        operator_delete(dlg);
    }

    static AFX_MSGMAP* HTTPProxyDlg_GetThisMessageMap() => AfxMessageMap("CHTTPProxyDlg", null,
        ON_BN_CLICKED(3060, (nint)(delegate*<CHTTPProxyDlg*, void>)&HTTPProxyDlg_OnNoProxy),
        ON_BN_CLICKED(3061, (nint)(delegate*<CHTTPProxyDlg*, void>)&HTTPProxyDlg_OnUseProxy));

    // +720 the CConfigData whose proxy ("host:port", empty for none) the dialog edits
    static void CHTTPProxyDlg_ctor(CHTTPProxyDlg* e, CConfigData* c)
    {
        Templates[110] = "HTTP proxy|R3060 No proxy|R3061 Use proxy|S-1 Address:|F3063|S-1 Port:|F3064|B1 OK|B2 Cancel";
        CDialog_ctor((CWnd*)e, 110);
        *(int*)e = AfxVtable("CHTTPProxyDlg", (nint)(delegate*<CHTTPProxyDlg*, AFX_MSGMAP*>)&HTTPProxyDlg_GetMessageMap,
            (nint)(delegate*<CHTTPProxyDlg*, CDataExchange*, void>)&HTTPProxyDlg_DoDataExchange,
            (nint)(delegate*<CHTTPProxyDlg*, int>)&HTTPProxyDlg_OnInitDialog, (nint)(delegate*<CHTTPProxyDlg*, void>)&HTTPProxyDlg_OnOK);
        *(int*)((int)e + 168) = AfxVtable("CHTTPProxyDlg listener", (nint)(delegate*<CHTTPProxyDlg*, ATL.CString*, CPromptFilterCtl*, void>)&HTTPProxyDlg_OnValueChanged);
        *(int*)((int)e + 720) = (int)c;
    }

    static int HTTPProxyDlg_OnInitDialog(CHTTPProxyDlg* e)
    {
        string proxy = CString_ToString(CConfigData_GetHttpProxy((CConfigData*)*(int*)((int)e + 720)));
        // The proxy is split at the last colon. "proxy:8080" puts "proxy" in the address field at
        // +192 and "8080" in the port field at +456; text without a colon is all address, and the
        // port stays empty.
        int colon = proxy.LastIndexOf(':');
        *(int*)((int)e + 184) = proxy != "" ? 1 : 0;
        // The use-proxy flag at +184 is set before the base OnInitDialog, whose data exchange then
        // shows the matching radio.
        CPropertyPage_OnInitDialog((CDialog*)e);
        // Both filter controls report changes to the listener object at +168, whose single entry
        // is OnValueChanged.
        CPromptFilterCtl_SetListener((CPromptFilterCtl*)((int)e + 192), (void*)((int)e + 168));
        CPromptFilterCtl_SetListener((CPromptFilterCtl*)((int)e + 456), (void*)((int)e + 168));
        CWnd_SetWindowTextW((CWnd*)((int)e + 192), colon < 0 ? proxy : proxy.Substring(0, colon));
        CWnd_SetWindowTextW((CWnd*)((int)e + 456), colon < 0 ? "" : proxy.Substring(colon + 1));
        HTTPProxyDlg_UpdateControls(e);
        return 1;
    }

    static void HTTPProxyDlg_OnOK(CHTTPProxyDlg* e)
    {
        var proxy = (ATL.CString*)operator_new(4);
        // UpdateData(TRUE) fills the address CString at +176, the port int at +180 and the flag at
        // +184 before they are joined.
        CWnd_UpdateData((CWnd*)e, 1);
        // With the flag set, the value is address + ":" + port; for example, "proxy" and 8080 give
        // "proxy:8080".
        if (*(int*)((int)e + 184) != 0) CString_Set(proxy, CString_ToString((ATL.CString*)((int)e + 176)) + ":" + *(int*)((int)e + 180));
        CConfigData_SetHttpProxy((CConfigData*)*(int*)((int)e + 720), proxy);
        ATL_CString_dtor(proxy);
        operator_delete(proxy);
        // EndDialog is called directly with 1 instead of CDialog_OnOK, because UpdateData has
        // already run above.
        CDialog_EndDialog((CWnd*)e, 1);
    }
}
