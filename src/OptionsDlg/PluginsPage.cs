/*
 * Builds the Plugins options page from the Host.Plugins setting, with three lists: a
 * post-processing check list at +328, a search check list at +504 and a multi-check list control
 * at +680 that gets every plugin. OnInitDialog sets each entry's check from the matching key in
 * CPluginsPage_Keys, and Save writes the checked entries back to the same keys, so both must agree
 * on what an entry stores. In the check lists that is a heap CString of the name, kept as item
 * data; in the list control it is the dll id. Save does not read the search list's checks from the
 * list itself. It reads them from a map at +2008, which is handed to
 * updatePortableSearchPluginsToUse together with that list just before it is read.
 */
using System;
using System.Linq;
using ManagedInterfaces;

internal unsafe partial class Module1
{
    internal static COptionsPage* CPluginsPage_new()
    {
        // Registers the text under string id 5017 before the page exists, so any later load of
        // that id finds it.
        StringTable[5017] = "Please choose at least one plugin.";
        // 2012 bytes reach the last field the page uses, the four-byte map at +2008 that Save
        // reads.
        var e = (COptionsPage*)operator_new(2012);
        // Template 103, given as text, goes to the base constructor along with this page's
        // handlers; the three zeros pass no handler in those slots.
        COptionsPage_ctor(e, 103, "Plugins|S3168 Post-processing, search and all plugins:|K3159|B3161 Invert|B3163 All|B3162 Settings...|K3160|B3165 Invert|B3166 All|B3164 Settings...|B3167 Search options...|M3332|B3276 Plugin info|B3277 Help", "CPluginsPage",
            (nint)(delegate*<CPluginsPage*, AFX_MSGMAP*>)&CPluginsPage_GetMessageMap, 
            (nint)(delegate*<CPluginsPage*, CDataExchange*, void>)&CPluginsPage_DoDataExchange,
            (nint)(delegate*<CPluginsPage*, int>)&CPluginsPage_OnInitDialog, 0, 0, 0,
            (nint)(delegate*<CPluginsPage*, CConfigData*, void>)&CPluginsPage_Save,
            (nint)(delegate*<CPluginsPage*, ATL.CString*, bool>)&CPluginsPage_HasWarning);
        return e;
    }

    /// <summary>
    /// The COptionsPage map is chained as base, so a message with no entry here falls through to
    /// the base page's handlers.
    /// </summary>
    internal static AFX_MSGMAP* CPluginsPage_GetThisMessageMap() => AfxMessageMap("CPluginsPage", COptionsPage_GetThisMessageMap(),
        ON_BN_CLICKED(3161, (nint)(delegate*<CPluginsPage*, void>)&CPluginsPage_onInvertPostProcessing),
        ON_BN_CLICKED(3163, (nint)(delegate*<CPluginsPage*, void>)&CPluginsPage_onAllPostProcessing),
        ON_BN_CLICKED(3165, (nint)(delegate*<CPluginsPage*, void>)&CPluginsPage_onInvertSearch),
        ON_BN_CLICKED(3166, (nint)(delegate*<CPluginsPage*, void>)&CPluginsPage_onAllSearch),
        ON_LBN_SELCHANGE(3160, (nint)(delegate*<CPluginsPage*, void>)&CPluginsPage_UpdateSearchPluginsSearchCheckBoxState),
        ON_BN_CLICKED(3276, (nint)(delegate*<CPluginsPage*, void>)&CPluginsPage_OnPluginInfo));

    /// <summary>
    /// Checks every entry of one check list: the search list at +504 when search is true, else the
    /// post-processing list at +328; entries already checked stay so.
    /// </summary>
    static void CPluginsPage_onAll(CPluginsPage* e, bool search)
    {
        var list = (CCheckListBox*)((int)e + (search ? 504 : 328));
        // LB_GETCOUNT (0x18B) goes to the window handle held 32 bytes into the control object and
        // is asked again on each pass; an empty list runs no pass.
        for (int i = 0; i < SendMessageW(*(HWND__**)((int)list + 32), 0x18Bu, 0u, 0); i++) CCheckListBox_SetCheck(list, i, 1);
    }

