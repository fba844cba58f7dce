using System;
using ManagedInterfaces;

internal unsafe partial class Module1
{
    internal static COptionsPage* CUISettingsPage_new()
    {
        var e = (COptionsPage*)operator_new(2704);
        COptionsPage_ctor(e, 104, "UI settings|S3404|X3030|X3045|S3025|S3032|S3035|C3300|C3303|C3305|C3306|C3307|C3309|C3310|C3311|C3312|C3320", "CUISettingsPage",
            (nint)(delegate*<CUISettingsPage*, AFX_MSGMAP*>)&CUISettingsPage_GetMessageMap, 
            (nint)(delegate*<CUISettingsPage*, CDataExchange*, void>)&CUISettingsPage_DoDataExchange);
        return e;
    }

    internal static AFX_MSGMAP* CUISettingsPage_GetThisMessageMap() => AfxMessageMap("CUISettingsPage", COptionsPage_GetThisMessageMap());

    static bool CUISettingsPage_onlyEqualStateForAllRadioButtons(CUISettingsPage* e, CButton* b) => false;
    static bool CUISettingsPage_onlyNextStateAvailableForRadioButtons(CUISettingsPage* e, CButton* b) => false;
    static void CUISettingsPage_setRadioButtonsStateToFirstActiveStateAvailable(CUISettingsPage* e, CButton* b) { }
    static void COptionsDlg_AskForRestart(COptionsDlg* e) { }
    static AFX_MSGMAP* avl() => AfxMessageMap("CAskForRestartDlg", null);
}
