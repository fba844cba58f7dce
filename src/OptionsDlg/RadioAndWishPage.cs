using System;
using ManagedInterfaces;

internal unsafe partial class Module1
{
    internal static COptionsPage* CRadioAndWishPage_new()
    {
        var e = (COptionsPage*)operator_new(1024);
        COptionsPage_ctor(e, 105, "Radio & Wishes|C3326 Use successor result|B3044 Wishlist settings|B3034|B3296 Radio stations restrictions|S3297|S3298|S3299|S3293|S3302|S3303|S3327|S3328|S3329", "CRadioAndWishPage",
            (nint)(delegate*<CRadioAndWishPage*, AFX_MSGMAP*>)&CRadioAndWishPage_GetMessageMap, 
            (nint)(delegate*<CRadioAndWishPage*, CDataExchange*, void>)&CRadioAndWishPage_DoDataExchange, 
            (nint)(delegate*<CRadioAndWishPage*, int>)&CRadioAndWishPage_OnInitDialog, 
            0, 
            0, 
            (nint)(delegate*<CRadioAndWishPage*, CConfigData*, void>)&CRadioAndWishPage_LoadSettings);
        return e;
    }

    internal static AFX_MSGMAP* CRadioAndWishPage_GetThisMessageMap() => AfxMessageMap("CRadioAndWishPage", COptionsPage_GetThisMessageMap());

    static void CRadioAndWishPage_UpdateSearchWishSearchHints(CRadioAndWishPage* e) { }
}
