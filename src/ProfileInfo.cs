/*
 * Holds a player's public profile and keeps it in step with the server. ProfilePlayer.GetProfile
 * builds a fresh ProfileInfo from StaticData. Upload compares that profile with the copy saved
 * locally under the key Player. Only when they differ does it save the new one and send its JSON
 * to ProfileInfo/ plus the player id, the path BoardProfileOther reads. Save and Load write each
 * field as its own SavePrefs key; each list is stored as a count followed by one key prefix per
 * index.
 */
using System.Collections.Generic;
using item;
using UnityEngine;
using hero;
using pet;
using static ProfileInfo;

public class ProfileInfo
{
    public string playerName = "";
    public List<Hero> listHero = new List<Hero>();
    public int nationalIndex;
    public int mapCurrent;
    public int starNormal;
    public int starHard;
    public int starVeryHard;
    public List<Pet> listPet = new List<Pet>();
    public List<Item> listItem = new List<Item>();
    /// <summary>
    /// Starts at 1, but Load falls back to 0 when nothing is saved.
    /// </summary>
    public int levelPlayer = 1;
    public int expExtraPlayer;
    public int moneyPurchasePlayer;
    public string priceCode;
    /// <summary>
    /// Compares name, nation, map, stars, level, exp, purchases and the three lists, element by
    /// element and in order. It does not compare priceCode or isUnlock, so a change limited to
    /// those fields makes ProfilePlayer.Upload return early.
    /// </summary>
    public bool DepthEquals(ProfileInfo other)
    {
        // Scalar fields are compared first. Each list is walked only when everything before it
        // matched and the counts agree, so the loop never indexes past the end of the shorter
        // list.
        bool r = this.playerName == other.playerName && this.nationalIndex == other.nationalIndex && this.mapCurrent == other.mapCurrent
            && this.starNormal == other.starNormal && this.starHard == other.starHard && this.starVeryHard == other.starVeryHard
            && this.levelPlayer == other.levelPlayer && this.expExtraPlayer == other.expExtraPlayer && this.moneyPurchasePlayer == other.moneyPurchasePlayer;
        r = r && listHero.Count == other.listHero.Count;
        if (r)
        {
            for (int i = 0; i < listHero.Count; i++)
            {
                r = r && listHero[i].DepthEquals(other.listHero[i]);
            }
        }
        r = r && listPet.Count == other.listPet.Count;
        if (r)
        {
            for (int i = 0; i < listPet.Count; i++)
            {
                r = r && listPet[i].DepthEquals(other.listPet[i]);
            }
        }
        r = r && listItem.Count == other.listItem.Count;
        if (r)
        {
            for (int i = 0; i < listItem.Count; i++)
            {
                r = r && listItem[i].DepthEquals(other.listItem[i]);
            }
        }
        return r;
    }
    #region Save
    /// <summary>
    /// Keys are Profileof plus key plus a field name; for example, hero 2 under key Player stores
    /// its level as ProfileofPlayerListHeroValue2Level.
    /// </summary>
    public void Save(string key)
    {
        string baseKey = "Profileof" + key;
        SavePrefs.SetString(baseKey + "PlayerName", this.playerName);
        SavePrefs.SetString(baseKey + "PriceCode", this.priceCode);
        SavePrefs.SetInt(baseKey + "National", this.nationalIndex);
        SavePrefs.SetInt(baseKey + "MapCurrent", this.mapCurrent);
        SavePrefs.SetInt(baseKey + "StarNormal", this.starNormal);
        SavePrefs.SetInt(baseKey + "StarHard", this.starHard);
        SavePrefs.SetInt(baseKey + "StarVeryHard", this.starVeryHard);
        SavePrefs.SetInt(baseKey + "LevelPlayer", this.levelPlayer);
        SavePrefs.SetInt(baseKey + "ExpExtraPlayer", this.expExtraPlayer);
        SavePrefs.SetInt(baseKey + "MoneyPurchasePlayer", this.moneyPurchasePlayer);
        // The count is written first so Load knows how many indexed entries to read. Keys for
        // higher indexes left by an earlier, longer list stay in place but are not read.
        SavePrefs.SetInt(baseKey + "ListHeroCount", this.listHero.Count);
        for (int h = 0; h < this.listHero.Count; h++)
        {
            this.listHero[h].Save(baseKey + "ListHeroValue" + h.ToString());
        }
        SavePrefs.SetInt(baseKey + "ListPetCount", this.listPet.Count);
        for (int p = 0; p < this.listPet.Count; p++)
        {
            this.listPet[p].Save(baseKey + "ListPetValue" + p.ToString());
        }
        SavePrefs.SetInt(baseKey + "ListItemCount", this.listItem.Count);
        for (int i = 0; i < this.listItem.Count; i++)
        {
            this.listItem[i].Save(baseKey + "ListItemValue" + i.ToString());
        }
    }

