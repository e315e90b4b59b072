/*
 * A Building whose constructor sets fixed values: cost 450, income 25, happiness 2, population
 * required 100, roundBuild 2, no defense.
 */
using UnityEngine;

public class Trhovisko : Building
{
    public Trhovisko()
    {
        buildingName = "Trhovisko";
        buildingDescription = "Kupci z okolia tu predavaju svoj tovar";
        buildingCost = 450;
        buildingIncome = 25;
        buildingHappiness = 2;
        buildingPopulationRequired = 100;
        roundBuild = 2;
        defense = 0;
        spritePath = "Images/Buildings/Trhovisko";
    }
}
