using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A tower plot: the towers built on it, the range and flag its soldiers keep to, and hell fire.
/// </summary>
public interface ITowerLand
{
    List<ITower> listTower { get; }
    Vector3 position { get; }
    float ranger { get; }
    Vector3 posFlagSoldier { get; }
    bool isHellFire { get; }
    void DisableTower(float time);
    void HintBuildTower(tower.TypeTower typeTower, bool hint);
    void HintHellFire(bool hint);
}
