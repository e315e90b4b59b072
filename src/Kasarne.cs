/*
 * A Building whose constructor sets fixed values: cost 400, population required 100, roundBuild 2,
 * defense 20, no income or happiness.
 */
using UnityEngine;

public class Kasarne : Building
{
    public Kasarne()
    {
        buildingName = "Kasarne";
        buildingDescription = "Vojaci v meste posilnia jeho obranu";
        buildingCost = 400;
        buildingIncome = 0;
        buildingHappiness = 0;
        buildingPopulationRequired = 100;
        roundBuild = 2;
        defense = 20;
        spritePath = "Images/Buildings/Kasarne";
    }
}
