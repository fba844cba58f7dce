using System;
using ManagedInterfaces;

internal unsafe partial class Module1
{
    internal static COptionsPage* CStoragesAndOutputPage_new()
    {
        var e = (COptionsPage*)operator_new(512);
        COptionsPage_ctor(e, 106, "Storages & Output|S3257|E3205", "CStoragesAndOutputPage",
            (nint)(delegate*<CStoragesAndOutputPage*, AFX_MSGMAP*>)&CStoragesAndOutputPage_GetMessageMap, 
            (nint)(delegate*<CStoragesAndOutputPage*, CDataExchange*, void>)&CStoragesAndOutputPage_DoDataExchange, 
            (nint)(delegate*<CStoragesAndOutputPage*, int>)&CStoragesAndOutputPage_OnInitDialog, 
            0, 
            0, 
            (nint)(delegate*<CStoragesAndOutputPage*, CConfigData*, void>)&CStoragesAndOutputPage_LoadSettings);
        return e;
    }

    internal static AFX_MSGMAP* CStoragesAndOutputPage_GetThisMessageMap() => AfxMessageMap("CStoragesAndOutputPage", COptionsPage_GetThisMessageMap());
}
