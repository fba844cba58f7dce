// Stand-in for MFC's windows on Windows Forms: each HWND is one control made from the program's dialog
// templates; CDialog::DoModal, the property sheet, DDX, message maps, SendMessageW/PostMessageW, timers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

public unsafe partial class Afx
{
    // CWnd: +0 vtable (slots: 0 message map, 1 DoDataExchange, 2 OnInitDialog, 3 OnOK, 4 OnCancel), +32 m_hWnd;
    // CDialog: +36 template id, +44 modal result. A template: "Title|<kind><id> <caption>|...", kinds:
    // B button, C check box, R radio (consecutive ones form a group), L list box, K check-list box, M multi-check list,
    // X combo box, E edit, F prompt-filter edit, S static, P progress, T slider, U spin (buddy: the control before it).
    class W { public Control c; public int obj, id, group; public char kind; }
    class Item { public string text; public int data; public override string ToString() => text; }
    static readonly List<W> wnds = new List<W> { null };
    static bool quiet;

    public static Control Wnd(int hwnd) => hwnd > 0 && hwnd < wnds.Count ? wnds[hwnd]?.c : null;
    public static int DlgId(Control c) => c.Tag is int h ? wnds[h].id : 0;
    static int Hwnd(void* w) => w == null ? 0 : *(int*)((long)w + 32);
    static W Of(void* w) { int h = Hwnd(w); return h > 0 && h < wnds.Count ? wnds[h] : null; }
    static nint* Vt(int obj) => obj == 0 || *(int*)obj == 0 ? null : (nint*)*(int*)obj;

    static int Register(Control c, int obj, int id, char kind)
    {
        wnds.Add(new W { c = c, id = id, kind = kind });
        c.Tag = wnds.Count - 1;
        Attach(wnds.Count - 1, obj != 0 ? obj : (int)operator_new(264));
        return wnds.Count - 1;
    }
    static void Attach(int h, int obj) { wnds[h].obj = obj; *(int*)(obj + 32) = h; }

    public static int AfxVtable(string cls, params nint[] slots)
    {
        if (vtables.TryGetValue(cls, out int v)) return v;
        var p = (nint*)operator_new((uint)Math.Max(slots.Length, 16) * 8); // unused slots stay 0
        for (int i = 0; i < slots.Length; i++) p[i] = slots[i];
        return vtables[cls] = (int)p;
    }
    static readonly Dictionary<string, int> vtables = new Dictionary<string, int>();

    // ---- message maps: AFX_MSGMAP +0 base map, +4 entries; entries end with sig 0 ----
    public static AFX_MSGMAP* AfxMessageMap(string cls, AFX_MSGMAP* baseMap, params AfxEntry[] entries)
    {
        if (vtables.TryGetValue("map " + cls, out int m)) return (AFX_MSGMAP*)m;
        var en = (AfxEntry*)operator_new((uint)(entries.Length + 1) * (uint)sizeof(AfxEntry));
        for (int i = 0; i < entries.Length; i++) en[i] = entries[i];
        int* map = (int*)operator_new(8); map[0] = (int)baseMap; map[1] = (int)en;
        return (AFX_MSGMAP*)(vtables["map " + cls] = (int)map);
    }
    static AfxEntry Entry(uint msg, uint code, uint id, uint last, int sig, nint f) => new AfxEntry { msg = msg, code = code, id = id, last = last, sig = sig, pfn = f };
    public static AfxEntry ON_BN_CLICKED(uint id, nint f) => Entry(0x111, 0, id, id, 1, f);
    public static AfxEntry ON_LBN_SELCHANGE(uint id, nint f) => Entry(0x111, 1, id, id, 1, f);
    public static AfxEntry ON_CBN_SELCHANGE(uint id, nint f) => Entry(0x111, 1, id, id, 1, f);
    public static AfxEntry ON_COMMAND_RANGE(uint id, uint last, nint f) => Entry(0x111, 0, id, last, 2, f);
    public static AfxEntry ON_MESSAGE(uint msg, nint f) => Entry(msg, 0, 0, 0, 3, f);
    public static AfxEntry ON_WM_DESTROY(nint f) => Entry(2, 0, 0, 0, 1, f);
    public static AfxEntry ON_WM_TIMER(nint f) => Entry(0x113, 0, 0, 0, 2, f);
    public static AfxEntry ON_WM_HSCROLL(nint f) => Entry(0x114, 0, 0, 0, 1, f);

