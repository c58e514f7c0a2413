/*
 * Declares the UI enums for language codes, text translation categories, menu screens, swipe
 * directions and the phases of a page scroll, with no logic of its own.
 */
using System;
using UnityEngine;
using P31RestKit.MiniJSON;
using P31RestKit;

public enum LanguageID
{
    /// <summary>
    /// Codes follow the same order as the Language enum, so matching members share an integer
    /// value; for example Dutch and nl are both 3.
    /// </summary>
    en,    // English
    es,    // Spanish
    da,    // Danish
    nl,    // Dutch
    fr,    // French
    de     // German
}

public enum TranslateType
{
    UIText,
    Brand,
    Badge,
    Pack,
    Character,
    None
}

[Serializable]
public enum MenuState
{
    Home,
    Badges,
    MyCollection,
    WishList,
    HelpLegal,
    Explore_Intro,
    Explore_HowToPlay,
    Explore_Packs,
    Packs_Default,
    Packs_Brand,
    Packs_SubView,
    Packs,
    Packs_Starter,
    WhereToBuy,
    Scan,
    Videos,
    Badges_Requirements,
    LeavingApp,
    LoadingVideo,
    Share,
    ScreenShot,
    VideoChooseCharacter,
    ReleaseWaves,
    Intro,
    WBID,
    EventMenu,
    LegoSelfie,
    ScanAndBuild,
    ScanPoster,
    None
}

public enum DirectionType
{
    Up,
    Down,
    Left,
    Right
}

public enum PageScrollState
{
    Waiting,
    Swiping,
    Scrolling,
    Lerping
}
