// Stand-in for the Tormera host program: settings from one key=value file; GUI actions print a line; sign-in, licences, licensed features and shop refuse.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using ManagedInterfaces;
using static TormeraSettings;

public static class TormeraSettings
{
    static Dictionary<string, string> values;
    static readonly object sync = new();
    static string FilePath => Environment.GetEnvironmentVariable("TORMERA_SETTINGS") is string p && p != "" ? p : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tormera.settings");
    internal static void Say(string s) => Console.WriteLine("Tormera: " + s);
    public static void Reload()
    {
        var d = new Dictionary<string, string>();
        if (File.Exists(FilePath))
            foreach (var line in File.ReadAllLines(FilePath))
                if (line.IndexOf('=') is int i && i > 0) d[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
        lock (sync) values = d;
    }
    public static string Get(string key, string def = "") { lock (sync) { if (values == null) Reload(); return values.TryGetValue(key, out var v) ? v : def; } }
    public static bool GetBool(string key, bool def = false) { var v = Get(key, null); return v == null ? def : v == "1" || v.Equals("true", StringComparison.OrdinalIgnoreCase); }
    public static string[] GetList(string key, string def = "") => Get(key, def).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
    public static int GetInt(string key, int def = 0) => int.TryParse(Get(key, null), out var n) ? n : def;
    public static void Set(string key, object value)
    {
        lock (sync)
        {
            if (values == null) Reload();
            values[key] = value is bool b ? (b ? "1" : "0") : Convert.ToString(value, CultureInfo.InvariantCulture);
            File.WriteAllLines(FilePath, values.Select(kv => kv.Key + "=" + kv.Value));
        }
    }
}

namespace ManagedConfig
{
    public class CommonConfig
    {
        public static readonly CommonConfig Instance = new();
        public bool MarketingTormeraNotifier { get => GetBool("CommonConfig.MarketingTormeraNotifier"); set => Set("CommonConfig.MarketingTormeraNotifier", value); }
        public bool MarketingTormeraStartEnd { get => GetBool("CommonConfig.MarketingTormeraStartEnd"); set => Set("CommonConfig.MarketingTormeraStartEnd", value); }
        public bool MarketingTormeraFooter { get => GetBool("CommonConfig.MarketingTormeraFooter"); set => Set("CommonConfig.MarketingTormeraFooter", value); }
    }
    public class PostProcessingConfig
    {
        public static readonly PostProcessingConfig Instance = new();
        public bool DownloadOneResultPerPlugin { get => GetBool("PostProcessingConfig.DownloadOneResultPerPlugin"); set => Set("PostProcessingConfig.DownloadOneResultPerPlugin", value); }
    }
    public class WishlistJobSettingsConfig
    {
        public static readonly WishlistJobSettingsConfig Instance = new();
        public int MediaFormatType => GetInt("WishlistJobSettingsConfig.MediaFormatType");
    }
    public class EncodingProfilesConfig
    {
        public static readonly EncodingProfilesConfig Instance = new();
        public string ProfileRecomendedForVideoCapture => Get("EncodingProfilesConfig.ProfileRecomendedForVideoCapture");
    }
}

namespace TormeraComponents
{
    public class TormeraInfo
    {
        public static readonly TormeraInfo Instance = new();
        public bool AlwaysHideUpgradeButton => GetBool("TormeraInfo.AlwaysHideUpgradeButton");
        public bool HasRadio => GetBool("TormeraInfo.HasRadio", true);
        public bool HasWishes => GetBool("TormeraInfo.HasWishes", true);
        public bool HasSearch => GetBool("TormeraInfo.HasSearch", true);
    }
    public class MainWndStatus
    {
        public static readonly MainWndStatus Instance = new();
        public bool CaptureSession_PerformanceIssue => GetBool("MainWndStatus.CaptureSession_PerformanceIssue");
        public bool IsChangeProfilesEnabled => GetBool("MainWndStatus.IsChangeProfilesEnabled", true);
        public bool IsUpgradeButtonAllowedInOptions { get => GetBool("MainWndStatus.IsUpgradeButtonAllowedInOptions", true); set => Set("MainWndStatus.IsUpgradeButtonAllowedInOptions", value); }
    }
    public class EncodingProfilesDataModel
    {
        public class Profile { public string Name => Get("EncodingProfilesDataModel.VideoSelectedProfile"); }
        public class Media { public readonly Profile SelectedProfile = new(); }
        public static readonly EncodingProfilesDataModel Instance = new();
        public readonly Media Video = new();
    }
    public static class TormeraGUICallbacks
    {
        public static void Action_ChangeEncodingProfileDialog() => Say("ChangeEncodingProfileDialog");
        public static void Action_CreateNewUserAndLogIn(object o) => Say("CreateNewUserAndLogIn " + o);
        public static void Action_OpenLoginDialog() => Say("OpenLoginDialog");
        public static void Action_ShowAbout() => Say("ShowAbout");
        public static void Action_RestartTormera() => Say("RestartTormera");
        public static readonly Action<bool> Action_ShowCaptureAudioSettingsDialog = b => Say("ShowCaptureAudioSettingsDialog " + b);
        public static readonly Action Action_ShowCaptureVideoSettingsDialog = () => Say("ShowCaptureVideoSettingsDialog");
        public static readonly Action<ITormeraInterfaces> Action_ShowWishlistSettingsDialogFromOptions = i => Say("ShowWishlistSettingsDialogFromOptions " + i);
    }
}

namespace TormeraComponents.Wishes
{
    public class ClipIdFilter
    {
        public static readonly ClipIdFilter Instance = new();
        static string Key(bool audio) => audio ? "ClipIdFilter.AudioResults" : "ClipIdFilter.VideoResults";
        public void clearResults(bool audio) { Set(Key(audio), 0); Say("ClipIdFilter.clearResults " + audio); }
        public bool hasResults(bool audio) => GetInt(Key(audio)) > 0;
    }
}

public enum EnumBuyNowButtonStateType { Hidden, Visible }

namespace Dialog_API
{
    public class BuyNowButtonData { public EnumBuyNowButtonStateType state; public bool isEnabled; }
    public class WebCtrlDataModel { public void notifyStateChanged() => Say("WebCtrlDataModel.notifyStateChanged"); }
    public class DialogAPI
    {
        public static readonly DialogAPI Instance = new();
        public bool PaidForTest { get; set; }
        public object mainWndFooterWebCtrlDataModel { get; } = new WebCtrlDataModel();
        public BuyNowButtonData GetBuyNowButtonData() => new BuyNowButtonData { state = PaidForTest ? EnumBuyNowButtonStateType.Hidden : EnumBuyNowButtonStateType.Visible, isEnabled = true };
        public void openBuyNowDialog(bool b) => Say("openBuyNowDialog " + b + " (nothing bought)");
    }
}

public class LicensesManager
{
    public static readonly LicensesManager Instance = new();
    public bool openEditLicenseDlg(object o) { Say("openEditLicenseDlg refused"); return false; }
}

public class TormeraLoginManager
{
    public static readonly TormeraLoginManager Instance = new();
    public string SignedInUser => Get("Login.User");
    public void signOut(IntPtr hwnd) { Say("signOut " + SignedInUser); Set("Login.User", ""); }
}

public static class TormeraNotifierUtils
{
    public static bool isAutoStartWithWindowsEnabled() => GetBool("TormeraNotifier.AutoStart");
    public static void EnableAutoStartWithWindows() => Change(true);
    public static void DisableAutoStartWithWindows() => Change(false);
    static void Change(bool on) { Set("TormeraNotifier.AutoStart", on); Say("AutoStartWithWindows " + on); TormeraHost.TheKernel.Tell(l => l.OnAutoStartChanged()); }
}

namespace ManagedInterfaces
{
    public enum EnumTormeraFeatures { }
    public interface IFeaturesValidator { bool isFeatureVisible(EnumTormeraFeatures f); }
    public interface ITormeraNotifierListener { void OnNotifierStarted(); void OnNotifierStopped(); void OnAutoStartChanged(); }
    public interface ITormeraKernel
    {
        void ShowRadioStationsRestrictionsDialog(); void ShowFilterSettingsAdvancedDialog();
        void StartTormeraNotifier(); void StopTormeraNotifier(); bool isTormeraNotifierRunning();
        void addTormeraNotifierListener(ITormeraNotifierListener l); void removeTormeraNotifierListener(ITormeraNotifierListener l);
    }
    public interface ITormeraInterfaces { ITormeraKernel getTormeraKernel(); IFeaturesValidator getFeaturesValidator(); }
    public interface ITormeraOptionsDialog { }
}
public struct ITormeraManager { }

public static unsafe class TormeraHost
{
    internal class HostKernel : ITormeraKernel
    {
        internal readonly List<ITormeraNotifierListener> Listeners = new();
        bool running;
        public void ShowRadioStationsRestrictionsDialog() => Say("ShowRadioStationsRestrictionsDialog");
        public void ShowFilterSettingsAdvancedDialog() => Say("ShowFilterSettingsAdvancedDialog");
        public void StartTormeraNotifier() { running = true; Say("StartTormeraNotifier"); Tell(l => l.OnNotifierStarted()); }
        public void StopTormeraNotifier() { running = false; Say("StopTormeraNotifier"); Tell(l => l.OnNotifierStopped()); }
        public bool isTormeraNotifierRunning() => running;
        public void addTormeraNotifierListener(ITormeraNotifierListener l) => Listeners.Add(l);
        public void removeTormeraNotifierListener(ITormeraNotifierListener l) => Listeners.Remove(l);
        internal void Tell(Action<ITormeraNotifierListener> a) { foreach (var l in Listeners.ToArray()) a(l); }
    }
    class HostInterfaces : ITormeraInterfaces, IFeaturesValidator
    {
        public ITormeraKernel getTormeraKernel() => Kernel;
        public IFeaturesValidator getFeaturesValidator() => this;
        public bool isFeatureVisible(EnumTormeraFeatures f) => false; // the unlicensed host shows no licensed feature
    }
    class HostOptionsDialog : ITormeraOptionsDialog { }
    internal static readonly HostKernel TheKernel = new();
    public static ITormeraKernel Kernel => TheKernel;
    public static readonly ITormeraInterfaces Interfaces = new HostInterfaces();
    public static readonly ITormeraOptionsDialog OptionsDialog = new HostOptionsDialog();
    static ITormeraManager* manager;
    public static ITormeraManager* Manager { get { if (manager == null) { manager = (ITormeraManager*)Afx.operator_new(4); *(int*)manager = 0; } return manager; } }
}

public static unsafe class HsdDetector
{
    public static void Detect(void* startListener, void* endListener)
    {
        nint s = (nint)startListener, e = (nint)endListener;
        new Thread(() => { Thread.Sleep(300); Say("HSD detection started"); Notify((void*)s); Thread.Sleep(1500); Say("HSD detection ended"); Notify((void*)e); }) { IsBackground = true }.Start();
    }
    static void Notify(void* listener) => ((delegate*<void*, void>)(*(nint*)(*(int*)listener)))(listener);
}

public struct CDigitalCaptureConfig
{
    public enum HsdPredefinedSpeed { e_HsdPredefinedSpeed_Slowest, e_HsdPredefinedSpeed_Slow, e_HsdPredefinedSpeed_AlmostSlow, e_HsdPredefinedSpeed_Normal, e_HsdPredefinedSpeed_AlmostFast, e_HsdPredefinedSpeed_Fast, e_HsdPredefinedSpeed_Fastest }
}

public struct CPostProcessingConfig { }

public unsafe partial class Afx
{
    static CPostProcessingConfig* postProcessingConfig;
    public static CPostProcessingConfig* CPostProcessingConfig_Instance() { if (postProcessingConfig == null) { postProcessingConfig = (CPostProcessingConfig*)operator_new(4); *(int*)postProcessingConfig = 0; } return postProcessingConfig; }
    static bool PpB(string n) => TormeraSettings.GetBool("PostProcessingConfig." + n);
    static int PpI(string n) => TormeraSettings.GetInt("PostProcessingConfig." + n);
    static void PpS(string n, object v) => TormeraSettings.Set("PostProcessingConfig." + n, v);
    public static bool CPostProcessingConfig_GetFadeUserDefined(CPostProcessingConfig* c) => PpB("FadeUserDefined");
    public static bool CPostProcessingConfig_GetFade(CPostProcessingConfig* c) => PpB("Fade");
    public static bool CPostProcessingConfig_GetFadeOut(CPostProcessingConfig* c) => PpB("FadeOut");
    public static bool CPostProcessingConfig_GetCompleteBordersBegin(CPostProcessingConfig* c) => PpB("CompleteBordersBegin");
    public static int CPostProcessingConfig_GetCompleteBordersBeginValue(CPostProcessingConfig* c) => PpI("CompleteBordersBeginValue");
    public static bool CPostProcessingConfig_GetCompleteBordersEnd(CPostProcessingConfig* c) => PpB("CompleteBordersEnd");
    public static int CPostProcessingConfig_GetCompleteBordersEndValue(CPostProcessingConfig* c) => PpI("CompleteBordersEndValue");
    public static bool CPostProcessingConfig_GetIncompleteBordersBegin(CPostProcessingConfig* c) => PpB("IncompleteBordersBegin");
    public static int CPostProcessingConfig_GetIncompleteBordersBeginValue(CPostProcessingConfig* c) => PpI("IncompleteBordersBeginValue");
    public static bool CPostProcessingConfig_GetIncompleteBordersEnd(CPostProcessingConfig* c) => PpB("IncompleteBordersEnd");
    public static int CPostProcessingConfig_GetIncompleteBordersEndValue(CPostProcessingConfig* c) => PpI("IncompleteBordersEndValue");
    public static bool CPostProcessingConfig_GetPositionChangedBegin(CPostProcessingConfig* c) => PpB("PositionChangedBegin");
    public static int CPostProcessingConfig_GetPositionChangedBeginValue(CPostProcessingConfig* c) => PpI("PositionChangedBeginValue");
    public static bool CPostProcessingConfig_GetPositionChangedEnd(CPostProcessingConfig* c) => PpB("PositionChangedEnd");
    public static int CPostProcessingConfig_GetPositionChangedEndValue(CPostProcessingConfig* c) => PpI("PositionChangedEndValue");
    public static void CPostProcessingConfig_SetFadeUserDefined(CPostProcessingConfig* c, bool v) => PpS("FadeUserDefined", v);
    public static void CPostProcessingConfig_SetFade(CPostProcessingConfig* c, bool v) => PpS("Fade", v);
    public static void CPostProcessingConfig_SetFadeOut(CPostProcessingConfig* c, bool v) => PpS("FadeOut", v);
    public static void CPostProcessingConfig_SetCompleteBordersBegin(CPostProcessingConfig* c, bool v) => PpS("CompleteBordersBegin", v);
    public static void CPostProcessingConfig_SetCompleteBordersBeginValue(CPostProcessingConfig* c, int v) => PpS("CompleteBordersBeginValue", v);
    public static void CPostProcessingConfig_SetCompleteBordersEnd(CPostProcessingConfig* c, bool v) => PpS("CompleteBordersEnd", v);
    public static void CPostProcessingConfig_SetCompleteBordersEndValue(CPostProcessingConfig* c, int v) => PpS("CompleteBordersEndValue", v);
    public static void CPostProcessingConfig_SetIncompleteBordersBegin(CPostProcessingConfig* c, bool v) => PpS("IncompleteBordersBegin", v);
    public static void CPostProcessingConfig_SetIncompleteBordersBeginValue(CPostProcessingConfig* c, int v) => PpS("IncompleteBordersBeginValue", v);
    public static void CPostProcessingConfig_SetIncompleteBordersEnd(CPostProcessingConfig* c, bool v) => PpS("IncompleteBordersEnd", v);
    public static void CPostProcessingConfig_SetIncompleteBordersEndValue(CPostProcessingConfig* c, int v) => PpS("IncompleteBordersEndValue", v);
    public static void CPostProcessingConfig_SetPositionChangedBegin(CPostProcessingConfig* c, bool v) => PpS("PositionChangedBegin", v);
    public static void CPostProcessingConfig_SetPositionChangedBeginValue(CPostProcessingConfig* c, int v) => PpS("PositionChangedBeginValue", v);
    public static void CPostProcessingConfig_SetPositionChangedEnd(CPostProcessingConfig* c, bool v) => PpS("PositionChangedEnd", v);
    public static void CPostProcessingConfig_SetPositionChangedEndValue(CPostProcessingConfig* c, int v) => PpS("PositionChangedEndValue", v);
}