    /// <summary>
    /// Lists are appended to, not cleared, so loading twice into one instance duplicates entries;
    /// Upload always loads into a new instance. With nothing saved, the result has an empty name,
    /// level 0 and empty lists.
    /// </summary>
    public void Load(string key)
    {
        string baseKey = "Profileof" + key;
        this.playerName = SavePrefs.GetString(baseKey + "PlayerName", "");
        this.priceCode = SavePrefs.GetString(baseKey + "PriceCode", "");
        this.nationalIndex = SavePrefs.GetInt(baseKey + "National", 0);
        this.mapCurrent = SavePrefs.GetInt(baseKey + "MapCurrent", 0);
        this.starNormal = SavePrefs.GetInt(baseKey + "StarNormal", 0);
        this.starHard = SavePrefs.GetInt(baseKey + "StarHard", 0);
        this.starVeryHard = SavePrefs.GetInt(baseKey + "StarVeryHard", 0);
        this.levelPlayer = SavePrefs.GetInt(baseKey + "LevelPlayer", 0);
        this.expExtraPlayer = SavePrefs.GetInt(baseKey + "ExpExtraPlayer", 0);
        this.moneyPurchasePlayer = SavePrefs.GetInt(baseKey + "MoneyPurchasePlayer", 0);
        int loadCountLstHero = SavePrefs.GetInt(baseKey + "ListHeroCount", 0);
        for (int l = 0; l < loadCountLstHero; l++)
        {
            Hero addLstHero = new Hero();
            addLstHero.Load(baseKey + "ListHeroValue" + l.ToString());
            this.listHero.Add(addLstHero);
        }
        int loadCountLstPet = SavePrefs.GetInt(baseKey + "ListPetCount", 0);
        for (int j = 0; j < loadCountLstPet; j++)
        {
            Pet addLstPet = new Pet();
            addLstPet.Load(baseKey + "ListPetValue" + j.ToString());
            this.listPet.Add(addLstPet);
        }
        int loadCountLstItem = SavePrefs.GetInt(baseKey + "ListItemCount", 0);
        for (int j = 0; j < loadCountLstItem; j++)
        {
            Item addLstItem = new Item();
            addLstItem.Load(baseKey + "ListItemValue" + j.ToString());
            this.listItem.Add(addLstItem);
        }
    }
    #endregion

    #region child class
    /// <summary>
    /// Unlock is stored as 1 or 0. Load treats a missing key as locked, even though a new Hero
    /// starts unlocked.
    /// </summary>
    public class Hero
    {
        public TypeHero type;
        public int level;
        public bool isUnlock = true;
        #region Save
        public void Save(string key)
        {
            SavePrefs.SetInt(key + "Type", (int)type);
            SavePrefs.SetInt(key + "Level", level);
            SavePrefs.SetInt(key + "Unlock", isUnlock ? 1 : 0);
        }
        public void Load(string key)
        {
            // A missing Type key loads as the enum member with value 0.
            type = (TypeHero)SavePrefs.GetInt(key + "Type", 0);
            level = SavePrefs.GetInt(key + "Level", 0);
            isUnlock = SavePrefs.GetInt(key + "Unlock", 0) == 1;
        }
        public bool DepthEquals(Hero other)
        {
            return type == other.type && level == other.level;
        }
        #endregion
    }
    
    /// <summary>
    /// Saved and loaded with the same three keys as Hero.
    /// </summary>
    public class Pet
    {
        public TypePet type;
        public int level;
        public bool isUnlock = true;
        #region Save
        public void Save(string key)
        {
            SavePrefs.SetInt(key + "Type", (int)type);
            SavePrefs.SetInt(key + "Level", level);
            SavePrefs.SetInt(key + "Unlock", isUnlock ? 1 : 0);
        }
        public void Load(string key)
        {
            type = (TypePet)SavePrefs.GetInt(key + "Type", 0);
            level = SavePrefs.GetInt(key + "Level", 0);
            isUnlock = SavePrefs.GetInt(key + "Unlock", 0) == 1;
        }
        public bool DepthEquals(Pet other)
        {
            return type == other.type && level == other.level;
        }
        #endregion
    }
    
