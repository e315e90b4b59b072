using UnityEngine;

/// <summary>
/// Plain data holder, not a component. Subclasses like Hostinec fill it.
/// </summary>
public class Building
{
    public string buildingName;
    public string buildingDescription;
    public int buildingCost;
    public int buildingIncome;
    public int buildingHappiness;
    public int buildingPopulationRequired;
    public int roundBuild;
    public int defense;

    public string spritePath;
}
