namespace hero
{
  /// <summary>
  /// The fire hero's controller: a Hero_Control its intrinsic burst finds by this name.
  /// </summary>
  public class HeroFire_Control : Hero_Control
  {
  }
}