    static bool Dispatch(int obj, uint msg, uint wp, int lp, out int result)
    {
        result = 0;
        nint* vt = Vt(obj);
        if (vt == null || vt[0] == 0) return false;
        uint code = wp >> 16, id = wp & 0xFFFF;
        for (int m = (int)((delegate*<void*, AFX_MSGMAP*>)vt[0])((void*)obj); m != 0; m = *(int*)m)
            for (var en = (AfxEntry*)*(int*)(m + 4); en->sig != 0; en++)
                if (en->msg == msg && (msg != 0x111 || (en->code == code && id >= en->id && id <= en->last)))
                {
                    if (en->sig == 1) ((delegate*<void*, void>)en->pfn)((void*)obj);
                    else if (en->sig == 2) ((delegate*<void*, uint, void>)en->pfn)((void*)obj, msg == 0x111 ? id : wp);
                    else result = ((delegate*<void*, uint, int, int>)en->pfn)((void*)obj, wp, lp);
                    return true;
                }
        return false;
    }
    static int Owner(Control c)
    {
        var p = c.Parent;
        while (p != null && !(p.Tag is int h && wnds[h].kind == 'D')) p = p.Parent;
        return p == null ? 0 : wnds[(int)p.Tag].obj;
    }
    static void Command(Control c, uint code)
    {
        int obj = Owner(c), id = DlgId(c);
        if (quiet || obj == 0) return;
        if (Dispatch(obj, 0x111, code << 16 | (uint)id, (int)c.Tag, out _) || code != 0) return;
        nint* vt = Vt(obj);
        if (id == 1) { if (vt != null && vt[3] != 0) ((delegate*<void*, void>)vt[3])((void*)obj); else CDialog_OnOK((CWnd*)obj); }
        if (id == 2) { if (vt != null && vt[4] != 0) ((delegate*<void*, void>)vt[4])((void*)obj); else CDialog_EndDialog((CWnd*)obj, 2); }
    }

    public static int SendMessageW(HWND__* h, uint msg, uint wp, int lp) => SendMessageW((int)h, msg, wp, lp);
    public static int SendMessageW(int h, uint msg, uint wp, int lp)
    {
        var w = h > 0 && h < wnds.Count ? wnds[h] : null;
        if (w == null || w.c == null) return 0;
        if (w.c.InvokeRequired) return (int)w.c.Invoke(new Func<int>(() => SendMessageW(h, msg, wp, lp)));
        IList items = w.c is ComboBox cb ? cb.Items : w.c is ListBox lb ? lb.Items : null;
        switch (msg)
        {
            case 240: return (w.c as CheckBox)?.Checked == true || (w.c as RadioButton)?.Checked == true ? 1 : 0;
            case 241: if (w.c is CheckBox x) x.Checked = wp != 0; if (w.c is RadioButton r) r.Checked = wp != 0; return 0;
            case 0x146: case 0x18B: return items.Count;
            case 0x147: case 0x188: return Sel(w.c);
            case 0x14E: case 0x186: SetSel(w.c, wp < items.Count ? (int)wp : -1); return Sel(w.c);
            case 0x150: case 0x199: return wp < items.Count ? ((Item)items[(int)wp]).data : -1;
            case 0x14D:
                string s = new string((char*)lp);
                // CB_SELECTSTRING here searches only from the item after wParam to the end of the
                // list and stops there. The Windows combo box instead wraps to the top and keeps
                // searching up to that item.
                for (int i = wp == uint.MaxValue ? 0 : (int)wp + 1; i < items.Count; i++)
                    if (items[i].ToString().StartsWith(s, StringComparison.OrdinalIgnoreCase)) { SetSel(w.c, i); return i; }
                return -1;
        }
        Dispatch(w.obj, msg, wp, lp, out int result);
        return result;
    }
    public static int PostMessageW(int h, uint msg, uint wp, int lp)
    {
        // Windows always queues a posted message and returns at once. This stub instead handles
        // the message synchronously when the control has no handle yet or the window is unknown,
        // and it returns 1 even for an unknown window, where Windows returns 0.
        var c = Wnd(h);
        if (c != null && c.IsHandleCreated) c.BeginInvoke(new Action(() => SendMessageW(h, msg, wp, lp)));
        else SendMessageW(h, msg, wp, lp);
        return 1;
    }
    /// <summary>
    /// The rect and erase arguments are ignored here, so the whole control is invalidated.
    /// InvalidateRect in Windows marks only the given rectangle, or the whole client area when it
    /// is null.
    /// </summary>
    public static int InvalidateRect(int h, void* rect, int erase) { Wnd(h)?.Invalidate(); return 1; }
    public static int UpdateWindow(int h) { Wnd(h)?.Update(); return 1; }
    static int Sel(Control c) => c is ComboBox cb ? cb.SelectedIndex : ((ListBox)c).SelectedIndex;
    static void SetSel(Control c, int i) { quiet = true; if (c is ComboBox cb) cb.SelectedIndex = i; else ((ListBox)c).SelectedIndex = i; quiet = false; }

