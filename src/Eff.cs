/// <summary>
/// Effect indices of CallEffect named by the weapons.
/// </summary>
public enum Eff
{
    EffHit1 = 1,
    EffBomb = 2,
    EffGhost = 5,
    EffLaserHit = 6
}
