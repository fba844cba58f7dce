/*
 * Builds the Radio and Wishes options page and handles its buttons and hint labels. The factory
 * allocates a raw page and passes COptionsPage_ctor a pipe-separated control layout with function
 * pointers for the message map, data exchange, init, load and save. It then stores a GCHandle to
 * TormeraHost.Interfaces at offset 184. The message map sends four button ids to handlers, and
 * saving reads the int at offset 576.
 */
using System;
using System.Runtime.InteropServices;
using ManagedInterfaces;

internal unsafe partial class Module1
{
    internal static COptionsPage* CRadioAndWishPage_new()
    {
        var e = (COptionsPage*)operator_new(1024);
        // After the title, each layout segment starts with a letter and a control id; the B ids
        // 3296, 3034, 3044 and 3303 are the ones the message map routes, and the two zeros are
        // passed for handler slots this page does not supply.
        COptionsPage_ctor(e, 105, "Radio && Wishes|S3297 Radio|B3296 Radio stations restrictions|S3298 Choose the stations that may be recorded.|S3299|B3034 Filter settings (advanced)" +
            "|S3293 Wishes|B3044 Wishlist settings|S3302 Wishes record the songs and videos you wish for.|C3326 Download one result per plugin" +
            "|S3327 Search-wish results are stored.|S3328 Clear them to let the search wish find them again.|S3329 No search-wish results are stored.|B3303 Clear search wish", "CRadioAndWishPage",
            (nint)(delegate*<CRadioAndWishPage*, AFX_MSGMAP*>)&CRadioAndWishPage_GetMessageMap, 
            (nint)(delegate*<CRadioAndWishPage*, CDataExchange*, void>)&CRadioAndWishPage_DoDataExchange, 
            (nint)(delegate*<CRadioAndWishPage*, int>)&CRadioAndWishPage_OnInitDialog, 
            0, 
            0, 
            (nint)(delegate*<CRadioAndWishPage*, CConfigData*, void>)&CRadioAndWishPage_LoadSettings,
            (nint)(delegate*<CRadioAndWishPage*, CConfigData*, void>)&CRadioAndWishPage_SaveSettings);
        *(int*)((int)e + 184) = (int)GCHandle.ToIntPtr(GCHandle.Alloc(TormeraHost.Interfaces));
        // The page is returned with offset 184 already holding the handle, which keeps the
        // interfaces object reachable by the garbage collector until the handle is freed.
        return e;
    }

    /// <summary>
    /// The base entry is COptionsPage_GetThisMessageMap, so clicks not listed here fall through to
    /// the base page's entries.
    /// </summary>
    internal static AFX_MSGMAP* CRadioAndWishPage_GetThisMessageMap() => AfxMessageMap("CRadioAndWishPage", COptionsPage_GetThisMessageMap(),
        ON_BN_CLICKED(3296, (nint)(delegate*<CRadioAndWishPage*, void>)&CRadioAndWishPage_ShowRadioStationsRestrictionsDialog),
        ON_BN_CLICKED(3034, (nint)(delegate*<CRadioAndWishPage*, void>)&CRadioAndWishPage_OnShowFilterSettingsAdvanced),
        ON_BN_CLICKED(3044, (nint)(delegate*<CRadioAndWishPage*, void>)&CRadioAndWishPage_OnShowWishlistSettings),
        ON_BN_CLICKED(3303, (nint)(delegate*<CRadioAndWishPage*, void>)&CRadioAndWishPage_OnClearSearchWish));

    /// <summary>
    /// Any nonzero int at offset 576 counts as true, so 1 and -1 both enable the successor-result
    /// setting.
    /// </summary>
    static void CRadioAndWishPage_SaveSettings(CRadioAndWishPage* e, CConfigData* configData) =>
        CConfigData_SetUseSuccessorResult(configData, *(int*)((int)e + 576) != 0);

    // 3327 and 3328 tell that results are stored and can be cleared, 3329 that none are; none where the product lacks them
    static void CRadioAndWishPage_UpdateSearchWishSearchHints(CRadioAndWishPage* e)
    {
        var info = TormeraComponents.TormeraInfo.Instance;
        // The bool argument is true only when the wishlist MediaFormatType is 0.
        bool stored = TormeraComponents.Wishes.ClipIdFilter.Instance.hasResults(ManagedConfig.WishlistJobSettingsConfig.Instance.MediaFormatType == 0);
        // Because == binds tighter than && and ?: binds loosest, an id gets 5 (show) only when
        // both features exist and stored equals id < 3329. With stored false, 3327 and 3328 get 0
        // and 3329 gets 5.
        for (int id = 3327; id <= 3329; id++)
            CWnd_ShowWindow(CWnd_GetDlgItem((CWnd*)e, id), info.HasWishes && info.HasSearch && stored == (id < 3329) ? 5u : 0);
    }
}
