using System;
using ManagedInterfaces;

internal unsafe partial class Module1
{
    internal static COptionsPage* CConvertAndProcessPage_new()
    {
        var e = (COptionsPage*)operator_new(1280);
        COptionsPage_ctor(e, 108, "Convert & Process|C3075|C3074|S3076|S3077|S3090|C3080|C3081|S3065|C3213|C3214|C3216|B3042", "CConvertAndProcessPage",
            (nint)(delegate*<CConvertAndProcessPage*, AFX_MSGMAP*>)&baw, 
            (nint)(delegate*<CConvertAndProcessPage*, CDataExchange*, void>)&bbb);
        return e;
    }

    internal static AFX_MSGMAP* bax() => AfxMessageMap("CConvertAndProcessPage", COptionsPage_GetThisMessageMap());

    static AFX_MSGMAP* bdo() => AfxMessageMap("CFadeTrackBordersDlg", null);
}
