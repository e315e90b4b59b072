/*
 * A Building whose constructor sets fixed values: cost 800, income 40, population required 200,
 * roundBuild 3, no happiness or defense.
 */
using UnityEngine;

public class Banka : Building
{
    public Banka()
    {
        buildingName = "Banka";
        buildingDescription = "Obchodnici a urok prinasaju mestu peniaze";
        buildingCost = 800;
        buildingIncome = 40;
        buildingHappiness = 0;
        buildingPopulationRequired = 200;
        roundBuild = 3;
        defense = 0;
        spritePath = "Images/Buildings/Banka";
    }
}
