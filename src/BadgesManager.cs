/*
 * Declares enums for badge kinds, countries and languages, and three serializable structs nested
 * as data, then geo, then country_code, so a deserialized payload of that shape yields one country
 * code string.
 */
using System;
using UnityEngine;
using P31RestKit;
using GameSparks.Api;
using P31RestKit.MiniJSON;
using SwrveUnity.MiniJSON;

public enum BadgeType
{
    Collection,
    Wishlist,
    Scan,
    WatchVideo,
    FanOfSeries,
    PushNotification,
    Share,
    ViewPack,
    Complete,
    None
}

[Serializable]
public struct CountryData
{
    public GeoData data;
}

[Serializable]
public struct GeoData
{
    public Geo geo;
}

[Serializable]
public struct Geo
{
    public string country_code;
}


public enum Country
{
    USA,
    Australia,
    Canada,
    Denmark,
    France,
    Germany,
    Mexico,
    Netherlands,
    UK
}

public enum Language
{
    English,
    Spanish,
    Danish,
    Dutch,
    French,
    German
}
