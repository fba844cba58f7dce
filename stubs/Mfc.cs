// Stand-in for MFC, ATL, the C/C++ runtime, the STL and boost pieces, and the user32 calls that
// OptionsDlg calls: native objects live in one arena below 2 GiB, each HWND is a Windows Forms
// control made from the program's dialog templates, and messages reach the message maps.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ATL { public struct CString { } }
public struct __clr_placement_new_t { }
namespace std
{
    public struct map1 { } public struct tree1 { } public struct tree1_node { } public struct tree1_val { } public struct tree1_node_allocator { }
    public struct tree2_val { } public struct map2 { } public struct map3 { } public struct tree3_val { } public struct tree3_node_allocator { }
    public struct tree3_node { } public struct list2 { } public struct list2_node { } public struct list2_node_allocator { }
    public struct list_node { } public struct list_node_allocator { } public struct list_node_holder { } public struct list_type { }
}
namespace boost
{
    public struct shared_ptr1 { } public struct shared_ptr2 { } public struct shared_ptr3 { } public struct shared_ptr4 { } public struct shared_ptr5 { } public struct shared_ptr6 { }
    namespace detail { public struct shared_count { } public struct sp_counted_base { } public struct sp_counted_impl_converter { } }
}
public struct CWnd { } public struct CDialog { } public struct CButton { } public struct CProgress { } public struct CDataExchange { }
public struct AFX_MSGMAP { } public struct HWND__ { } public struct CRuntimeClass { } public struct CWinApp { } public struct CArchive { }
public struct CObject { } public struct CException { } public struct tagMSG { } public struct CBitmap { } public struct CGdiObject { }
public struct CListCtrl { } public struct CCheckListBox { } public struct CCustomCheckListBox { } public struct CMultiCheckListCtrl { }
public struct CPromptFilterCtl { } public struct CBrowseFolderDlg { } public struct CStringArray { } public struct CArray_CString { }
public struct CArray_COptionsPagePtr { } public struct type_info { } public struct RSConfig { } public struct std_map_string_bool { }
public struct INativeToManagedConverter { } public struct CFormatString { } public struct CDialogWithExceptionHandler { }
public struct sDEVICE_CONFIG { } public struct _plgFlags { } public struct gcroot_ITormeraOptionsDialog { } public struct gcroot_object { }
public struct gcroot_ITormeraInterfaces { }

public struct AfxEntry { public uint msg, code, id, last; public int sig; public nint pfn; }

public unsafe partial class Afx
{
    // ---- the arena: operator new/delete below 2 GiB ----
    [DllImport("libc")] static extern IntPtr mmap(IntPtr addr, UIntPtr len, int prot, int flags, int fd, IntPtr off);
    static long arenaTop, arenaEnd;
    static readonly Dictionary<uint, Stack<long>> freeBlocks = new Dictionary<uint, Stack<long>>();

    public static void* operator_new(uint n)
    {
        if (arenaEnd == 0)
        {
            const long size = 256 << 20;
            for (long a = 0x10000000; a < 0x70000000 && arenaEnd == 0; a += 0x10000000)
                if ((long)mmap(new IntPtr(a), new UIntPtr((ulong)size), 3, 0x100000 | 0x4000 | 0x22, -1, IntPtr.Zero) == a) { arenaTop = a; arenaEnd = a + size; }
            if (arenaEnd == 0) throw new OutOfMemoryException("no arena below 2 GiB");
        }
        uint sz = (n + 15) & ~15u;
        long p = freeBlocks.TryGetValue(sz, out var s) && s.Count > 0 ? s.Pop() : (arenaTop += sz + 16) - sz;
        if (p + sz > arenaEnd) throw new OutOfMemoryException();
        *(uint*)(p - 4) = sz;
        // Zero-fills every block, unlike the C++ operator new, which leaves the contents
        // unspecified; running out throws OutOfMemoryException rather than std::bad_alloc.
        for (long i = 0; i < sz; i += 4) *(int*)(p + i) = 0;
        return (void*)p;
    }
    public static void operator_delete(void* p, uint n) => operator_delete(p);
    public static void operator_delete(void* p)
    {
        if (p == null) return;
        uint sz = *(uint*)((long)p - 4);
        if (!freeBlocks.TryGetValue(sz, out var s)) freeBlocks[sz] = s = new Stack<long>();
        s.Push((long)p);
    }

