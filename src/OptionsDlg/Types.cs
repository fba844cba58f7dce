// The own classes of OptionsDlg: used only through pointers, their fields reached by offset.
public struct COptionsDlgApp { } public struct COptionsDlg { } public struct COptionsPage { } public struct CConfigData { }
/// <summary>
/// These empty structs serve only as distinct pointer types. skin_and_frame is nested, so its name
/// is CUISettingsPage.skin_and_frame.
/// </summary>
public struct CGeneralPage { } public struct CNetworkPage { } public struct CPluginsPage { } public struct CUISettingsPage { public struct skin_and_frame { } }
/// <summary>
/// The page factories return these as COptionsPage* while handlers take the typed pointer, so casts
/// between them are unchecked.
/// </summary>
public struct CRadioAndWishPage { } public struct CStoragesAndOutputPage { } public struct CAudioRecordingPage { } public struct CConvertAndProcessPage { }
public struct CDRMPage { } public struct CDRMPage_Top { } public struct CFadingData { }
public struct CHTTPProxyDlg { } public struct CMarketingDlg { } public struct CFadeTrackBordersDlg { } public struct CDRMRecordingSpeed { }
/// <summary>
/// OnBrowse allocates a CBrowseFolderWithEditDlg and casts it to CBrowseFolderDlg for construction
/// and the modal calls.
/// </summary>
public struct CHsdDetectionDlg { } public struct CPluginInfoDlg { } public struct CAskForRestartDlg { } public struct CBrowseFolderWithEditDlg { }
namespace MFC { } namespace WPFDlg { } namespace Utils { } namespace car { } namespace BaseServices { } namespace BaseServicesGuiBridge { }
