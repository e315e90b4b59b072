/*
 * Plays the example game end to end. Each test loads a scene with Load, drives it with the host's
 * text commands (click, hover, leave, select, key, wait) and reads the outcome back from scene
 * objects found by name or tag and from each city's data. Owner 1 is the player, 2 the opponent
 * and 0 neutral, as the material checks in the game start test show. Scene lookups go through the
 * static GameObject.Find, so test parallelization is turned off and each test has the scene to
 * itself.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test a job of the game, played through the example's scenes with the host's commands.</summary>
public class JobTests
{
    /// <summary>
    /// Shared with RuleTests. Registers the scenes, loads the named one and runs "wait 1" before
    /// any caller inspects it.
    /// </summary>
    internal static void Load(string scene)
    {
        Scenes.Register();
        Engine.Load(scene);
        Host.Run("wait 1");
    }

    /// <summary>
    /// Throws if no object has this name, so it is only used on objects the test expects to be
    /// shown.
    /// </summary>
    internal static string Text(string name) => GameObject.Find(name).GetComponent<TextMeshProUGUI>().text;

    /// <summary>
    /// Collects every city base and keeps those of one owner. With the five cities of a fresh
    /// GameScene, owners 1 and 2 give two cities each and owner 0 gives one.
    /// </summary>
    internal static CityData[] Cities(int owner) =>
        GameObject.FindGameObjectsWithTag("CityBase").Select(city => city.GetComponent<CityData>()).Where(city => city.owner == owner).ToArray();

    /// <summary>An opponent without money trains nothing and so never attacks in a short test.</summary>
    static void PoorOpponent() => GameObject.Find("GameLogic").GetComponent<GameLogic>().characters[1].money = 0;

    [Fact]
    public void HomePageHidesTheLoaderThenStartGameFillsItAndLoadsGameScene()
    {
        // On the home page only the start controls are present, so neither the loader nor the
        // how-to-play image can be found yet.
        Load("HomePage");
        Assert.Null(GameObject.Find("loader"));
        Assert.Null(GameObject.Find("howToPlayImage"));

        // Start hides its own button and shows the loader. After 4 waits the fill is partway,
        // between 0.1 and 0.9, and after 16 in total the game scene has been loaded.
        Host.Run("click start");
        Assert.Null(GameObject.Find("start"));
        Host.Run("wait 4");
        Assert.InRange(GameObject.Find("loader").GetComponent<Image>().fillAmount, 0.1f, 0.9f);
        Host.Run("wait 12");
        Assert.Equal("GameScene", Engine.scene);
    }

    [Fact]
    public void HowToPlayButtonShowsAndHidesTheImage()
    {
        Load("HomePage");
        Host.Run("click howToPlay");
        Assert.NotNull(GameObject.Find("howToPlayImage"));
        Host.Run("click howToPlay");
        Assert.Null(GameObject.Find("howToPlayImage"));
    }

    [Fact]
    public void GameStartGivesTwoCitiesToEachSideAndLeavesTheRestNeutral()
    {
        Load("GameScene");
        Assert.Null(GameObject.Find("paper"));
        // The material name is the visible mark of the owner: player cities use "player" and
        // opponent cities use "ai".
        Assert.All(Cities(1), city => Assert.Equal("player", city.GetComponent<Renderer>().material.name));
        Assert.All(Cities(2), city => Assert.Equal("ai", city.GetComponent<Renderer>().material.name));
        // Two cities each for the player and the opponent and one neutral, in owner order 1, 2, 0.
        Assert.Equal(new[] { 2, 2, 1 }, new[] { Cities(1).Length, Cities(2).Length, Cities(0).Length });
    }

    [Fact]
    public void CityPanelShowsBuildingsOnAnOwnCityAndTheAttackPartOnAnother()
    {
        Load("GameScene");
        CityData own = Cities(1)[0];
        Host.Run("click " + own.cityName);
        Assert.Equal(own.cityName, Text("cityName"));
        // The numbers are a fresh city's: 100 people, 80 satisfaction, 20 income a round, 2 %
        // growth and no units.
        Assert.Equal("Ludia: 100\nSpokojnost: 80\nPrijem: 20 / kolo\nPrirastok: 2 %\nObrana: 0 (Jednotky: 0)", Text("cityInfo"));
        Button hostinec = GameObject.Find("building1").GetComponent<Button>();
        Assert.True(hostinec.interactable);
        Assert.Equal("Hostinec", hostinec.image.sprite.name);
        // The first building can be queued in a fresh city, but the fourth cannot.
        Assert.False(GameObject.Find("building4").GetComponent<Button>().interactable);
        Assert.Equal("OzbrojenaPechota", GameObject.Find("unit").GetComponent<Image>().sprite.name);
        Assert.Null(GameObject.Find("attackPanel"));

        // A city the player does not own shows the attack part, whose "from" list has each own
        // city as its name plus its unit count in brackets. Both sides are sorted, so only the set
        // of entries is compared.
        Host.Run("click " + Cities(2)[0].cityName);
        Assert.Null(GameObject.Find("buildings"));
        Assert.Equal(Cities(1).Select(city => city.cityName + " (0)").OrderBy(name => name),
            GameObject.Find("from").GetComponent<TMP_Dropdown>().options.OrderBy(name => name));
    }

    [Fact]
    public void PointingAtAButtonShowsItsDetail()
    {
        Load("GameScene");
        Host.Run("click " + Cities(1)[0].cityName);
        // Hovering raises the button's pointer-enter detail, and leaving removes the whole detail
        // object.
        Host.Run("hover building1");
        Assert.Equal("Hostinec", Text("detailName"));
        Assert.StartsWith("Potrebna pop: 50", Text("detailFigures"));
        Assert.Equal("Hostinec", GameObject.Find("detailSprite").GetComponent<Image>().sprite.name);
        Host.Run("leave building1");
        Assert.Null(GameObject.Find("detail"));
    }

    [Fact]
    public void QueuedBuildingCanBeCancelledAndIsFinishedAfterItsRounds()
    {
        Load("GameScene");
        // The opponent must not attack, because these assertions count this city's money, income
        // and satisfaction exactly.
        PoorOpponent();
        CityData city = Cities(1)[0];
        Host.Run("click " + city.cityName);
        // Button numbers count from 1 over the city's building list, so building10 is the tenth
        // entry, which is Trhovisko here.
        Host.Run("click building10");
        Assert.Equal("Trhovisko", GameObject.Find("buildingQueue").GetComponent<Image>().sprite.name);
        // Cancelling empties the queue slot and puts the building back at the end of the list.
        // With twelve entries, that makes Trhovisko building12, which the next click queues again.
        Host.Run("click buildingQueue");
        Assert.Null(GameObject.Find("buildingQueue"));
        Assert.Equal("Trhovisko", city.buildingsToBuild.Last().buildingName);

        Host.Run("click building12");
        Host.Run("click nextRound");
        Assert.Empty(city.buildingsBuild);
        Host.Run("click nextRound");
        Assert.Equal("Trhovisko", Assert.Single(city.buildingsBuild).buildingName);
        // After two rounds the market has been built, raising the income from 20 to 45 and the
        // satisfaction from 80 to 82.
        Assert.Equal(45, city.totalIncome());
        Assert.Equal(82, city.satisfaction);
        Assert.Equal("Peniaze: 1080", Text("money"));
    }

    [Fact]
    public void TrainedUnitCanBeCancelledAndJoinsTheCityAtTheEndOfTheRound()
    {
        Load("GameScene");
        PoorOpponent();
        CityData city = Cities(1)[0];
        Host.Run("click " + city.cityName);
        Host.Run("click unit");
        Assert.NotNull(GameObject.Find("unitQueue"));
        // Cancelling empties unitBuffer and puts the unit back, so the city's list of trainable
        // units has one entry again.
        Host.Run("click unitQueue");
        Assert.Null(city.unitBuffer);
        Assert.Single(city.unitsToBuild);

        Host.Run("click unit");
        Host.Run("click nextRound");
        // The city panel is reopened so cityInfo is rebuilt with the unit that was trained at the
        // round's end.
        Host.Run("click " + city.cityName);
        Assert.EndsWith("(Jednotky: 1)", Text("cityInfo"));
    }

    [Fact]
    public void AttackNeedsUnitsThenSendsAnArmyThatCapturesTheCity()
    {
        Load("GameScene");
        PoorOpponent();
        CityData own = Cities(1)[0];
        CityData target = Cities(0)[0];
        Host.Run("click " + target.cityName);
        // Picks the second own city in the "from" list, then gives that city away. Reopening the
        // target rebuilds a one-entry list, so the earlier choice no longer exists, and the attack
        // fails because the remaining city has no units.
        Host.Run("select from 1");
        Cities(1).Single(city => city != own).changeOwner(0);
        Host.Run("click " + target.cityName);
        Host.Run("click attack");
        Assert.Equal("Nemozno utocit!", Text("alertTitle"));

        Host.Run("click " + own.cityName);
        Host.Run("click unit");
        Host.Run("click nextRound");
        Host.Run("click " + target.cityName);
        // Dropdown entries read "name (units)", so the own city's index is found by its name
        // prefix rather than assumed.
        Host.Run("select from " + GameObject.Find("from").GetComponent<TMP_Dropdown>().options.FindIndex(name => name.StartsWith(own.cityName)));
        Host.Run("click attack");
        Assert.NotNull(GameObject.Find("playerArmy(Clone)"));
        // Attacking moves every trained unit of the sending city into the army.
        Assert.Empty(own.unitsTrained);

        // The army needs a few rounds to arrive, so rounds are ended until the city changes hands,
        // up to three.
        for (int round = 0; round < 3 && target.owner != 1; round++) Host.Run("click nextRound");
        Assert.Equal(1, target.owner);
        Assert.Equal("Mesto bolo pod utokom!", Text("alertTitle"));
        Host.Run("wait 1");
        Assert.Null(GameObject.Find("playerArmy(Clone)"));
    }

    [Fact]
    public void NextRoundTurnsTheButtonLetsTheOpponentPlayAndEndsEveryCitysRound()
    {
        Load("GameScene");
        Host.Run("click nextRound");
        Host.Run("wait 1");
        Assert.True(GameObject.Find("nextRound").transform.eulerAngles.z < 0);
        // 1040 is a new player's 1000 plus 20 income from each of its two cities.
        Assert.Equal("Peniaze: 1040", Text("money"));
        // The opponent is not made poor here, so in the first round each of its cities trains a
        // unit and builds Hostinec.
        Assert.All(Cities(2), city => Assert.Single(city.unitsTrained));
        Assert.All(Cities(2), city => Assert.Equal("Hostinec", Assert.Single(city.buildingsBuild).buildingName));
        // 102 is 100 people grown by 2 %.
        Assert.All(Cities(1), city => Assert.Equal(102, city.population));
    }

    [Fact]
    public void GameEndsWhenOneSideHoldsNoCityAndItsAlertReturnsHome()
    {
        Load("GameScene");
        PoorOpponent();
        // Leaves the opponent a single city, so capturing that one city ends the game.
        Cities(2)[1].changeOwner(0);
        CityData own = Cities(1)[0];
        // One army is enough, because the target city has no units.
        own.unitsTrained.Add(new Army());
        Cities(2)[0].attackCityFrom(own);

        for (int round = 0; round < 3 && Cities(2).Length > 0; round++) Host.Run("click nextRound");
        Assert.Equal("Koniec hry!", Text("alertTitle"));
        Host.Run("click alertClose");
        Host.Run("wait 1");
        Assert.Equal("HomePage", Engine.scene);
    }

    [Fact]
    public void CityPanelClosesByItsButtonOrEscapeAndTheAlertHides()
    {
        Load("GameScene");
        string city = Cities(1)[0].cityName;
        Host.Run("click " + city);
        Host.Run("click close");
        Assert.Null(GameObject.Find("paper"));
        Host.Run("click " + city);
        Host.Run("key escape");
        Assert.Null(GameObject.Find("paper"));

        // A neutral city attacked without units raises the alert, which gives the alert close
        // button something to hide.
        Host.Run("click " + Cities(0)[0].cityName);
        Host.Run("click attack");
        Host.Run("click alertClose");
        Assert.Null(GameObject.Find("alert"));
    }

    [Fact]
    public void DropdownSampleShowsTheSelectionOrAnError()
    {
        Load("DropdownSample");
        Host.Run("click button");
        Assert.Equal("Error: Please make a selection", Text("text"));
        // The placeholder dropdown is set to 1 and the other to 2, so the text shows both choices
        // instead of the error for a missing selection.
        Host.Run("select placeholderDropdown 1");
        Host.Run("select dropdown 2");
        Host.Run("click button");
        Assert.Equal("Selected values:\n2 - 1", Text("text"));
    }
}
