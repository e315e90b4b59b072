/*
 * A Building whose constructor sets fixed values: cost 500, happiness 10, population required 100,
 * roundBuild 3, no income or defense.
 */
using UnityEngine;

public class Kostol : Building
{
    public Kostol()
    {
        buildingName = "Kostol";
        buildingDescription = "Miesto modlitby, ktore ludi upokoji";
        buildingCost = 500;
        buildingIncome = 0;
        buildingHappiness = 10;
        buildingPopulationRequired = 100;
        roundBuild = 3;
        defense = 0;
        spritePath = "Images/Buildings/Kostol";
    }
}
