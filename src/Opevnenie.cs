/*
 * A Building whose constructor sets fixed values: cost 600, happiness 2, population required 150,
 * roundBuild 3, defense 40, no income.
 */
using UnityEngine;

public class Opevnenie : Building
{
    public Opevnenie()
    {
        buildingName = "Opevnenie";
        buildingDescription = "Hradby a veze chrania mesto pred utokom";
        buildingCost = 600;
        buildingIncome = 0;
        buildingHappiness = 2;
        buildingPopulationRequired = 150;
        roundBuild = 3;
        defense = 40;
        spritePath = "Images/Buildings/Opevnenie";
    }
}
