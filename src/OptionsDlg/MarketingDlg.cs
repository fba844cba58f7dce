using System;
using ManagedInterfaces;

internal unsafe partial class Module1
{
    static AFX_MSGMAP* bje() => AfxMessageMap("CMarketingDlg", null);

}
