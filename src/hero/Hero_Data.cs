/*
 * Builds a hero's stats. On Awake it merges every rune asset found under Resources into one
 * RuneData and caches three skill levels. Init takes the hero level from StaticData.
 * SetDataWithLevel rebuilds armyData from the first base entry, first applying level scaling and
 * skill 0's bonus, then layering the rune modifiers on top.
 */
using System.Linq;
using UnityEngine;

namespace hero
{
  public class Hero_Data : Army_Data
  {
    [SerializeField, Spine.Unity.SpineAnimation] string stateIdle;
    [SerializeField] SkillHero skillHero;
    [SerializeField] TypeHero typeHero;
    public rune.RuneData RuneData { get; private set; }

    void LoadRune()
    {
      // generate rune
      var allRune = Resources.LoadAll<rune.RuneData>("");
      RuneData = ScriptableObject.CreateInstance<rune.RuneData>();
      for (int i = 0; i < allRune.Length; i++)
      {
        // Each rune asset is added once per used count, so a rune used twice counts twice in the
        // merged totals.
        for (int j = 0, used = allRune[i].GetUsedRune(); j < used; j++)
          RuneData.Add(allRune[i]);
      }
    }

    [SerializeField] string[] voice;

    int[] levelSkill;

    protected override void Awake()
    {
      base.Awake();

      LoadRune();

      levelSkill = new int[3];
      // Only indices 0 to 2 exist, so GetLevelSkill with any other index throws.
      for (int i = 0; i < 3; i++) { levelSkill[i] = StaticData.GetLevelSkillHero(typeHero, i); }
    }

    public override void Init()
    {
      Level = StaticData.GetLevelHero(TypeHero);

      base.Init();
    }

    public static HeroData ForceDataWithLevel(HeroData armyData, int level, TypeHero typeHero, int levelSkill0)
    {
      var ad = (HeroData)armyData.Clone();
      // Adds 1000 max HP for each level above 1: level 5 gives +4000 and level 1 adds nothing.
      ad.maxHp += 1000 * (level - 1);
      ad.damage += PropertySkillHero.GetPropertySkill(typeHero, 0, levelSkill0);
      return ad;
    }

    public override void SetDataWithLevel(int level)
    {
      // Starts again from data[0] on each call rather than from the current armyData, so calling
      // it twice does not stack the modifiers.
      armyData = (ArmyData)data[0].Clone();

      armyData = ForceDataWithLevel((HeroData)armyData, level, TypeHero, GetLevelSkill(0));

      // speedMoveMaster keeps the level-scaled speed from before the rune speed bonus is applied
      // below.
      speedMoveMaster = armyData.speedMove;

      armyData.damage += RuneData.Damage;
      armyData.timeAttack /= 1 + RuneData.RatioSpeedAttack / 100;
      ((HeroData)armyData).timeReloadSkill1 *= 1 - RuneData.RatioCoolDown / 100;
      ((HeroData)armyData).timeReloadSkill2 *= 1 - RuneData.RatioCoolDown / 100;
      armyData.speedMove *= 1 + RuneData.RatioSpeedMove / 100;
      // Reborn time is reduced by the rune amount but clamped at 0, so a large rune value cannot
      // make it negative.
      float time = ((HeroData)armyData).timeReborn - RuneData.TimeReborn;
      ((HeroData)armyData).timeReborn = Mathf.Max(time, 0);
      armyData.maxHp += RuneData.Hp;
    }

    public string stateInit { get { return stateIdle; } }
    public SkillHero SkillHero { get { return skillHero; } }
    public TypeHero TypeHero { get { return typeHero; } }
    public string soundVoice { get { return voice[Random.Range(0, voice.Length)]; } }
    public void ResetParam()
    {
      skillHero.hero_Skill1.ResetParam();
      skillHero.hero_Skill2.ResetParam();
    }

    public int GetLevelSkill(int skillIndex)
    {
      return levelSkill[skillIndex];
    }
  }
}
