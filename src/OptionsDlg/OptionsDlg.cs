/*
 * Provides the native support behind an options dialog and its property pages, working through raw
 * pointers and fixed byte offsets into each object. One group builds and tears down red-black
 * trees and lists: it allocates sentinel head nodes, sizes node storage with overflow checks, and
 * sends blocks of 4096 bytes or more through a 32-byte-aligned allocator that records the original
 * address for later release. The dialog pages bind their controls to member fields through MFC
 * data exchange, and their handlers call UpdateData before reading those members to enable or
 * disable related controls. The CConfigData accessors read and write settings at fixed offsets,
 * and the SerializeElements helpers stream arrays through a CArchive in bounded chunks. Managed
 * code is reached through a GC handle held in a gcroot and through static callbacks.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Destroys the map by erasing every element node and then the head sentinel. The same address
    /// is passed as both the tree value and the node allocator.
    /// </summary>
    internal static unsafe void
    std_map1_dtor(
        std.map1* e)
    {
        std_tree1_Erase_head((std.tree1_val*)e, (std.tree1_node_allocator*)e);
        return;
    }
    /// <summary>
    /// Builds the sentinel head of an empty tree from one 24-byte node. Its three links at offsets
    /// 0, 4 and 8 all point back to itself, and bytes 12 and 13 are set to 1. Byte 13 is the flag
    /// that Lower_bound_duplicate and Erase_tree test to recognise the sentinel, so any walk that
    /// reaches this node stops there.
    /// </summary>
    internal static unsafe std.tree1_node*
    std_tree1_Buyheadnode(
        std.tree1_node_allocator* _Al)
    {
        std.tree1_node* _Pnode;
        std.tree1_node** _Leftnode;
        std.tree1_node** _Parentnode;
        std.tree1_node** _Rightnode;
        _Pnode = std_tree1_node_allocator_allocate(_Al, 1u);
        _Leftnode = (std.tree1_node**)_Pnode;
        *_Leftnode = _Pnode;
        _Parentnode = (std.tree1_node**)((nint)_Pnode + 4);
        *_Parentnode = _Pnode;
        _Rightnode = (std.tree1_node**)((nint)_Pnode + 8);
        *_Rightnode = _Pnode;
        *(sbyte*)((nint)_Pnode + 12) = 1;
        *(sbyte*)((nint)_Pnode + 13) = 1;
        return _Pnode;
    }
    /// <summary>
    /// Allocates raw storage for _Count 24-byte nodes without constructing them. 178956970 is the
    /// largest count whose byte size, 24 × count, still fits in 32 bits, so a larger count raises a
    /// length error before the multiply can wrap.
    /// </summary>
    internal static unsafe std.tree1_node*
    std_tree1_node_allocator_allocate(
        std.tree1_node_allocator* e,
        uint _Count)
    {
        uint _Bytes;
        void* memory;
        if (_Count > 178956970u)
            std_Xlength_error();
        _Bytes = 24u * _Count;
        // Requests of 4096 bytes or more go through the 32-byte-aligned path, smaller ones use
        // plain operator new, and a zero count returns null. For example, one node (24 bytes) uses
        // operator new, while 171 nodes (4104 bytes) take the aligned path.
        if (4096u <= _Bytes)
            memory = std_Allocate_manually_vector_aligned(_Bytes);
        else if (_Bytes != 0u)
            memory = operator_new(_Bytes);
        else
            memory = null;
        return (std.tree1_node*)memory;
    }
    /// <summary>
    /// Leaves all cleanup of this map to its tree's Tidy routine.
    /// </summary>
    internal static unsafe void
    std_map2_dtor(
        std.map2* e)
    {
        std_tree2_Tidy((std.tree2_val*)e);
        return;
    }
    /// <summary>
    /// Returns true only when _Bound is a real element, meaning byte 13 is zero and it is not the
    /// sentinel, and _Keyval compares greater than or equal to that node's key, the CString at node
    /// offset 16. A bound that is the sentinel always gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool
    std_tree1_Lower_bound_duplicate(
        std.tree1* e,
        std.tree1_node* _Bound,
        ATL.CString* _Keyval)
    {
        bool result;
        if (*(sbyte*)((nint)_Bound + 13) == 0 && ATL_CString_Compare(_Keyval, ATL_CString_GetString((ATL.CString*)((nint)_Bound + 16))) >= 0)
            result = true;
        else
            result = false;
        return result;
    }
    /// <summary>
    /// Frees every node of the subtree down to the sentinel, which is marked by a nonzero byte 13.
    /// Each pass first recurses into the right child (link at offset 8), then steps to the left
    /// child (link at offset 0) before freeing the current node. The left link is therefore read
    /// while the node is still allocated, and the left spine is walked by the loop rather than by
    /// recursion.
    /// </summary>
    internal static unsafe void
    std_tree1_Erase_tree(
        std.tree1_val* e,
        std.tree1_node_allocator* _Al,
        std.tree1_node* _Rootnode)
    {
        std.tree1_node* _Pnode;
        while (*(sbyte*)((nint)_Rootnode + 13) == 0)
        {
            std_tree1_Erase_tree(e, _Al, *(std.tree1_node**)((nint)_Rootnode + 8));
            _Pnode = _Rootnode;
            _Rootnode = *(std.tree1_node**)_Rootnode;
            std_tree1_Freenode(_Al, _Pnode);
        }
        return;
    }
    /// <summary>
    /// Returns a block of at least _Bytes bytes that is aligned to 32 bytes, and stores the address
    /// of the underlying allocation in the 4 bytes just before it. The 35 extra bytes cover up to
    /// 31 bytes of alignment padding plus that 4-byte slot.
    /// </summary>
    internal static unsafe void*
    std_Allocate_manually_vector_aligned(
        uint _Bytes)
    {
        uint _Block_size;
        void* _Ptr_container;
        void* result;
        _Block_size = _Bytes + 35u;
        // If adding 35 wraps past 32 bits, the sum is no larger than _Bytes. That case is reported
        // as a length error instead of allocating too little.
        if (_Block_size <= _Bytes)
            std_Xlength_error();
        _Ptr_container = operator_new(_Block_size);
        if (_Ptr_container == null)
            _invalid_parameter_noinfo_noreturn();
        // Rounding container + 35 down to a multiple of 32 always leaves between 4 and 35 bytes in
        // front of the result. For example, a container at 0x1000 gives 0x1020 (a shift of 32),
        // and one at 0x101D gives 0x1040 (a shift of 35).
        result = (void*)(((nint)_Ptr_container + 35) & ~(nint)31);
        *(int*)((nint)result - 4) = (int)(nint)_Ptr_container;
        return result;
    }
    /// <summary>
    /// Reverses the aligned allocation before release. It adds the 35 overhead bytes back to
    /// *_Bytes, reads the container address stored just before the user pointer, and replaces *_Ptr
    /// with it. A shift outside 4 to 35 cannot have come from std_Allocate_manually_vector_aligned,
    /// so it is treated as an invalid parameter and the call does not return.
    /// </summary>
    internal static unsafe void
    std_Adjust_manually_vector_aligned(
        void** _Ptr,
        uint* _Bytes)
    {
        uint _Back_shift;
        uint* _Ptr_user;
        uint _Ptr_container;
        *_Bytes = *_Bytes + 35u;
        _Ptr_user = (uint*)*_Ptr;
        _Ptr_container = _Ptr_user[-1];
        _Back_shift = (uint)(nint)(*_Ptr) - _Ptr_container;
        if (_Back_shift < 4u || _Back_shift > 35u)
            _invalid_parameter_noinfo_noreturn();
        *_Ptr = (void*)_Ptr_container;
        return;
    }
    /// <summary>
    /// This is the placement form of delete, and it releases nothing because placement new obtained
    /// no storage of its own.
    /// </summary>
    internal static unsafe void
    operator_delete(
        void* ptr,
        void* place,
        __clr_placement_new_t placement)
    {
        return;
    }
    /// <summary>
    /// Returns the class's static message map regardless of the instance, so every object of this
    /// dialog shares one handler table.
    /// </summary>
    internal static unsafe AFX_MSGMAP*
    CAskForRestartDlg_GetMessageMap(
        CAskForRestartDlg* e)
    {
        return CAskForRestartDlg_GetThisMessageMap();
    }
    /// <summary>
    /// Names CDialog as the base in MFC's runtime class chain.
    /// </summary>
    internal static unsafe CRuntimeClass*
    CAskForRestartDlg__GetBaseClass()
    {
        return CDialog_GetThisClass();
    }
    /// <summary>
    /// Has no cleanup of its own beyond running the CDialog destructor.
    /// </summary>
    internal static unsafe void
    CDialogWithExceptionHandler_dtor(
        CDialogWithExceptionHandler* e)
    {
        CDialog_dtor((CDialog*)e);
        return;
    }
    /// <summary>
    /// Binds no controls, so UpdateData on this dialog moves no values between controls and
    /// members.
    /// </summary>
    internal static unsafe void
    CAskForRestartDlg_DoDataExchange(
        CAskForRestartDlg* e,
        CDataExchange* pDX)
    {
        return;
    }
    /// <summary>
    /// Tears the object down as the CString at its start, which releases its text through ATL.
    /// </summary>
    internal static unsafe void
    CFormatString_dtor(
        CFormatString* e)
    {
        ATL_CString_dtor((ATL.CString*)e);
        return;
    }
    /// <summary>
    /// Copy-assigns into the CString member at offset 168, and the caller keeps its own string.
    /// SetMessage below does the same with the member at offset 172.
    /// </summary>
    internal static unsafe void
    CAskForRestartDlg_SetCancelButtonMessage(
        CAskForRestartDlg* e,
        ATL.CString* strCancelBtnMsg)
    {
        ATL_CString_Assign((ATL.CString*)((nint)e + 168), strCancelBtnMsg);
        return;
    }
    internal static unsafe void
    CAskForRestartDlg_SetMessage(
        CAskForRestartDlg* e,
        ATL.CString* strMsg)
    {
        ATL_CString_Assign((ATL.CString*)((nint)e + 172), strMsg);
        return;
    }
    /// <summary>
    /// Releases p with the single-argument delete. No destructor runs, so p must be raw storage or
    /// an object that needs none.
    /// </summary>
    internal static unsafe void
    DeletePointer(
        void* p)
    {
        operator_delete(p);
        return;
    }
    /// <summary>
    /// Stores the manager pointer at offset 168 exactly as given. Nothing here takes a reference or
    /// otherwise manages its lifetime.
    /// </summary>
    internal static unsafe void
    COptionsPage_SetManager(
        COptionsPage* e,
        ITormeraManager* pManager)
    {
        *(ITormeraManager**)((nint)e + 168) = pManager;
        return;
    }
    /// <summary>
    /// The body is empty, and the same holds for awa and awb below, so calling any of them has no
    /// effect on the page.
    /// </summary>
    internal static unsafe void
    avz(
        COptionsPage* e)
    {
        return;
    }
    internal static unsafe void
    awa(
        COptionsPage* e)
    {
        return;
    }
    internal static unsafe void
    awb(
        COptionsPage* e)
    {
        return;
    }
    /// <summary>
    /// The count's first field points to the shared control block. When it is null the shared_ptr
    /// is empty, so release is skipped and no count changes.
    /// </summary>
    internal static unsafe void
    boost_detail_shared_count_dtor(
        boost.detail.shared_count* e)
    {
        if (*(int*)e != 0)
            boost_detail_sp_counted_base_release(*(boost.detail.sp_counted_base**)e);
        return;
    }
    /// <summary>
    /// Like the other GetMessageMap methods, this returns the class's single static table.
    /// </summary>
    internal static unsafe AFX_MSGMAP*
    AudioRecordingPage_GetMessageMap(
        CAudioRecordingPage* e)
    {
        return AudioRecordingPage_GetThisMessageMap();
    }
    /// <summary>
    /// Uses the same teardown as std_map1_dtor for the third tree type: erase all nodes, then the
    /// head.
    /// </summary>
    internal static unsafe void
    std_map3_dtor(
        std.map3* e)
    {
        std_tree3_Erase_head((std.tree3_val*)e, (std.tree3_node_allocator*)e);
        return;
    }
    /// <summary>
    /// Binds controls 3139, 3134 and 3157 to the CWnd-derived members at offsets 200, 328 and 456.
    /// It also exchanges checkbox 3147 with the int at offset 596, in the direction pDX selects.
    /// </summary>
    internal static unsafe void
    AudioRecordingPage_DoDataExchange(
        CAudioRecordingPage* e,
        CDataExchange* pDX)
    {
        DDX_Control(pDX, 3139, (CWnd*)((nint)e + 200));
        DDX_Check(pDX, 3147, (int*)((nint)e + 596));
        DDX_Control(pDX, 3134, (CWnd*)((nint)e + 328));
        DDX_Control(pDX, 3157, (CWnd*)((nint)e + 456));
        return;
    }
    /// <summary>
    /// Refreshes the page's controls on every horizontal scroll. It does not look at which bar
    /// moved.
    /// </summary>
    internal static unsafe void
    AudioRecordingPage_OnHScroll(
        CAudioRecordingPage* e)
    {
        AudioRecordingPage_UpdateControls(e);
        return;
    }
    internal static unsafe void
    AudioRecordingPage_OnCaptureAudioSettings(
        CAudioRecordingPage* e)
    {
        // Gets the managed interface from the GC handle at offset 184 and asks its feature
        // validator whether feature 406 is visible. That flag is then passed to the static
        // callback that shows the capture audio settings dialog.
        bool isFeatureVisible = gcroot_ITormeraInterfaces_GetTarget((gcroot_ITormeraInterfaces*)((nint)e + 184)).getFeaturesValidator().isFeatureVisible((ManagedInterfaces.EnumTormeraFeatures)406);
        TormeraComponents.TormeraGUICallbacks.Action_ShowCaptureAudioSettingsDialog.Invoke(isFeatureVisible);
        return;
    }
    /// <summary>
    /// Refreshes the controls when detection finishes and returns 0 to the sender.
    /// </summary>
    internal static unsafe int
    AudioRecordingPage_OnHsdDetectionDone(
        CAudioRecordingPage* e,
        uint wParam,
        int lParam)
    {
        AudioRecordingPage_UpdateControls(e);
        return 0;
    }
    /// <summary>
    /// Maps the seven predefined speeds, slowest to fastest, onto slider positions 0 to 6. Any
    /// other value misses every case and keeps the starting 3, which is Normal's position.
    /// </summary>
    internal static unsafe int
    AudioRecordingPage_SpeedToSliderPos(
        CAudioRecordingPage* e,
        CDigitalCaptureConfig.HsdPredefinedSpeed speed)
    {
        int result;
        result = 3;
        switch (speed) {
            case CDigitalCaptureConfig.HsdPredefinedSpeed.e_HsdPredefinedSpeed_Slowest:
                result = 0;
                break;
            case CDigitalCaptureConfig.HsdPredefinedSpeed.e_HsdPredefinedSpeed_Slow:
                result = 1;
                break;
            case CDigitalCaptureConfig.HsdPredefinedSpeed.e_HsdPredefinedSpeed_AlmostSlow:
                result = 2;
                break;
            case CDigitalCaptureConfig.HsdPredefinedSpeed.e_HsdPredefinedSpeed_Normal:
                result = 3;
                break;
            case CDigitalCaptureConfig.HsdPredefinedSpeed.e_HsdPredefinedSpeed_AlmostFast:
                result = 4;
                break;
            case CDigitalCaptureConfig.HsdPredefinedSpeed.e_HsdPredefinedSpeed_Fast:
                result = 5;
                break;
            case CDigitalCaptureConfig.HsdPredefinedSpeed.e_HsdPredefinedSpeed_Fastest:
                result = 6;
                break;
        }
        return result;
    }
    /// <summary>
    /// Inverts SpeedToSliderPos for positions 0 to 6, and any other position, such as -1 or 7,
    /// yields Normal. Converting an in-range position to a speed and back therefore returns the
    /// same position.
    /// </summary>
    internal static unsafe CDigitalCaptureConfig.HsdPredefinedSpeed
    AudioRecordingPage_SliderPosToSpeed(
        CAudioRecordingPage* e,
        int pos)
    {
        CDigitalCaptureConfig.HsdPredefinedSpeed result;
        result = CDigitalCaptureConfig.HsdPredefinedSpeed.e_HsdPredefinedSpeed_Normal;
        switch (pos) {
            case 0:
                result = CDigitalCaptureConfig.HsdPredefinedSpeed.e_HsdPredefinedSpeed_Slowest;
                break;
            case 1:
                result = CDigitalCaptureConfig.HsdPredefinedSpeed.e_HsdPredefinedSpeed_Slow;
                break;
            case 2:
                result = CDigitalCaptureConfig.HsdPredefinedSpeed.e_HsdPredefinedSpeed_AlmostSlow;
                break;
            case 3:
                result = CDigitalCaptureConfig.HsdPredefinedSpeed.e_HsdPredefinedSpeed_Normal;
                break;
            case 4:
                result = CDigitalCaptureConfig.HsdPredefinedSpeed.e_HsdPredefinedSpeed_AlmostFast;
                break;
            case 5:
                result = CDigitalCaptureConfig.HsdPredefinedSpeed.e_HsdPredefinedSpeed_Fast;
                break;
            case 6:
                result = CDigitalCaptureConfig.HsdPredefinedSpeed.e_HsdPredefinedSpeed_Fastest;
                break;
        }
        return result;
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe ManagedInterfaces.ITormeraInterfaces
    gcroot_ITormeraInterfaces_GetTarget(
        gcroot_ITormeraInterfaces* e)
    {
        // Reads the GCHandle stored as a 32-bit value in the gcroot, widens it to an IntPtr, turns
        // it back into a GCHandle, and casts its Target to the interface.
        return (ManagedInterfaces.ITormeraInterfaces)((System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(int*)e)).Target;
    }
    /// <summary>
    /// Frees the GC handle so the managed object can be collected, then zeroes the stored value so
    /// the root no longer holds the freed handle.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void
    gcroot_ITormeraInterfaces_dtor(
        gcroot_ITormeraInterfaces* e)
    {
        ((System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(int*)e)).Free();
        *(int*)e = 0;
    }
    /// <summary>
    /// Sets up the sentinel exactly as std_tree1_Buyheadnode does, but for the third tree's node
    /// type: links at 0, 4 and 8 point back to the node, and bytes 12 and 13 are set to 1.
    /// </summary>
    internal static unsafe std.tree3_node*
    std_tree3_Buyheadnode(
        std.tree3_node_allocator* _Al)
    {
        std.tree3_node* _Pnode;
        std.tree3_node** _Leftnode;
        std.tree3_node** _Parentnode;
        std.tree3_node** _Rightnode;
        _Pnode = std_tree3_node_allocator_allocate(_Al, 1u);
        _Leftnode = (std.tree3_node**)_Pnode;
        *_Leftnode = _Pnode;
        _Parentnode = (std.tree3_node**)((nint)_Pnode + 4);
        *_Parentnode = _Pnode;
        _Rightnode = (std.tree3_node**)((nint)_Pnode + 8);
        *_Rightnode = _Pnode;
        *(sbyte*)((nint)_Pnode + 12) = 1;
        *(sbyte*)((nint)_Pnode + 13) = 1;
        return _Pnode;
    }
    /// <summary>
    /// Sizes nodes the same way as the first tree's allocator. Nodes are 24 bytes, counts above
    /// 178956970 are rejected before the multiply, requests of 4096 bytes and up are aligned, and a
    /// zero count gives null.
    /// </summary>
    internal static unsafe std.tree3_node*
    std_tree3_node_allocator_allocate(
        std.tree3_node_allocator* e,
        uint _Count)
    {
        uint _Bytes;
        void* memory;
        if (_Count > 178956970u)
            std_Xlength_error();
        _Bytes = 24u * _Count;
        if (4096u <= _Bytes)
            memory = std_Allocate_manually_vector_aligned(_Bytes);
        else if (_Bytes != 0u)
            memory = operator_new(_Bytes);
        else
            memory = null;
        return (std.tree3_node*)memory;
    }
    /// <summary>
    /// Tears down the third tree the same way as std_tree1_Erase_tree: recurse right, step left,
    /// free the node, and stop at the sentinel byte.
    /// </summary>
    internal static unsafe void
    std_tree3_Erase_tree(
        std.tree3_val* e,
        std.tree3_node_allocator* _Al,
        std.tree3_node* _Rootnode)
    {
        std.tree3_node* _Pnode;
        while (*(sbyte*)((nint)_Rootnode + 13) == 0)
        {
            std_tree3_Erase_tree(e, _Al, *(std.tree3_node**)((nint)_Rootnode + 8));
            _Pnode = _Rootnode;
            _Rootnode = *(std.tree3_node**)_Rootnode;
            std_tree3_Freenode(_Al, _Pnode);
        }
        return;
    }
    /// <summary>
    /// Compares the two flag bytes and returns false only when both are equal, so a difference in
    /// either byte makes the values unequal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool
    _plgFlags_operator_not_equal(
        _plgFlags* e,
        _plgFlags* rhs)
    {
        bool result;
        if (*(byte*)e == *(byte*)rhs && *(byte*)((nint)e + 1) == *(byte*)((nint)rhs + 1))
            result = false;
        else
            result = true;
        return result;
    }
    internal static unsafe void
    boost_shared_ptr5_dtor(
        boost.shared_ptr5* e)
    {
        boost.detail.shared_count* sharedCount;
        // The shared count sits at offset 4, after the stored pointer at offset 0. Only the count
        // is released; the stored pointer is left as it is.
        sharedCount = (boost.detail.shared_count*)((nint)e + 4);
        if (*(int*)sharedCount != 0)
            boost_detail_sp_counted_base_release(*(boost.detail.sp_counted_base**)sharedCount);
        return;
    }
    /// <summary>
    /// Each boolean setting of CConfigData is a single byte at a fixed offset. Every getter treats
    /// any nonzero byte as true, and every setter writes the bool directly.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool
    CConfigData_GetWriteLogs(
        CConfigData* e)
    {
        return *(byte*)((nint)e + 44) != 0;
    }
    internal static unsafe void
    CConfigData_SetWriteLogs(
        CConfigData* e,
        [MarshalAs(UnmanagedType.U1)] bool bWriteLogs)
    {
        *(bool*)((nint)e + 44) = bWriteLogs;
        return;
    }
    /// <summary>
    /// String getters return the address of the CString inside the config object, not a copy.
    /// Callers therefore see later changes, and writing through the pointer changes the setting.
    /// The matching setters copy-assign from their argument.
    /// </summary>
    internal static unsafe ATL.CString*
    CConfigData_GetSoundOutputDevice(
        CConfigData* e)
    {
        return (ATL.CString*)((nint)e + 56);
    }
    internal static unsafe void
    CConfigData_SetSoundOutputDevice(
        CConfigData* e,
        ATL.CString* soundOutputDevice)
    {
        ATL_CString_Assign((ATL.CString*)((nint)e + 56), soundOutputDevice);
        return;
    }
    internal static unsafe ATL.CString*
    CConfigData_GetTempFolder(
        CConfigData* e)
    {
        return (ATL.CString*)((nint)e + 60);
    }
    internal static unsafe void
    CConfigData_SetTempFolder(
        CConfigData* e,
        ATL.CString* tempFolder)
    {
        ATL_CString_Assign((ATL.CString*)((nint)e + 60), tempFolder);
        return;
    }
    internal static unsafe ATL.CString*
    CConfigData_GetOutputDir(
        CConfigData* e)
    {
        return (ATL.CString*)((nint)e + 64);
    }
    internal static unsafe void
    CConfigData_SetOutputDir(
        CConfigData* e,
        ATL.CString* strNew)
    {
        ATL_CString_Assign((ATL.CString*)((nint)e + 64), strNew);
        return;
    }
    /// <summary>
    /// Returns a pointer to the device configuration embedded at offset 72, so edits made through
    /// it change this object in place.
    /// </summary>
    internal static unsafe sDEVICE_CONFIG*
    CConfigData_GetDeviceConfig(
        CConfigData* e)
    {
        return (sDEVICE_CONFIG*)((nint)e + 72);
    }
    /// <summary>
    /// Reads the byte at offset 1124 as a bool, and axw below writes the same byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool
    axv(
        CConfigData* e)
    {
        return *(byte*)((nint)e + 1124) != 0;
    }
    internal static unsafe void
    axw(
        CConfigData* e,
        [MarshalAs(UnmanagedType.U1)] bool value)
    {
        *(bool*)((nint)e + 1124) = value;
        return;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool
    CConfigData_GetTagInsertion(
        CConfigData* e)
    {
        return *(byte*)((nint)e + 1125) != 0;
    }
    internal static unsafe void
    CConfigData_SetTagInsertion(
        CConfigData* e,
        [MarshalAs(UnmanagedType.U1)] bool tagInsertion)
    {
        *(bool*)((nint)e + 1125) = tagInsertion;
        return;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool
    CConfigData_GetNormalize(
        CConfigData* e)
    {
        return *(byte*)((nint)e + 1126) != 0;
    }
    internal static unsafe void
    CConfigData_SetNormalize(
        CConfigData* e,
        [MarshalAs(UnmanagedType.U1)] bool normalize)
    {
        *(bool*)((nint)e + 1126) = normalize;
        return;
    }
    /// <summary>
    /// The normalize level is an 8-byte double at offset 1128, placed after the flag bytes at 1124
    /// to 1126. The setter stores any value without a range check.
    /// </summary>
    internal static unsafe double
    CConfigData_GetNormalizeDb(
        CConfigData* e)
    {
        return *(double*)((nint)e + 1128);
    }
    internal static unsafe void
    CConfigData_SetNormalizeDb(
        CConfigData* e,
        double db)
    {
        *(double*)((nint)e + 1128) = db;
        return;
    }
    /// <summary>
    /// Reads the int at offset 1136, and aye writes the same field.
    /// </summary>
    internal static unsafe int
    ayd(
        CConfigData* e)
    {
        return *(int*)((nint)e + 1136);
    }
    internal static unsafe void
    aye(
        CConfigData* e,
        int value)
    {
        *(int*)((nint)e + 1136) = value;
        return;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool
    CConfigData_GetDetect(
        CConfigData* e)
    {
        return *(byte*)((nint)e + 1142) != 0;
    }
    internal static unsafe void
    CConfigData_SetDetect(
        CConfigData* e,
        [MarshalAs(UnmanagedType.U1)] bool detect)
    {
        *(bool*)((nint)e + 1142) = detect;
        return;
    }
    internal static unsafe ATL.CString*
    CConfigData_GetLanguage(
        CConfigData* e)
    {
        return (ATL.CString*)((nint)e + 52);
    }
    internal static unsafe void
    CConfigData_SetLanguage(
        CConfigData* e,
        ATL.CString* strLang)
    {
        ATL_CString_Assign((ATL.CString*)((nint)e + 52), strLang);
        return;
    }
    internal static unsafe ATL.CString*
    CConfigData_GetHttpProxy(
        CConfigData* e)
    {
        return (ATL.CString*)((nint)e + 1144);
    }
    internal static unsafe void
    CConfigData_SetHttpProxy(
        CConfigData* e,
        ATL.CString* httpProxy)
    {
        ATL_CString_Assign((ATL.CString*)((nint)e + 1144), httpProxy);
        return;
    }
    /// <summary>
    /// The retry count and download limit are plain ints at offsets 1148 and 1152. Their setters
    /// store any value unchanged.
    /// </summary>
    internal static unsafe int
    CConfigData_GetMaxDownloadRetryCount(
        CConfigData* e)
    {
        return *(int*)((nint)e + 1148);
    }
    internal static unsafe void
    CConfigData_SetMaxDownloadRetryCount(
        CConfigData* e,
        int maxDownloadRetryCount)
    {
        *(int*)((nint)e + 1148) = maxDownloadRetryCount;
        return;
    }
    internal static unsafe int
    CConfigData_GetMaxDownloadLimit(
        CConfigData* e)
    {
        return *(int*)((nint)e + 1152);
    }
    internal static unsafe void
    CConfigData_SetMaxDownloadLimit(
        CConfigData* e,
        int maxDownloadLimit)
    {
        *(int*)((nint)e + 1152) = maxDownloadLimit;
        return;
    }
    /// <summary>
    /// Reads the flag byte at 1156 even though the name lacks "Get"; SetUseSuccessorResult writes
    /// the same byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool
    CConfigData_UseSuccessorResult(
        CConfigData* e)
    {
        return *(byte*)((nint)e + 1156) != 0;
    }
    internal static unsafe void
    CConfigData_SetUseSuccessorResult(
        CConfigData* e,
        [MarshalAs(UnmanagedType.U1)] bool value)
    {
        *(bool*)((nint)e + 1156) = value;
        return;
    }
    /// <summary>
    /// ayr/ays, ayt/ayu, ayv/ayw, ayx/ayy and ayz/aza each read and write one int, at offsets 1160,
    /// 1164, 1168, 1176 and 1180 in that order.
    /// </summary>
    internal static unsafe int
    ayr(
        CConfigData* e)
    {
        return *(int*)((nint)e + 1160);
    }
    internal static unsafe void
    ays(
        CConfigData* e,
        int value)
    {
        *(int*)((nint)e + 1160) = value;
        return;
    }
    internal static unsafe int
    ayt(
        CConfigData* e)
    {
        return *(int*)((nint)e + 1164);
    }
    internal static unsafe void
    ayu(
        CConfigData* e,
        int value)
    {
        *(int*)((nint)e + 1164) = value;
        return;
    }
    internal static unsafe int
    ayv(
        CConfigData* e)
    {
        return *(int*)((nint)e + 1168);
    }
    internal static unsafe void
    ayw(
        CConfigData* e,
        int value)
    {
        *(int*)((nint)e + 1168) = value;
        return;
    }
    internal static unsafe int
    ayx(
        CConfigData* e)
    {
        return *(int*)((nint)e + 1176);
    }
    internal static unsafe void
    ayy(
        CConfigData* e,
        int value)
    {
        *(int*)((nint)e + 1176) = value;
        return;
    }
    internal static unsafe int
    ayz(
        CConfigData* e)
    {
        return *(int*)((nint)e + 1180);
    }
    internal static unsafe void
    aza(
        CConfigData* e,
        int value)
    {
        *(int*)((nint)e + 1180) = value;
        return;
    }
    /// <summary>
    /// The speed is stored at offset 1188 and returned unchecked. An out-of-range value only
    /// becomes the Normal position when AudioRecordingPage_SpeedToSliderPos maps it.
    /// </summary>
    internal static unsafe CDigitalCaptureConfig.HsdPredefinedSpeed
    CConfigData_GetHsdPredefinedSpeed(
        CConfigData* e)
    {
        return *(CDigitalCaptureConfig.HsdPredefinedSpeed*)((nint)e + 1188);
    }
    internal static unsafe void
    CConfigData_SetHsdPredefinedSpeed(
        CConfigData* e,
        CDigitalCaptureConfig.HsdPredefinedSpeed value)
    {
        *(CDigitalCaptureConfig.HsdPredefinedSpeed*)((nint)e + 1188) = value;
        return;
    }
    /// <summary>
    /// azd and aze read and write the flag byte at offset 1184.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool
    azd(
        CConfigData* e)
    {
        return *(byte*)((nint)e + 1184) != 0;
    }
    internal static unsafe void
    aze(
        CConfigData* e,
        [MarshalAs(UnmanagedType.U1)] bool bValue)
    {
        *(bool*)((nint)e + 1184) = bValue;
        return;
    }
    /// <summary>
    /// The lyrics, trim-silence and detect flags are adjacent bytes at offsets 1140, 1141 and 1142.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool
    CConfigData_GetAddLyrics(
        CConfigData* e)
    {
        return *(byte*)((nint)e + 1140) != 0;
    }
    internal static unsafe void
    CConfigData_SetAddLyrics(
        CConfigData* e,
        [MarshalAs(UnmanagedType.U1)] bool addLyrics)
    {
        *(bool*)((nint)e + 1140) = addLyrics;
        return;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool
    CConfigData_GetTrimSilence(
        CConfigData* e)
    {
        return *(byte*)((nint)e + 1141) != 0;
    }
    internal static unsafe void
    CConfigData_SetTrimSilence(
        CConfigData* e,
        [MarshalAs(UnmanagedType.U1)] bool bTrimSilence)
    {
        *(bool*)((nint)e + 1141) = bTrimSilence;
        return;
    }
    /// <summary>
    /// azm and azn read and write the int at offset 68, which lies between the output folder string
    /// at 64 and the device configuration at 72.
    /// </summary>
    internal static unsafe int
    azm(
        CConfigData* e)
    {
        return *(int*)((nint)e + 68);
    }
    internal static unsafe void
    azn(
        CConfigData* e,
        int nNew)
    {
        *(int*)((nint)e + 68) = nNew;
        return;
    }
    /// <summary>
    /// azo and azp handle the double at offset 1232, azq and azr the flag byte at 1240, and azs and
    /// azt the int at 1244.
    /// </summary>
    internal static unsafe double
    azo(
        CConfigData* e)
    {
        return *(double*)((nint)e + 1232);
    }
    internal static unsafe void
    azp(
        CConfigData* e,
        double value)
    {
        *(double*)((nint)e + 1232) = value;
        return;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool
    azq(
        CConfigData* e)
    {
        return *(byte*)((nint)e + 1240) != 0;
    }
    internal static unsafe void
    azr(
        CConfigData* e,
        [MarshalAs(UnmanagedType.U1)] bool value)
    {
        *(bool*)((nint)e + 1240) = value;
        return;
    }
    internal static unsafe int
    azs(
        CConfigData* e)
    {
        return *(int*)((nint)e + 1244);
    }
    internal static unsafe void
    azt(
        CConfigData* e,
        int value)
    {
        *(int*)((nint)e + 1244) = value;
        return;
    }
    /// <summary>
    /// Uses the same release rule as boost_shared_ptr5_dtor: the count sits at offset 4 and is
    /// released only when its block pointer is nonzero.
    /// </summary>
    internal static unsafe void
    boost_shared_ptr6_dtor(
        boost.shared_ptr6* e)
    {
        boost.detail.shared_count* sharedCount;
        sharedCount = (boost.detail.shared_count*)((nint)e + 4);
        if (*(int*)sharedCount != 0)
            boost_detail_sp_counted_base_release(*(boost.detail.sp_counted_base**)sharedCount);
        return;
    }
    /// <summary>
    /// Leaves all cleanup of the list to its Tidy routine.
    /// </summary>
    internal static unsafe void
    std_list2_dtor(
        std.list2* e)
    {
        std_list2_Tidy(e);
        return;
    }
    /// <summary>
    /// Sizes list nodes at 16 bytes each. 268435455 is the largest count whose byte size fits in 32
    /// bits, and the same 4096-byte threshold selects the aligned allocator.
    /// </summary>
    internal static unsafe std.list2_node*
    std_list2_node_allocator_allocate(
        std.list2_node_allocator* e,
        uint _Count)
    {
        uint _Bytes;
        void* memory;
        if (_Count > 268435455u)
            std_Xlength_error();
        _Bytes = 16u * _Count;
        if (4096u <= _Bytes)
            memory = std_Allocate_manually_vector_aligned(_Bytes);
        else if (_Bytes != 0u)
            memory = operator_new(_Bytes);
        else
            memory = null;
        return (std.list2_node*)memory;
    }
    /// <summary>
    /// Zeroes both flag bytes, so two freshly built values compare equal under
    /// _plgFlags_operator_not_equal.
    /// </summary>
    internal static unsafe void
    _plgFlags_ctor(
        _plgFlags* e)
    {
        *(sbyte*)e = 0;
        *(sbyte*)((nint)e + 1) = 0;
        return;
    }
    /// <summary>
    /// Streams nCount uints raw through the archive. It writes when bit 0 of the mode word at
    /// archive offset 24 is clear and reads when it is set. A null array throws unless nCount is
    /// zero, in which case nothing is transferred.
    /// </summary>
    internal static unsafe void
    SerializeElements_uint(
        CArchive* ar,
        uint* pElements,
        int nCount)
    {
        uint remaining;
        uint chunkCount;
        uint* current;
        uint chunkBytes;
        if (nCount != 0 && pElements == null ? false : true)
        {
            if ((*(int*)((nint)ar + 24) & 1) == 0)
            {
                remaining = (uint)nCount;
                current = pElements;
                while (remaining > 0u)
                {
                    // Each chunk holds at most 536870911 elements, so its byte count (at most
                    // 2147483644) stays below 2^31. For example, 600000000 elements go as
                    // 536870911 and then 63129089.
                    if (remaining >= 536870911u)
                        chunkCount = 536870911u;
                    else
                        chunkCount = remaining;
                    CArchive_Write(ar, (void*)current, chunkCount * 4u);
                    remaining = remaining - chunkCount;
                    current = (uint*)((nint)current + (nint)(chunkCount * 4u));
                }
            }
            else
            {
                remaining = (uint)nCount;
                current = pElements;
                while (remaining > 0u)
                {
                    if (remaining < 536870911u)
                        chunkCount = remaining;
                    else
                        chunkCount = 536870911u;
                    chunkBytes = chunkCount * 4u;
                    // A read that returns fewer bytes than requested raises an archive exception
                    // with code 3, rather than continuing with part of the array unfilled.
                    if (CArchive_Read(ar, (void*)current, chunkBytes) != chunkBytes)
                        AfxThrowArchiveException(3, 0);
                    remaining = remaining - chunkCount;
                    current = (uint*)((nint)current + (nint)(chunkCount * 4u));
                }
            }
        }
        else
            AfxThrowInvalidArgException();
        return;
    }
    /// <summary>
    /// Uses the same scheme as SerializeElements_uint for 2-byte flag pairs. Chunks hold at most
    /// 1073741823 elements (2147483646 bytes), and each element moves as its two raw bytes.
    /// </summary>
    internal static unsafe void
    SerializeElements_plgFlags(
        CArchive* ar,
        _plgFlags* pElements,
        int nCount)
    {
        uint remaining;
        uint chunkCount;
        _plgFlags* current;
        uint chunkBytes;
        if (nCount != 0 && pElements == null ? false : true)
        {
            if ((*(int*)((nint)ar + 24) & 1) == 0)
            {
                remaining = (uint)nCount;
                current = pElements;
                while (remaining > 0u)
                {
                    if (remaining >= 1073741823u)
                        chunkCount = 1073741823u;
                    else
                        chunkCount = remaining;
                    CArchive_Write(ar, (void*)current, chunkCount * 2u);
                    remaining = remaining - chunkCount;
                    current = (_plgFlags*)((nint)current + (nint)(chunkCount * 2u));
                }
            }
            else
            {
                remaining = (uint)nCount;
                current = pElements;
                while (remaining > 0u)
                {
                    if (remaining < 1073741823u)
                        chunkCount = remaining;
                    else
                        chunkCount = 1073741823u;
                    chunkBytes = chunkCount * 2u;
                    if (CArchive_Read(ar, (void*)current, chunkBytes) != chunkBytes)
                        AfxThrowArchiveException(3, 0);
                    remaining = remaining - chunkCount;
                    current = (_plgFlags*)((nint)current + (nint)(chunkCount * 2u));
                }
            }
        }
        else
            AfxThrowInvalidArgException();
        return;
    }
    /// <summary>
    /// Returns 1 when the values are equal and 0 otherwise, so it is an equality test, not an
    /// ordering. A null pointer throws an invalid-argument exception before anything is
    /// dereferenced.
    /// </summary>
    internal static unsafe int
    CompareElements_uint(
        uint* pElement1,
        uint* pElement2)
    {
        int result;
        if (!(pElement1 != null && pElement2 != null))
            AfxThrowInvalidArgException();
        if (*pElement1 == *pElement2)
            result = 1;
        else
            result = 0;
        return result;
    }
    /// <summary>
    /// The body is empty, so calling it has no effect.
    /// </summary>
    internal static unsafe void
    bat(
        CObject* e)
    {
        return;
    }
    internal static unsafe AFX_MSGMAP*
    ConvertAndProcessPage_GetMessageMap(
        CConvertAndProcessPage* e)
    {
        return ConvertAndProcessPage_GetThisMessageMap();
    }
    /// <summary>
    /// Checkboxes 3075, 3074, 3080 and 3081 exchange their state with the ints at offsets 184, 188,
    /// 192 and 196, and the other IDs bind control members. The member at 1048 (ID 3216) is the one
    /// EnableFadeControls queries through its window handle.
    /// </summary>
    internal static unsafe void
    ConvertAndProcessPage_DoDataExchange(
        CConvertAndProcessPage* e,
        CDataExchange* pDX)
    {
        DDX_Check(pDX, 3075, (int*)((nint)e + 184));
        DDX_Check(pDX, 3074, (int*)((nint)e + 188));
        DDX_Control(pDX, 3076, (CWnd*)((nint)e + 200));
        DDX_Control(pDX, 3077, (CWnd*)((nint)e + 352));
        DDX_Control(pDX, 3090, (CWnd*)((nint)e + 536));
        DDX_Check(pDX, 3080, (int*)((nint)e + 192));
        DDX_Check(pDX, 3081, (int*)((nint)e + 196));
        DDX_Control(pDX, 3065, (CWnd*)((nint)e + 664));
        DDX_Control(pDX, 3213, (CWnd*)((nint)e + 792));
        DDX_Control(pDX, 3214, (CWnd*)((nint)e + 920));
        DDX_Control(pDX, 3216, (CWnd*)((nint)e + 1048));
        return;
    }
    internal static unsafe void
    ConvertAndProcessPage_OnNormalize(
        CConvertAndProcessPage* e)
    {
        // UpdateData(1) must run first so the int at 184 holds the state of checkbox 3075 as just
        // clicked. Without it, controls 3076 and 3077 (members at 200 and 352) would follow the
        // previous state.
        CWnd_UpdateData((CWnd*)e, 1);
        CWnd_EnableWindow((CWnd*)((nint)e + 200), *(int*)((nint)e + 184));
        CWnd_EnableWindow((CWnd*)((nint)e + 352), *(int*)((nint)e + 184));
        return;
    }
    internal static unsafe void
    ConvertAndProcessPage_OnTagInsertion(
        CConvertAndProcessPage* e)
    {
        // Only copies control states into the members; no other control is enabled or disabled
        // here.
        CWnd_UpdateData((CWnd*)e, 1);
        return;
    }
    internal static unsafe void
    ConvertAndProcessPage_OnAddLyricsOrTrimSilence(
        CConvertAndProcessPage* e)
    {
        CWnd_UpdateData((CWnd*)e, 1);
        return;
    }
    /// <summary>
    /// Copies the fields from offset 4 through 40 one by one and returns e so calls can be chained.
    /// The first 4 bytes of e and the gaps between fields (bytes 9 to 11, 22 to 23 and 34 to 35)
    /// are left as they were.
    /// </summary>
    internal static unsafe CFadingData*
    FadingData_Assign(
        CFadingData* e,
        CFadingData* other)
    {
        *(byte*)((nint)e + 4) = *(byte*)((nint)other + 4);
        *(byte*)((nint)e + 5) = *(byte*)((nint)other + 5);
        *(byte*)((nint)e + 6) = *(byte*)((nint)other + 6);
        *(byte*)((nint)e + 7) = *(byte*)((nint)other + 7);
        *(byte*)((nint)e + 8) = *(byte*)((nint)other + 8);
        *(int*)((nint)e + 12) = *(int*)((nint)other + 12);
        *(int*)((nint)e + 16) = *(int*)((nint)other + 16);
        *(byte*)((nint)e + 20) = *(byte*)((nint)other + 20);
        *(byte*)((nint)e + 21) = *(byte*)((nint)other + 21);
        *(int*)((nint)e + 24) = *(int*)((nint)other + 24);
        *(int*)((nint)e + 28) = *(int*)((nint)other + 28);
        *(byte*)((nint)e + 32) = *(byte*)((nint)other + 32);
        *(byte*)((nint)e + 33) = *(byte*)((nint)other + 33);
        *(int*)((nint)e + 36) = *(int*)((nint)other + 36);
        *(int*)((nint)e + 40) = *(int*)((nint)other + 40);
        return e;
    }
    /// <summary>
    /// Pulls control states into the members first, then re-evaluates which fade controls are
    /// enabled.
    /// </summary>
    internal static unsafe void
    ConvertAndProcessPage_OnUserDefinedTrackBorders(
        CConvertAndProcessPage* e)
    {
        CWnd_UpdateData((CWnd*)e, 1);
        ConvertAndProcessPage_EnableFadeControls(e, true);
        return;
    }
    internal static unsafe void
    ConvertAndProcessPage_EnableFadeControls(
        CConvertAndProcessPage* e,
        [MarshalAs(UnmanagedType.U1)] bool bState)
    {
        bool isUnchecked;
        // Sends message 240 to the window handle stored at offset 32 of the control member at
        // 1048, and a zero reply sets isUnchecked. Controls 3213 and 3214 are then enabled exactly
        // when it is true, and 3042 exactly when it is false, so the two groups are never enabled
        // together.
        if (SendMessageW(*(HWND__**)((nint)e + 1048 + 32), 240u, 0u, 0) == 0)
            isUnchecked = true;
        else
            isUnchecked = false;
        CWnd_EnableWindow(CWnd_GetDlgItem((CWnd*)e, 3213), isUnchecked ? 1 : 0);
        CWnd_EnableWindow(CWnd_GetDlgItem((CWnd*)e, 3214), isUnchecked ? 1 : 0);
        CWnd_EnableWindow(CWnd_GetDlgItem((CWnd*)e, 3042), isUnchecked ? 0 : 1);
        return;
    }
    /// <summary>
    /// Copies the twelve border settings from source to destination through their accessors: begin
    /// and end flags and values for complete borders, incomplete borders and position changes.
    /// Every other field of destination keeps its value.
    /// </summary>
    internal static unsafe void
    ConvertAndProcessPage_CopyTrackBorders(
        CConvertAndProcessPage* e,
        CFadingData* source,
        CFadingData* destination)
    {
        FadingData_SetCompleteBordersBegin(destination, FadingData_GetCompleteBordersBegin(source));
        FadingData_SetCompleteBordersBeginValue(destination, FadingData_GetCompleteBordersBeginValue(source));
        FadingData_SetCompleteBordersEnd(destination, FadingData_GetCompleteBordersEnd(source));
        FadingData_SetCompleteBordersEndValue(destination, FadingData_GetCompleteBordersEndValue(source));
        FadingData_SetIncompleteBordersBegin(destination, FadingData_GetIncompleteBordersBegin(source));
        FadingData_SetIncompleteBordersBeginValue(destination, FadingData_GetIncompleteBordersBeginValue(source));
        FadingData_SetIncompleteBordersEnd(destination, FadingData_GetIncompleteBordersEnd(source));
        FadingData_SetIncompleteBordersEndValue(destination, FadingData_GetIncompleteBordersEndValue(source));
        FadingData_SetPositionChangedBegin(destination, FadingData_GetPositionChangedBegin(source));
        FadingData_SetPositionChangedBeginValue(destination, FadingData_GetPositionChangedBeginValue(source));
        FadingData_SetPositionChangedEnd(destination, FadingData_GetPositionChangedEnd(source));
        FadingData_SetPositionChangedEndValue(destination, FadingData_GetPositionChangedEndValue(source));
        return;
    }
    internal static unsafe AFX_MSGMAP*
    DRMPage_GetMessageMap(
        CDRMPage* e)
    {
        return DRMPage_GetThisMessageMap();
    }
    /// <summary>
    /// Besides the control bindings, this exchanges two radio groups: the group starting at 3321
    /// with the int at 600, and the group starting at 3333 with the int at 1120. DDX_Radio stores
    /// the zero-based index of the checked button.
    /// </summary>
    internal static unsafe void
    DRMPage_DoDataExchange(
        CDRMPage* e,
        CDataExchange* pDX)
    {
        DDX_Control(pDX, 3111, (CWnd*)((nint)e + 192));
        DDX_Control(pDX, 3195, (CWnd*)((nint)e + 320));
        DDX_Control(pDX, 3066, (CWnd*)((nint)e + 472));
        DDX_Radio(pDX, 3321, (int*)((nint)e + 600));
        DDX_Control(pDX, 3157, (CWnd*)((nint)e + 608));
        DDX_Control(pDX, 3159, (CWnd*)((nint)e + 736));
        DDX_Control(pDX, 3161, (CWnd*)((nint)e + 864));
        DDX_Control(pDX, 3158, (CWnd*)((nint)e + 992));
        DDX_Radio(pDX, 3333, (int*)((nint)e + 1120));
        DDX_Control(pDX, 3160, (CWnd*)((nint)e + 1128));
        DDX_Control(pDX, 3435, (CWnd*)((nint)e + 1256));
        DDX_Control(pDX, 3436, (CWnd*)((nint)e + 1432));
        return;
    }
    internal static unsafe void
    DRMPage_OnVideoSettings(
        CDRMPage* e)
    {
        // Shows the capture video settings dialog through the static callback, passing nothing
        // from the page.
        TormeraComponents.TormeraGUICallbacks.Action_ShowCaptureVideoSettingsDialog.Invoke();
        return;
    }
    internal static unsafe void
    DRMPage_OnStopRecordingRadio(
        CDRMPage* e,
        uint nID)
    {
        // Enables the control at offset 992 (ID 3158) only when nID is 3334, and disables it for
        // any other ID. For example, nID 3333 disables it and 3334 enables it.
        CWnd_EnableWindow((CWnd*)((nint)e + 992), 3334u == nID ? 1 : 0);
        return;
    }
    internal static unsafe void
    DRMPage_OnPlayPositionChange(
        CDRMPage* e)
    {
        // Refreshes the play position hint on every change notification.
        DRMPage_UpdatePlayPositionHint(e);
        return;
    }
}