    /// <summary>
    /// Stores type and count and has no unlock flag; GetProfile orders items by whether count is
    /// above 0.
    /// </summary>
    public class Item
    {
        public TypeItem type;
        public int count;
        #region Save
        public void Save(string key)
        {
            SavePrefs.SetInt(key + "Type", (int)type);
            SavePrefs.SetInt(key + "Count", count);
        }
        public void Load(string key)
        {
            type = (TypeItem)SavePrefs.GetInt(key + "Type", 0);
            count = SavePrefs.GetInt(key + "Count", 0);
        }
        public bool DepthEquals(Item other)
        {
            return type == other.type && count == other.count;
        }
        #endregion
    }
    #endregion

}

public class ProfilePlayer
{
    /// <summary>
    /// Read on every use, so an id set after start-up is picked up by the next Upload.
    /// </summary>
    private static string id
    {
        get
        {
            return StaticData.playerID;
        }
    }
    public static void Upload()
    {
        // On the first run nothing is saved, so the loaded copy has level 0 and empty lists and
        // differs from any profile with a non-empty list, which lets the first call proceed.
        ProfileInfo info = GetProfile();

        ProfileInfo profileInfo = new ProfileInfo();
        profileInfo.Load("Player");

        if (info.DepthEquals(profileInfo))
            return;

        // The local copy is written before the upload; a failed upload puts the last saved copy
        // back, so the profile is sent again on the next call.
        info.Save("Player");

        // With no id or no database manager, the profile is only saved locally. Because the saved
        // copy now matches, later calls return early until some compared value changes.
        if (id != "")
        {
            string path = "ProfileInfo/" + id;

            if (FirebaseDatabaseManager.Instance)
            {
                string json = JsonParse.ToJson(info);
                // profileInfo still holds the copy loaded before this call, and that copy is what
                // a failed upload writes back.
                FirebaseDatabaseManager.Instance.UploadDatabse(path, json, (bool success) => {
                    if (!success) profileInfo.Save("Player");
                    Debug.Log("Upload info success!");
                });
            }
        }
    }
    public static ProfileInfo GetProfile()
    {
        // Every hero type is listed, locked or not, so the list length equals the number of enum
        // members.
        List<Hero> listHero = new List<Hero>();
        // Casting 0 to count-1 assumes the enum members are numbered from 0 without gaps.
        int count = System.Enum.GetValues(typeof(TypeHero)).Length;
        for (int i = 0; i < count; i++)
        {
            TypeHero typeHero = (TypeHero)i;
            Hero hero = new Hero()
            {
                type = typeHero,
                level = StaticData.GetLevelHero(typeHero),
                isUnlock = StaticData.IsUnlockHero(typeHero)
            };
            listHero.Add(hero);
        }
        // false sorts before true, so negating the comparison puts unlocked heroes first.
        // List.Sort is not stable, so the order within each group is not guaranteed to follow the
        // enum.
        listHero.Sort((x, y) =>
        {
            return -x.isUnlock.CompareTo(y.isUnlock);
        });
        List<Pet> listPet = new List<Pet>();
        count = System.Enum.GetValues(typeof(TypePet)).Length;
        for (int i = 0; i < count; i++)
        {
            TypePet typePet = (TypePet)i;
            Pet pet = new Pet()
            {
                type = typePet,
                level = StaticData.GetLevelPet(typePet),
                isUnlock = StaticData.IsUnlockPet(typePet)
            };
            listPet.Add(pet);
        }
        listPet.Sort((x, y) =>
        {
            return -x.isUnlock.CompareTo(y.isUnlock);
        });

        List<Item> listItem =new List<Item>();
        count = System.Enum.GetValues(typeof(TypeItem)).Length;
        for (int i = 0; i < count; i++)
        {
            TypeItem typeItem = (TypeItem)i;
            // Items with a count of 0 are still listed.
            int countItem = StaticData.GetOwnItem(typeItem);
            Item item = new Item()
            {
                type = typeItem,
                count = countItem,
            };
            listItem.Add(item);
        }
        listItem.Sort((x, y) =>
        {
            // Owned items, those with a count above 0, come before unowned ones.
            return -(x.count > 0).CompareTo(y.count > 0);
        });

        // GetStars 1, 2 and 3 fill the normal, hard and very hard star counts.
        ProfileInfo profileInfo = new ProfileInfo()
        {
            playerName = StaticData.playerName,
            mapCurrent = StaticData.mapCurrent,
            nationalIndex = StaticData.iconIndex,
            starNormal = StaticData.GetStars(1),
            starHard = StaticData.GetStars(2),
            starVeryHard = StaticData.GetStars(3),
            levelPlayer = StaticData.GetLevelPlayer(),
			expExtraPlayer = StaticData.GetExpExtraPlayer(),
			moneyPurchasePlayer = StaticData.MoneyPurchasePlayer,
            priceCode = StaticData.PriceCurrency,
            listHero = listHero,
            listPet = listPet,
            listItem = listItem,
        };
        return profileInfo;
    }
}
