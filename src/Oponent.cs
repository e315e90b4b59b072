/*
 * Plays one city's turn for the computer opponent. If the city has positive income, it trains the
 * first unit option when canTrain allows it. When no building is in progress, it starts the first
 * building it can afford whose population requirement is met, and pays for it first. If the city
 * is not under attack and has trained units, it collects CityData from the given game objects.
 * With a one-in-four chance, it then attacks a random city that has a different owner.
 */
using System.Collections.Generic;
using UnityEngine;

public class Oponent : Character
{
    public float difficulty;

    public Oponent()
    {
        characterName = "Protihráč";
        money = 1000;
    }

    public void playRoundCity(CityData cityData, GameObject[] allCitiesGameObjects, int round)
    {
        if (cityData.totalIncome() > 0)
        {
            List<Unit> cityUnitsToBuild = cityData.unitsToBuild;
            if (cityUnitsToBuild.Count > 0)
            {
                if (cityData.canTrain(cityUnitsToBuild[0], money))
                {
                    // The cost is taken from this character's money before buildUnit(0) is called.
                    money -= cityUnitsToBuild[0].unitCost;
                    Debug.Log("Training " + cityUnitsToBuild[0].unitName);
                    cityData.buildUnit(0);
                }
            }

            if (cityData.buildingBuffer == null)
            {
                List<Building> cityBuildingsToBuild = cityData.buildingsToBuild;
                // A building qualifies when its cost is at most the current money and its required
                // population is at most the city's population.
                List<Building> buildingsToBuild = cityBuildingsToBuild.FindAll(building => building.buildingCost <= money && !(building.buildingPopulationRequired > cityData.population));
                if (buildingsToBuild.Count > 0)
                {
                    // The match is mapped back to its position in the full list, which is the
                    // index that buildBuilding expects.
                    int buildingsToBuildIndex = cityBuildingsToBuild.IndexOf(buildingsToBuild[0]);
                    money -= buildingsToBuild[0].buildingCost;
                    Debug.Log("Building " + buildingsToBuild[0].buildingName);
                    cityData.buildBuilding(buildingsToBuildIndex);
                }
            }
        }

        if (cityData.incomingAttack.Count == 0 && cityData.unitsTrained.Count > 0)
        {
            // Get all cities data
            List<CityData> allCitiesData = new List<CityData>();
            foreach (GameObject cityGameObject in allCitiesGameObjects)
            {
                CityData currentCityData = cityGameObject.GetComponent<CityData>();
                if (currentCityData != null)
                {
                    allCitiesData.Add(currentCityData);
                }
            }

            // Find enemy cities
            List<CityData> enemyCities = allCitiesData.FindAll(city => !(city.owner == cityData.owner));

            // Launch attack if there is an enemy city
            if (enemyCities.Count > 0)
            {
                // The integer overload of Random.Range excludes its upper bound, so it yields 0 to
                // 3 and gives a 25 percent attack chance.
                int randomAttackChance = Random.Range(0, 4);
                if (randomAttackChance == 0)
                {
                    // The range 0 to Count covers every enemy index.
                    int randomEnemyCityIndex = Random.Range(0, enemyCities.Count);
                    enemyCities[randomEnemyCityIndex].attackCityFrom(cityData);
                }
            }
        }
    }
}
