/*
 * Advances one city by one round for its owning character. The round counter increases, the city's
 * income is added to money, population grows by the current growth percentage, and a buffered unit
 * joins the trained units. A buffered building is finished once its build round is reached.
 * Satisfaction then shifts the growth percentage, upkeep for every trained unit is subtracted, and
 * population bands may raise the city level. The unit options are reset, and the result of the
 * city's own endRound is returned.
 */
using System.Collections.Generic;

public abstract class Character
{
    public string characterName;
    public int money;

    public bool endRound(CityData cityData)
    {
        cityData.buildingRound++;
        money += cityData.totalIncome();

        // The cast truncates the growth: 200 people at 5 percent gives 200 + 10 = 210, but 10
        // people at 5 percent gives 10.5, which stays at 10.
        cityData.population = (int)(cityData.population + (cityData.population * cityData.populationIncomePercentage / 100));

        if(cityData.unitBuffer != null)
        {
            cityData.unitsTrained.Add(cityData.unitBuffer);
            cityData.unitBuffer = null;
        }

        if(cityData.buildingBuffer != null && cityData.buildingRound >= cityData.buildingBuffer.roundBuild)
        {
            // A finished building joins the list after the income was added, so it earns from the
            // next round on.
            cityData.buildingsBuild.Add(cityData.buildingBuffer);
            cityData.satisfaction += cityData.buildingBuffer.buildingHappiness;
            cityData.buildingBuffer = null;
        }

        // Satisfaction of exactly 90 falls into the 0.2 band, and exactly 45 falls into the 0.3
        // decrease.
        if(cityData.satisfaction > 90)
        {
            cityData.populationIncomePercentage += 0.5f;
        }
        else if(cityData.satisfaction > 60)
        {
            cityData.populationIncomePercentage += 0.2f;
        }
        else if(cityData.satisfaction > 45)
        {
            cityData.populationIncomePercentage += 0;
        }
        else
        {
            cityData.populationIncomePercentage -= 0.3f;
        }

        if(cityData.unitsTrained.Count > 0)
        {
            foreach(Unit unit in cityData.unitsTrained)
            {
                // A unit moved out of the buffer earlier in this call already pays upkeep this
                // round.
                money -= unit.unitUpkeep;
            }
        }

        // The bounds are strict, so a population of exactly 250, 400 or 600 matches no band. Each
        // branch needs the previous level, so at most one upgrade happens per call.
        if(cityData.population > 150 && cityData.population < 250 && cityData.cityLevel == 0)
        {
            cityData.upgradeCity();
        }
        else if (cityData.population > 250 && cityData.population < 400 && cityData.cityLevel == 1)
        {
            cityData.upgradeCity();
        }
        else if (cityData.population > 400 && cityData.population < 600 && cityData.cityLevel == 2)
        {
            cityData.upgradeCity();
        }
        else if (cityData.population > 600 && cityData.cityLevel == 3)
        {
            cityData.upgradeCity();
        }

        // Each round the unit options are replaced by a single new Army.
        cityData.unitsToBuild = new List<Unit> { new Army() };
        return cityData.endRound();
    }
}
