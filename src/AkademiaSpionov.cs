/*
 * A Building whose constructor sets fixed values: cost 900, population required 300, roundBuild 4,
 * defense 15, no income or happiness.
 */
using UnityEngine;

public class AkademiaSpionov : Building
{
    public AkademiaSpionov()
    {
        buildingName = "Akademia spionov";
        buildingDescription = "Spioni vcas odhalia blizace sa vojsko";
        buildingCost = 900;
        buildingIncome = 0;
        buildingHappiness = 0;
        buildingPopulationRequired = 300;
        roundBuild = 4;
        defense = 15;
        spritePath = "Images/Buildings/AkademiaSpionov";
    }
}
