/*
 * A Building whose constructor sets fixed values: cost 150, happiness -10, population required 50,
 * roundBuild 1, defense 10, no income.
 */
using UnityEngine;

public class Popravisko : Building
{
    public Popravisko()
    {
        buildingName = "Popravisko";
        buildingDescription = "Strach drzi poriadok, no ludia su nespokojni";
        buildingCost = 150;
        buildingIncome = 0;
        buildingHappiness = -10;
        buildingPopulationRequired = 50;
        roundBuild = 1;
        defense = 10;
        spritePath = "Images/Buildings/Popravisko";
    }
}
