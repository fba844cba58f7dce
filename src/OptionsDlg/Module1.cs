/*
 * Static helpers implement the bodies of several native MFC options pages and dialogs, reaching
 * each object's fields through fixed byte offsets from its pointer. The DRM pages show hints based
 * on the capture session's performance flag. The recording-speed, general, HTTP proxy and
 * marketing dialogs move values between controls and fields through MFC data exchange. Fading data
 * is a flat record of flags and values that loads from and saves to the post-processing
 * configuration. Managed objects such as the kernel and the notifier listener are held in native
 * memory as 32-bit GCHandle slots, which must be allocated, given a target, read and finally freed
 * in that order.
 */
using System;
using System.Security;
using System.Runtime.InteropServices;
using System.Windows;
using System.Diagnostics;
using System.Windows.Interop;

using MFC;
using WPFDlg;
using Utils;
using ATL;
using car;
using ManagedConfig;
using ManagedInterfaces;
using BaseServices;
using BaseServicesGuiBridge;
using TormeraComponents;

partial class Module1
{
    /// <summary>
    /// Shows the profile hint control stored at offset 1256 only when the capture session reports a
    /// performance issue and the selected video profile's name differs from the configured
    /// recommended one. If there is no performance issue, the names are never compared and the hint
    /// is hidden.
    /// </summary>
    unsafe static void DRMPage_UpdateProfileHint(CDRMPage * e)
    {
        bool recommended = false;
        if (true == MainWndStatus.Instance.CaptureSession_PerformanceIssue)
        {
            string recomendedName = EncodingProfilesConfig.Instance.ProfileRecomendedForVideoCapture;
            if (recomendedName != EncodingProfilesDataModel.Instance.Video.SelectedProfile.Name)
            {
                recommended = true;
            }
        }
        CWnd_ShowWindow((CWnd*)((long)(e) + 1256), recommended ? (uint)5 : 0);
    }

    static unsafe void DRMPage_UpdatePlayPositionHint(CDRMPage * e)
    {
        // The window handle of the control stored at offset 1128 sits 32 bytes into that control
        // object, as with every other SendMessageW and InvalidateRect call in this file.
        int playSliderPosition = SendMessageW(*(int*)((long)(e) + 1128 + 32), 327, 0, 0);
        bool recommended = false;
        // When the int at offset 188 is zero, only a position of 0 counts. Otherwise a position of
        // 0 or at least that value counts: with 100 stored, position 50 gives false, while 0 or
        // 100 give true.
        if (0 == *(int*)((long)(e) + 188))
        {
            recommended = (0 == playSliderPosition);
        }
        else
        {
            recommended = !(0 != playSliderPosition && playSliderPosition < *(int*)((long)(e) + 188));
        }
        // A position that qualifies still shows the hint only while the capture session reports a
        // performance issue.
        recommended = (true == MainWndStatus.Instance.CaptureSession_PerformanceIssue && recommended);
        CWnd_ShowWindow((CWnd*)((long)(e) + 1432), recommended ? (uint)5 : 0);
    }
    static unsafe AFX_MSGMAP * DRMPageTop_GetMessageMap(CDRMPage_Top * e)
    {
        return DRMPageTop_GetThisMessageMap();
    }

    static unsafe void DRMPageTop_DoDataExchange(CDRMPage_Top * e, CDataExchange * pDX)
    {
        DDX_Control(pDX, 3093, (CWnd*)((long)(e) + 184));
    }

    static unsafe void DRMPageTop_OnChangeProfile(CDRMPage_Top * e)
    {
        // The profile dialog runs first so that the hint refresh below sees the newly selected
        // profile.
        TormeraGUICallbacks.Action_ChangeEncodingProfileDialog();
        // Offset 312 holds a 32-bit pointer to the related CDRMPage. When it is zero, the profile
        // still changes but no hint is refreshed.
        if (0 != *(int*)((long)(e) + 312))
        {
            DRMPage_UpdateProfileHint((CDRMPage*)(*(int*)((long)(e) + 312)));
        }
    }

    static unsafe int DRMPageTop_OnInitDialog(CDRMPage_Top * e)
    {
        // The base property page initialisation must run before item 3297 can be looked up and
        // disabled. The return value of 1 is passed back to MFC unchanged.
        CPropertyPage_OnInitDialog((CDialog*)(e));
        if (false == MainWndStatus.Instance.IsChangeProfilesEnabled)
        {
            CWnd_EnableWindow(CWnd_GetDlgItem((CWnd*)(e), 3297), 0);
        }
        return 1;
    }
    static unsafe CRuntimeClass * DRMRecordingSpeed_GetBaseClass()
    {
        return CDialog_GetThisClass();
    }

    static unsafe void DRMRecordingSpeed_DoDataExchange(CDRMRecordingSpeed * e, CDataExchange * pDX)
    {
        // The check box 3172 is bound to the int at offset 456, the same field that
        // DRMRecordingSpeed_SetHsdData and DRMRecordingSpeed_GetHsdData use for static scheduling.
        // The check box therefore both shows and edits that value.
        DDX_Control(pDX, 3173, (CWnd*)((long)(e) + 168)); DDX_Check(pDX, 3172, (int*)((long)(e) + 456)); DDX_Control(pDX, 3176, (CWnd*)((long)(e) + 296));
    }

    static unsafe AFX_MSGMAP * DRMRecordingSpeed_GetMessageMap(CDRMRecordingSpeed * e)
    {
        return DRMRecordingSpeed_GetThisMessageMap();
    }

