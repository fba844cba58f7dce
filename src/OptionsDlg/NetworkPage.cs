using System;
using ManagedInterfaces;

internal unsafe partial class Module1
{
    internal static COptionsPage* CNetworkPage_new()
    {
        var e = (COptionsPage*)operator_new(712);
        COptionsPage_ctor(e, 102, "Network|S3207|S3208|C3209 Use HTTP proxy|B3030 HTTP proxy...|B3210|S3179|S3180", "CNetworkPage",
            (nint)(delegate*<CNetworkPage*, AFX_MSGMAP*>)&CNetworkPage_GetMessageMap, 
            (nint)(delegate*<CNetworkPage*, CDataExchange*, void>)&CNetworkPage_DoDataExchange, 
            (nint)(delegate*<CNetworkPage*, int>)&CNetworkPage_OnInitDialog);
        return e;
    }

    internal static AFX_MSGMAP* CNetworkPage_GetThisMessageMap() => AfxMessageMap("CNetworkPage", COptionsPage_GetThisMessageMap());

    static void CNetworkPage_InitControls(CNetworkPage* e) { }
    static AFX_MSGMAP* bid() => AfxMessageMap("CHTTPProxyDlg", null);
}
