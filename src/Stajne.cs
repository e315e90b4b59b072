/*
 * A Building whose constructor sets fixed values: cost 350, income 5, population required 120,
 * roundBuild 2, defense 10, no happiness.
 */
using UnityEngine;

public class Stajne : Building
{
    public Stajne()
    {
        buildingName = "Stajne";
        buildingDescription = "Kone pre jazdu a obchod";
        buildingCost = 350;
        buildingIncome = 5;
        buildingHappiness = 0;
        buildingPopulationRequired = 120;
        roundBuild = 2;
        defense = 10;
        spritePath = "Images/Buildings/Stajne";
    }
}
