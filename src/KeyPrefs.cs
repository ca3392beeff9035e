/*
 * Builds every saved key with its default value, in one dictionary each for int, string and float
 * keys. Fixed keys come first, then the int list gains a set of keys for each map, each hero, pet
 * and item type, and each quest and rune asset found in Resources. Adding a map, an enum member or
 * such an asset therefore adds its keys. The key names are the ones StaticData and QuestData read
 * and write.
 */
using System;
using System.Collections.Generic;
using hero;
using item;
using pet;
using rune;
using UnityEngine;

/// <summary>
/// Every key the game saves, with the default it reads it with; the cloud backup carries these.
/// </summary>
public static class KeyPrefs
{
    public static Dictionary<string, int> GetDictionaryKeyInt()
    {
        // Dictionary.Add throws on a key already present, so every generated key must be distinct
        // across all the groups.
        Dictionary<string, int> keys = new Dictionary<string, int>
        {
            { "Gems", 0 }, { "MapCurrent", 1 }, { "IconIndex", -1 }, { "LevelPlayer", 0 }, { "ExpExtraPlayer", 0 },
            { "MoneyPurchasePlayer", 0 }, { "HeroUsed", 0 }, { "PetUsed", 0 }, { "AcceptGame", 0 }, { "Language", 1 },
            { "VipLevelShowSave", 0 },
        };
        // Each map gets its chosen difficulty (default 1), stars for difficulties 1..3, and the
        // kill-enemy quest's level and count: 3 maps give 18 keys.
        for (int map = 1; map <= StaticData.maxMap; map++)
        {
            keys.Add(StaticData.KeyLevelMap(map), 1);
            for (int level = 1; level <= 3; level++) keys.Add(StaticData.KeyStar(map, level), 0);
            keys.Add("LevelQuestKillEnemiesMap" + map, 1);
            keys.Add("CountKillEnemiesInQuestMap" + map, 0);
        }
        foreach (TypeHero type in Enum.GetValues(typeof(TypeHero)))
        {
            keys.Add("LevelHero" + type, 1);
            keys.Add("UnlockHero" + type, 0);
            keys.Add("NoticeNewHero" + type, 0);
            // Hero skills use indices 0..2 and start at level 1, as StaticData.GetLevelSkillHero
            // reads them.
            for (int skill = 0; skill < 3; skill++) keys.Add("LevelSkillHero" + type + skill, 1);
        }
        foreach (TypePet type in Enum.GetValues(typeof(TypePet)))
        {
            keys.Add("LevelPet" + type, 1);
            keys.Add("UnlockPet" + type, 0);
            // Pet skills use indices 1..3 and start at level 0, matching StaticData's pet skill
            // getters.
            for (int skill = 1; skill <= 3; skill++) keys.Add("LevelSkillPet" + type + skill, 0);
        }
        foreach (TypeItem type in Enum.GetValues(typeof(TypeItem))) keys.Add("OwnItem" + type, 0);
        // An empty path makes LoadAll search every Resources folder, so quests are keyed by asset
        // name alone, as QuestData.claim keys them.
        foreach (QuestData quest in Resources.LoadAll<QuestData>("")) keys.Add("ClaimQuest" + quest.name, 0);
        foreach (RuneData rune in Resources.LoadAll<RuneData>(""))
        {
            keys.Add(StaticData.KeyOwnRune(rune.name), 0);
            // Each rune gets its owned count and one box mask for each rune board from 1 to
            // countBoardRune.
            for (int board = 1; board <= StaticData.countBoardRune; board++) keys.Add(StaticData.KeyRuneBoxes(rune.name, board), 0);
        }
        return keys;
    }

    public static Dictionary<string, string> GetDictionaryKeyString()
    {
        return new Dictionary<string, string> { { "PlayerID", "" }, { "PlayerName", "Player" }, { "DateTimeBackup", "" }, { "PriceCurrency", "" } };
    }

    public static Dictionary<string, float> GetDictionaryKeyFloat()
    {
        return new Dictionary<string, float> { { "VolumeSound", 1 }, { "VolumeMusic", 1 } };
    }
}