    /// <summary>
    /// Stores all eight values in consecutive fields from offset 424: two doubles, then ints. The
    /// bool is stored as 1 or 0 so that DDX_Check can use it directly.
    /// </summary>
    static unsafe void DRMRecordingSpeed_SetHsdData(CDRMRecordingSpeed * e, double dHsdMaxAccelerationWithWmp, double dHsdMaxAccelerationWithItunes, int nHsdRecomendedAcceleration, int nHsdNoOfDevices,
        int nHsdRecommendedNoOfDevices, int nHsdNoOfDevicesInUse, bool bHsdStaticSchedulingEnabled, int nHsdAcceleration)
    {
        * (double*)((long)(e) + 424) = dHsdMaxAccelerationWithWmp; *(double*)((long)(e) + 432) = dHsdMaxAccelerationWithItunes; *(int*)((long)(e) + 440) = nHsdRecomendedAcceleration;
        *(int*)((long)(e) + 444) = nHsdNoOfDevices; *(int*)((long)(e) + 448) = nHsdRecommendedNoOfDevices; *(int*)((long)(e) + 452) = nHsdNoOfDevicesInUse;
        *(int*)((long)(e) + 456) = (true == bHsdStaticSchedulingEnabled) ? (1) : (0); *(int*)((long)(e) + 460) = nHsdAcceleration;
    }

    /// <summary>
    /// Reads back only four of the eight stored values: device count, devices in use, static
    /// scheduling and acceleration. A nonzero static scheduling field, including one set by the
    /// check box, yields true.
    /// </summary>
    static unsafe void DRMRecordingSpeed_GetHsdData(CDRMRecordingSpeed * e, int* nHsdNoOfDevices, int* nHsdNoOfDevicesInUse, bool* bHsdStaticSchedulingEnabled, int* nHsdAcceleration)
    {
        * nHsdNoOfDevices = *(int*)((long)(e) + 444); * nHsdNoOfDevicesInUse = *(int*)((long)(e) + 452);
        *bHsdStaticSchedulingEnabled = (0 != *(int*)((long)(e) + 456)); *nHsdAcceleration = *(int*)((long)(e) + 460);
    }

    static unsafe CRuntimeClass * FadeTrackBordersDlg_GetBaseClass()
    {
        return CDialog_GetThisClass();
    }

    static unsafe void FadeTrackBordersDlg_DoDataExchange(CFadeTrackBordersDlg * e, CDataExchange * pDX)
    {
        // Binds 18 controls, each to its own member object. The offsets step by 128 or 152 bytes,
        // so each member occupies that much space in the dialog.
        DDX_Control(pDX, 3055, (CWnd*)((long)(e) + 216)); DDX_Control(pDX, 3056, (CWnd*)((long)(e) + 344)); DDX_Control(pDX, 3057, (CWnd*)((long)(e) + 472));
        DDX_Control(pDX, 3058, (CWnd*)((long)(e) + 600)); DDX_Control(pDX, 3059, (CWnd*)((long)(e) + 728)); DDX_Control(pDX, 3060, (CWnd*)((long)(e) + 856));
        DDX_Control(pDX, 3225, (CWnd*)((long)(e) + 984)); DDX_Control(pDX, 3233, (CWnd*)((long)(e) + 1136)); DDX_Control(pDX, 3226, (CWnd*)((long)(e) + 1264));
        DDX_Control(pDX, 3234, (CWnd*)((long)(e) + 1416)); DDX_Control(pDX, 3227, (CWnd*)((long)(e) + 1544)); DDX_Control(pDX, 3235, (CWnd*)((long)(e) + 1696));
        DDX_Control(pDX, 3228, (CWnd*)((long)(e) + 1824)); DDX_Control(pDX, 3236, (CWnd*)((long)(e) + 1976)); DDX_Control(pDX, 3229, (CWnd*)((long)(e) + 2104));
        DDX_Control(pDX, 3237, (CWnd*)((long)(e) + 2256)); DDX_Control(pDX, 3230, (CWnd*)((long)(e) + 2384)); DDX_Control(pDX, 3238, (CWnd*)((long)(e) + 2536));
    }

    static unsafe AFX_MSGMAP * FadeTrackBordersDlg_GetMessageMap(CFadeTrackBordersDlg * e)
    {
        return FadeTrackBordersDlg_GetThisMessageMap();
    }


    static unsafe bool FadingData_GetFade(CFadingData * e)
    {
        // Flags in this record are single bytes. Any nonzero byte reads as true, while the setters
        // write a C# bool.
        return 0 != *(byte*)((long)(e) + 4);
    }

    static unsafe void FadingData_SetFade(CFadingData * e, bool fade)
    {
        * (bool*)((long)(e) + 4) = fade;
    }

    static unsafe bool FadingData_GetFadeOut(CFadingData * e)
    {
        return 0 != *(byte*)((long)(e) + 5);
    }

    static unsafe void FadingData_SetFadeOut(CFadingData * e, bool fade)
    {
        * (bool*)((long)(e) + 5) = fade;
    }

