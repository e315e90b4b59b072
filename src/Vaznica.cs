/*
 * A Building whose constructor sets fixed values: cost 500, income 5, happiness -5, population
 * required 200, roundBuild 2, defense 15.
 */
using UnityEngine;

public class Vaznica : Building
{
    public Vaznica()
    {
        buildingName = "Vaznica";
        buildingDescription = "Zlodeji su za mrezami, ale ludia sa boja";
        buildingCost = 500;
        buildingIncome = 5;
        buildingHappiness = -5;
        buildingPopulationRequired = 200;
        roundBuild = 2;
        defense = 15;
        spritePath = "Images/Buildings/Vaznica";
    }
}
