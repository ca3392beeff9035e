namespace map
{
    /// <summary>
    /// Map_Data's roads, tower plots and hero point, with the build hints on the plots.
    /// </summary>
    public class Map_Control : Map_Data
    {
        public void HintBuildTower(tower.TypeTower typeTower, bool hint)
        {
            foreach (var towerLand in ListTowerLand) towerLand.HintBuildTower(typeTower, hint);
        }

        public void HintHellFire(bool hint)
        {
            foreach (var towerLand in ListTowerLand) towerLand.HintHellFire(hint);
        }
    }
}
