/*
 * A Building whose constructor sets fixed values: cost 200, income 10, happiness 5, population
 * required 50, roundBuild 1, no defense.
 */
using UnityEngine;

public class Hostinec : Building
{
    public Hostinec()
    {
        buildingName = "Hostinec";
        buildingDescription = "Ludia si tu oddychnu pri dzbane piva";
        buildingCost = 200;
        buildingIncome = 10;
        buildingHappiness = 5;
        buildingPopulationRequired = 50;
        roundBuild = 1;
        defense = 0;
        spritePath = "Images/Buildings/Hostinec";
    }
}