    // ---- CString: 4 bytes, the arena address of a NUL-terminated UTF-16 buffer ----
    static readonly int emptyString = (int)operator_new(2);
    public static string CString_ToString(ATL.CString* s) => *(int*)s == 0 ? "" : new string((char*)*(int*)s);
    public static void CString_Set(ATL.CString* s, string v)
    {
        char* b = (char*)operator_new((uint)(v.Length + 1) * 2);
        for (int i = 0; i < v.Length; i++) b[i] = v[i];
        ATL_CString_dtor(s);
        *(int*)s = (int)b;
    }
    public static void ATL_CString_Assign(ATL.CString* s, ATL.CString* v) { if (s != v) CString_Set(s, CString_ToString(v)); }
    public static void ATL_CString_dtor(ATL.CString* s) { if (*(int*)s != 0) operator_delete((void*)*(int*)s); *(int*)s = 0; }
    public static int ATL_CString_GetString(ATL.CString* s) => *(int*)s == 0 ? emptyString : *(int*)s;
    public static int ATL_CString_Compare(ATL.CString* s, int other) => string.CompareOrdinal(CString_ToString(s), new string((char*)other));
    public static readonly Dictionary<uint, string> StringTable = new Dictionary<uint, string>();
    public static int ATL_CString_LoadString(ATL.CString* s, uint id)
    {
        if (!StringTable.TryGetValue(id, out var v)) return 0;
        CString_Set(s, v);
        return 1;
    }
    public static int _wtoi(int p)
    {
        var s = new string((char*)p).TrimStart();
        int i = s.Length > 0 && (s[0] == '-' || s[0] == '+') ? 1 : 0, r = 0;
        while (i < s.Length && char.IsDigit(s[i])) r = r * 10 + (s[i++] - '0');
        return s.StartsWith("-") ? -r : r;
    }

    // ---- C runtime, STL, boost ----
    public static void _atexit_m(delegate*<void> f) => AppDomain.CurrentDomain.ProcessExit += (o, a) => f();
    /// <summary>
    /// Throws a catchable exception, whereas the C runtime's version ends the process.
    /// </summary>
    public static void _invalid_parameter_noinfo_noreturn() => throw new InvalidOperationException("invalid parameter");
    public static void std_Xlength_error() => throw new InvalidOperationException("length error");
    public static void AfxThrowInvalidArgException() => throw new ArgumentException();
    public static void AfxThrowArchiveException(int cause, void* file) => throw new System.IO.IOException("archive exception " + cause);
    /// <summary>
    /// Drops the file argument, so the exception carries only the cause, unlike MFC, which keeps
    /// the file name.
    /// </summary>
    public static void AfxThrowArchiveException(int cause, int file) => AfxThrowArchiveException(cause, null);
    public static void boost_detail_sp_counted_base_release(int counted) => boost_detail_sp_counted_base_release((boost.detail.sp_counted_base*)counted);
    public static void boost_detail_sp_counted_base_release(boost.detail.sp_counted_base* c)
    {   // +4 use count, +8 weak count; vtable slot 0 dispose, slot 1 destroy
        nint* vt = (nint*)*(int*)c;
        if (--*(int*)((long)c + 4) == 0) { ((delegate*<void*, void>)vt[0])(c); if (--*(int*)((long)c + 8) == 0) ((delegate*<void*, void>)vt[1])(c); }
    }
    static void TreeErase(int node)
    {   // a tree node: +0 left, +4 parent, +8 right, +13 is-nil, +16 the value (a CString key first)
        while (*(sbyte*)(node + 13) == 0) { TreeErase(*(int*)(node + 8)); int left = *(int*)node; TreeFreeNode(node); node = left; }
    }
    /// <summary>
    /// Frees only the CString at +16 of a node, unlike std::map, which destroys the whole stored
    /// value.
    /// </summary>
    static void TreeFreeNode(int node) { ATL_CString_dtor((ATL.CString*)(node + 16)); operator_delete((void*)node); }
    static void TreeTidy(void* t)
    {   // a tree: +0 head node, +4 size
        int head = *(int*)t;
        if (head == 0) return;
        TreeErase(*(int*)(head + 4));
        operator_delete((void*)head);
        *(int*)t = 0; *(int*)((long)t + 4) = 0;
    }
    static void ListTidy(void* l)
    {   // a list: +0 head node, +4 size; a node: +0 next, +4 prev
        int head = *(int*)l;
        if (head == 0) return;
        for (int n = *(int*)head; n != head;) { int next = *(int*)n; operator_delete((void*)n); n = next; }
        operator_delete((void*)head);
        *(int*)l = 0; *(int*)((long)l + 4) = 0;
    }
    public static void std_tree1_Erase_head(std.tree1_val* tree, std.tree1_node_allocator* al) => TreeTidy(tree);
    public static void std_tree2_Tidy(std.tree2_val* tree) => TreeTidy(tree);
    public static void std_tree3_Erase_head(std.tree3_val* tree, std.tree3_node_allocator* al) => TreeTidy(tree);
    public static void std_tree1_Freenode(std.tree1_node_allocator* al, std.tree1_node* node) => TreeFreeNode((int)node);
    public static void std_tree3_Freenode(std.tree3_node_allocator* al, std.tree3_node* node) => TreeFreeNode((int)node);
    public static void std_list2_Tidy(std.list2* list) => ListTidy(list);
    public static void std_list_Tidy(std.list_type* list) => ListTidy(list);
    public static bool* std_map_string_bool_operator_index(std_map_string_bool* m, uint key)
    {   // +0 a GCHandle of the map from the key's text to its value's cell
        if (*(int*)m == 0) *(int*)m = (int)GCHandle.ToIntPtr(GCHandle.Alloc(new Dictionary<string, int>()));
        var map = (Dictionary<string, int>)GCHandle.FromIntPtr(new IntPtr(*(int*)m)).Target;
        string k = CString_ToString((ATL.CString*)key);
        if (!map.TryGetValue(k, out int cell)) map[k] = cell = (int)operator_new(1);
        return (bool*)cell;
    }