    // Host.Plugins=name:dllid:kinds (P post-processing, S search), the host's own two when missing; these keys list the checked ones (names; dll ids for the plugin list), all when missing
    static readonly string[] CPluginsPage_Keys = { "Host.PostProcessingPluginsToUse", "Host.SearchPluginsToUse", "Host.PluginsEnabled" };
    /// <summary>
    /// Splits each entry on ':' into name, dll id and kinds; the default gives {"Lyrics", "11",
    /// "P"} and {"Finder", "13", "S"}.
    /// </summary>
    static string[][] CPluginsPage_Plugins() => TormeraSettings.GetList("Host.Plugins", "Lyrics:11:P;Finder:13:S").Select(p => p.Split(':')).ToArray();

    internal static int CPluginsPage_OnInitDialog(CPluginsPage* e)
    {
        // Base dialog initialisation runs first; the lists are then filled in Host.Plugins order.
        CPropertyPage_OnInitDialog((CDialog*)e);
        // Each plugin is offered to the three lists in turn; list i sits at 328 + 176 * i, so i =
        // 0, 1, 2 give +328, +504 and +680.
        foreach (var p in CPluginsPage_Plugins())
            for (int i = 0; i < 3; i++)
            {
                // Only the two check lists filter by kind: i = 0 needs a 'P' and i = 1 an 'S' in
                // the third field, case-sensitive; "Finder:13:S" skips the post-processing list
                // and lands in the other two.
                if (i < 2 && !p[2].Contains("PS"[i])) continue;
                var list = (CWnd*)((int)e + 328 + 176 * i);
                int n;
                // The list control appends at index = current item count and keeps the dll id,
                // parsed as uint, as item data; an id that is not a number makes uint.Parse throw.
                if (i == 2) CListCtrl_SetItemData((CListCtrl*)list, n = CListCtrl_InsertItem((CListCtrl*)list, CMultiCheckListCtrl_GetItemCount((CMultiCheckListCtrl*)list), p[0]), uint.Parse(p[1]));
                else
                {
                    // The four-byte CString's address is the item data: Save reads the name back
                    // through it, and for the search list it is also the key into the map at
                    // +2008.
                    var name = (ATL.CString*)operator_new(4);
                    CString_Set(name, p[0]);
                    CListBox_SetItemData(list, n = CListBox_AddString(list, p[0]), (int)name);
                }
                // Check lists match on the name, the list control on the dll id. A missing key
                // gives null, null != false holds, and every entry starts checked; a present but
                // empty key splits into one empty string and checks nothing. Host.PluginsEnabled =
                // "13" checks Finder and unchecks Lyrics.
                int check = TormeraSettings.Get(CPluginsPage_Keys[i], null)?.Split(';').Contains(p[i == 2 ? 1 : 0]) != false ? 1 : 0;
                if (i == 2) CMultiCheckListCtrl_SetCheck((CMultiCheckListCtrl*)list, n, check); else CCheckListBox_SetCheck((CCheckListBox*)list, n, check);
            }
        // Runs the same handler that a selection change in control 3160 triggers, once all lists
        // are filled.
        CPluginsPage_UpdateSearchPluginsSearchCheckBoxState(e);
        // TRUE leaves focus placement to the default dialog behaviour.
        return 1;
    }

