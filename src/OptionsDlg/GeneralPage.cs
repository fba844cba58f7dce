using System;
using ManagedInterfaces;

internal unsafe partial class Module1
{
    internal static COptionsPage* CGeneralPage_new()
    {
        var e = (COptionsPage*)operator_new(960);
        COptionsPage_ctor(e, 101, "General|C3022 Write logs|X3017|L3251|L3031|S3019|S3026|S3037|B3036 Buy now", "CGeneralPage",
            (nint)(delegate*<CGeneralPage*, AFX_MSGMAP*>)&GeneralPage_GetMessageMap, 
            (nint)(delegate*<CGeneralPage*, CDataExchange*, void>)&GeneralPage_DoDataExchange, 
            0, 
            0, 
            0, 
            (nint)(delegate*<CGeneralPage*, CConfigData*, void>)&GeneralPage_SetConfigData);
        return e;
    }

    internal static AFX_MSGMAP* bfd() => AfxMessageMap("CGeneralPage", COptionsPage_GetThisMessageMap());

    static void bfq(CGeneralPage* e) { }
}