    /// <summary>
    /// Here e holds the values as they were before editing and data holds the edited values. Fade
    /// and FadeOut are written to the configuration only when they differ between the two, while
    /// FadeUserDefined and all border and position settings are always written from data.
    /// </summary>
    static unsafe void FadingData_SaveToConfig(CFadingData * e, CFadingData * data)
    {
        CPostProcessingConfig* pConfig = CPostProcessingConfig_Instance();
        CPostProcessingConfig_SetFadeUserDefined(pConfig, FadingData_GetFadeUserDefined(data)); if (FadingData_GetFade(e) != FadingData_GetFade(data)) { CPostProcessingConfig_SetFade(pConfig, FadingData_GetFade(data)); } if (FadingData_GetFadeOut(e) != FadingData_GetFadeOut(data)) { CPostProcessingConfig_SetFadeOut(pConfig, FadingData_GetFadeOut(data)); }
        CPostProcessingConfig_SetCompleteBordersBegin(pConfig, FadingData_GetCompleteBordersBegin(data)); CPostProcessingConfig_SetCompleteBordersBeginValue(pConfig, FadingData_GetCompleteBordersBeginValue(data)); CPostProcessingConfig_SetCompleteBordersEnd(pConfig, FadingData_GetCompleteBordersEnd(data));
        CPostProcessingConfig_SetCompleteBordersEndValue(pConfig, FadingData_GetCompleteBordersEndValue(data)); CPostProcessingConfig_SetIncompleteBordersBegin(pConfig, FadingData_GetIncompleteBordersBegin(data));
        CPostProcessingConfig_SetIncompleteBordersBeginValue(pConfig, FadingData_GetIncompleteBordersBeginValue(data)); CPostProcessingConfig_SetIncompleteBordersEnd(pConfig, FadingData_GetIncompleteBordersEnd(data)); CPostProcessingConfig_SetIncompleteBordersEndValue(pConfig, FadingData_GetIncompleteBordersEndValue(data));
        CPostProcessingConfig_SetPositionChangedBegin(pConfig, FadingData_GetPositionChangedBegin(data)); CPostProcessingConfig_SetPositionChangedBeginValue(pConfig, FadingData_GetPositionChangedBeginValue(data));
        CPostProcessingConfig_SetPositionChangedEnd(pConfig, FadingData_GetPositionChangedEnd(data)); CPostProcessingConfig_SetPositionChangedEndValue(pConfig, FadingData_GetPositionChangedEndValue(data));
    }

    static unsafe void FadingData_LoadFromConfig(CFadingData * e)
    {
        // Copies every flag and value from the configuration singleton into e.
        // FadingData_SaveToConfig can later compare this state with an edited copy.
        CPostProcessingConfig* pConfig = CPostProcessingConfig_Instance();
        FadingData_SetFadeUserDefined(e, CPostProcessingConfig_GetFadeUserDefined(pConfig)); FadingData_SetFade(e, CPostProcessingConfig_GetFade(pConfig)); FadingData_SetFadeOut(e, CPostProcessingConfig_GetFadeOut(pConfig)); FadingData_SetCompleteBordersBegin(e, CPostProcessingConfig_GetCompleteBordersBegin(pConfig));
        FadingData_SetCompleteBordersBeginValue(e, CPostProcessingConfig_GetCompleteBordersBeginValue(pConfig)); FadingData_SetCompleteBordersEnd(e, CPostProcessingConfig_GetCompleteBordersEnd(pConfig)); FadingData_SetCompleteBordersEndValue(e, CPostProcessingConfig_GetCompleteBordersEndValue(pConfig));
        FadingData_SetIncompleteBordersBegin(e, CPostProcessingConfig_GetIncompleteBordersBegin(pConfig)); FadingData_SetIncompleteBordersBeginValue(e, CPostProcessingConfig_GetIncompleteBordersBeginValue(pConfig)); FadingData_SetIncompleteBordersEnd(e, CPostProcessingConfig_GetIncompleteBordersEnd(pConfig));
        FadingData_SetIncompleteBordersEndValue(e, CPostProcessingConfig_GetIncompleteBordersEndValue(pConfig)); FadingData_SetPositionChangedBegin(e, CPostProcessingConfig_GetPositionChangedBegin(pConfig)); FadingData_SetPositionChangedBeginValue(e, CPostProcessingConfig_GetPositionChangedBeginValue(pConfig));
        FadingData_SetPositionChangedEnd(e, CPostProcessingConfig_GetPositionChangedEnd(pConfig)); FadingData_SetPositionChangedEndValue(e, CPostProcessingConfig_GetPositionChangedEndValue(pConfig));
    }

    static unsafe bool FadingData_GetFadeUserDefined(CFadingData * e)
    {
        // The record layout is: bytes 4 to 8 for the fade, fade-out, user-defined and
        // complete-border flags, ints at 12 and 16, bytes 20 and 21, ints at 24 and 28, bytes 32
        // and 33, and ints at 36 and 40.
        return 0 != *(byte*)((long)(e) + 6);
    }

    static unsafe void FadingData_SetFadeUserDefined(CFadingData * e, bool fadeUserDefined)
    {
        * (bool*)((long)(e) + 6) = fadeUserDefined;
    }

    static unsafe bool FadingData_GetCompleteBordersBegin(CFadingData * e)
    {
        return 0 != *(byte*)((long)(e) + 7);
    }

    static unsafe void FadingData_SetCompleteBordersBegin(CFadingData * e, bool fadingOnCompleteTrackBordersBegin)
    {
        * (bool*)((long)(e) + 7) = fadingOnCompleteTrackBordersBegin;
    }

    static unsafe bool FadingData_GetCompleteBordersEnd(CFadingData * e)
    {
        return 0 != *(byte*)((long)(e) + 8);
    }

    static unsafe void FadingData_SetCompleteBordersEnd(CFadingData * e, bool fading)
    {
        * (bool*)((long)(e) + 8) = fading;
    }

    static unsafe int FadingData_GetCompleteBordersBeginValue(CFadingData * e)
    {
        return *(int*)((long)(e) + 12);
    }

