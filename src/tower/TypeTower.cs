namespace tower
{
    public enum TypeTower
    {
        towerWizart
    }
}
