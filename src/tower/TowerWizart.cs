namespace tower
{
    /// <summary>
    /// The wizard tower: it has energy while it works (its plot is not locked), which speeds up
    /// the soldiers of its plot.
    /// </summary>
    public class TowerWizart : TowerShoot, ITowerWizart
    {
        public bool HasEnergy => !towerLand.isDisable;
    }
}
