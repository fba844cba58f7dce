using System;
using ManagedInterfaces;

internal unsafe partial class Module1
{
    internal static COptionsPage* CDRMPage_new()
    {
        var e = (COptionsPage*)operator_new(1600);
        COptionsPage_ctor(e, 109, "Video capture|S3111|S3195|S3066|R3321|R3322|S3157|S3159|S3161|S3158|R3333|R3334|X3160|S3435|S3436", "CDRMPage",
            (nint)(delegate*<CDRMPage*, AFX_MSGMAP*>)&bbp, 
            (nint)(delegate*<CDRMPage*, CDataExchange*, void>)&bbu);
        return e;
    }

    internal static AFX_MSGMAP* bbq() => AfxMessageMap("CDRMPage", COptionsPage_GetThisMessageMap());

    static AFX_MSGMAP* bch() => AfxMessageMap("CDRMPage_Top", null);
}
