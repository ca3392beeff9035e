/*
 * Displays another player's profile: name, flag, map progress, stars, level, and grids of heroes,
 * pets and items. RunCache must run first, because it fills the type-to-asset lookups from
 * Resources. ShowProfile either reuses a profile cached by player id or downloads the JSON stored
 * under ProfileInfo/ plus the id. A downloaded profile is parsed, cached under the snapshot key
 * and then used to fill the board. ShareScreenShot captures the screen, flashes a mask, saves the
 * image as a PNG and opens the system share sheet.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using Firebase.Database;
using item;
using static ProfileInfo;
using System.IO;

public class BoardProfileOther : MonoBehaviour
{
    [SerializeField] private GameObject scene, notice, loading;
    [SerializeField] private TextMeshPro nameText, countMap, countStartNormal, countStarHard, countStarVeryHard, progressExp;
    [SerializeField] private SpriteRenderer iconNational;
    [SerializeField] protected BoardNational boardNational;
    /// <summary>
    /// Filled by LoadData and indexed by type in SetupHero, SetupPet and SetupItem, so a profile
    /// that lists a type missing here throws KeyNotFoundException.
    /// </summary>
    private Dictionary<hero.TypeHero, HeroDatabase> listHeroData = new Dictionary<hero.TypeHero, HeroDatabase>();
    private Dictionary<pet.TypePet, PetDatabase> listPetData = new Dictionary<pet.TypePet, PetDatabase>();
    private Dictionary<TypeItem, ItemData> listItemData = new Dictionary<TypeItem, ItemData>();

    [SerializeField] private GameObject heroObjSource;
    [SerializeField] private Transform heroParent;
    [SerializeField] private GameObject petObjSource;
    [SerializeField] private Transform petParent;
    [SerializeField] private GameObject itemObjSource;
    [SerializeField] private Transform itemParent;
    [SerializeField] private ExpPlayer expPlayer;
    /// <summary>
    /// Parsed profiles by player id. Only successful downloads are stored, so a profile that was
    /// not found is requested again the next time it is opened.
    /// </summary>
    private Dictionary<string, ProfileInfo> cache = new Dictionary<string, ProfileInfo>();
    private List<GameObject> listHeroObj = new List<GameObject>();
    private List<GameObject> listPetObj = new List<GameObject>();
    private List<GameObject> listItemObj = new List<GameObject>();
    [SerializeField] private GameObject mask;
    [SerializeField] private GameObject buttonCap;
    public void RunCache()
    {
        LoadData();
    }
    /// <summary>
    /// Dictionary.Add throws on a repeated key, so this must run only once per instance, and two
    /// assets of the same type in one folder also throw.
    /// </summary>
    private void LoadData()
    {
        HeroDatabase[] heroDatabases = Resources.LoadAll<HeroDatabase>("Heroes");
        for (int i = 0; i < heroDatabases.Length; i ++)
        {
            listHeroData.Add(heroDatabases[i].typeHero, heroDatabases[i]);
        }

        PetDatabase[] petDatabases = Resources.LoadAll<PetDatabase>("Pets");
        for (int i = 0; i < petDatabases.Length; i++)
        {
            listPetData.Add(petDatabases[i].typePet, petDatabases[i]);
        }

        ItemData[] itemDatas = Resources.LoadAll<ItemData>("Items");
        for (int i = 0; i < itemDatas.Length; i++)
        {
            listItemData.Add(itemDatas[i].typeItem, itemDatas[i]);
        }
    }
    public void ShowProfile(string playerId)
    {
        gameObject.SetActive(true);
        scene.SetActive(false);
        notice.SetActive(false);
        // A cached profile is shown at once. Otherwise the board stays on the loading view until
        // Setup(DataSnapshot) runs. With no database manager instance, nothing is requested and
        // loading stays visible.
        if (!cache.ContainsKey(playerId))
        {
            string path = "ProfileInfo/" + playerId;
            loading.SetActive(true);
            if (FirebaseDatabaseManager.Instance)
            {
                FirebaseDatabaseManager.Instance.DownloadDatabse(path, Setup);
            }
        }
        else
        {
            Setup(cache[playerId]);
        }

    }
    void Setup(DataSnapshot dataSnapshot)
    {
        loading.SetActive(false);
        // A null or empty snapshot shows the notice instead of the scene and caches nothing.
        if (dataSnapshot != null && dataSnapshot.Value != null)
        {
            ProfileInfo info = JsonParse.FromJson<ProfileInfo>(dataSnapshot.GetRawJsonValue());
            // The snapshot key is the last segment of the requested path, which is the player id,
            // so this entry matches the lookup in ShowProfile.
            cache[dataSnapshot.Key] = info;
            Setup(info);
        }
        else
        {
            notice.SetActive(true);
        }
    }
    protected void Setup(ProfileInfo profileInfo)
    {
        scene.SetActive(true);
        nameText.text = profileInfo.playerName;
        iconNational.sprite = boardNational.GetIcon(profileInfo.nationalIndex);
        countMap.text = profileInfo.mapCurrent.ToString() + "/" + StaticData.maxMap.ToString();
        countStartNormal.text = profileInfo.starNormal.ToString();
        countStarHard.text = profileInfo.starHard.ToString();
        countStarVeryHard.text = profileInfo.starVeryHard.ToString();
        // progressExp is cleared here; the level and extra experience are passed to expPlayer
        // instead.
        progressExp.text = "";
        SetupHero(profileInfo.listHero);
        SetupPet(profileInfo.listPet);
        SetupItem(profileInfo.listItem);
        SetupLevelPlayer(profileInfo.levelPlayer, profileInfo.expExtraPlayer);
    }
    private void SetupHero(List<Hero> listHero)
    {
        // Every pooled object is hidden first, so entries left over from a profile with a longer
        // list do not stay visible.
        for (int i = 0; i < listHeroObj.Count; i++)
        {
            listHeroObj[i].SetActive(false);
        }
        Vector2 scale = new Vector2(1.5f, 1.5f);
        for (int i = 0; i < listHero.Count; i ++)
        {
            GameObject obj = StaticFunc.PoolingObj(listHeroObj, heroObjSource);
            obj.SetActive(true);
            obj.transform.SetParent(heroParent);
            obj.transform.localScale = Vector3.one * 0.9f;
            // Five entries per row, 1.5 units apart: index 7 gives column 2 and row 1, so x = 3.0
            // and y = -1.5.
            obj.transform.localPosition = new Vector3(i % 5 * scale.x, -i / 5 * scale.y, 0);
            BoardProfile_Character character = obj.GetComponent<BoardProfile_Character>();
            // Locked heroes are still placed in the grid; Active receives the unlock flag.
            character.Active(listHero[i].isUnlock);
            character.Setup(listHeroData[listHero[i].type].iconHero, listHero[i].level);
        }
    }
    private void SetupPet(List<Pet> listPet)
    {
        for (int i = 0; i < listPetObj.Count; i++)
        {
            listPetObj[i].SetActive(false);
        }
        Vector2 scale = new Vector2(1.5f, 1.5f);
        for (int i = 0; i < listPet.Count; i++)
        {
            GameObject obj = StaticFunc.PoolingObj(listPetObj, petObjSource);
            obj.SetActive(true);
            obj.transform.SetParent(petParent);
            obj.transform.localScale = Vector3.one * 0.9f;
            obj.transform.localPosition = new Vector3(i % 5 * scale.x, -i / 5 * scale.y, 0);
            BoardProfile_Character character = obj.GetComponent<BoardProfile_Character>();
            character.Active(listPet[i].isUnlock);
            character.Setup(listPetData[listPet[i].type].icon, listPet[i].level);
        }
    }
    private void SetupItem(List<Item> listItem)
    {
        for (int i = 0; i < listItemObj.Count; i++)
        {
            listItemObj[i].SetActive(false);
        }
        // Items use 1.3 units between columns, so index 7 sits at x = 2.6 and y = -1.5.
        Vector2 scale = new Vector2(1.3f, 1.5f);
        for (int i = 0; i < listItem.Count; i++)
        {
            GameObject obj = StaticFunc.PoolingObj(listItemObj, itemObjSource);
            obj.SetActive(true);
            obj.transform.SetParent(itemParent);
            obj.transform.localScale = Vector3.one * 0.9f;
            obj.transform.localPosition = new Vector3(i % 5 * scale.x, -i / 5 * scale.y, 0);
            obj.GetComponent<BoardProfile_Item>().Setup(listItemData[listItem[i].type].iconInGame, listItem[i].count);
        }
    }
    private void SetupLevelPlayer(int level, int expExtra)
    {
        expPlayer.Setup(level, expExtra);
    }
    public void ShareScreenShot()
    {
        // The button is hidden while the screenshot is taken and shown again when the capture
        // callback runs.
        buttonCap.SetActive(false);
        ScreenShot.TakeScreenShot((Texture2D image) =>
        {
            buttonCap.SetActive(true);
            StartCoroutine(Blink(()=> {
                byte[] shareTextureBytes = image.EncodeToPNG();
                // The same file name is reused, so each share overwrites the previous image.
                string shareTexturePath = Application.persistentDataPath + "/PhotoCache.png";
                File.WriteAllBytes(shareTexturePath, shareTextureBytes);
                NativeShare.Share("Share Image", shareTexturePath, null, "WINNER PREVIEW", "image/png", true, "Select sharing app");
                mask.SetActive(false);
            }));
        });
    }
    /// <summary>
    /// Shows the mask for 0.1 seconds, hides it, waits for the end of the frame and then runs the
    /// action; a null action is skipped.
    /// </summary>
    IEnumerator Blink(System.Action action)
    {
        mask.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        mask.SetActive(false);
        yield return new WaitForEndOfFrame();
        action?.Invoke();
    }
}
