/*
 * Builds the marketing dialog and connects it to the host kernel's notifier events. OnInitDialog
 * stores GC handles to the kernel at +172 and to a listener proxy at +176, registers the proxy
 * with the kernel, loads the settings and then shows the notifier's current running state. The
 * proxy turns kernel callbacks into calls on the dialog using the raw address it was given, so the
 * dialog's memory must stay valid while the proxy is registered. The general page frees both
 * handles after the dialog closes.
 */
using System;
using System.Runtime.InteropServices;
using ManagedInterfaces;

internal unsafe partial class Module1
{
    static CMarketingDlg* CMarketingDlg_new()
    {
        var e = (CMarketingDlg*)operator_new(440);
        Templates[111] = "Marketing|S3049 Tormera Notifier|C3319 Start the notifier with Windows|B3297 Start notifier|B3299 Stop notifier|S3050 Offers and news" +
            "|C3320 Show them in the notifier|C3321 Show them at start and end|C3322 Show them in the footer|C3380 Show the Upgrade button|B1 OK";
        CDialog_ctor((CWnd*)e, 111);
        *(int*)e = AfxVtable("CMarketingDlg", (nint)(delegate*<CMarketingDlg*, AFX_MSGMAP*>)&MarketingDlg_GetMessageMap,
            (nint)(delegate*<CMarketingDlg*, CDataExchange*, void>)&MarketingDlg_DoDataExchange, (nint)(delegate*<CMarketingDlg*, int>)&MarketingDlg_OnInitDialog);
        return e;
    }

    /// <summary>
    /// Two overloads let both plain click handlers and the three-argument message handlers be cast
    /// to nint.
    /// </summary>
    static nint MarketingDlg_Fn(delegate*<CMarketingDlg*, void> f) => (nint)f;
    static nint MarketingDlg_Fn(delegate*<CMarketingDlg*, uint, int, int> f) => (nint)f;

    static AFX_MSGMAP* MarketingDlg_GetThisMessageMap() => AfxMessageMap("CMarketingDlg", null,
        ON_BN_CLICKED(3319, MarketingDlg_Fn(&MarketingDlg_OnAutoStartClicked)), ON_BN_CLICKED(3320, MarketingDlg_Fn(&MarketingDlg_OnNotifierOptionClicked)),
        ON_BN_CLICKED(3321, MarketingDlg_Fn(&MarketingDlg_OnStartEndOptionClicked)), ON_BN_CLICKED(3322, MarketingDlg_Fn(&MarketingDlg_OnFooterOptionClicked)),
        ON_BN_CLICKED(3380, MarketingDlg_Fn(&MarketingDlg_OnUpgradeButtonOptionClicked)),
        ON_BN_CLICKED(3297, MarketingDlg_Fn(&MarketingDlg_OnStartNotifier)), ON_BN_CLICKED(3299, MarketingDlg_Fn(&MarketingDlg_OnStopNotifier)),
        ON_MESSAGE(32968, MarketingDlg_Fn(&MarketingDlg_OnNotifierStartedMessage)), ON_MESSAGE(32969, MarketingDlg_Fn(&MarketingDlg_OnNotifierStoppedMessage)),
        ON_MESSAGE(32970, MarketingDlg_Fn(&MarketingDlg_OnAutoStartChangedMessage)), ON_WM_DESTROY(MarketingDlg_Fn(&MarketingDlg_OnDestroy)));

    static int MarketingDlg_OnInitDialog(CMarketingDlg* e)
    {
        CPropertyPage_OnInitDialog((CDialog*)e);
        *(int*)((int)e + 172) = ((IntPtr)GCHandle.Alloc(TormeraHost.Kernel)).ToInt32();
        // The proxy gets the dialog's address as an int, so it holds no managed reference to the
        // dialog.
        SetListenerHandleTarget(AllocListenerHandle((GCHandle*)((int)e + 176)), new TormeraNotifierListenerProxy((int)e));
        ITormeraKernel kernel = GetKernelFromHandle((GCHandle*)((int)e + 172));
        // Registered before the running state is read, so a start or stop after this point reaches
        // the dialog through the proxy.
        kernel.addTormeraNotifierListener(GetListenerFromHandle((GCHandle*)((int)e + 176)));
        MarketingDlg_LoadSettings(e);
        MarketingDlg_UpdateAutoStartCheckBox(e);
        // Calls the message handlers directly with zero arguments, so the initial state is set the
        // same way a notification would set it.
        if (kernel.isTormeraNotifierRunning()) MarketingDlg_OnNotifierStartedMessage(e, 0, 0); else MarketingDlg_OnNotifierStoppedMessage(e, 0, 0);
        return 1;
    }

    // the kernel's notifier events to the dialog: started / stopped to its listener at +168, auto-start to the dialog
    class TormeraNotifierListenerProxy : ITormeraNotifierListener
    {
        readonly int dialog;
        public TormeraNotifierListenerProxy(int dialog) => this.dialog = dialog;
        public void OnNotifierStarted() => MarketingDlg_OnNotifierStarted((CMarketingDlg*)(dialog + 168));
        public void OnNotifierStopped() => MarketingDlg_OnNotifierStopped((CMarketingDlg*)(dialog + 168));
        public void OnAutoStartChanged() => MarketingDlg_OnAutoStartChanged((CMarketingDlg*)dialog);
    }
}
