namespace map
{
    /// <summary>
    /// Map_Data's roads, tower plots and hero point, with the build hints on the plots. The units
    /// placed in the map (CharacterInMap_Init) start with it.
    /// </summary>
    public class Map_Control : Map_Data
    {
        private void Start()
        {
            foreach (var character in GetComponentsInChildren<CharacterInMap_Init>()) character.Init();
        }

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