    // ---- CWnd ----
    static Control Find(Control p, int id)
    {
        if (p != null)
            foreach (Control c in p.Controls)
            {
                var w = c.Tag is int h ? wnds[h] : null;
                if (w != null && w.kind == 'D') continue;
                if (w != null && w.id == id) return c;
                var f = Find(c, id);
                if (f != null) return f;
            }
        return null;
    }
    public static CWnd* CWnd_GetDlgItem(CWnd* w, int id) { var c = Find(Of(w)?.c, id); return c == null ? null : (CWnd*)wnds[(int)c.Tag].obj; }
    /// <summary>
    /// Always returns 0 here. CWnd::EnableWindow returns nonzero when the window was disabled
    /// before the call.
    /// </summary>
    public static int CWnd_EnableWindow(CWnd* w, int enable) { var c = Of(w)?.c; if (c != null) c.Enabled = enable != 0; return 0; }
    /// <summary>
    /// Always returns 0 here, while CWnd::ShowWindow returns nonzero when the window was visible
    /// before. Any nonzero show value just makes the control visible, with no minimizing or
    /// maximizing.
    /// </summary>
    public static int CWnd_ShowWindow(CWnd* w, uint show) { var c = Of(w)?.c; if (c != null) c.Visible = show != 0; return 0; }
    public static void CWnd_SetWindowTextW(CWnd* w, string s) { var c = Of(w)?.c; if (c != null) c.Text = s; }
    public static void CWnd_GetWindowTextW(CWnd* w, ATL.CString* s) => CString_Set(s, Of(w)?.c?.Text ?? "");
    public static void CWnd_OnDestroy(CWnd* w) { }
    public static void CWnd_OnTimer(CWnd* w) { } // CWnd::OnTimer: no default processing is left
    public static int CWnd_UpdateData(CWnd* w, int save)
    {
        nint* vt = Vt((int)w);
        // Returns 1 on every path, since no DDX step here can fail. In MFC, UpdateData returns
        // FALSE when a DDX or DDV step fails.
        if (vt == null || vt[1] == 0) return 1;
        int* dx = (int*)operator_new(8); dx[0] = save; dx[1] = (int)w;
        ((delegate*<void*, CDataExchange*, void>)vt[1])(w, (CDataExchange*)dx);
        operator_delete(dx);
        return 1;
    }
    static readonly Dictionary<long, Timer> timers = new Dictionary<long, Timer>();
    public static uint CWnd_SetTimer(CWnd* w, uint id, uint ms)
    {
        int h = Hwnd(w);
        CWnd_KillTimer(w, id);
        var t = timers[(long)h << 32 | id] = new Timer { Interval = (int)ms };
        t.Tick += (o, a) => { if (Wnd(h) != null) Dispatch(wnds[h].obj, 0x113, id, 0, out _); };
        t.Start();
        return id;
    }
    public static int CWnd_KillTimer(CWnd* w, uint id)
    {
        long k = (long)Hwnd(w) << 32 | id;
        if (!timers.TryGetValue(k, out var t)) return 0;
        t.Dispose(); timers.Remove(k);
        return 1;
    }

