using System;
using ManagedInterfaces;

internal unsafe partial class Module1
{
    internal static COptionsPage* CPluginsPage_new()
    {
        var e = (COptionsPage*)operator_new(2008);
        COptionsPage_ctor(e, 103, "Plugins|S3168|K3159|K3160|M3332|B3166|B3167|B3165|B3163|B3161|B3164|B3162|B3276|B3277", "CPluginsPage",
            (nint)(delegate*<CPluginsPage*, AFX_MSGMAP*>)&CPluginsPage_GetMessageMap, 
            (nint)(delegate*<CPluginsPage*, CDataExchange*, void>)&CPluginsPage_DoDataExchange);
        return e;
    }

    internal static AFX_MSGMAP* CPluginsPage_GetThisMessageMap() => AfxMessageMap("CPluginsPage", COptionsPage_GetThisMessageMap());

    static void CPluginsPage_onAll(CPluginsPage* e, bool search) { }
    internal static AFX_MSGMAP* CPluginInfoDlg_GetThisMessageMap() => AfxMessageMap("CPluginInfoDlg", null);
}
