using System;
using System.Collections.Generic;
using System.IO;
using PBConfig;
using ProtoBuf.Meta;
using Xunit;

// ConfigSerializer: config tables written as Config.cs reads them back, the PBConfig base
// dispatch, and byte equality with protobuf-net's attribute model.
public class ConfigSerializerTests
{
    static byte[] Write(object value, TypeModel model = null)
    {
        var stream = new MemoryStream();
        (model ?? new ConfigSerializer()).Serialize(stream, value);
        return stream.ToArray();
    }

    // The way ProtoBufWrapper.DeserializeBytes reads: Deserialize(stream, null, typeof(T)).
    static T Read<T>(byte[] bytes) =>
        (T)new ConfigSerializer().Deserialize(new MemoryStream(bytes), null, typeof(T));

    static Price Coins(long amount) =>
        new Price { Currencies = new Dictionary<string, long> { { "coins", amount } } };

    static CharacterConfig Character() => new CharacterConfig
    {
        Uid = "hero", Name = "Hero", Grade = "Rare", Family = "knights", Price = Coins(500),
        Prefab = "p", UIIconPrefab = "i", UIPrefab = "u", UIThumbnailPrefab = "t", RentPrice = Coins(20),
        SortOrder = 3, AdsWatchToUnlock = 4, DefaultAbilities = new List<string> { "jump", "punch" },
        LockedAbility = "fly", IsFree = true, RequiredLevel = 7, RequiredCharacters = 2, IsFemale = true,
        UICardsPrefab = "c",
    };

    [Fact]
    public void CharacterTableRoundTripsAsIDictionary()
    {
        var table = new Dictionary<string, CharacterConfig> { { "hero", Character() }, { "free", new CharacterConfig { Uid = "free" } } };

        var back = Read<IDictionary<string, CharacterConfig>>(Write(table));

        Assert.Equal(2, back.Count);
        var hero = back["hero"];
        Assert.Equal(new object[] { "hero", "Hero", "Rare", "knights", "p", "i", "u", "t", "fly", "c" },
            new object[] { hero.Uid, hero.Name, hero.Grade, hero.Family, hero.Prefab, hero.UIIconPrefab, hero.UIPrefab,
                hero.UIThumbnailPrefab, hero.LockedAbility, hero.UICardsPrefab });
        Assert.Equal(new[] { 3, 4, 7, 2 }, new[] { hero.SortOrder, hero.AdsWatchToUnlock, hero.RequiredLevel, hero.RequiredCharacters });
        Assert.True(hero.IsFree && hero.IsFemale);
        Assert.Equal(500, hero.Price.Currencies["coins"]);
        Assert.Equal(20, hero.RentPrice.Currencies["coins"]);
        Assert.Equal(new[] { "jump", "punch" }, hero.DefaultAbilities);
        Assert.Equal("free", back["free"].Uid);
        Assert.Null(back["free"].Price);
    }

    [Fact]
    public void TilesTableAndMetadataRoundTrip()
    {
        var tiles = new TilesConfigDict
        {
            { "t", new TilesConfig { Uid = "t", HotTileSpeed = 1.5, CloudTileSpeed = 2, CloudTileRespawnTime = 3, CloudTileAppearingTime = 4,
                BreakableTileBreakingTime = 5, BreakableTileRespawnTime = 6, BreakableTileAppearingTime = 7 } },
        };
        var metadata = new ConfigMetadataDict { { "tiles", new ConfigMetadata { Hash = "abc" } }, { "rooms", new ConfigMetadata() } };

        var t = Read<IDictionary<string, TilesConfig>>(Write(tiles))["t"];
        var tilesClass = Read<TilesConfigDict>(Write(tiles));
        var meta = Read<ConfigMetadataDict>(Write(metadata));

        Assert.Equal("t", t.Uid);
        Assert.Equal(new[] { 1.5, 2, 3, 4, 5, 6, 7 }, new[] { t.HotTileSpeed, t.CloudTileSpeed, t.CloudTileRespawnTime,
            t.CloudTileAppearingTime, t.BreakableTileBreakingTime, t.BreakableTileRespawnTime, t.BreakableTileAppearingTime });
        Assert.Equal(1.5, tilesClass["t"].HotTileSpeed);
        Assert.Equal("abc", meta["tiles"].Hash);
        Assert.Null(meta["rooms"].Hash);
    }

    [Fact]
    public void BaseTypedConfigKeepsItsSubtype()
    {
        PBConfig.PBConfig config = Character();

        var back = Read<PBConfig.PBConfig>(Write(config));

        var hero = Assert.IsType<CharacterConfig>(back);
        Assert.Equal("Hero", hero.Name);
        Assert.IsType<TilesConfig>(Read<PBConfig.PBConfig>(Write(new TilesConfig { Uid = "x" })));
    }

    [Fact]
    public void BytesMatchTheAttributeModel()
    {
        var coins = new CoinsConfig
        {
            Uid = "coins", RankIds = new List<string> { "a", "b" }, GameModeModifierLms = 1.5f, GameModeModifierCtf = 2,
            Ranks = new Dictionary<string, RankConfig>
            {
                { "a", new RankConfig { BaseCountWinning = 3, BaseCountLosing = 1, ContributionMultiplier = 2,
                    RankTitles = new List<RankTitle> { new RankTitle { RankId = "a", RankValue = 1, TrophyCount = 9, Loc = "l" } } } },
            },
            StreakBonus = new List<StreakBonus> { new StreakBonus { NumberOfConsecutiveWins = 2, Bonus = 0.5f } },
        };
        var tiles = new TilesConfigDict { { "t", new TilesConfig { Uid = "t", HotTileSpeed = 1.5 } } };
        foreach (object value in new object[] { Character(), coins, new CoinsConfigDict { { "c", coins } }, tiles })
            Assert.Equal(Write(value, RuntimeTypeModel.Default), Write(value));
    }
}