    // ---- DDX: CDataExchange +0 saving, +4 the dialog ----
    static W Ctl(CDataExchange* dx, int id) { var c = Find(Of((void*)*(int*)((long)dx + 4))?.c, id); return c == null ? null : wnds[(int)c.Tag]; }
    public static void DDX_Control(CDataExchange* dx, int id, CWnd* w) { var c = Ctl(dx, id); if (c != null && Hwnd(w) == 0) Attach((int)c.c.Tag, (int)w); }
    public static void DDX_Check(CDataExchange* dx, int id, int* v)
    {
        if (!(Ctl(dx, id)?.c is CheckBox c)) return;
        // Only checked and unchecked exist here, and any nonzero value checks the box. MFC's
        // DDX_Check sets the indeterminate state for 2 and reads that state back as 2.
        if (*(int*)dx != 0) *v = c.Checked ? 1 : 0; else c.Checked = *v != 0;
    }
    public static void DDX_Radio(CDataExchange* dx, int id, int* v)
    {
        var g = Ctl(dx, id);
        if (g == null) return;
        var rs = wnds.Where(x => x != null && x.c != null && x.group == g.group).Select(x => (RadioButton)x.c).ToList();
        if (*(int*)dx != 0) *v = rs.FindIndex(r => r.Checked);
        else for (int i = 0; i < rs.Count; i++) rs[i].Checked = i == *v;
    }
    public static void DDX_Text(CDataExchange* dx, int id, ATL.CString* s)
    {
        var c = Ctl(dx, id)?.c;
        if (c == null) return;
        if (*(int*)dx != 0) CString_Set(s, c.Text); else c.Text = CString_ToString(s);
    }

