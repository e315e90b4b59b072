/*
 * A Building whose constructor sets fixed values: cost 300, income 15, happiness 3, population
 * required 80, roundBuild 2, no defense.
 */
using UnityEngine;

public class FarmaZvierata : Building
{
    public FarmaZvierata()
    {
        buildingName = "Farma zvierat";
        buildingDescription = "Chov zvierat zivi mesto a trochu zarobi";
        buildingCost = 300;
        buildingIncome = 15;
        buildingHappiness = 3;
        buildingPopulationRequired = 80;
        roundBuild = 2;
        defense = 0;
        spritePath = "Images/Buildings/FarmaZvierata";
    }
}
