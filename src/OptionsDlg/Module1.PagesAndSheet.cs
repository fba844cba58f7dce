/*
 * Implements the native side of a property-sheet options dialog: control binding, enabling and
 * hiding, and settings loading for several pages, plus helpers for the application object, MFC
 * arrays, std::list nodes, boost shared pointers and GCHandle roots. Each function takes the
 * native object as e and reaches its members at fixed byte offsets. The DoDataExchange functions
 * tie those offsets to dialog control IDs. Other handlers then either send list or combo box
 * messages to the window handle held at offset 32 of a bound control, or change a bound member and
 * call CWnd_UpdateData with 0 to push it to the screen. So the binding must run before any handler
 * reads those handles.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using ManagedInterfaces;

internal unsafe partial class Module1
{
    /// <summary>
    /// The int at offset 320 is the checkbox value bound to control 3209 in
    /// CNetworkPage_DoDataExchange. It holds whatever the last UpdateData transferred, not the live
    /// checkbox state. Control 3030 follows that value, and control 3210 gets the opposite, so
    /// exactly one of the two is enabled. Each lookup is null-checked, so a template without either
    /// control is tolerated.
    /// </summary>
    internal static void CNetworkPage_EnableDependentControls(CNetworkPage* e)
    {
        CWnd* p = CWnd_GetDlgItem((CWnd*)e, 3030);
        if (p != null)
        {
            CWnd_EnableWindow(p, *(int*)((int)e + 320));
        }

        p = CWnd_GetDlgItem((CWnd*)e, 3210);
        if (p != null)
        {
            int v26;
            // A value of 0 enables 3210. Any nonzero value, not just 1, disables it.
            if (*(int*)((int)e + 320) == 0)
            {
                v26 = 1;
            }
            else
            {
                v26 = 0;
            }
            CWnd_EnableWindow(p, v26);
        }
    }

    /// <summary>
    /// Binds four control objects and one checkbox int at offset 320.
    /// CNetworkPage_EnableDependentControls reads that int, so it depends on this exchange having
    /// run.
    /// </summary>
    internal static void CNetworkPage_DoDataExchange(CNetworkPage* e, CDataExchange* pDX)
    {
        DDX_Control(pDX, 3207, (CWnd*)((int)e + 192));
        DDX_Control(pDX, 3208, (CWnd*)((int)e + 328));
        DDX_Check(pDX, 3209, (int*)((int)e + 320));
        DDX_Control(pDX, 3179, (CWnd*)((int)e + 584));
        DDX_Control(pDX, 3180, (CWnd*)((int)e + 456));
    }

    internal static AFX_MSGMAP* CNetworkPage_GetMessageMap(CNetworkPage* e)
    {
        return CNetworkPage_GetThisMessageMap();
    }

    /// <summary>
    /// The base OnInitDialog runs first because it performs the data exchange that subclasses the
    /// bound controls, and CNetworkPage_InitControls needs them. Returning 1 tells Windows to give
    /// focus to the default control.
    /// </summary>
    internal static int CNetworkPage_OnInitDialog(CNetworkPage* e)
    {
        CPropertyPage_OnInitDialog((CDialog*)e);
        CNetworkPage_InitControls(e);
        return 1;
    }

    internal static AFX_MSGMAP* COptionsDlgApp_GetMessageMap(COptionsDlgApp* e)
    {
        return COptionsDlgApp_GetThisMessageMap();
    }

    internal static void COptionsDlgApp_dtor(COptionsDlgApp* e)
    {
        CWinApp_dtor((CWinApp*)e);
    }

    /// <summary>
    /// Forwards the exception and message unchanged to MFC's standard handler and returns its
    /// result.
    /// </summary>
    internal static int COptionsDlgApp_ProcessWndProcException(COptionsDlgApp* e, CException* exception, tagMSG* pMsg)
    {
        return AfxInternalProcessWndProcException(exception, pMsg);
    }

    /// <summary>
    /// Returns the same constant for every app object. e is not read.
    /// </summary>
    internal static uint CWinApp_GetApplicationRecoveryPingInterval(CWinApp* e)
    {
        return 5000u;
    }

    internal static void* CWinApp_GetApplicationRecoveryParameter(CWinApp* e)
    {
        return null;
    }

    internal static uint CWinApp_GetApplicationRestartFlags(CWinApp* e)
    {
        return 0u;
    }

    /// <summary>
    /// These six functions each test one bit of the flags int at offset 172 and return the masked
    /// bit, not 0 or 1. With flags 0x21, this returns 32, CWinApp_SupportsRestartManager returns 1,
    /// and the other four return 0. Callers must treat any nonzero value as true.
    /// </summary>
    internal static int CWinApp_RestoreAutosavedFilesAtRestart(CWinApp* e)
    {
        return *(int*)((int)e + 172) & 32;
    }

    internal static int CWinApp_ReopenPreviousFilesAtRestart(CWinApp* e)
    {
        return *(int*)((int)e + 172) & 16;
    }

    internal static int CWinApp_SupportsAutosaveAtInterval(CWinApp* e)
    {
        return *(int*)((int)e + 172) & 8;
    }

    internal static int CWinApp_SupportsAutosaveAtRestart(CWinApp* e)
    {
        return *(int*)((int)e + 172) & 4;
    }

    internal static int CWinApp_SupportsApplicationRecovery(CWinApp* e)
    {
        return *(int*)((int)e + 172) & 2;
    }

    internal static int CWinApp_SupportsRestartManager(CWinApp* e)
    {
        return *(int*)((int)e + 172) & 1;
    }

    /// <summary>
    /// Runs the eleven section initializers in a fixed order on the same config. Only section 2
    /// takes an argument, passed as false here.
    /// </summary>
    internal static void InitializeConfig(RSConfig* pConfig)
    {
        RSConfig_InitSection1(pConfig);
        RSConfig_InitSection2(pConfig, false);
        RSConfig_InitSection3(pConfig);
        RSConfig_InitSection4(pConfig);
        RSConfig_InitSection5(pConfig);
        RSConfig_InitSection6(pConfig);
        RSConfig_InitSection7(pConfig);
        RSConfig_InitSection8(pConfig);
        RSConfig_InitSection9(pConfig);
        RSConfig_InitSection10(pConfig);
        RSConfig_InitSection11(pConfig);
    }

    internal static int _AfxInitManaged()
    {
        return 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool COptionsDlg_IsDestroyed(COptionsDlg* e)
    {
        // Reads the byte at offset 28 and treats any nonzero value as destroyed.
        return *(byte*)((int)e + 28) != 0;
    }

    /// <summary>
    /// The first pointer slot of the native gcroot struct holds a GCHandle converted to an IntPtr.
    /// This rebuilds the handle and casts its target, which is null until Assign sets one.
    /// </summary>
    [SecuritySafeCritical]
    internal static ITormeraOptionsDialog gcroot_ITormeraOptionsDialog_GetTarget(gcroot_ITormeraOptionsDialog* e)
    {
        GCHandle handleObj = GCHandle.FromIntPtr(new IntPtr(*(void**)e));

        return (ITormeraOptionsDialog)handleObj.Target;
    }

    /// <summary>
    /// Changes the target of the existing handle instead of allocating a new one, so the handle
    /// value in the slot stays the same. Returns e so calls can be chained.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static gcroot_ITormeraOptionsDialog* gcroot_ITormeraOptionsDialog_Assign(gcroot_ITormeraOptionsDialog* e, ITormeraOptionsDialog newRef)
    {
        GCHandle handleObj = GCHandle.FromIntPtr(new IntPtr(*(void**)e));

        handleObj.Target = newRef;

        return e;
    }

    /// <summary>
    /// Frees the GCHandle and zeroes the slot. The struct must not be read or assigned after this
    /// until the ctor runs again.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void gcroot_ITormeraOptionsDialog_dtor(gcroot_ITormeraOptionsDialog* e)
    {
        GCHandle handleObj = GCHandle.FromIntPtr(new IntPtr(*(void**)e));

        handleObj.Free();

        *(void**)e = null;
    }

    /// <summary>
    /// Allocates a normal GCHandle with a null target and stores it in the slot. This must run
    /// before any Assign, GetTarget or ToObject call on the same struct.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static gcroot_ITormeraOptionsDialog* gcroot_ITormeraOptionsDialog_ctor(gcroot_ITormeraOptionsDialog* e)
    {
        IntPtr ptr = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(void**)e = ptr.ToPointer();

        return e;
    }

    /// <summary>
    /// Bit 0 of the int at offset 24 of the archive is clear when storing. When storing, the
    /// element count at offset 8 is written first. When loading, the count is read and the array is
    /// resized to it with SetSize before the elements are read into the buffer at offset 4. The
    /// element pass then reads or writes that many pointer values.
    /// </summary>
    internal static void CArray_COptionsPagePtr_Serialize(CArray_COptionsPagePtr* e, CArchive* ar)
    {
        bool isStoring = (*(int*)((int)ar + 24) & 1) == 0;

        if (isStoring)
        {
            CArchive_WriteCount(ar, (uint)*(int*)((int)e + 8));
        }
        else
        {
            uint nNewSize = CArchive_ReadCount(ar);
            CArray_COptionsPagePtr_SetSize(e, (int)nNewSize, -1);
        }

        SerializeElements_COptionsPagePtr(ar, *(COptionsPage***)((int)e + 4), *(int*)((int)e + 8));
    }

    /// <summary>
    /// Copies each element as a raw 4-byte pointer value in one or more chunks. 536870911 is
    /// 0x1FFFFFFF, so one chunk is at most 0x7FFFFFFC bytes. That keeps the byte count within a
    /// uint and keeps the int cast used to advance the pointer positive. For example, 3 elements go
    /// out as one 12-byte chunk.
    /// </summary>
    internal static void SerializeElements_COptionsPagePtr(CArchive* ar, COptionsPage** pElements, int nCount)
    {
        const uint maxChunkCount = 536870911u;

        // A zero count with a null buffer is accepted and the loops below do nothing. A nonzero
        // count with a null buffer throws.
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }

        uint remaining = (uint)nCount;
        COptionsPage** current = pElements;

        // Tests the same mode bit as the caller: clear means write and set means read.
        if ((*(int*)((int)ar + 24) & 1) == 0)
        {
            while (remaining > 0u)
            {
                uint chunkCount = remaining < maxChunkCount ? remaining : maxChunkCount;
                CArchive_Write(ar, current, chunkCount * 4u);
                remaining = remaining - chunkCount;
                current = (COptionsPage**)((int)current + (int)(chunkCount * 4u));
            }
        }
        else
        {
            while (remaining > 0u)
            {
                uint chunkCount = remaining < maxChunkCount ? remaining : maxChunkCount;
                uint chunkBytes = chunkCount * 4u;
                uint bytesRead = CArchive_Read(ar, current, chunkBytes);
                // A short read, for example 8 bytes when 12 were expected, throws an archive
                // exception with code 3 instead of leaving the array partly filled.
                if (bytesRead != chunkBytes)
                {
                    AfxThrowArchiveException(3, null);
                }
                remaining = remaining - chunkCount;
                current = (COptionsPage**)((int)current + (int)(chunkCount * 4u));
            }
        }
    }

    internal static CRuntimeClass* COptionsPage__GetBaseClass()
    {
        return CPropertyPage_GetThisClass();
    }

    internal static AFX_MSGMAP* COptionsPage_GetMessageMap(COptionsPage* e)
    {
        return COptionsPage_GetThisMessageMap();
    }

    /// <summary>
    /// Returns false and leaves warningMessage untouched. Pages with a check to make, such as
    /// CPluginsPage_HasWarning, fill the message and return true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool COptionsPage_HasWarning(COptionsPage* e, ATL.CString* warningMessage)
    {
        return false;
    }

    /// <summary>
    /// Behaves the same as gcroot_ITormeraOptionsDialog_GetTarget: it casts the handle target and
    /// yields null if nothing was assigned.
    /// </summary>
    [SecuritySafeCritical]
    internal static ITormeraOptionsDialog gcroot_ITormeraOptionsDialog_ToObject(gcroot_ITormeraOptionsDialog* e)
    {
        GCHandle handleObj = GCHandle.FromIntPtr(new IntPtr(*(void**)e));

        return (ITormeraOptionsDialog)handleObj.Target;
    }

    internal static CRuntimeClass* CPluginInfoDlg__GetBaseClass()
    {
        return CDialog_GetThisClass();
    }

    internal static AFX_MSGMAP* CPluginInfoDlg_GetMessageMap(CPluginInfoDlg* e)
    {
        return CPluginInfoDlg_GetThisMessageMap();
    }

    /// <summary>
    /// Binds four controls plus ID 1, the standard OK button ID, to member control objects at the
    /// given offsets.
    /// </summary>
    internal static void CPluginInfoDlg_DoDataExchange(CPluginInfoDlg* e, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1023, (CWnd*)((int)e + 560));
        DDX_Control(pDX, 1024, (CWnd*)((int)e + 704));
        DDX_Control(pDX, 1025, (CWnd*)((int)e + 224));
        DDX_Control(pDX, 1026, (CWnd*)((int)e + 368));
        DDX_Control(pDX, 1, (CWnd*)((int)e + 864));
    }

    /// <summary>
    /// The shared count pointer lives at offset 4. An empty shared pointer has 0 there, so it
    /// releases nothing. Otherwise one reference is dropped. The same pattern repeats for the other
    /// three shared pointer types.
    /// </summary>
    internal static void boost_shared_ptr1_dtor(boost.shared_ptr1* e)
    {
        boost.detail.shared_count* sharedCount = (boost.detail.shared_count*)((int)e + 4);
        if (*(int*)sharedCount != 0)
        {
            boost_detail_sp_counted_base_release(*(int*)sharedCount);
        }
    }

    internal static void boost_shared_ptr2_dtor(boost.shared_ptr2* e)
    {
        boost.detail.shared_count* sharedCount = (boost.detail.shared_count*)((int)e + 4);
        if (*(int*)sharedCount != 0)
        {
            boost_detail_sp_counted_base_release(*(int*)sharedCount);
        }
    }

    internal static AFX_MSGMAP* CPluginsPage_GetMessageMap(CPluginsPage* e)
    {
        return CPluginsPage_GetThisMessageMap();
    }

    /// <summary>
    /// The objects at offsets 328 and 504 are the check list boxes used by the invert handlers, and
    /// the one at 680 is the multi-check list. The handlers below read these same offsets.
    /// </summary>
    internal static void CPluginsPage_DoDataExchange(CPluginsPage* e, CDataExchange* pDX)
    {
        DDX_Control(pDX, 3168, (CWnd*)((int)e + 200));
        DDX_Control(pDX, 3159, (CWnd*)((int)e + 328));
        DDX_Control(pDX, 3160, (CWnd*)((int)e + 504));
        DDX_Control(pDX, 3332, (CWnd*)((int)e + 680));
        DDX_Control(pDX, 3166, (CWnd*)((int)e + 856));
        DDX_Control(pDX, 3167, (CWnd*)((int)e + 984));
        DDX_Control(pDX, 3165, (CWnd*)((int)e + 1624));
        DDX_Control(pDX, 3163, (CWnd*)((int)e + 1112));
        DDX_Control(pDX, 3161, (CWnd*)((int)e + 1240));
        DDX_Control(pDX, 3164, (CWnd*)((int)e + 1368));
        DDX_Control(pDX, 3162, (CWnd*)((int)e + 1496));
        DDX_Control(pDX, 3276, (CWnd*)((int)e + 1752));
        DDX_Control(pDX, 3277, (CWnd*)((int)e + 1880));
    }

    /// <summary>
    /// Walks every item of the given check list box and stores its check state in the map, using
    /// the item's data value (message 0x199, LB_GETITEMDATA) as the key argument. The count comes
    /// from message 0x18B, LB_GETCOUNT, sent to the handle at offset 32.
    /// </summary>
    internal static void CPluginsPage_updatePortableSearchPluginsToUse(CPluginsPage* e, CCheckListBox* ctlListBox, std_map_string_bool* searchPluginsMap)
    {
        int index = 0;
        int itemCount = SendMessageW(*(HWND__**)((int)ctlListBox + 32), 0x18Bu, 0u, 0);

        while (index < itemCount)
        {
            // Any nonzero check state, including an indeterminate one, is stored as true.
            bool isChecked = (CCheckListBox_GetCheck(ctlListBox, index) != 0);
            uint searchPluginsMapKey = (uint)SendMessageW(*(HWND__**)((int)ctlListBox + 32), 0x199u, (uint)index, 0);
            *(bool*)std_map_string_bool_operator_index(searchPluginsMap, searchPluginsMapKey) = isChecked;

            index = index + 1;
        }
    }

    /// <summary>
    /// Enables the two search buttons 3164 and 3167 only when the search list at offset 504 has a
    /// valid selection. It also clears the post-processing list's selection and disables its
    /// settings button 3162.
    /// </summary>
    internal static void CPluginsPage_UpdateSearchPluginsSearchCheckBoxState(CPluginsPage* e)
    {
        HWND__* searchListHandle = *(HWND__**)((int)e + 504 + 32);
        int selectionIndex = SendMessageW(searchListHandle, 0x188u, 0u, 0);
        // Message 0x188 (LB_GETCURSEL) returns -1 when nothing is selected, so the range test
        // rejects that case. For example, a selection of 2 in a 5-item list passes.
        bool searchEntrySelected = selectionIndex >= 0 && selectionIndex < SendMessageW(searchListHandle, 0x18Bu, 0u, 0);

        CWnd* searchSettingsButton = CWnd_GetDlgItem((CWnd*)e, 3164);
        int v26;
        if (searchEntrySelected)
        {
            v26 = 1;
        }
        else
        {
            v26 = 0;
        }
        CWnd_EnableWindow(searchSettingsButton, v26);

        HWND__* pluginListHandle = *(HWND__**)((int)e + 328 + 32);
        int itemCount = SendMessageW(pluginListHandle, 0x18Bu, 0u, 0);
        int pluginSelectionIndex = SendMessageW(pluginListHandle, 0x188u, 0u, 0);
        if (pluginSelectionIndex >= 0 || pluginSelectionIndex < itemCount)
        {
            // Message 390 is LB_SETCURSEL. A wParam of all ones is -1, which removes the selection
            // in a single-selection list box.
            SendMessageW(pluginListHandle, 390u, 0xFFFFFFFF, 0);
        }

        CWnd* searchOptionsButton = CWnd_GetDlgItem((CWnd*)e, 3167);
        int v31;
        if (searchEntrySelected)
        {
            v31 = 1;
        }
        else
        {
            v31 = 0;
        }
        CWnd_EnableWindow(searchOptionsButton, v31);
        CWnd* postProcessingSettingsButton = CWnd_GetDlgItem((CWnd*)e, 3162);
        // The post-processing settings button is always disabled here, whatever the search state.
        CWnd_EnableWindow(postProcessingSettingsButton, 0);
    }

    internal static void CPluginsPage_onInvertPostProcessing(CPluginsPage* e)
    {
        CPluginsPage_invertCheckListboxEntries(e, (CCheckListBox*)((int)e + 328));
    }

    internal static void CPluginsPage_onInvertSearch(CPluginsPage* e)
    {
        CPluginsPage_invertCheckListboxEntries(e, (CCheckListBox*)((int)e + 504));
    }

    /// <summary>
    /// Toggles every item: a state of 0 becomes 1, and any nonzero state becomes 0. For example,
    /// the states 0, 1 and 2 become 1, 0 and 0.
    /// </summary>
    internal static void CPluginsPage_invertCheckListboxEntries(CPluginsPage* e, CCheckListBox* ctlListBox)
    {
        int index = 0;
        int itemCount = SendMessageW(*(HWND__**)((int)ctlListBox + 32), 0x18Bu, 0u, 0);

        while (index < itemCount)
        {
            int v7;
            if (CCheckListBox_GetCheck(ctlListBox, index) == 0)
            {
                v7 = 1;
            }
            else
            {
                v7 = 0;
            }
            CCheckListBox_SetCheck(ctlListBox, index, v7);
            index = index + 1;
        }
    }

    /// <summary>
    /// Both handlers go through CPluginsPage_onAll, and only the flag differs: true for the search
    /// list and false for post-processing.
    /// </summary>
    internal static void CPluginsPage_onAllSearch(CPluginsPage* e)
    {
        CPluginsPage_onAll(e, true);
    }

    internal static void CPluginsPage_onAllPostProcessing(CPluginsPage* e)
    {
        CPluginsPage_onAll(e, false);
    }

    internal static void boost_shared_ptr3_dtor(boost.shared_ptr3* e)
    {
        boost.detail.shared_count* sharedCount = (boost.detail.shared_count*)((int)e + 4);
        if (*(int*)sharedCount != 0)
        {
            boost_detail_sp_counted_base_release(*(int*)sharedCount);
        }
    }

    internal static void boost_shared_ptr4_dtor(boost.shared_ptr4* e)
    {
        boost.detail.shared_count* sharedCount = (boost.detail.shared_count*)((int)e + 4);
        if (*(int*)sharedCount != 0)
        {
            boost_detail_sp_counted_base_release(*(int*)sharedCount);
        }
    }

    /// <summary>
    /// Reads the selection of the multi-check list at offset 680. With no selection it returns
    /// false and leaves *uiDllId unchanged. Otherwise it writes the selected item's data value
    /// there.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CPluginsPage_CurrentPluginSelected(CPluginsPage* e, uint* uiDllId)
    {
        bool result;
        int nSelection = CMultiCheckListCtrl_GetCurSel((CMultiCheckListCtrl*)((int)e + 680));

        if (nSelection < 0)
        {
            result = false;
        }
        else
        {
            CListCtrl* pluginList = (CListCtrl*)((int)e + 680);

            *(int*)uiDllId = (int)CListCtrl_GetItemData(pluginList, nSelection);
            result = true;
        }

        return result;
    }

    /// <summary>
    /// Warns only when all three lists, the two check list boxes and the multi-check list, have
    /// nothing checked. An empty list counts as none checked. On a warning, string resource 5017 is
    /// loaded into warningMessage.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CPluginsPage_HasWarning(CPluginsPage* e, ATL.CString* warningMessage)
    {
        bool result;

        if (CPluginsPage_NoneChecked((CCustomCheckListBox*)((int)e + 328))
            && CPluginsPage_NoneChecked((CCustomCheckListBox*)((int)e + 504))
            && CPluginsPage_NoneCheckedMulti((CMultiCheckListCtrl*)((int)e + 680)))
        {
            ATL_CString_LoadString(warningMessage, 5017u);
            result = true;
        }
        else
        {
            result = false;
        }

        return result;
    }

    internal static void std_list_dtor(std.list_type* e)
    {
        std_list_Tidy(e);
    }

    /// <summary>
    /// 178956970 is 0xFFFFFFFF / 24, so any accepted count times the 24-byte node size fits in a
    /// uint. Requests of 4096 bytes or more use the aligned allocator, smaller ones use operator
    /// new, and a count of 0 returns null without allocating.
    /// </summary>
    internal static std.list_node* std_list_node_allocator_allocate(std.list_node_allocator* e, uint _Count)
    {
        uint byteCount;
        void* memory;

        if (_Count > 178956970u)
        {
            std_Xlength_error();
        }

        byteCount = _Count * 24u;

        if (byteCount >= 4096u)
        {
            memory = std_Allocate_manually_vector_aligned(byteCount);
        }
        else if (byteCount != 0u)
        {
            memory = operator_new(byteCount);
        }
        else
        {
            memory = null;
        }

        return (std.list_node*)memory;
    }

    /// <summary>
    /// Re-reads the item count on each pass and returns true as soon as the index reaches it, so an
    /// empty list returns true. The first item with a nonzero check state returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CPluginsPage_NoneChecked(CCustomCheckListBox* ctlListBox)
    {
        int nIndex = 0;

        while (true)
        {
            HWND__* listHandle = *(HWND__**)((int)ctlListBox + 32);
            if (nIndex >= SendMessageW(listHandle, 0x18Bu, 0u, 0))
            {
                return true;
            }

            if (0 != CCheckListBox_GetCheck((CCheckListBox*)ctlListBox, nIndex))
            {
                break;
            }
            nIndex = nIndex + 1;
        }
        return false;
    }

    /// <summary>
    /// Same rule as CPluginsPage_NoneChecked, applied to the multi-check list: true when empty or
    /// when no item is checked.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CPluginsPage_NoneCheckedMulti(CMultiCheckListCtrl* ctlListBox)
    {
        int index = 0;

        while (index < CMultiCheckListCtrl_GetItemCount(ctlListBox))
        {
            if (0 != CMultiCheckListCtrl_IsChecked(ctlListBox, index))
            {
                return false;
            }
            index = index + 1;
        }

        return true;
    }

    /// <summary>
    /// The holder keeps a built but unlinked node at offset 4. Node slot 0 is the next pointer and
    /// slot 4 is the prev pointer. The old prev of _Insert_before is read before anything is
    /// overwritten. The holder slot is then zeroed, so the list takes ownership and the holder will
    /// not free the node. Inserting N before B, where B's prev was A, leaves A.next = N, N.prev =
    /// A, N.next = B and B.prev = N.
    /// </summary>
    internal static std.list_node* std_list_node_holder_insert_before(std.list_node_holder* e, std.list_node* _Insert_before)
    {
        std.list_node* newNode;
        std.list_node* prevNode = *(std.list_node**)((int)_Insert_before + 4);
        std.list_node** newNodeNext = *(std.list_node***)((int)e + 4);
        *newNodeNext = _Insert_before;
        std.list_node** newNodePrev = (std.list_node**)(*(int*)((int)e + 4) + 4);
        *newNodePrev = prevNode;
        newNode = *(std.list_node**)((int)e + 4);
        *(int*)((int)e + 4) = 0;
        *(std.list_node**)((int)_Insert_before + 4) = newNode;
        *(std.list_node**)prevNode = newNode;
        return newNode;
    }

    /// <summary>
    /// A negative index throws. An index at or past the size at offset 8 grows the array to index +
    /// 1. For example, size 3 and index 5 give size 6. The element is then assigned into the 4-byte
    /// slot at the buffer from offset 4 plus index times 4.
    /// </summary>
    internal static void CArray_CString_SetAtGrow(CArray_CString* e, int nIndex, ATL.CString* newElement)
    {
        if (nIndex < 0)
        {
            AfxThrowInvalidArgException();
        }

        if (nIndex >= *(int*)((int)e + 8))
        {
            CArray_CString_SetSize(e, nIndex + 1, -1);
        }

        ATL_CString_Assign((ATL.CString*)(*(int*)((int)e + 4) + nIndex * 4), newElement);
    }

    /// <summary>
    /// The converter's control block has no custom or local deleter, so all three lookups return
    /// null.
    /// </summary>
    internal static void* boost_sp_counted_impl_converter_get_untyped_deleter(boost.detail.sp_counted_impl_converter* e)
    {
        return null;
    }

    internal static void* boost_sp_counted_impl_converter_get_deleter(boost.detail.sp_counted_impl_converter* e, type_info* ti)
    {
        return null;
    }

    internal static void* boost_sp_counted_impl_converter_get_local_deleter(boost.detail.sp_counted_impl_converter* e, type_info* ti)
    {
        return null;
    }

    /// <summary>
    /// The converter pointer is stored at offset 12 of the control block, and disposing deletes it
    /// as a 4-byte object. NativeToManagedConverterDeleter_Invoke deletes in the same way.
    /// </summary>
    internal static void boost_sp_counted_impl_converter_dispose(boost.detail.sp_counted_impl_converter* e)
    {
        INativeToManagedConverter* converter = *(INativeToManagedConverter**)((int)e + 12);
        operator_delete(converter, 4u);
    }

    internal static void NativeToManagedConverterDeleter_Invoke(INativeToManagedConverter* _Ptr)
    {
        operator_delete(_Ptr, 4u);
    }

    /// <summary>
    /// Finds the module holding the bitmap resource (type 2 is RT_BITMAP), loads it, and attaches
    /// the handle to the CBitmap. The return value is whatever Attach returns for that handle,
    /// including when loading yields a null handle.
    /// </summary>
    internal static int CBitmap_LoadBitmap(CBitmap* e, uint nIDResource)
    {
        return CGdiObject_Attach((CGdiObject*)e, (void*)LoadBitmapW(AfxFindResourceHandle((ushort)nIDResource, 2), (ushort)nIDResource));
    }

    internal static AFX_MSGMAP* CRadioAndWishPage_GetMessageMap(CRadioAndWishPage* e)
    {
        return CRadioAndWishPage_GetThisMessageMap();
    }

    /// <summary>
    /// The int at offset 576 is the checkbox value for control 3326. The settings loaders and the
    /// wishlist handler write this int and then push it to the screen.
    /// </summary>
    internal static void CRadioAndWishPage_DoDataExchange(CRadioAndWishPage* e, CDataExchange* pDX)
    {
        DDX_Check(pDX, 3326, (int*)((int)e + 576));
        DDX_Control(pDX, 3044, (CWnd*)((int)e + 320));
        DDX_Control(pDX, 3034, (CWnd*)((int)e + 192));
        DDX_Control(pDX, 3296, (CWnd*)((int)e + 448));
    }

    internal static int CRadioAndWishPage_OnInitDialog(CRadioAndWishPage* e)
    {
        CPropertyPage_OnInitDialog((CDialog*)e);
        // Pushes the member values into the controls before any controls are hidden.
        CWnd_UpdateData((CWnd*)e, 0);
        if (!TormeraComponents.TormeraInfo.Instance.HasRadio)
        {
            CWnd_ShowWindow(CWnd_GetDlgItem((CWnd*)e, 3296), 0);
            CWnd_ShowWindow(CWnd_GetDlgItem((CWnd*)e, 3298), 0);
            CWnd_ShowWindow(CWnd_GetDlgItem((CWnd*)e, 3299), 0);
            CWnd_ShowWindow(CWnd_GetDlgItem((CWnd*)e, 3297), 0);
        }
        if (!TormeraComponents.TormeraInfo.Instance.HasWishes)
        {
            CWnd_ShowWindow(CWnd_GetDlgItem((CWnd*)e, 3044), 0);
            CWnd_ShowWindow(CWnd_GetDlgItem((CWnd*)e, 3303), 0);
            CWnd_ShowWindow(CWnd_GetDlgItem((CWnd*)e, 3302), 0);
            CWnd_ShowWindow(CWnd_GetDlgItem((CWnd*)e, 3293), 0);
            CWnd_ShowWindow(CWnd_GetDlgItem((CWnd*)e, 3326), 0);
            CWnd_ShowWindow(CWnd_GetDlgItem((CWnd*)e, 3327), 0);
            CWnd_ShowWindow(CWnd_GetDlgItem((CWnd*)e, 3328), 0);
            CWnd_ShowWindow(CWnd_GetDlgItem((CWnd*)e, 3329), 0);
        }
        // Controls 3326 to 3329 are hidden when either wishes or search is unavailable, so both
        // flags must be true for them to stay visible.
        if (!TormeraComponents.TormeraInfo.Instance.HasSearch)
        {
            CWnd_ShowWindow(CWnd_GetDlgItem((CWnd*)e, 3326), 0);
            CWnd_ShowWindow(CWnd_GetDlgItem((CWnd*)e, 3327), 0);
            CWnd_ShowWindow(CWnd_GetDlgItem((CWnd*)e, 3328), 0);
            CWnd_ShowWindow(CWnd_GetDlgItem((CWnd*)e, 3329), 0);
        }

        CRadioAndWishPage_UpdateSearchWishSearchHints(e);

        return 1;
    }

    /// <summary>
    /// Converts the config flag to 1 or 0 in the checkbox member, then pushes it to the control.
    /// </summary>
    internal static void CRadioAndWishPage_LoadSettings(CRadioAndWishPage* e, CConfigData* configData)
    {
        *(int*)((int)e + 576) = (CConfigData_UseSuccessorResult(configData)) ? 1 : 0;
        CWnd_UpdateData((CWnd*)e, 0);
    }

    internal static void CRadioAndWishPage_ShowRadioStationsRestrictionsDialog(CRadioAndWishPage* e)
    {
        // The GCHandle at offset 184 leads to the managed interfaces. The same handle is used by
        // the wishlist and filter handlers.
        GetInterfacesFromHandle((GCHandle*)((int)e + 184)).getTormeraKernel().ShowRadioStationsRestrictionsDialog();
    }

    /// <summary>
    /// After the managed wishlist dialog closes, the checkbox member is reloaded from the managed
    /// post-processing config. That way a change made in the dialog shows on this page, and the
    /// hints are refreshed to match.
    /// </summary>
    internal static void CRadioAndWishPage_OnShowWishlistSettings(CRadioAndWishPage* e)
    {
        ITormeraInterfaces iTormeraInterfaces = GetInterfacesFromHandle((GCHandle*)((int)e + 184));
        TormeraComponents.TormeraGUICallbacks.Action_ShowWishlistSettingsDialogFromOptions.Invoke(iTormeraInterfaces);

        *(int*)((int)e + 576) = ManagedConfig.PostProcessingConfig.Instance.DownloadOneResultPerPlugin ? 1 : 0;
        CWnd_UpdateData((CWnd*)e, 0);
        CRadioAndWishPage_UpdateSearchWishSearchHints(e);
    }

    internal static void CRadioAndWishPage_OnShowFilterSettingsAdvanced(CRadioAndWishPage* e)
    {
        GetInterfacesFromHandle((GCHandle*)((int)e + 184)).getTormeraKernel().ShowFilterSettingsAdvancedDialog();
    }

    internal static void CRadioAndWishPage_OnClearSearchWish(CRadioAndWishPage* e)
    {
        // The flag passed to clearResults is true only when the wishlist media format type is 0.
        // The hints are refreshed afterwards to reflect the cleared results.
        TormeraComponents.Wishes.ClipIdFilter.Instance.clearResults(ManagedConfig.WishlistJobSettingsConfig.Instance.MediaFormatType == 0);
        CRadioAndWishPage_UpdateSearchWishSearchHints(e);
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void gcroot_object_dtor(gcroot_object* e)
    {
        GCHandle handleObj = GCHandle.FromIntPtr(new IntPtr(*(void**)e));

        handleObj.Free();
        *(void**)e = null;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static gcroot_object* gcroot_object_ctor(gcroot_object* e)
    {
        IntPtr ptr = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(void**)e = ptr.ToPointer();

        return e;
    }

    internal static void InitializeAtExitCleanup()
    {
        // Registers AtExitCleanup with _atexit_m, which is the managed at-exit registration, so it
        // runs at exit.
        _atexit_m((delegate*<void>)(&AtExitCleanup));
    }

    /// <summary>
    /// Copies the output directory into the CString at offset 312, which is bound with DDX_Text to
    /// edit 3205, and then shows it.
    /// </summary>
    internal static void CStoragesAndOutputPage_LoadSettings(CStoragesAndOutputPage* e, CConfigData* configData)
    {
        ATL_CString_Assign((ATL.CString*)((int)e + 312), CConfigData_GetOutputDir(configData));
        CWnd_UpdateData((CWnd*)e, 0);
    }

    internal static void CStoragesAndOutputPage_DoDataExchange(CStoragesAndOutputPage* e, CDataExchange* pDX)
    {
        DDX_Control(pDX, 3257, (CWnd*)((int)e + 184));
        DDX_Text(pDX, 3205, (ATL.CString*)((int)e + 312));
    }

    internal static AFX_MSGMAP* CStoragesAndOutputPage_GetMessageMap(CStoragesAndOutputPage* e)
    {
        return CStoragesAndOutputPage_GetThisMessageMap();
    }

    /// <summary>
    /// Only the base initialization runs. Returning 1 lets Windows set the default focus.
    /// </summary>
    internal static int CStoragesAndOutputPage_OnInitDialog(CStoragesAndOutputPage* e)
    {
        CPropertyPage_OnInitDialog((CDialog*)e);
        return 1;
    }

    internal static void CBrowseFolderWithEditDlg_dtor(CBrowseFolderWithEditDlg* e)
    {
        CBrowseFolderDlg_dtor((CBrowseFolderDlg*)e);
    }

    internal static AFX_MSGMAP* CUISettingsPage_GetMessageMap(CUISettingsPage* e)
    {
        return CUISettingsPage_GetThisMessageMap();
    }

    /// <summary>
    /// The first five controls are always bound. Every later ID is bound only if the template
    /// contains it, because binding a missing control would fail. Each optional control pairs a
    /// 128-byte control object, from offset 1376 to 2528, with a 4-byte check int, from 2656 to
    /// 2692. Control 3035 has no check int.
    /// </summary>
    internal static void CUISettingsPage_DoDataExchange(CUISettingsPage* e, CDataExchange* pDX)
    {
        DDX_Control(pDX, 3404, (CWnd*)((int)e + 480));
        DDX_Control(pDX, 3030, (CWnd*)((int)e + 992));
        DDX_Control(pDX, 3045, (CWnd*)((int)e + 1120));
        DDX_Control(pDX, 3025, (CWnd*)((int)e + 192));
        DDX_Control(pDX, 3032, (CWnd*)((int)e + 736));
        if (CWnd_GetDlgItem((CWnd*)e, 3035) != null)
        {
            DDX_Control(pDX, 3035, (CWnd*)((int)e + 1248));
        }

        if (CWnd_GetDlgItem((CWnd*)e, 3300) != null)
        {
            DDX_Control(pDX, 3300, (CWnd*)((int)e + 1376));
            DDX_Check(pDX, 3300, (int*)((int)e + 2656));
        }

        if (CWnd_GetDlgItem((CWnd*)e, 3303) != null)
        {
            DDX_Control(pDX, 3303, (CWnd*)((int)e + 1504));
            DDX_Check(pDX, 3303, (int*)((int)e + 2660));
        }

        if (CWnd_GetDlgItem((CWnd*)e, 3305) != null)
        {
            DDX_Control(pDX, 3305, (CWnd*)((int)e + 1632));
            DDX_Check(pDX, 3305, (int*)((int)e + 2664));
        }

        if (CWnd_GetDlgItem((CWnd*)e, 3306) != null)
        {
            DDX_Control(pDX, 3306, (CWnd*)((int)e + 1760));
            DDX_Check(pDX, 3306, (int*)((int)e + 2668));
        }

        if (CWnd_GetDlgItem((CWnd*)e, 3307) != null)
        {
            DDX_Control(pDX, 3307, (CWnd*)((int)e + 1888));
            DDX_Check(pDX, 3307, (int*)((int)e + 2672));
        }

        if (CWnd_GetDlgItem((CWnd*)e, 3309) != null)
        {
            DDX_Control(pDX, 3309, (CWnd*)((int)e + 2016));
            DDX_Check(pDX, 3309, (int*)((int)e + 2676));
        }

        if (CWnd_GetDlgItem((CWnd*)e, 3310) != null)
        {
            DDX_Control(pDX, 3310, (CWnd*)((int)e + 2144));
            DDX_Check(pDX, 3310, (int*)((int)e + 2680));
        }

        if (CWnd_GetDlgItem((CWnd*)e, 3311) != null)
        {
            DDX_Control(pDX, 3311, (CWnd*)((int)e + 2272));
            DDX_Check(pDX, 3311, (int*)((int)e + 2684));
        }

        if (CWnd_GetDlgItem((CWnd*)e, 3312) != null)
        {
            DDX_Control(pDX, 3312, (CWnd*)((int)e + 2400));
            DDX_Check(pDX, 3312, (int*)((int)e + 2688));
        }

        if (CWnd_GetDlgItem((CWnd*)e, 3320) != null)
        {
            DDX_Control(pDX, 3320, (CWnd*)((int)e + 2528));
            DDX_Check(pDX, 3320, (int*)((int)e + 2692));
        }
    }

    /// <summary>
    /// Message 0x147 (CB_GETCURSEL) returns -1 with no selection, and then the stored skin at
    /// offset 2696 is kept. Otherwise the item data (0x150, CB_GETITEMDATA) points to a
    /// skin_and_frame whose leading CString is copied.
    /// </summary>
    internal static void CUISettingsPage_updateSkinUsageToUse(CUISettingsPage* e)
    {
        int nSelection = SendMessageW(*(HWND__**)((int)e + 992 + 32), 0x147u, 0u, 0);

        if (nSelection >= 0)
        {
            CUISettingsPage.skin_and_frame* skin = (CUISettingsPage.skin_and_frame*)SendMessageW(*(HWND__**)((int)e + 992 + 32), 0x150u, (uint)nSelection, 0);
            ATL_CString_Assign((ATL.CString*)((int)e + 2696), (ATL.CString*)skin);
        }
    }

    /// <summary>
    /// Each skin combo item owns a heap skin_and_frame in its item data. Each one is destroyed
    /// here, through its leading CString, and freed before the base OnDestroy runs, while the combo
    /// box window still exists to be queried. Items with null data are skipped.
    /// </summary>
    internal static void CUISettingsPage_OnDestroy(CUISettingsPage* e)
    {
        int i;
        int itemCount = SendMessageW(*(HWND__**)((int)e + 992 + 32), 0x146u, 0u, 0);

        for (i = 0; i < itemCount; ++i)
        {
            HWND__* skinComboHandle = *(HWND__**)((int)e + 992 + 32);
            CUISettingsPage.skin_and_frame* itemData = (CUISettingsPage.skin_and_frame*)SendMessageW(skinComboHandle, 0x150u, (uint)i, 0);
            if (itemData != null)
            {
                ATL_CString_dtor((ATL.CString*)itemData);
                operator_delete(itemData, 4u);
            }
        }

        CWnd_OnDestroy((CWnd*)e);
    }

    /// <summary>
    /// Stores the selected startup-script item's data value (message 336, CB_GETITEMDATA) at offset
    /// 2700. With no selection, the old value stays.
    /// </summary>
    internal static void CUISettingsPage_updateStartupScriptToUse(CUISettingsPage* e)
    {
        int nSelection = SendMessageW(*(HWND__**)((int)e + 1120 + 32), 0x147u, 0u, 0);

        if (nSelection >= 0)
        {
            HWND__* startupScriptComboHandle = *(HWND__**)((int)e + 1120 + 32);
            *(int*)((int)e + 2700) = SendMessageW(startupScriptComboHandle, 336u, (uint)nSelection, 0);
        }
    }

    /// <summary>
    /// Sets all ten check ints, from 2656 to 2692, to 1 and pushes them to the screen. Members
    /// whose control is absent from the template only change in memory, because DoDataExchange
    /// skips them.
    /// </summary>
    internal static void CUISettingsPage_enableSelectedsCheckboxes(CUISettingsPage* e)
    {
        *(int*)((int)e + 2656) = 1;
        *(int*)((int)e + 2660) = 1;
        *(int*)((int)e + 2664) = 1;
        *(int*)((int)e + 2668) = 1;
        *(int*)((int)e + 2672) = 1;
        *(int*)((int)e + 2676) = 1;
        *(int*)((int)e + 2680) = 1;
        *(int*)((int)e + 2684) = 1;
        *(int*)((int)e + 2688) = 1;
        *(int*)((int)e + 2692) = 1;
        CWnd_UpdateData((CWnd*)e, 0);
    }

    /// <summary>
    /// Each radio click handler works on one button offset and tries three rules in turn. If every
    /// button already shares one state, it stops. Otherwise, if only the next state is available,
    /// it stops. If neither rule applied, it falls back to the first active state available. The
    /// handlers below repeat this pattern for their own button offsets.
    /// </summary>
    internal static void CUISettingsPage_OnBnClickedRadioAsterisk(CUISettingsPage* e)
    {
        if (!CUISettingsPage_onlyEqualStateForAllRadioButtons(e, (CButton*)((int)e + 1376)))
        {
            if (!CUISettingsPage_onlyNextStateAvailableForRadioButtons(e, (CButton*)((int)e + 1376)))
            {
                CUISettingsPage_setRadioButtonsStateToFirstActiveStateAvailable(e, (CButton*)((int)e + 1376));
            }
        }
    }

    internal static void CUISettingsPage_OnBnClickedRadioAsteriskMozillaMode(CUISettingsPage* e)
    {
        if (!CUISettingsPage_onlyEqualStateForAllRadioButtons(e, (CButton*)((int)e + 1504)))
        {
            if (!CUISettingsPage_onlyNextStateAvailableForRadioButtons(e, (CButton*)((int)e + 1504)))
            {
                CUISettingsPage_setRadioButtonsStateToFirstActiveStateAvailable(e, (CButton*)((int)e + 1504));
            }
        }
    }

    internal static void CUISettingsPage_OnBnClickedRadioFont(CUISettingsPage* e)
    {
        if (!CUISettingsPage_onlyEqualStateForAllRadioButtons(e, (CButton*)((int)e + 1632)))
        {
            if (!CUISettingsPage_onlyNextStateAvailableForRadioButtons(e, (CButton*)((int)e + 1632)))
            {
                CUISettingsPage_setRadioButtonsStateToFirstActiveStateAvailable(e, (CButton*)((int)e + 1632));
            }
        }
    }

    internal static void CUISettingsPage_OnBnClickedRadioHtmlControl(CUISettingsPage* e)
    {
        if (!CUISettingsPage_onlyEqualStateForAllRadioButtons(e, (CButton*)((int)e + 1760)))
        {
            if (!CUISettingsPage_onlyNextStateAvailableForRadioButtons(e, (CButton*)((int)e + 1760)))
            {
                CUISettingsPage_setRadioButtonsStateToFirstActiveStateAvailable(e, (CButton*)((int)e + 1760));
            }
        }
    }

    internal static void CUISettingsPage_OnBnClickedRadioHtmlControlMozillaMode(CUISettingsPage* e)
    {
        if (!CUISettingsPage_onlyEqualStateForAllRadioButtons(e, (CButton*)((int)e + 1888)))
        {
            if (!CUISettingsPage_onlyNextStateAvailableForRadioButtons(e, (CButton*)((int)e + 1888)))
            {
                CUISettingsPage_setRadioButtonsStateToFirstActiveStateAvailable(e, (CButton*)((int)e + 1888));
            }
        }
    }

    internal static void CUISettingsPage_OnBnClickedRadioUrl(CUISettingsPage* e)
    {
        if (!CUISettingsPage_onlyEqualStateForAllRadioButtons(e, (CButton*)((int)e + 2016)))
        {
            if (!CUISettingsPage_onlyNextStateAvailableForRadioButtons(e, (CButton*)((int)e + 2016)))
            {
                CUISettingsPage_setRadioButtonsStateToFirstActiveStateAvailable(e, (CButton*)((int)e + 2016));
            }
        }
    }

    internal static void CUISettingsPage_OnBnClickedRadioUrlMozillaMode(CUISettingsPage* e)
    {
        if (!CUISettingsPage_onlyEqualStateForAllRadioButtons(e, (CButton*)((int)e + 2144)))
        {
            if (!CUISettingsPage_onlyNextStateAvailableForRadioButtons(e, (CButton*)((int)e + 2144)))
            {
                CUISettingsPage_setRadioButtonsStateToFirstActiveStateAvailable(e, (CButton*)((int)e + 2144));
            }
        }
    }

    internal static void CUISettingsPage_OnBnClickedRadioNormal(CUISettingsPage* e)
    {
        if (!CUISettingsPage_onlyEqualStateForAllRadioButtons(e, (CButton*)((int)e + 2272)))
        {
            if (!CUISettingsPage_onlyNextStateAvailableForRadioButtons(e, (CButton*)((int)e + 2272)))
            {
                CUISettingsPage_setRadioButtonsStateToFirstActiveStateAvailable(e, (CButton*)((int)e + 2272));
            }
        }
    }

    internal static void CUISettingsPage_OnBnClickedRadioNormalMozillaMode(CUISettingsPage* e)
    {
        if (!CUISettingsPage_onlyEqualStateForAllRadioButtons(e, (CButton*)((int)e + 2400)))
        {
            if (!CUISettingsPage_onlyNextStateAvailableForRadioButtons(e, (CButton*)((int)e + 2400)))
            {
                CUISettingsPage_setRadioButtonsStateToFirstActiveStateAvailable(e, (CButton*)((int)e + 2400));
            }
        }
    }
}