    // ---- controls ----
    static FlowLayoutPanel Fill(void* d, out string title)
    {
        var parts = Templates[(uint)*(int*)((long)d + 36)].Split('|');
        title = parts[0];
        var panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoScroll = true, Dock = DockStyle.Fill };
        int group = 0;
        foreach (var p in parts.Skip(1))
        {
            int sp = p.IndexOf(' ') < 0 ? p.Length : p.IndexOf(' '), id = int.Parse(p.Substring(1, sp - 1));
            char k = p[0];
            Control c;
            switch (k)
            {
                case 'B': c = new Button { AutoSize = true }; break;
                case 'C': c = new CheckBox { AutoSize = true }; break;
                case 'R': c = new RadioButton { AutoSize = true, AutoCheck = false }; break;
                case 'L': c = new ListBox { Width = 280, Height = 70 }; break;
                case 'K': c = new CheckedListBox { Width = 280, Height = 70, CheckOnClick = true }; break;
                case 'M': c = new ListView { Width = 280, Height = 70, View = View.List, CheckBoxes = true, MultiSelect = false, HideSelection = false }; break;
                case 'X': c = new ComboBox { Width = 280, DropDownStyle = ComboBoxStyle.DropDownList }; break;
                case 'E': case 'F': c = new TextBox { Width = 280 }; break;
                case 'P': c = new ProgressBar { Width = 280 }; break;
                case 'T': c = new TrackBar { Width = 280 }; break;
                case 'U': c = new VScrollBar { Width = 18, Height = 26, Maximum = 10, LargeChange = 1, Value = 5 }; break;
                default: c = new Label { AutoSize = true }; break;
            }
            c.Text = sp < p.Length ? p.Substring(sp + 1) : "";
            panel.Controls.Add(c);
            int h = Register(c, 0, id, k);
            wnds[h].group = k == 'R' ? (group = group != 0 ? group : h) : (group = 0);
            if (k == 'B' || k == 'C') c.Click += (o, a) => Command(c, 0);
            if (k == 'R') c.Click += (o, a) => { foreach (var x in wnds) if (x != null && x.group == wnds[h].group) ((RadioButton)x.c).Checked = x.c == c; Command(c, 0); };
            if (c is ListBox l) l.SelectedIndexChanged += (o, a) => Command(c, 1);
            if (c is ComboBox b) b.SelectedIndexChanged += (o, a) => Command(c, 1);
            if (k == 'E' || k == 'F') c.TextChanged += (o, a) => { if (k == 'F') PromptFilterChanged(h); Command(c, 0x300); };
            if (c is TrackBar t) t.Scroll += (o, a) => Dispatch(Owner(c), 0x114, 0, h, out _);
            if (c is VScrollBar s)
            {
                var buddy = panel.Controls[panel.Controls.Count - 2];
                s.Scroll += (o, a) => { if (a.Type == ScrollEventType.EndScroll) return; int.TryParse(buddy.Text, out int n); buddy.Text = (n + (a.NewValue < 5 ? 1 : -1)).ToString(); a.NewValue = 5; };
            }
        }
        return panel;
    }
    static void PromptFilterChanged(int h)
    {   // CPromptFilterCtl: +128 its listener, whose vtable slot 0 is OnValueChanged(listener, CString*, sender)
        int obj = wnds[h].obj, listener = *(int*)(obj + 128);
        if (listener == 0) return;
        var s = (ATL.CString*)operator_new(4);
        CString_Set(s, wnds[h].c.Text);
        ((delegate*<void*, ATL.CString*, CPromptFilterCtl*, void>)*(nint*)*(int*)listener)((void*)listener, s, (CPromptFilterCtl*)obj);
        ATL_CString_dtor(s); operator_delete(s);
    }
    public static void CPromptFilterCtl_SetListener(CPromptFilterCtl* c, void* listener) => *(int*)((long)c + 128) = (int)listener;

    static IList Items(void* w) { var c = Of(w)?.c; return c is ComboBox cb ? cb.Items : ((ListBox)c).Items; }
    public static int CListBox_AddString(CWnd* w, string s) => Items(w).Add(new Item { text = s });
    public static void CListBox_SetItemData(CWnd* w, int i, int data) => ((Item)Items(w)[i]).data = data;
    public static int CComboBox_AddString(CWnd* w, string s) => CListBox_AddString(w, s);
    public static void CComboBox_SetItemData(CWnd* w, int i, int data) => CListBox_SetItemData(w, i, data);
    public static int CCheckListBox_GetCheck(CCheckListBox* c, int i) => ((CheckedListBox)Of(c).c).GetItemChecked(i) ? 1 : 0;
    public static void CCheckListBox_SetCheck(CCheckListBox* c, int i, int v) => ((CheckedListBox)Of(c).c).SetItemChecked(i, v != 0);
    static ListView Lv(void* c) => (ListView)Of(c).c;
    public static int CMultiCheckListCtrl_GetCurSel(CMultiCheckListCtrl* c) => Lv(c).SelectedIndices.Count > 0 ? Lv(c).SelectedIndices[0] : -1;
    public static int CMultiCheckListCtrl_GetItemCount(CMultiCheckListCtrl* c) => Lv(c).Items.Count;
    public static int CMultiCheckListCtrl_IsChecked(CMultiCheckListCtrl* c, int i) => Lv(c).Items[i].Checked ? 1 : 0;
    public static void CMultiCheckListCtrl_SetCheck(CMultiCheckListCtrl* c, int i, int v) => Lv(c).Items[i].Checked = v != 0;
    public static uint CListCtrl_GetItemData(CListCtrl* c, int i) => (uint)(int)Lv(c).Items[i].Tag;
    public static int CListCtrl_InsertItem(CListCtrl* c, int i, string s) => Lv(c).Items.Insert(i, new ListViewItem(s) { Tag = 0 }).Index;
    public static void CListCtrl_SetItemData(CListCtrl* c, int i, uint data) => Lv(c).Items[i].Tag = (int)data;
    public static void CSliderCtrl_SetRange(CWnd* w, int min, int max) { var t = (TrackBar)Of(w).c; t.Minimum = min; t.Maximum = max; }
    public static void CSliderCtrl_SetPos(CWnd* w, int pos) => ((TrackBar)Of(w).c).Value = pos;
    public static int CSliderCtrl_GetPos(CWnd* w) => ((TrackBar)Of(w).c).Value;
    public static void CProgress_Step(CProgress* p, int n)
    {   // the progress part lies at +128 of the control's object
        if (Wnd(*(int*)((long)p - 96)) is ProgressBar b) b.Value = b.Value + 10 > b.Maximum ? b.Minimum : b.Value + 10;
    }
    public static bool CDialog_IsDlgButtonChecked(CDialog* d, uint id) => SendMessageW(Hwnd(CWnd_GetDlgItem((CWnd*)d, (int)id)), 240, 0, 0) != 0;
    public static void CDialog_CheckDlgButton(CDialog* d, uint id, bool v) => SendMessageW(Hwnd(CWnd_GetDlgItem((CWnd*)d, (int)id)), 241, v ? 1u : 0u, 0);

    // ---- dialogs ----
    static readonly HashSet<Form> ending = new HashSet<Form>();
    static readonly Dictionary<int, List<int>> sheetPages = new Dictionary<int, List<int>>();
    public static void CDialog_ctor(CWnd* d, uint idd) => *(int*)((long)d + 36) = (int)idd;
    public static void CPropertySheet_AddPage(CWnd* sheet, CWnd* page)
    {
        if (!sheetPages.TryGetValue((int)sheet, out var l)) sheetPages[(int)sheet] = l = new List<int>();
        l.Add((int)page);
    }
    static void InitDialog(int obj)
    {
        nint* vt = Vt(obj);
        if (vt != null && vt[2] != 0) ((delegate*<void*, int>)vt[2])((void*)obj); else CWnd_UpdateData((CWnd*)obj, 0);
    }
    public static int CPropertyPage_OnInitDialog(CDialog* d) => CWnd_UpdateData((CWnd*)d, 0);
    public static void CDialog_OnOK(CWnd* d) { CWnd_UpdateData(d, 1); CDialog_EndDialog(d, 1); }
    public static void CDialog_EndDialog(CWnd* d, int result)
    {
        *(int*)((long)d + 44) = result;
        if (Of(d)?.c is Form f) { ending.Add(f); f.Close(); }
    }
    public static int CDialog_Create(CWnd* d, CWnd* parent)
    {
        var panel = Fill(d, out _);
        panel.Dock = DockStyle.None; panel.AutoSize = true;
        Register(panel, (int)d, 0, 'D');
        var p = Of(parent).c;
        p.Controls.Add(panel); p.Controls.SetChildIndex(panel, 0);
        InitDialog((int)d);
        return 1;
    }
    public static int CDialog_DoModal(CWnd* d)
    {
        var form = new Form { StartPosition = FormStartPosition.CenterScreen, Size = new Size(720, 560), ShowInTaskbar = false };
        int h = Register(form, (int)d, 0, 'D');
        var body = Fill(d, out string title);
        form.Text = title;
        *(int*)((long)d + 44) = 2;
        if (sheetPages.TryGetValue((int)d, out var pages))
        {
            var tabs = new TabControl { Dock = DockStyle.Fill };
            foreach (int page in pages)
            {
                var panel = Fill((void*)page, out string caption);
                Register(panel, page, 0, 'D');
                var tab = new TabPage(caption);
                tab.Controls.Add(panel);
                tabs.TabPages.Add(tab);
            }
            body.Dock = DockStyle.Bottom; body.Height = 40; body.FlowDirection = FlowDirection.RightToLeft;
            form.Controls.Add(tabs);
            foreach (int page in pages) InitDialog(page);
        }
        else form.Size = new Size(480, 420);
        form.Controls.Add(body);
        form.FormClosing += (o, a) =>
        {
            if (ending.Contains(form)) return;
            a.Cancel = true;
            form.BeginInvoke(new Action(() => { var c = Find(form, 2); if (c != null) Command(c, 0); else CDialog_EndDialog(d, 2); }));
        };
        InitDialog((int)d);
        if (!ending.Contains(form)) form.ShowDialog(Application.OpenForms.Cast<Form>().LastOrDefault(f => f != form && f.Visible));
        var mine = wnds.Where(w => w != null && w.c != null && (w.c == form || w.c.FindForm() == form)).ToList();
        foreach (var w in mine) if (w.kind == 'D') Dispatch(w.obj, 2, 0, 0, out _);
        foreach (var w in mine) { foreach (var t in timers.Where(t => t.Key >> 32 == (int)w.c.Tag).ToList()) { t.Value.Dispose(); timers.Remove(t.Key); } *(int*)(w.obj + 32) = 0; w.c = null; }
        ending.Remove(form); sheetPages.Remove((int)d); form.Dispose();
        return *(int*)((long)d + 44);
    }
    public static void CDialog_dtor(CDialog* d) { if (Of(d)?.c is Form f) CDialog_EndDialog((CWnd*)d, 2); }
    public static int AfxMessageBox(string text)
    {
        MessageBox.Show(Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible), text, "Tormera");
        return 1;
    }

    // ---- the folder browser: +4 the folder (CString) ----
    public static void CBrowseFolderDlg_ctor(CBrowseFolderDlg* d, ATL.CString* folder) => ATL_CString_Assign((ATL.CString*)((long)d + 4), folder);
    public static int CBrowseFolderDlg_DoModal(CBrowseFolderDlg* d)
    {
        using (var f = new FolderBrowserDialog { SelectedPath = CString_ToString((ATL.CString*)((long)d + 4)) })
        {
            if (f.ShowDialog() != DialogResult.OK) return 2;
            CString_Set((ATL.CString*)((long)d + 4), f.SelectedPath);
            return 1;
        }
    }
    public static ATL.CString* CBrowseFolderDlg_GetFolderPath(CBrowseFolderDlg* d) => (ATL.CString*)((long)d + 4);
    public static void CBrowseFolderDlg_dtor(CBrowseFolderDlg* d) => ATL_CString_dtor((ATL.CString*)((long)d + 4));
}
