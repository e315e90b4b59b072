using UnityEngine;

/// <summary>
/// A Building whose constructor sets fixed values: cost 1200, happiness 15, population required
/// 250, roundBuild 4, no income or defense.
/// </summary>
public class ZdravotneStredisko : Building
{
    public ZdravotneStredisko()
    {
        buildingName = "Zdravotne stredisko";
        buildingDescription = "Lekari liecia chorych a ludia su spokojnejsi";
        buildingCost = 1200;
        buildingIncome = 0;
        buildingHappiness = 15;
        buildingPopulationRequired = 250;
        roundBuild = 4;
        defense = 0;
        spritePath = "Images/Buildings/ZdravotneStredisko";
    }
}
