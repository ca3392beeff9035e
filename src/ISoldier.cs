using UnityEngine;

/// <summary>
/// A barracks soldier as its tower sees it; Soldier_Sub forwards it to the soldier's controller.
/// </summary>
public interface ISoldier : ICharacter
{
    Vector3 posStand { get; set; }
    void Selected(bool selected);
    ITowerLand iTowerLand { get; set; }
    ITowerSoldier iTowerSoldier { get; set; }
    void CallShieldHellFire(float time);
}
