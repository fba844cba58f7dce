internal unsafe partial class Module1
{
    internal static COptionsPage* CStoragesAndOutputPage_new()
    {
        var e = (COptionsPage*)operator_new(512);
        // The layout is the title, a static label, edit 3205 and browse button 3206, and only the
        // browse button gets a click handler.
        COptionsPage_ctor(e, 106, "Storages && Output|S3257 Output folder:|E3205|B3206 Browse...", "CStoragesAndOutputPage",
            (nint)(delegate*<CStoragesAndOutputPage*, AFX_MSGMAP*>)&CStoragesAndOutputPage_GetMessageMap,
            (nint)(delegate*<CStoragesAndOutputPage*, CDataExchange*, void>)&CStoragesAndOutputPage_DoDataExchange,
            (nint)(delegate*<CStoragesAndOutputPage*, int>)&CStoragesAndOutputPage_OnInitDialog, 0, 0,
            (nint)(delegate*<CStoragesAndOutputPage*, CConfigData*, void>)&CStoragesAndOutputPage_LoadSettings,
            (nint)(delegate*<CStoragesAndOutputPage*, CConfigData*, void>)&CStoragesAndOutputPage_SaveSettings);
        return e;
    }

    internal static AFX_MSGMAP* CStoragesAndOutputPage_GetThisMessageMap() => AfxMessageMap("CStoragesAndOutputPage", COptionsPage_GetThisMessageMap(),
        ON_BN_CLICKED(3206, (nint)(delegate*<CStoragesAndOutputPage*, void>)&CStoragesAndOutputPage_OnBrowse));

    /// <summary>
    /// Writes the CString at offset 312, the same field OnBrowse seeds the dialog from and
    /// overwrites.
    /// </summary>
    static void CStoragesAndOutputPage_SaveSettings(CStoragesAndOutputPage* e, CConfigData* c) =>
        CConfigData_SetOutputDir(c, (ATL.CString*)((int)e + 312));

    static void CStoragesAndOutputPage_OnBrowse(CStoragesAndOutputPage* e)
    {
        var dlg = (CBrowseFolderWithEditDlg*)operator_new(8);
        // Argument 1 copies the edit text into the field first, so the folder dialog opens at what
        // the user typed.
        CWnd_UpdateData((CWnd*)e, 1);
        CBrowseFolderDlg_ctor((CBrowseFolderDlg*)dlg, (ATL.CString*)((int)e + 312));
        // Only a result of 1 (IDOK) adopts the chosen folder, and cancel leaves the field as it
        // was.
        if (CBrowseFolderDlg_DoModal((CBrowseFolderDlg*)dlg) == 1)
        {
            ATL_CString_Assign((ATL.CString*)((int)e + 312), CBrowseFolderDlg_GetFolderPath((CBrowseFolderDlg*)dlg));
            // Argument 0 pushes the new path back into the edit control.
            CWnd_UpdateData((CWnd*)e, 0);
        }
        // The dialog is destroyed and freed on both the OK and the cancel path.
        CBrowseFolderWithEditDlg_dtor(dlg);
        operator_delete(dlg);
    }
}