    static unsafe void FadingData_SetCompleteBordersBeginValue(CFadingData * e, int fadingOnCompleteTrackBordersBeginValue)
    {
        * (int*)((long)(e) + 12) = fadingOnCompleteTrackBordersBeginValue;
    }

    static unsafe int FadingData_GetCompleteBordersEndValue(CFadingData * e)
    {
        return *(int*)((long)(e) + 16);
    }

    static unsafe void FadingData_SetCompleteBordersEndValue(CFadingData * e, int fadingOnCompleteTrackBordersEndValue)
    {
        * (int*)((long)(e) + 16) = fadingOnCompleteTrackBordersEndValue;
    }

    static unsafe bool FadingData_GetIncompleteBordersBegin(CFadingData * e)
    {
        return 0 != *(byte*)((long)(e) + 20);
    }

    static unsafe void FadingData_SetIncompleteBordersBegin(CFadingData * e, bool fadingOnIncompleteTrackBordersBegin)
    {
        * (bool*)((long)(e) + 20) = fadingOnIncompleteTrackBordersBegin;
    }

    static unsafe bool FadingData_GetIncompleteBordersEnd(CFadingData * e)
    {
        return 0 != *(byte*)((long)(e) + 21);
    }

    static unsafe void FadingData_SetIncompleteBordersEnd(CFadingData * e, bool fadingOnIncompleteTrackBordersEnd)
    {
        * (bool*)((long)(e) + 21) = fadingOnIncompleteTrackBordersEnd;
    }

    static unsafe int FadingData_GetIncompleteBordersBeginValue(CFadingData * e)
    {
        return *(int*)((long)(e) + 24);
    }

    static unsafe void FadingData_SetIncompleteBordersBeginValue(CFadingData * e, int fadingOnIncompleteTrackBordersBeginValue)
    {
        * (int*)((long)(e) + 24) = fadingOnIncompleteTrackBordersBeginValue;
    }

    static unsafe int FadingData_GetIncompleteBordersEndValue(CFadingData * e)
    {
        return *(int*)((long)(e) + 28);
    }

    static unsafe void FadingData_SetIncompleteBordersEndValue(CFadingData * e, int fadingOnIncompleteTrackBordersEndValue)
    {
        * (int*)((long)(e) + 28) = fadingOnIncompleteTrackBordersEndValue;
    }

    static unsafe bool FadingData_GetPositionChangedBegin(CFadingData * e)
    {
        return 0 != *(byte*)((long)(e) + 32);
    }

    static unsafe void FadingData_SetPositionChangedBegin(CFadingData * e, bool fading)
    {
        * (bool*)((long)(e) + 32) = fading;
    }

    static unsafe bool FadingData_GetPositionChangedEnd(CFadingData * e)
    {
        return 0 != *(byte*)((long)(e) + 33);
    }

    static unsafe void FadingData_SetPositionChangedEnd(CFadingData * e, bool fading)
    {
        * (bool*)((long)(e) + 33) = fading;
    }

    static unsafe int FadingData_GetPositionChangedBeginValue(CFadingData * e)
    {
        return *(int*)((long)(e) + 36);
    }

    static unsafe void FadingData_SetPositionChangedBeginValue(CFadingData * e, int fadingValue)
    {
        * (int*)((long)(e) + 36) = fadingValue;
    }

    static unsafe int FadingData_GetPositionChangedEndValue(CFadingData * e)
    {
        return *(int*)((long)(e) + 40);
    }

    static unsafe void FadingData_SetPositionChangedEndValue(CFadingData * e, int fadingValue)
    {
        * (int*)((long)(e) + 40) = fadingValue;
    }

    static unsafe AFX_MSGMAP * GeneralPage_GetMessageMap(CGeneralPage * e)
    {
        return GeneralPage_GetThisMessageMap();
    }

    static unsafe void GeneralPage_DoDataExchange(CGeneralPage * e, CDataExchange * pDX)
    {
        // The write-logs check box is bound to the int at offset 184, and control 3017 to the
        // member at 192, the combo box that GeneralPage_SetConfigData searches.
        DDX_Check(pDX, 3022, (int*)((long)(e) + 184)); DDX_Control(pDX, 3017, (CWnd*)((long)(e) + 192)); DDX_Control(pDX, 3019, (CWnd*)((long)(e) + 448));
        DDX_Control(pDX, 3026, (CWnd*)((long)(e) + 576)); DDX_Control(pDX, 3037, (CWnd*)((long)(e) + 704)); DDX_Control(pDX, 3251, (CWnd*)((long)(e) + 320));
        DDX_Control(pDX, 3036, (CWnd*)((long)(e) + 832));
    }

    /// <summary>
    /// Fills the page from configData. It sets the write-logs field, selects the sound device by
    /// name in the control at offset 192, pushes the field values into the controls, and refreshes
    /// the buy and sign-in controls.
    /// </summary>
    static unsafe void GeneralPage_SetConfigData(CGeneralPage * e, CConfigData * configData)
    {
        * (int*)((long)(e) + 184) = (CConfigData_GetWriteLogs(configData)) ? (1) : (0);
        {
            // Sends message 333 with the device name string and wParam uint.MaxValue. A result of
            // -1 triggers message 334 with index 0, so that some entry is still chosen.
            int i = SendMessageW(*(int*)((long)(e) + 192 + 32), 333, uint.MaxValue, ATL_CString_GetString(CConfigData_GetSoundOutputDevice(configData)));
            if (-1 == i) { SendMessageW(*(int*)((long)(e) + 192 + 32), 334, 0, 0); }
        }
        // UpdateData with 0 copies member values into the controls. The field at 184 set above
        // must therefore be assigned before this call.
        CWnd_UpdateData((CWnd*)(e), 0); GeneralPage_UpdateBuyNowButton(e); GeneralPage_UpdateSignInControls(e);
    }

