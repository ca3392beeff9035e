/// <summary>
/// A projectile a tower or unit fires.
/// </summary>
public interface IWeapon
{
}