    // ---- CArray (+4 data, +8 size, +12 capacity) of 4-byte elements, CArchive (+0 a GCHandle of its stream, +24 mode: 1 = loading) ----
    static void ArraySetSize(void* a, int n, bool strings)
    {
        int* data = (int*)*(int*)((long)a + 4); int size = *(int*)((long)a + 8);
        if (strings) for (int i = n; i < size; i++) ATL_CString_dtor((ATL.CString*)&data[i]);
        if (n > *(int*)((long)a + 12))
        {
            int* nd = (int*)operator_new((uint)n * 4);
            for (int i = 0; i < size; i++) nd[i] = data[i];
            operator_delete(data);
            *(int*)((long)a + 4) = (int)nd; *(int*)((long)a + 12) = n;
        }
        else for (int i = size; i < n; i++) data[i] = 0;
        *(int*)((long)a + 8) = n;
    }
    /// <summary>
    /// growBy is ignored and capacity grows to exactly n; MFC uses it when growing, and for n = 0
    /// it frees the buffer, which this stub keeps.
    /// </summary>
    public static void CArray_COptionsPagePtr_SetSize(CArray_COptionsPagePtr* a, int n, int growBy) => ArraySetSize(a, n, false);
    public static void CArray_CString_SetSize(CArray_CString* a, int n, int growBy) => ArraySetSize(a, n, true);
    static System.IO.Stream ArchiveStream(CArchive* ar) => (System.IO.Stream)GCHandle.FromIntPtr(new IntPtr(*(int*)ar)).Target;
    public static void CArchive_Write(CArchive* ar, void* p, uint n) { var b = new byte[n]; Marshal.Copy((IntPtr)p, b, 0, (int)n); ArchiveStream(ar).Write(b, 0, (int)n); }
    public static uint CArchive_Read(CArchive* ar, void* p, uint n) { var b = new byte[n]; int r = ArchiveStream(ar).Read(b, 0, (int)n); Marshal.Copy(b, 0, (IntPtr)p, r); return (uint)r; }
    /// <summary>
    /// Writes every count as four bytes, and ReadCount reads four, unlike MFC, which writes a
    /// two-byte count below 0xFFFF; archives made here do not match MFC's format.
    /// </summary>
    public static void CArchive_WriteCount(CArchive* ar, uint n) => CArchive_Write(ar, &n, 4);
    public static uint CArchive_ReadCount(CArchive* ar) { uint n = 0; CArchive_Read(ar, &n, 4); return n; }

    // ---- resources, runtime classes, the app ----
    public static readonly Dictionary<uint, string> Templates = new Dictionary<uint, string>();
    static readonly int dialogClass = (int)operator_new(24), pageClass = (int)operator_new(24), handlerDialogClass = (int)operator_new(24);
    public static CRuntimeClass* CDialog_GetThisClass() => (CRuntimeClass*)dialogClass;
    public static CRuntimeClass* CPropertyPage_GetThisClass() => (CRuntimeClass*)pageClass;
    public static CRuntimeClass* CDialogWithExceptionHandler_GetThisClass() => (CRuntimeClass*)handlerDialogClass;
    /// <summary>
    /// Gives one fixed handle for any id and type, unlike MFC, which searches the loaded modules
    /// for the resource.
    /// </summary>
    public static int AfxFindResourceHandle(ushort id, int type) => 0x400000;
    public static int LoadBitmapW(int instance, ushort id) => 0; // the program has no bitmap resources
    public static int CGdiObject_Attach(CGdiObject* o, void* h) { *(int*)((long)o + 4) = (int)h; return h != null ? 1 : 0; }
    public static void CWinApp_dtor(CWinApp* app) { }
    /// <summary>
    /// Shows one fixed text and returns -1 for every exception and message, where MFC reports the
    /// exception's own message and returns -1 only for WM_CREATE.
    /// </summary>
    public static int AfxInternalProcessWndProcException(CException* e, tagMSG* msg) { MessageBox.Show("An unexpected error occurred."); return -1; }
    public static void RSConfig_InitSection1(RSConfig* c) { } public static void RSConfig_InitSection2(RSConfig* c, bool b) { }
    public static void RSConfig_InitSection3(RSConfig* c) { } public static void RSConfig_InitSection4(RSConfig* c) { }
    public static void RSConfig_InitSection5(RSConfig* c) { } public static void RSConfig_InitSection6(RSConfig* c) { }
    public static void RSConfig_InitSection7(RSConfig* c) { } public static void RSConfig_InitSection8(RSConfig* c) { }
    public static void RSConfig_InitSection9(RSConfig* c) { } public static void RSConfig_InitSection10(RSConfig* c) { }
    public static void RSConfig_InitSection11(RSConfig* c) { }
}
