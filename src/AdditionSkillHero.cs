/*
 * Binds one hero skill slot, index 1 or 2, to its UI reload counter and, when the hero database
 * supplies one, to a draggable skill object. SetHero must run before any member that reads
 * heroData, hero_Skill or iHero, since those start null; it picks the skill, creates the hidden
 * object, wires its onAction callback and starts the first reload. For a slot with no object,
 * Select followed by UseSkill fires the skill at once. A slot with an object fires when
 * ObjectSkillHero.Action reports a drop position. Each firing gives the skill a callback that
 * starts the reload timer once the skill reports use.
 */
using UnityEngine;

public class AdditionSkillHero : MonoBehaviour, IAdditionManager
{
    [SerializeField] private int skillIndex = 0;
    [SerializeField] private GameObject selected = null;
    [SerializeField] private HeroUI_ReloadSkill heroUI_ReloadSkill = null;

    private bool canUseSkillImediate = false;
    /// <summary>
    /// True while the reload UI still holds at least one charge; CanGet returns this.
    /// </summary>
    private bool isHasSkill { get { return heroUI_ReloadSkill.CountSkill > 0; } }
    [SerializeField] private Camera cameraView = null;

    private GameObject objSkill = null;
    private hero.Hero_Skill hero_Skill = null;

    private HeroData heroData = null;

    private IHero iHero = null;

    void Awake()
    {
        ResetParam();
    }

    public GameObject CreateItem()
    {
        // Returns null when SetHero created no object, either because the database had none for
        // this slot or because skillIndex was neither 1 nor 2.
        if (objSkill != null) objSkill.SetActive(true);
        return objSkill;
    }

    public float timeSkill
    {
        get
        {
            // Any skillIndex other than 1, including the default 0, falls through to the second
            // skill's values.
            if (skillIndex == 1) return heroData.timeSkill1;
            return heroData.timeSkill2;
        }
    }

    public float timeReload
    {
        get
        {
            if (skillIndex == 1) return heroData.timeReloadSkill1;
            return heroData.timeReloadSkill2;
        }
    }

    public void Select()
    {
        // Only a slot without a drag object arms the immediate path; with an object, UseSkill does
        // nothing and firing waits for onAction.
        if (!objSkill) canUseSkillImediate = true;
        selected.SetActive(true);
        
    }

    public void UseSkill()
    {
        if(canUseSkillImediate)
        {            
            // If the hero can't be controlled, the skill isn't fired, but the selection is still
            // cleared below.
            if(iHero.canControl)
            {
                hero_Skill.onUseSkill = () => heroUI_ReloadSkill.ReloadSkill(timeSkill, timeReload);
                // There is no drop position on this path, so the skill is aimed at the world
                // origin.
                hero_Skill.Action(Vector3.zero, timeSkill);

                // Records this slot as the current addition manager on the shared GetObject
                // instance.
                GetObject.Instance.iAdditionManager = this;
            }
            
            ResetParam();
        }
        
    }

    public void ResetParam()
    {
        selected.SetActive(false);
        canUseSkillImediate = false;
    }

    public bool CanGet()
    {
        return isHasSkill;
    }

    public float zItemMove
    {
        get { return 1; }
    }

    public Camera cameraMoveObj
    {
        get
        {
            return cameraView;
        }
    }

    public int countTimes
    {
        get
        {
            return 1;
        }
    }

    public void SetHero(IHero iHero, HeroDatabase heroDatabase)
    {
        this.iHero = iHero;
        this.heroData = iHero.heroData;
        if (skillIndex == 1)
        {
            this.hero_Skill = iHero.SkillHero.hero_Skill1;
            if (heroDatabase.objSkill1)
            {
                objSkill = Instantiate(heroDatabase.objSkill1);
                objSkill.SetActive(false);
            }
            // Sets this slot's charge cap from the hero's data. With skillIndex 0 neither branch
            // runs, so hero_Skill and objSkill stay null and the cap is unchanged.
            heroUI_ReloadSkill.CountMaxSkill = iHero.heroData.countMaxSkill1;
        }
        else if (skillIndex == 2)
        {
            this.hero_Skill = iHero.SkillHero.hero_Skill2;
            if (heroDatabase.objSkill2)
            {
                objSkill = Instantiate(heroDatabase.objSkill2);
                objSkill.SetActive(false);
            }
            heroUI_ReloadSkill.CountMaxSkill = iHero.heroData.countMaxSkill2;
        }

        // Dropping the skill object fires at the object's world position, with the same control
        // check and reload hookup as UseSkill.
        if (objSkill) objSkill.GetComponent<ObjectSkillHero>().onAction = (pos) =>
        {
            if(iHero.canControl)
            {
                hero_Skill.onUseSkill = () => heroUI_ReloadSkill.ReloadSkill(timeSkill, timeReload);
                hero_Skill.Action(pos, timeSkill);
            }
        };
      
        // Starts the slot with one charge and begins its reload timer at once.
        heroUI_ReloadSkill.CountSkill = 1;
        heroUI_ReloadSkill.ReloadSkill(timeSkill, timeReload);
    }

    public void ResetSkill()
    {
        heroUI_ReloadSkill.ResetSkill();
    }
}
