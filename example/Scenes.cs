// Stand-in for the Unity editor's scenes (not the game's scenes): each builds in code the objects that
// the scene holds, with the inspector's values and the buttons' On Click wiring.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code: Register maps names to builder methods, and Engine.Load
/// runs one on an emptied root list. The builders add components through GameObject's type list,
/// fill public fields directly and private serialized ones through reflection, and wire button
/// listeners. Ui, Text and Button give every UI object a RectTransform and hang it under its
/// parent. Many objects get only a name and a tag, with no field holding them.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The names must match those passed to Engine.Load and scene loads; each load calls the
    /// builder again on an emptied root list.
    /// </summary>
    public static void Register()
    {
        Engine.Register("HomePage", HomePageScene);
        Engine.Register("GameScene", GameScene);
        Engine.Register("DropdownSample", DropdownSampleScene);
    }

    static void HomePageScene()
    {
        Camera();
        // The fields are set right after the component is made and before any frame, so its Start
        // already sees them.
        HomePage home = new GameObject("HomePage", typeof(HomePage)).GetComponent<HomePage>();
        home.bgMusic = new AudioClip { name = "bgMusic" };
        home.clickSound = new AudioClip { name = "clickSound" };
        GameObject canvas = Ui("Canvas", null, "Untagged", typeof(Canvas));
        // No field holds the loader; only its tag sets it apart.
        Ui("loader", canvas, "Loader", typeof(Image));
        home.howToPlayImage = Ui("howToPlayImage", canvas, "Untagged", typeof(Image)).GetComponent<Image>();
        Button("howToPlay", canvas, home.howToPlay);
        Button("start", canvas, home.startGame, "StartGame");
    }

    /// <summary>Five cities on a line, 800 to 2900 apart at most, so that an attack takes 1 to 3 rounds.</summary>
    static void GameScene()
    {
        Camera();
        // Prefab takes these out of the root list, so they are neither found nor updated until
        // Instantiate copies them; the names run level0 to level4.
        List<GameObject> levels = Enumerable.Range(0, 5).Select(level => Engine.Prefab("level" + level)).ToList();
        List<GameObject> armies = new List<GameObject> { Engine.Prefab("playerArmy", typeof(ArmyMovement)), Engine.Prefab("aiArmy", typeof(ArmyMovement)) };
        Material playerMaterial = new Material { name = "player" };
        Material aiMaterial = new Material { name = "ai" };
        string[] names = { "Nitra", "Trnava", "Zilina", "Kosice", "Presov" };
        // Neighbouring cities are 800, 800, 800 and 500 apart along x.
        int[] positions = { 0, 800, 1600, 2400, 2900 };
        for (int i = 0; i < names.Length; i++)
        {
            // The Collider lets click NAME hit the city, since the host passes it as the collider
            // under the mouse.
            GameObject city = new GameObject(names[i], typeof(Collider), typeof(Renderer), typeof(CityData)) { tag = "CityBase" };
            city.transform.position = new Vector3(positions[i], 0, 0);
            CityData cityData = city.GetComponent<CityData>();
            cityData.cityName = names[i];
            cityData.population = 100;
            cityData.populationIncomePercentage = 2;
            cityData.playerMaterial = playerMaterial;
            cityData.aiMaterial = aiMaterial;
            // Every city gets the same two lists and materials, not copies.
            cityData.cityPrefabs = levels;
            cityData.armyPrefabs = armies;
        }

        GameLogic logic = new GameObject("GameLogic", typeof(GameLogic)).GetComponent<GameLogic>();
        logic.openPaper = new AudioClip { name = "openPaper" };
        logic.woodHit = new AudioClip { name = "woodHit" };
        logic.attackSound = new AudioClip { name = "attackSound" };
        // The canvas hangs under the GameLogic object, so its UI is found only while that object
        // is active.
        GameObject canvas = Ui("Canvas", logic.gameObject, "Untagged", typeof(Canvas));
        GameObject paper = Ui("paper", canvas, "Untagged", typeof(Image));
        Text("cityName", paper);
        Text("cityInfo", paper);
        Button("close", paper, logic.closePaper);
        GameObject buildings = Ui("buildings", paper, "CityInfo", typeof(Image));
        // Twelve buttons named building1 to building12 get no listener; their tag is all that ties
        // them together.
        for (int i = 1; i <= 12; i++) Button("building" + i, buildings, null, "BuildingToBuild");
        Button("buildingQueue", buildings, null, "BuildingBuffer");
        Button("unit", buildings, null, "UnitToBuild");
        Button("unitQueue", buildings, null, "UnitBuffer");
        GameObject attack = Ui("attackPanel", paper, "PaperAttackAction", typeof(Image));
        Button("attack", attack, null);
        Ui("from", attack, "Untagged", typeof(TMP_Dropdown));

        GameObject alert = Ui("alert", canvas, "Untagged", typeof(Image));
        logic.alertPaper = alert.GetComponent<Image>();
        Text("alertTitle", alert);
        Text("alertText", alert);
        Button("alertClose", alert, logic.hideAlertPaper);
        GameObject detail = Ui("detail", canvas, "Untagged", typeof(Image));
        logic.paperMoreInfo = detail.GetComponent<Image>();
        Ui("detailSprite", detail, "Untagged", typeof(Image));
        Text("detailName", detail);
        Text("detailText", detail);
        Text("detailFigures", detail);
        Button("nextRound", canvas, logic.nextRound, "NextRound");
        Text("money", canvas, "PlayerMoneyText").text = "Peniaze: 1000";
        Button("reset", canvas, null, "ResetButton");
    }

    static void DropdownSampleScene()
    {
        GameObject canvas = Ui("Canvas", null, "Untagged", typeof(Canvas));
        DropdownSample sample = canvas.AddComponent<DropdownSample>();
        List<string> options = new List<string> { "Option A", "Option B", "Option C" };
        TMP_Dropdown plain = Ui("dropdown", canvas, "Untagged", typeof(TMP_Dropdown)).GetComponent<TMP_Dropdown>();
        TMP_Dropdown withPlaceholder = Ui("placeholderDropdown", canvas, "Untagged", typeof(TMP_Dropdown)).GetComponent<TMP_Dropdown>();
        plain.AddOptions(options);
        withPlaceholder.AddOptions(options);
        // Only the placeholder dropdown is set to -1, so the two start from different values.
        withPlaceholder.value = -1;
        // The field names must match DropdownSample's private fields exactly; a wrong name makes
        // GetField return null and the call throw.
        Serialized(sample, "text", Text("text", canvas));
        Serialized(sample, "dropdownWithoutPlaceholder", plain);
        Serialized(sample, "dropdownWithPlaceholder", withPlaceholder);
        Button("button", canvas, sample.OnButtonClick);
    }

    static void Camera() => new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" };

    /// <summary>
    /// RectTransform is always appended, so every object made here is a UI object and Show prints
    /// no position for it; SetParent keeps its world position.
    /// </summary>
    static GameObject Ui(string name, GameObject parent, string tag, params Type[] components)
    {
        GameObject ui = new GameObject(name, components.Append(typeof(RectTransform)).ToArray()) { tag = tag };
        if (parent != null) ui.transform.SetParent(parent.transform);
        return ui;
    }

    static TextMeshProUGUI Text(string name, GameObject parent, string tag = "Untagged") =>
        Ui(name, parent, tag, typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>();

    static void Button(string name, GameObject parent, UnityAction onClick, string tag = "Untagged")
    {
        Button button = Ui(name, parent, tag, typeof(Image), typeof(Button)).GetComponent<Button>();
        // A null onClick leaves the button with no listener, as for the city-panel buttons.
        if (onClick != null) button.onClick.AddListener(onClick);
    }

    /// <summary>Sets a private [SerializeField] field as the inspector does.</summary>
    static void Serialized(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
}