    /// <summary>
    /// Returns -1 when message 392 gives a negative index, otherwise the data value that message
    /// 409 returns for that index in the control at offset 320.
    /// </summary>
    static unsafe int GeneralPage_GetSelectedItemData(CGeneralPage * e)
    {
        int nIndex = SendMessageW(*(int*)((long)(e) + 320 + 32), 392, 0, 0);
        return (nIndex >= (0)) ? (SendMessageW(*(int*)((long)(e) + 320 + 32), 409, (uint)nIndex, 0)) : (-1);
    }

    static unsafe void GeneralPage_UpdateProxyListState(CGeneralPage * e)
    {
        // Item 3031 may not exist. A null pointer skips the update.
        CWnd* pProxyList = CWnd_GetDlgItem((CWnd*)(e), 3031);
        if (0 != (((long)(pProxyList))))
        {
            // The proxy list is enabled only when the selected data is greater than zero, so both
            // the -1 returned when nothing is selected and a data value of 0 disable it.
            CWnd_EnableWindow(pProxyList, (0 < GeneralPage_GetSelectedItemData(e)) ? (1) : (0));
        }
    }

    static unsafe void GeneralPage_UpdateBuyNowButton(CGeneralPage * e)
    {
        // The button at offset 832 is hidden if its state is Hidden, if upgrades are always
        // hidden, or if the options do not allow the upgrade button. Otherwise it is shown, and
        // its enabled state follows isEnabled.
        Dialog_API.BuyNowButtonData pBuyNowButtonDataWrapper = null; pBuyNowButtonDataWrapper = Dialog_API.DialogAPI.Instance.GetBuyNowButtonData();
        EnumBuyNowButtonStateType eState = pBuyNowButtonDataWrapper.state;
        if (eState == EnumBuyNowButtonStateType.Hidden || (TormeraInfo.Instance.AlwaysHideUpgradeButton || false == MainWndStatus.Instance.IsUpgradeButtonAllowedInOptions))
        {
            CWnd_ShowWindow((CWnd*)((long)(e) + 832), 0);
        }
        else
        {
            CWnd_ShowWindow((CWnd*)((long)(e) + 832), (uint)5); CWnd_EnableWindow((CWnd*)((long)(e) + 832), (pBuyNowButtonDataWrapper.isEnabled) ? (1) : (0));
        }
    }

    static unsafe void GeneralPage_OnSelectionChange(CGeneralPage * e)
    {
        GeneralPage_UpdateProxyListState(e);
    }

    static unsafe void GeneralPage_OnBuyNow(CGeneralPage * e)
    {
        // Both purchase and license editing can change the button data, so the button state is
        // refreshed after each dialog.
        Dialog_API.DialogAPI.Instance.openBuyNowDialog(false); GeneralPage_UpdateBuyNowButton(e);
    }

    static unsafe void GeneralPage_OnEditLicense(CGeneralPage * e)
    {
        LicensesManager.Instance.openEditLicenseDlg(null); GeneralPage_UpdateBuyNowButton(e);
    }

    static unsafe void GeneralPage_OnSignOut(CGeneralPage * e)
    {
        // Offset 32 of the page holds its window handle, passed to the sign-out call as an IntPtr.
        TormeraLoginManager.Instance.signOut(new IntPtr(*(int*)((long)(e) + 32))); GeneralPage_UpdateSignInControls(e);
    }

    static unsafe void GeneralPage_OnLogin(CGeneralPage * e)
    {
        TormeraGUICallbacks.Action_OpenLoginDialog(); GeneralPage_UpdateSignInControls(e);
    }

    static unsafe void GeneralPage_OnCreateUser(CGeneralPage * e)
    {
        TormeraGUICallbacks.Action_CreateNewUserAndLogIn(null); GeneralPage_UpdateSignInControls(e);
    }

    static unsafe void GeneralPage_OnAbout(CGeneralPage * e)
    {
        TormeraGUICallbacks.Action_ShowAbout();
    }

