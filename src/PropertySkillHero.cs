using hero;

/// <summary>
/// What a hero's skill adds at a skill level: each level adds the skill's step (skill 0's value is
/// added to the hero's damage).
/// </summary>
public static class PropertySkillHero
{
    // [hero, skill], heroes in TypeHero order.
    static readonly float[,] stepPerLevel = { { 5, 10, 2 }, { 8, 12, 3 }, { 6, 15, 4 } };

    public static float GetPropertySkill(TypeHero typeHero, int skillIndex, int levelSkill)
    {
        return stepPerLevel[(int)typeHero, skillIndex] * levelSkill;
    }
}
