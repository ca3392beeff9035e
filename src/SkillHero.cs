/*
 * Serializable pair of hero skill slots, edited as one field in Unity's Inspector.
 */
using UnityEngine;

[System.Serializable]
public class SkillHero {


    public hero.Hero_Skill hero_Skill1;
    public hero.Hero_Skill hero_Skill2;
}