    internal static void CPluginsPage_Save(CPluginsPage* e, CConfigData* config)
    {
        var map = (std_map_string_bool*)((int)e + 2008);
        // Called before the loop, because the loop takes the search list's checks from this map.
        CPluginsPage_updatePortableSearchPluginsToUse(e, (CCheckListBox*)((int)e + 504), map);
        for (int i = 0; i < 3; i++)
        {
            var list = (int)e + 328 + 176 * i;
            // Check lists are counted with LB_GETCOUNT as in onAll; the list control reports its
            // own item count.
            int count = i == 2 ? CMultiCheckListCtrl_GetItemCount((CMultiCheckListCtrl*)list) : SendMessageW(*(HWND__**)(list + 32), 0x18Bu, 0u, 0);
            // Each list tests checks its own way: GetCheck for post-processing; for search, the
            // map cell found through the entry's item data (LB_GETITEMDATA, 0x199); IsChecked for
            // the list control. names is lazy, and string.Join enumerates it on this same pass, so
            // the lambdas see this pass's i; enumerated after the loop, they would read i == 3.
            var names = Enumerable.Range(0, count).Where(n => i == 0 ? CCheckListBox_GetCheck((CCheckListBox*)list, n) != 0
                    : i == 1 ? *std_map_string_bool_operator_index(map, (uint)SendMessageW(*(HWND__**)(list + 32), 0x199u, (uint)n, 0))
                    : CMultiCheckListCtrl_IsChecked((CMultiCheckListCtrl*)list, n) != 0)
                .Select(n => i == 2 ? CListCtrl_GetItemData((CListCtrl*)list, n).ToString() : CString_ToString((ATL.CString*)SendMessageW(*(HWND__**)(list + 32), 0x199u, (uint)n, 0)));
            // With ids 11 and 13 both checked, the plugin key becomes "11;13"; with none it
            // becomes "", which the next OnInitDialog reads as all unchecked, unlike a missing
            // key.
            TormeraSettings.Set(CPluginsPage_Keys[i], string.Join(";", names));
        }
    }

    /// <summary>
    /// Returns without a dialog unless CPluginsPage_CurrentPluginSelected reports a selection and
    /// gives its dll id; otherwise the info dialog is shown modally, and its memory is released
    /// once it closes.
    /// </summary>
    internal static void CPluginsPage_OnPluginInfo(CPluginsPage* e)
    {
        uint dllId;
        if (!CPluginsPage_CurrentPluginSelected(e, &dllId)) return;
        var dlg = (CPluginInfoDlg*)operator_new(996);
        CPluginInfoDlg_ctor(dlg, dllId);
        CDialog_DoModal((CWnd*)dlg);
        operator_delete(dlg);
    }

    /// <summary>
    /// No entries and no base map.
    /// </summary>
    internal static AFX_MSGMAP* CPluginInfoDlg_GetThisMessageMap() => AfxMessageMap("CPluginInfoDlg", null);

    // +992 the plugin's dll id
    internal static void CPluginInfoDlg_ctor(CPluginInfoDlg* e, uint dllId)
    {
        // Template 115 is registered before CDialog_ctor is handed that id, again each time a
        // dialog is built.
        Templates[115] = "Plugin info|S1023|S1024|S1025|S1026|B1 OK";
        // As in C++, the base constructor runs first; the class's own vtable then overwrites
        // offset 0, and the dll id goes to +992.
        CDialog_ctor((CWnd*)e, 115);
        *(int*)e = AfxVtable("CPluginInfoDlg", (nint)(delegate*<CPluginInfoDlg*, AFX_MSGMAP*>)&CPluginInfoDlg_GetMessageMap,
            (nint)(delegate*<CPluginInfoDlg*, CDataExchange*, void>)&CPluginInfoDlg_DoDataExchange, (nint)(delegate*<CPluginInfoDlg*, int>)&CPluginInfoDlg_OnInitDialog);
        *(uint*)((int)e + 992) = dllId;
    }

    // name from Host.Plugins; Host.Plugin<dllid>.Version / .Author / .Description
    internal static int CPluginInfoDlg_OnInitDialog(CPluginInfoDlg* e)
    {
        CPropertyPage_OnInitDialog((CDialog*)e);
        // The id is compared as decimal text, so Host.Plugins must spell it the same way: "11"
        // matches, "011" does not.
        string id = (*(uint*)((int)e + 992)).ToString();
        string[] labels = { "Name", "Version", "Author", "Description" };
        // Offsets of the four text controls, paired with labels by index: Name +560, Version +704,
        // Author +224, Description +368.
        int[] statics = { 560, 704, 224, 368 };
        // Name comes from the first Host.Plugins entry with this id, and First throws if there is
        // none. The others read Host.Plugin<id>.<label>, so id 11 reads "Host.Plugin11.Author",
        // and a missing key leaves "Author: ".
        for (int i = 0; i < 4; i++)
            CWnd_SetWindowTextW((CWnd*)((int)e + statics[i]), labels[i] + ": " + (i == 0 ? CPluginsPage_Plugins().First(p => p[1] == id)[0] : TormeraSettings.Get("Host.Plugin" + id + "." + labels[i])));
        return 1;
    }
}
