namespace tower
{
    public enum TypeTower
    {
        towerWizart,
        towerArcher,
        towerSoldier,
        towerCannon
    }
}