    static unsafe void GeneralPage_OnDestroy(CGeneralPage * e)
    {
        CWnd_OnDestroy((CWnd*)(e));
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    static unsafe void FreeKernelHandle(GCHandle* e)
    {
        GCHandle ptr = (GCHandle)new IntPtr(*(int*)e);
        ptr.Free();
        * (int*)e = 0;
    }

    [SecuritySafeCritical]
    static unsafe ITormeraInterfaces GetInterfacesFromHandle(GCHandle* e)
    {
        GCHandle ptr = (GCHandle)new IntPtr(*(int*)e);
        return (ITormeraInterfaces)(ptr.Target);
    }

    static unsafe AFX_MSGMAP * HsdDetectionDlg_GetMessageMap(CHsdDetectionDlg * e)
    {
        return HsdDetectionDlg_GetThisMessageMap();
    }

    static unsafe CRuntimeClass * HsdDetectionDlg_GetBaseClass()
    {
        return CDialog_GetThisClass();
    }

    static unsafe void HsdDetectionDlg_DoDataExchange(CHsdDetectionDlg * e, CDataExchange * pDX)
    {
        DDX_Control(pDX, 1227, (CWnd*)((long)(e) + 176));
    }

    /// <summary>
    /// Ignores its arguments and always returns 1.
    /// </summary>
    static unsafe int HsdDetectionDlg_OnCustomMessage(CHsdDetectionDlg * e, uint wParam, int lParam)
    {
        return 1;
    }

    static unsafe void HsdDetectionDlg_SendStartNotification(CHsdDetectionDlg * e)
    {
        // Here e points 168 bytes into the dialog object, so subtracting 168 and adding 32 reaches
        // the dialog's window handle. Message 1224 is sent synchronously.
        SendMessageW(*(int*)((long)(e) - 168 + 32), 1224, 0, 0);
    }

    static unsafe void HsdDetectionDlg_SendEndNotification(CHsdDetectionDlg * e)
    {
        SendMessageW(*(int*)((long)(e) - 172 + 32), 1228, 0, 0);
    }

    /// <summary>
    /// Timer 6 advances the progress object 128 bytes into the control at offset 176 and
    /// invalidates that control's window so it repaints. Every other timer id goes to the base
    /// handler.
    /// </summary>
    static unsafe void HsdDetectionDlg_OnTimer(CHsdDetectionDlg * e, uint nIDEvent)
    {
        if (6 == nIDEvent)
        {
            CWnd* work = (CWnd*)((long)(e) + 176);
            CProgress_Step((CProgress*)((long)(work) + 128), 0);
            InvalidateRect(*(int*)((long)(work) + 32), null, 1);
        }
        else
        {
            CWnd_OnTimer((CWnd*)(e));
        }
    }

    /// <summary>
    /// Each of the four release helpers deletes the buffer whose pointer is stored at e, passing
    /// the element size to operator_delete. A zero pointer is skipped.
    /// </summary>
    static unsafe void ReleaseBuffer2(void* e)
    {
        if (0 != *(int*)e) { operator_delete((void*)(*(int*)e), 2u); }
    }

    static unsafe void ReleaseBuffer8(void* e)
    {
        if (0 != *(int*)e) { operator_delete((void*)(*(int*)e), 8u); }
    }

    static unsafe void ReleaseBuffer4(void* e)
    {
        if (0 != *(int*)e) { operator_delete((void*)(*(int*)e), 4u); }
    }

    static unsafe void ReleaseBuffer16(void* e)
    {
        if (0 != *(int*)e) { operator_delete((void*)(*(int*)e), 16u); }
    }

    static unsafe void HTTPProxyDlg_OnPromptFilterEvent(CHTTPProxyDlg * e, CPromptFilterCtl * pSender)
    {
    }

    static unsafe CRuntimeClass * HTTPProxyDlg_GetBaseClass()
    {
        return CDialog_GetThisClass();
    }

    static unsafe void HTTPProxyDlg_DoDataExchange(CHTTPProxyDlg * e, CDataExchange * pDX)
    {
        // The radio group is bound to the int at offset 184, which HTTPProxyDlg_UpdateControls
        // reads to enable or disable the two fields.
        DDX_Radio(pDX, 3060, (int*)((long)(e) + 184)); DDX_Control(pDX, 3063, (CWnd*)((long)(e) + 192)); DDX_Control(pDX, 3064, (CWnd*)((long)(e) + 456));
    }

    static unsafe AFX_MSGMAP * HTTPProxyDlg_GetMessageMap(CHTTPProxyDlg * e)
    {
        return HTTPProxyDlg_GetThisMessageMap();
    }

    static unsafe void HTTPProxyDlg_OnNoProxy(CHTTPProxyDlg * e)
    {
        // UpdateData with 1 pulls the radio choice from the controls into offset 184 before the
        // controls are updated. Without this step they would follow the previous choice.
        CWnd_UpdateData((CWnd*)(e), (1)); HTTPProxyDlg_UpdateControls(e);
    }

    static unsafe void HTTPProxyDlg_OnUseProxy(CHTTPProxyDlg * e)
    {
        CWnd_UpdateData((CWnd*)(e), (1)); HTTPProxyDlg_UpdateControls(e);
    }

    static unsafe void HTTPProxyDlg_UpdateControls(CHTTPProxyDlg * e)
    {
        // A radio index of 0 disables both fields at offsets 192 and 456, and any other index
        // enables them. Each field is invalidated so that its new state is painted at once.
        int nState = (1); if (0 == *(int*)((long)(e) + 184)) { nState = (0); } CWnd_EnableWindow((CWnd*)((long)(e) + 192), (nState));
        InvalidateRect(*(int*)((long)(e) + 192 + 32), null, 1); CWnd_EnableWindow((CWnd*)((long)(e) + 456), (nState)); InvalidateRect(*(int*)((long)(e) + 456 + 32), null, 1);
    }

    /// <summary>
    /// Here e points 168 bytes into the dialog object. The sender is matched by window handle
    /// against the two fields: text from the field at 192 is copied into the string at offset 176,
    /// and text from the field at 456 is converted with _wtoi into the int at 180. For example
    /// "8080" becomes 8080, and text that is not a number becomes 0.
    /// </summary>
    static unsafe void HTTPProxyDlg_OnValueChanged(CHTTPProxyDlg * e, CString* strNewValue, CPromptFilterCtl * pSender)
    {
        if (*(int*)((long)(pSender) + 32) == *(int*)((long)(e) - 168 + 192 + 32))
        {
            ATL_CString_Assign((CString*)((long)(e) - 168 + 176), strNewValue);
        }
        else
        {
            if (*(int*)((long)(pSender) + 32) == *(int*)((long)(e) - 168 + 456 + 32))
            {
                * (int*)((long)(e) - 168 + 180) = _wtoi(ATL_CString_GetString(strNewValue));
            }
        }
    }

    static unsafe CString* StringArray_ElementAt(CStringArray * e, int nIndex)
    {
        // The count is stored at offset 8. A negative index, or any index from the count upward,
        // throws, so an empty array rejects every index.
        if (nIndex < 0 || nIndex >= *(int*)((long)(e) + 8))
        {
            AfxThrowInvalidArgException();
        }
        // The data pointer at offset 4 addresses 4-byte elements, so index 2 resolves to the data
        // pointer plus 8.
        return (CString*)(*(int*)((long)(e) + 4) + nIndex * 4);
    }
    static unsafe CRuntimeClass * MarketingDlg_GetBaseClass()
    {
        return CDialogWithExceptionHandler_GetThisClass();
    }

    static unsafe void MarketingDlg_OnNotifierStarted(CMarketingDlg * e)
    {
        // These notifier callbacks post messages instead of changing controls directly, so the
        // button swap runs later on the dialog's own message loop. Here e points 168 bytes into
        // the dialog.
        PostMessageW(*(int*)((long)(e) - 168 + 32), (32968), 0, 0);
    }

    static unsafe void MarketingDlg_OnNotifierStopped(CMarketingDlg * e)
    {
        PostMessageW(*(int*)((long)(e) - 168 + 32), (32969), 0, 0);
    }

    static unsafe void MarketingDlg_OnAutoStartChanged(CMarketingDlg * e)
    {
        // This callback uses e's own offset 32 with no adjustment, unlike the two notifier
        // callbacks above.
        PostMessageW(*(int*)((long)(e) + 32), (32970), 0, 0);
    }

    static unsafe void MarketingDlg_UpdateAutoStartCheckBox(CMarketingDlg * e)
    {
        CWnd* autoStartWithWindows = CWnd_GetDlgItem((CWnd*)(e), 3319);
        // Sets the check box from the current autostart state, sending 1 when autostart with
        // Windows is enabled and 0 otherwise.
        SendMessageW(*(int*)((long)(autoStartWithWindows) + 32), 241, (TormeraNotifierUtils.isAutoStartWithWindowsEnabled()) ? ((uint)1) : ((uint)0), 0);
    }

    static unsafe void MarketingDlg_LoadSettings(CMarketingDlg * e)
    {
        // Sets the four check boxes from the configuration and main window status. The matching
        // click handlers below write each one back.
        CDialog_CheckDlgButton((CDialog*)(e), 3320, CommonConfig.Instance.MarketingTormeraNotifier);
        CDialog_CheckDlgButton((CDialog*)(e), 3321, CommonConfig.Instance.MarketingTormeraStartEnd);
        CDialog_CheckDlgButton((CDialog*)(e), 3322, CommonConfig.Instance.MarketingTormeraFooter);
        CDialog_CheckDlgButton((CDialog*)(e), 3380, MainWndStatus.Instance.IsUpgradeButtonAllowedInOptions);
    }

    static unsafe void MarketingDlg_DoDataExchange(CMarketingDlg * e, CDataExchange * pDX)
    {
        DDX_Control(pDX, 3049, (CWnd*)((long)(e) + 184)); DDX_Control(pDX, 3050, (CWnd*)((long)(e) + 312));
    }

    static unsafe AFX_MSGMAP * MarketingDlg_GetMessageMap(CMarketingDlg * e)
    {
        return MarketingDlg_GetThisMessageMap();
    }

    static unsafe void MarketingDlg_OnDestroy(CMarketingDlg * e)
    {
        // The listener stored in the handle at offset 176 is removed from the kernel held at
        // offset 172 before the base OnDestroy runs. Both handles must still hold their targets at
        // this point.
        GetKernelFromHandle((GCHandle*)((long)(e) + 172)).removeTormeraNotifierListener(GetListenerFromHandle((GCHandle*)((long)(e) + 176)));
        CWnd_OnDestroy((CWnd*)(e));
    }

    static unsafe void MarketingDlg_OnAutoStartClicked(CMarketingDlg * e)
    {
        CButton* checkBox = (CButton*)CWnd_GetDlgItem((CWnd*)(e), 3319);
        // Only a check state of exactly 1 enables autostart. Any other value returned by message
        // 240 disables it.
        if (1 == SendMessageW(*(int*)((long)(checkBox) + 32), 240, 0, 0))
        {
            TormeraNotifierUtils.EnableAutoStartWithWindows();
        }
        else
        {
            TormeraNotifierUtils.DisableAutoStartWithWindows();
        }
    }

    static unsafe int MarketingDlg_OnAutoStartChangedMessage(CMarketingDlg * e, uint wParam, int lParam)
    {
        MarketingDlg_UpdateAutoStartCheckBox(e); return (0);
    }

    static unsafe void MarketingDlg_OnNotifierOptionClicked(CMarketingDlg * e)
    {
        // Stores the check state in the configuration, then tells the footer web control's data
        // model that its state changed so it can refresh.
        CommonConfig.Instance.MarketingTormeraNotifier = CDialog_IsDlgButtonChecked((CDialog*)(e), 3320); ((Dialog_API.WebCtrlDataModel)(Dialog_API.DialogAPI.Instance.mainWndFooterWebCtrlDataModel)).notifyStateChanged();
    }

    static unsafe void MarketingDlg_OnStartEndOptionClicked(CMarketingDlg * e)
    {
        CommonConfig.Instance.MarketingTormeraStartEnd = CDialog_IsDlgButtonChecked((CDialog*)(e), 3321); ((Dialog_API.WebCtrlDataModel)(Dialog_API.DialogAPI.Instance.mainWndFooterWebCtrlDataModel)).notifyStateChanged();
    }

    static unsafe void MarketingDlg_OnFooterOptionClicked(CMarketingDlg * e)
    {
        CommonConfig.Instance.MarketingTormeraFooter = CDialog_IsDlgButtonChecked((CDialog*)(e), 3322); ((Dialog_API.WebCtrlDataModel)(Dialog_API.DialogAPI.Instance.mainWndFooterWebCtrlDataModel)).notifyStateChanged();
    }

    static unsafe void MarketingDlg_OnUpgradeButtonOptionClicked(CMarketingDlg * e)
    {
        // Unlike the other option handlers, this one notifies no data model. The upgrade button
        // state is read again the next time GeneralPage_UpdateBuyNowButton runs.
        MainWndStatus.Instance.IsUpgradeButtonAllowedInOptions = CDialog_IsDlgButtonChecked((CDialog*)(e), 3380);
    }

    static unsafe void MarketingDlg_OnStartNotifier(CMarketingDlg * e)
    {
        // The start button is disabled and repainted at once through UpdateWindow before the
        // kernel call runs. Afterwards the stop button 3299 is shown and enabled, and the start
        // button 3297 is hidden.
        CWnd_EnableWindow(CWnd_GetDlgItem((CWnd*)(e), 3297), 0); UpdateWindow(*(int*)((long)(e) + 32)); GetKernelFromHandle((GCHandle*)((long)(e) + 172)).StartTormeraNotifier();
        CWnd_EnableWindow(CWnd_GetDlgItem((CWnd*)(e), 3299), 1); CWnd_ShowWindow(CWnd_GetDlgItem((CWnd*)(e), 3299), 5); CWnd_ShowWindow(CWnd_GetDlgItem((CWnd*)(e), 3297), 0);
    }

    static unsafe void MarketingDlg_OnStopNotifier(CMarketingDlg * e)
    {
        // This mirrors MarketingDlg_OnStartNotifier: the stop button is disabled and painted, the
        // notifier is stopped, and the start button replaces it.
        CWnd_EnableWindow(CWnd_GetDlgItem((CWnd*)(e), 3299), 0); UpdateWindow(*(int*)((long)(e) + 32)); GetKernelFromHandle((GCHandle*)((long)(e) + 172)).StopTormeraNotifier();
        CWnd_EnableWindow(CWnd_GetDlgItem((CWnd*)(e), 3297), 1); CWnd_ShowWindow(CWnd_GetDlgItem((CWnd*)(e), 3297), 5); CWnd_ShowWindow(CWnd_GetDlgItem((CWnd*)(e), 3299), 0);
    }

    static unsafe int MarketingDlg_OnNotifierStartedMessage(CMarketingDlg * e, uint wParam, int lParam)
    {
        // Performs the same button swap as the end of MarketingDlg_OnStartNotifier and returns 0.
        CWnd_EnableWindow(CWnd_GetDlgItem((CWnd*)(e), 3299), 1); CWnd_ShowWindow(CWnd_GetDlgItem((CWnd*)(e), 3299), 5); CWnd_ShowWindow(CWnd_GetDlgItem((CWnd*)(e), 3297), 0);
        return (0);
    }

    static unsafe int MarketingDlg_OnNotifierStoppedMessage(CMarketingDlg * e, uint wParam, int lParam)
    {
        CWnd_EnableWindow(CWnd_GetDlgItem((CWnd*)(e), 3297), 1); CWnd_ShowWindow(CWnd_GetDlgItem((CWnd*)(e), 3297), 5); CWnd_ShowWindow(CWnd_GetDlgItem((CWnd*)(e), 3299), 0);
        return (0);
    }

    [SecuritySafeCritical]
    static unsafe TormeraNotifierListenerProxy GetListenerFromHandle(GCHandle* e)
    {
        // Returns the slot's target as a listener proxy. This works only after AllocListenerHandle
        // and SetListenerHandleTarget have filled the slot.
        GCHandle ptr = (GCHandle)new IntPtr(*(int*)e);
        return (TormeraNotifierListenerProxy)(ptr.Target);
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    static unsafe GCHandle* SetListenerHandleTarget(GCHandle* e, TormeraNotifierListenerProxy p)
    {
        // Replaces the target of the handle already in the slot and returns the same slot pointer,
        // so calls can be chained after AllocListenerHandle.
        GCHandle ptr = (GCHandle)new IntPtr(*(int*)e);
        ptr.Target = p;
        return e;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    static unsafe void FreeListenerHandle(GCHandle* e)
    {
        // Frees the listener handle and writes 0 back. Call it after MarketingDlg_OnDestroy has
        // used the handle to unregister the listener.
        GCHandle ptr = (GCHandle)new IntPtr(*(int*)e);
        ptr.Free();
        * (int*)e = 0;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    static unsafe GCHandle* AllocListenerHandle(GCHandle* e)
    {
        // Allocates a handle with a null target and stores its 32-bit value in the slot.
        // SetListenerHandleTarget supplies the target later.
        IntPtr i = (IntPtr)GCHandle.Alloc(null);
        * (int*)e = i.ToInt32();
        return e;
    }

    [SecuritySafeCritical]
    static unsafe ITormeraKernel GetKernelFromHandle(GCHandle* e)
    {
        // Returns the slot's target as the kernel interface. MarketingDlg uses the slot at offset
        // 172 to start and stop the notifier and to remove its listener.
        GCHandle ptr = (GCHandle)new IntPtr(*(int*)e);
        return (ITormeraKernel)(ptr.Target);
    }
}
