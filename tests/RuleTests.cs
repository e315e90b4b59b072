/*
 * Checks the game rules beneath the UI by calling city, player and opponent methods directly on
 * cities of a freshly loaded GameScene, using Load and Cities from JobTests. The expected numbers
 * follow from a starting city of 100 people, 80 satisfaction and 2 % growth, and from a new
 * Player's 1000 money, which the 1020 after one round of 20 income shows.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on: a round's end, the city's queue and fights, the opponent's choices.</summary>
public class RuleTests
{
    /// <summary>A city of the loaded GameScene, started, with 100 people, 80 satisfaction and 2 % growth.</summary>
    static CityData City(int owner = 1)
    {
        JobTests.Load("GameScene");
        return JobTests.Cities(owner)[0];
    }

    [Fact]
    public void EndRoundAddsIncomeAndGrowsByLastRoundsTruncatedPercentage()
    {
        // Growth uses the percentage held before this round's change: 200 × 5 % = 10 gives 210,
        // and only after that does satisfaction 95 raise the percentage to 5.5.
        CityData city = City();
        Player player = new Player();
        city.population = 200;
        city.populationIncomePercentage = 5;
        city.satisfaction = 95;
        player.endRound(city);
        Assert.Equal(1020, player.money);
        Assert.Equal(210, city.population);
        Assert.Equal(5.5f, city.populationIncomePercentage);

        // 20 × 2 % = 0.4, which is truncated to 0, so the population stays at 20.
        city.population = 20;
        city.populationIncomePercentage = 2;
        player.endRound(city);
        Assert.Equal(20, city.population);
    }

    [Theory]
    [InlineData(95, 0.5f)]
    [InlineData(90, 0.2f)]
    [InlineData(60, 0f)]
    [InlineData(45, -0.3f)]
    public void EndRoundChangesGrowthBySatisfaction(float satisfaction, float change)
    {
        CityData city = City();
        city.satisfaction = satisfaction;
        new Player().endRound(city);
        // The comparison uses 3 decimal places, because float sums such as 2 + 0.2 are not exact.
        Assert.Equal(2 + change, city.populationIncomePercentage, 3);
    }

    [Fact]
    public void EndRoundChargesUpkeepForTheNewUnitAndFinishesABuildingAfterItsRounds()
    {
        CityData city = City();
        Player player = new Player();
        // Queues unit 0 and building 1, which is Kasarne, because building 0 is Hostinec.
        city.buildUnit(0);
        city.buildBuilding(1);
        player.endRound(city);
        Assert.Single(city.unitsTrained);
        // 10 below the 1020 that one round of income gives, which is the charge for the unit
        // trained that round.
        Assert.Equal(1010, player.money);
        Assert.Empty(city.buildingsBuild);
        player.endRound(city);
        Assert.Equal("Kasarne", Assert.Single(city.buildingsBuild).buildingName);
        // One trained unit together with the finished barracks gives 30 defence.
        Assert.Equal(30, city.totalDefense());
    }

    [Fact]
    public void CityLevelRisesOnlyInsideItsPopulationBoundsAndStopsAtFour()
    {
        CityData city = City();
        city.populationIncomePercentage = 0;
        city.satisfaction = 50;
        city.population = 200;
        // Growth 0 keeps the population at 200, which reaches level 1 and adds a single level1
        // child to the city.
        new Player().endRound(city);
        Assert.Equal(1, city.cityLevel);
        Assert.Equal("level1(Clone)", city.transform.GetChild(0).gameObject.name);
        Assert.Equal(1, city.transform.childCount);

        // 250 lies outside the next level's population bounds, so the level does not rise.
        city.population = 250;
        new Player().endRound(city);
        Assert.Equal(1, city.cityLevel);

        city.cityLevel = 4;
        city.upgradeCity();
        Assert.Equal(4, city.cityLevel);
    }

    [Fact]
    public void QueueHoldsOneBuildingAndOneUnitAndPutsTheReplacedOneBack()
    {
        CityData city = City();
        // The first pick takes Hostinec into the buffer. The second pick takes the new entry 0,
        // Kasarne, and puts Hostinec back at the end, so the list goes from 12 to 11 entries to 11
        // again.
        city.buildBuilding(0);
        city.buildBuilding(0);
        Assert.Equal("Kasarne", city.buildingBuffer.buildingName);
        Assert.Equal("Hostinec", city.buildingsToBuild[^1].buildingName);
        Assert.Equal(11, city.buildingsToBuild.Count);

        // Unlike buildings, units keep their place in the list, and after two picks the buffer
        // holds a different object than the first listed unit.
        Unit first = city.unitsToBuild[0];
        city.unitsToBuild.Add(new Army());
        city.buildUnit(0);
        city.buildUnit(0);
        Assert.Same(first, city.unitsToBuild[0]);
        Assert.NotSame(first, city.unitBuffer);
    }

    [Fact]
    public void CanBuildNeedsMoneyAndPeopleAndCanTrainNeedsMoney()
    {
        CityData city = City();
        Building banka = new Banka();
        // Banka costs 800 and needs more than 100 people, so 1000 money fails at 100 people and
        // passes at 200.
        Assert.False(city.canBuild(banka, 1000));
        city.population = 200;
        Assert.True(city.canBuild(banka, 800));
        Assert.False(city.canBuild(banka, 799));
        Assert.True(city.canTrain(new Army(), 300));
        Assert.False(city.canTrain(new Army(), 299));
    }

    [Fact]
    public void AttackTakesARoundForEachStartedThousandOfDistance()
    {
        CityData target = City(0);
        CityData attacker = JobTests.Cities(1)[0];
        target.transform.position = Vector3.zero;
        attacker.transform.position = new Vector3(2500, 0, 0);
        // The distance of 2500 takes 3 rounds and 1000 takes 1, so each started thousand adds a
        // round. Attacks are listed in the order they were sent.
        target.attackCityFrom(attacker);
        attacker.transform.position = new Vector3(1000, 0, 0);
        target.attackCityFrom(attacker);
        Assert.Equal(new[] { 3, 1 }, target.incomingAttack.ConvertAll(attack => attack.incomingAttackRound));
        Assert.Equal(1, target.incomingAttack[0].attackerID);
    }

    [Fact]
    public void AttackIsDefendedByMoreDefenceElseCapturesTheCityAndPopulationStopsAtZero()
    {
        CityData target = City(0);
        CityData attacker = JobTests.Cities(2)[0];
        target.unitsTrained.AddRange(new[] { new Army(), new Army() });
        attacker.unitsTrained.Add(new Army());
        target.attackCityFrom(attacker);
        // Repeats the city's round end until it returns true, which the assertions that follow
        // treat as the attack being resolved.
        while (!target.endRound()) { }
        Assert.Equal(0, target.owner);
        // Two defending armies beat one, but the city still loses 15 people and 0.2 % growth.
        Assert.Equal(85, target.population);
        Assert.Equal(1.8f, target.populationIncomePercentage, 3);

        target.unitsTrained.Clear();
        target.population = 10;
        // The first attack moved the attacker's units out, so this army attacks alone against a
        // city with no units.
        attacker.unitsTrained.Add(new Army());
        target.attackCityFrom(attacker);
        while (!target.endRound()) { }
        Assert.Equal(2, target.owner);
        Assert.Equal("ai", target.GetComponent<Renderer>().material.name);
        // Losing 15 from 10 people stops at 0, and the capture lowers satisfaction from 80 to 65.
        Assert.Equal(0, target.population);
        Assert.Equal(65, target.satisfaction);
    }

    [Fact]
    public void OpponentTrainsOnlyWhenItCanPayAndBuildsTheFirstAffordableBuildingByItsFullListIndex()
    {
        CityData city = City(2);
        // 450 pays for a unit (300) and for Popravisko (150), leaving 0.
        Oponent oponent = new Oponent { money = 450 };
        oponent.playRoundCity(city, GameObject.FindGameObjectsWithTag("CityBase"), 1);
        Assert.NotNull(city.unitBuffer);
        Assert.Equal("Popravisko", city.buildingBuffer.buildingName);
        Assert.Equal(0, oponent.money);

        city = JobTests.Cities(2)[1];
        oponent.money = 250;
        oponent.playRoundCity(city, GameObject.FindGameObjectsWithTag("CityBase"), 1);
        // 250 is less than a unit's 300, so only Hostinec is built.
        Assert.Null(city.unitBuffer);
        Assert.Equal("Hostinec", city.buildingBuffer.buildingName);
    }
}
