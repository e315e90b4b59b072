/*
 * Drives the map's city panel and turn flow. Each left click raycasts into the scene, and the hit
 * city's CityData fills the paper panel with its info, an attack form for cities the player
 * doesn't own, and build and train buttons wired back to that city. Each handler changes the city
 * and then calls PaperUI again with the same hit to rebuild the panel, while updateUi and
 * lastClickedCity let a later click that hits no city redraw the last one. nextRound lets the
 * opponent act on its cities, ends the round for each city through its owner, reports attacks or
 * the end of the game on the alert panel, and advances the round counter. Start must run first,
 * because it creates both characters, hides the panels and hands out the starting cities.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;


public class GameLogic : MonoBehaviour
{
    // public project variables
    public GameObject[] cities;
    /// <summary>
    /// Index 0 holds the Player and index 1 the Oponent. A city's owner number minus one indexes
    /// this array, so owner 1 is the player and owner 2 the opponent.
    /// </summary>
    public Character[] characters;
    public Image alertPaper;
    public Image paperMoreInfo;
    public AudioClip openPaper;
    public AudioClip woodHit;
    public AudioClip attackSound;

    // private project variables
    private Image paper;
    /// <summary>
    /// The city whose panel was opened last. closePaper unmarks it, and PaperUI falls back to it
    /// when updateUi is set and the click hit no CityData.
    /// </summary>
    private CityData lastClickedCity;
    /// <summary>
    /// Set by every panel action and by the attack dropdown. PaperUI clears it the one time it uses
    /// the lastClickedCity fallback.
    /// </summary>
    private bool updateUi;
    /// <summary>
    /// Index into ownedCities and into the attack dropdown's options, kept across redraws so the
    /// chosen source city stays selected.
    /// </summary>
    private int previousSelectionDropdownAttack;

    private bool rotatingButton = false;
    /// <summary>
    /// Remaining spin for the next-round button. At 3 degrees per frame, a full 360 takes 120
    /// frames.
    /// </summary>
    private int remainingRotateDegrees = 0;
    /// <summary>
    /// Starts at 1, is passed to the opponent's turn logic, and is incremented at the end of
    /// nextRound.
    /// </summary>
    public int round = 1;

    /// <summary>
    /// The player's cities in the same order as the attack dropdown options, so a dropdown index
    /// picks the matching city. It is rebuilt whenever the attack form is drawn.
    /// </summary>
    private List<CityData> ownedCities = new List<CityData>();

    void Start()
    {

        // Initialize the players
        Player player = new Player();
        Oponent oponent = new Oponent();
        // These assignments replace any characters array set in the Inspector.
        characters = new Character[2];
        characters[0] = player;
        characters[1] = oponent;

        // Get the Canvas component in the child components
        Canvas canvas = GetComponentInChildren<Canvas>();

        // Get the Image component in the child components of the Canvas
        paper = canvas.GetComponentInChildren<Image>();

        // Deactivate the Image GameObject
        paper.gameObject.SetActive(false);
        // The alert and detail panels are hidden as well, so the scene opens with no paper
        // showing.
        alertPaper.gameObject.SetActive(false);
        paperMoreInfo.gameObject.SetActive(false);

        // Get all GameObjects with the tag "CityBase"
        cities = GameObject.FindGameObjectsWithTag("CityBase");

        // Shuffle the array for random order
        for (int i = 0; i < cities.Length; i++)
        {
            // Random.Range with ints excludes the upper bound, so the swap partner comes from i up
            // to the last index, as in a Fisher-Yates shuffle.
            int randomIndex = UnityEngine.Random.Range(i, cities.Length);
            GameObject temp = cities[i];
            cities[i] = cities[randomIndex];
            cities[randomIndex] = temp;
        }

        // Get random cities for characters
        for (int i = 0; i < cities.Length; i++)
        {


            CityData cityData = cities[i].GetComponent<CityData>();

            // After the shuffle, cities 0 and 1 go to owner 1 and cities 2 and 3 to owner 2. With
            // fewer than four cities the opponent gets fewer, and any further cities keep whatever
            // owner they already had.
            if (i < 2)
            {
                cityData.changeOwner(1);
            }
            else if (i >= 2 && i < 4)
            {
                cityData.changeOwner(2);
            }

        }


    }

    /// <summary>
    /// Hides the city panel, unmarks the last clicked city and plays the paper sound. Update also
    /// calls it when Escape is pressed.
    /// </summary>
    public void closePaper()
    {
        paper.gameObject.SetActive(false);
        if (lastClickedCity != null)
        {
            lastClickedCity.setClicked(false);
        }
        AudioSource.PlayClipAtPoint(openPaper, Camera.main.transform.position);

    }

    /// <summary>
    /// Rebuilds the whole city panel for the hit city on every call. The handlers it attaches
    /// capture hit and call back into this method after changing the city, so each action redraws
    /// the panel with fresh costs and affordability.
    /// </summary>
    void PaperUI(RaycastHit hit)
    {
        // @param when we click on the city witouth any change to anythink we update previous window
        CityData hitCityData = hit.collider.GetComponent<CityData>();
        // A click on an object without CityData redraws lastClickedCity only once after an action
        // or dropdown change, because updateUi is cleared right here.
        if (lastClickedCity != null && hitCityData == null && updateUi)
        {
            updateUi = false;
            hitCityData = lastClickedCity;
        }

        // main part of this function
        if (hitCityData != null)
        {
            hitCityData.setClicked(true);
            paper.gameObject.SetActive(true);
            AudioSource.PlayClipAtPoint(openPaper, Camera.main.transform.position);
            lastClickedCity = hitCityData;

            // Get the text object named "Text" in the childs
            var texts = paper.GetComponentsInChildren<TextMeshProUGUI>();
            // The first text is the title and the second the info body. With fewer than two texts,
            // both stay as they were.
            if (texts.Length >= 2)
            {
                texts[0].text = hitCityData.cityName;
                texts[1].text = hitCityData.getInfoText();
            }

            // display all buildings
            var images = paper.GetComponentsInChildren<Image>(true);
            var buttons = paper.GetComponentsInChildren<Button>(true);
            // These are copies of the city's lists, and the handlers below index the copies, so
            // they keep the lists as they were at this redraw.
            List<Building> availableBuildings = new List<Building>(hitCityData.buildingsToBuild);
            List<Unit> availableUnits = new List<Unit>(hitCityData.unitsToBuild);

            // Tagged buttons are counted in hierarchy order, so the nth BuildingToBuild or
            // UnitToBuild button maps to the nth available entry.
            int buildingCounter = 0;
            int unitCounter = 0;
            // nastavy city info visible/None
            foreach (Image image in images)
            {
                if (image.CompareTag("CityInfo"))
                {
                    // City info is shown only for the player's own cities.
                    if (hitCityData.owner == 1) image.gameObject.SetActive(true);
                    else image.gameObject.SetActive(false);
                }
                else if (image.CompareTag("PaperAttackAction"))
                {
                    // The attack form appears on every city not owned by the player, including
                    // cities with no owner.
                    if (hitCityData.owner != 1)
                    {
                        image.gameObject.SetActive(true);
                        Button attackButton = image.GetComponentInChildren<Button>();
                        // A missing button returns from PaperUI entirely, so the build and unit
                        // buttons below are not refreshed on this call.
                        if (attackButton == null) return;

                        // Handlers are cleared before adding, so repeated redraws don't stack
                        // several attacks onto one click.
                        attackButton.onClick.RemoveAllListeners();

                        attackButton.onClick.AddListener(() =>
                        {

                            AudioSource.PlayClipAtPoint(attackSound, Camera.main.transform.position);

                            // With no owned city, the click only plays the sound.
                            if (ownedCities.Count > 0)
                            {
                                // The stored dropdown index picks the attacking city, and
                                // GetComponent fetches the CityData on that city's object.
                                CityData selectedCity = ownedCities[previousSelectionDropdownAttack].GetComponent<CityData>();
                                
                                // An attacking city with no trained units raises an alert instead,
                                // and neither city is changed.
                                if(selectedCity.unitsTrained.Count == 0)
                                {
                                    alertPaper.gameObject.SetActive(true);
                                    AudioSource.PlayClipAtPoint(openPaper, Camera.main.transform.position);

                                    var alertTexts = alertPaper.GetComponentsInChildren<TextMeshProUGUI>();
                                    if (alertTexts.Length >= 2)
                                    {
                                        alertTexts[0].text = "Nemozno utocit!";
                                        alertTexts[1].text = "Mesto " + selectedCity.cityName + " nema ziadne jednotky na utok!";
                                    }
                                    return;
                                }

                                // The clicked city is the target, and the dropdown choice is the
                                // attacker.
                                hitCityData.attackCityFrom(selectedCity);

                                updateUi = true;
                                // Redraw first, then hide: PaperUI reactivates the panel, so the
                                // hide has to come after it.
                                PaperUI(hit);

                                // hide full UI
                                paper.gameObject.SetActive(false);
                            }

                        });

                        //#####################################
                        //##### REFERENCE OF SELECTED CITY
                        //#####################################
                        TMP_Dropdown dropdown = image.GetComponentInChildren<TMP_Dropdown>();
                        if (dropdown != null)
                        {
                            // Options are rebuilt on every redraw, so ownership and unit counts
                            // match the current state.
                            dropdown.ClearOptions();

                            List<string> cityOptions = new List<string>();

                            // create the list of the cities
                            ownedCities.Clear();
                            foreach (var city in cities)
                            {
                                CityData foundCity = city.GetComponent<CityData>();
                                if (foundCity.owner == 1)
                                {
                                    ownedCities.Add(foundCity);
                                    // Each label carries the trained unit count, so a city named X
                                    // with 3 units appears as "X (3)".
                                    cityOptions.Add(foundCity.cityName + " (" + foundCity.unitsTrained.Count.ToString() + ")");
                                }
                            }

                            dropdown.AddOptions(cityOptions);
                            // Restores the previous choice, then reads back the value the dropdown
                            // accepted so the stored index matches the shown option.
                            dropdown.value = previousSelectionDropdownAttack;
                            previousSelectionDropdownAttack = dropdown.value;
                            dropdown.onValueChanged.RemoveAllListeners();

                            // Picking a source only records the index and sets updateUi. The panel
                            // itself is not rebuilt here.
                            dropdown.onValueChanged.AddListener(delegate (int index)
                            {
                                previousSelectionDropdownAttack = index;
                                dropdown.RefreshShownValue();
                                updateUi = true;
                            });
                        }
                    }
                    else
                    {
                        image.gameObject.SetActive(false);
                    }
                }
            }

            // to show what is affordable
            // when the player can affort the building (else disable the buildable interaction)

            foreach (Button button in buttons)
            {
                if (button.CompareTag("BuildingToBuild"))
                {
                    // With 3 available buildings and 5 such buttons, buttons 0 to 2 are filled and
                    // buttons 3 and 4 are hidden.
                    if (availableBuildings.Count > buildingCounter)  // do tohoto ifu sa dostanem, len ak je pocet budov na postavenie vacsi ako counter, ak nie, tak nastane else
                    {
                        // show
                        button.gameObject.SetActive(true);
                        // Add an EventTrigger component to the button
                        EventTrigger trigger = button.gameObject.GetComponent<EventTrigger>() ?? button.gameObject.AddComponent<EventTrigger>();

                        // The closures get a copy of the counter because buildingCounter keeps
                        // changing. Capturing it directly would leave every handler with its final
                        // value.
                        int currentIndex = buildingCounter;

                        // Create an entry for the PointerEnter event
                        EventTrigger.Entry pointerEnterEntry = new EventTrigger.Entry();
                        pointerEnterEntry.eventID = EventTriggerType.PointerEnter;
                        // Hovering shows the detail panel for this building, and leaving the
                        // button hides it again.
                        pointerEnterEntry.callback.AddListener((eventData) =>
                        {
                            Building availableBuilding = availableBuildings[currentIndex];
                            setMoreDetailInfo(availableBuilding);
                            paperMoreInfo.gameObject.SetActive(true);
                        });

                        // Create an entry for the PointerExit event
                        EventTrigger.Entry pointerExitEntry = new EventTrigger.Entry();
                        pointerExitEntry.eventID = EventTriggerType.PointerExit;
                        pointerExitEntry.callback.AddListener((eventData) =>
                        {
                            paperMoreInfo.gameObject.SetActive(false);
                        });

                        // Add the entries to the trigger
                        trigger.triggers.Clear();
                        // The triggers list is cleared before these adds, so each redraw doesn't
                        // add another pair of hover entries.
                        trigger.triggers.Add(pointerEnterEntry);
                        trigger.triggers.Add(pointerExitEntry);

                        button.onClick.RemoveAllListeners();

                        // Affordability is checked against the player's money in characters[0]. An
                        // unaffordable building leaves the button disabled with no click handler.
                        if (hitCityData.canBuild(availableBuildings[buildingCounter], characters[0].money))
                        {
                            button.interactable = true;
                            button.onClick.AddListener(() =>
                            {
                                // Builds by index into the city's list, then redraws so the
                                // buffer, costs and affordability update.
                                hitCityData.buildBuilding(currentIndex);
                                updateUi = true;
                                PaperUI(hit);
                            });
                        }
                        else
                        {
                            button.interactable = false;
                        }

                        // The icon is loaded from Resources by the building's spritePath.
                        button.image.sprite = Resources.Load<Sprite>(availableBuildings[buildingCounter].spritePath);
                    }
                    else
                    {
                        // hide
                        button.gameObject.SetActive(false);
                    }

                    // The counter advances for every BuildingToBuild button, whether it is shown
                    // or hidden.
                    buildingCounter++;

                } // nastavenie buffera
                else if (button.CompareTag("BuildingBuffer"))
                {
                    // Mirrors the building queued in the city. The button is hidden when nothing
                    // is queued; otherwise it shows the queued building's sprite and cancels it on
                    // click.
                    if (hitCityData.buildingBuffer == null) button.gameObject.SetActive(false);
                    else
                    {
                        button.gameObject.SetActive(true);

                        button.onClick.RemoveAllListeners();
                        button.onClick.AddListener(() =>
                        {
                            hitCityData.cancelBuilding();
                            updateUi = true;
                            PaperUI(hit);
                        });

                        button.image.sprite = Resources.Load<Sprite>(hitCityData.buildingBuffer.spritePath);
                    }
                }
                else if (button.CompareTag("UnitToBuild"))
                {
                    // With 2 trainable units and 4 such buttons, buttons 0 and 1 are filled and
                    // buttons 2 and 3 are hidden.
                    if (availableUnits.Count > unitCounter)  // do tohoto ifu sa dostanem, len ak je pocet jednotiek na postavenie vacsi ako counter, ak nie, tak nastane else
                    {
                        // show
                        button.gameObject.SetActive(true);

                        // Add an EventTrigger component to the button
                        EventTrigger trigger = button.gameObject.GetComponent<EventTrigger>() ?? button.gameObject.AddComponent<EventTrigger>();

                        // The same per-button copy as for buildings, so each handler trains the
                        // unit at its own index.
                        int currentIndex = unitCounter;

                        // Create an entry for the PointerEnter event
                        EventTrigger.Entry pointerEnterEntry = new EventTrigger.Entry();
                        pointerEnterEntry.eventID = EventTriggerType.PointerEnter;
                        pointerEnterEntry.callback.AddListener((eventData) =>
                        {
                            Unit availableUnit = availableUnits[currentIndex];
                            setMoreDetailInfo(availableUnit);
                            paperMoreInfo.gameObject.SetActive(true);
                        });

                        // Create an entry for the PointerExit event
                        EventTrigger.Entry pointerExitEntry = new EventTrigger.Entry();
                        pointerExitEntry.eventID = EventTriggerType.PointerExit;
                        pointerExitEntry.callback.AddListener((eventData) =>
                        {
                            paperMoreInfo.gameObject.SetActive(false);
                        });

                        // Add the entries to the trigger
                        trigger.triggers.Clear();
                        trigger.triggers.Add(pointerEnterEntry);
                        trigger.triggers.Add(pointerExitEntry);

                        button.onClick.RemoveAllListeners();

                        // Training is offered only when the city reports the unit affordable with
                        // the player's money.
                        if (hitCityData.canTrain(availableUnits[unitCounter], characters[0].money))
                        {
                            button.interactable = true;
                            button.onClick.AddListener(() =>
                            {
                                // Trains by index into the city's list, then redraws so the unit
                                // buffer and money-dependent buttons update.
                                hitCityData.buildUnit(currentIndex);
                                updateUi = true;
                                PaperUI(hit);
                            });
                        }
                        else
                        {
                            button.interactable = false;
                        }

                        button.image.sprite = Resources.Load<Sprite>(availableUnits[unitCounter].spritePath);
                    }
                    else
                    {
                        // hide
                        button.gameObject.SetActive(false);
                    }

                    // The counter advances for every UnitToBuild button, whether it is shown or
                    // hidden.
                    unitCounter++;

                } // nastavenie buffera
                else if (button.CompareTag("UnitBuffer"))
                {
                    // Mirrors the unit queued in the city: hidden when empty, otherwise it shows
                    // the unit and cancels it on click.
                    if (hitCityData.unitBuffer == null) button.gameObject.SetActive(false);
                    else
                    {
                        button.gameObject.SetActive(true);

                        button.onClick.RemoveAllListeners();
                        button.onClick.AddListener(() =>
                        {
                            hitCityData.cancelUnit();
                            updateUi = true;
                            PaperUI(hit);
                        });

                        button.image.sprite = Resources.Load<Sprite>(hitCityData.unitBuffer.spritePath);
                    }
                }
            }
        }
    }


    /// <summary>
    /// Fills the hover panel with the building's name, its description, and a stats line for
    /// required population, turns to build, defense, cost and income.
    /// </summary>
    void setMoreDetailInfo(Building building)
    {
        // Get the Text components in the child components
        var texts = paperMoreInfo.GetComponentsInChildren<TextMeshProUGUI>();
        if (texts.Length >= 3)
        {
            texts[0].text = building.buildingName;
            texts[1].text = building.buildingDescription;
            texts[2].text = "Potrebna pop: " + building.buildingPopulationRequired + "    Stavba [pocet tahov]: " + building.roundBuild + "\nObrana: " + building.defense + "    Cena: " + building.buildingCost + "    Prijem: " + building.buildingIncome;
        }

        // Get the Image components in the child components
        var images = paperMoreInfo.GetComponentsInChildren<Image>();
        // Index 0 is paperMoreInfo's own Image, because GetComponentsInChildren includes the
        // object itself, so the icon goes to the first child Image.
        if (images.Length >= 2)
        {
            images[1].sprite = Resources.Load<Sprite>(building.spritePath);
        }
    }
    
    /// <summary>
    /// For units, the stats go into the second text and the third is emptied. Build time is always
    /// shown as one turn, and upkeep is shown as negative income.
    /// </summary>
    void setMoreDetailInfo(Unit unit)
    {
        // Get the Text components in the child components
        var texts = paperMoreInfo.GetComponentsInChildren<TextMeshProUGUI>();
        if (texts.Length >= 3)
        {
            texts[0].text = unit.unitName;
            texts[2].text = "";
            texts[1].text = "Utok: " + unit.unitAttack + "    Stavba [pocet tahov]: 1\nObrana: " + unit.unitDefense + "    Cena: " + unit.unitCost + "    Prijem: -" + unit.unitUpkeep;
        }

        // Get the Image components in the child components
        var images = paperMoreInfo.GetComponentsInChildren<Image>();
        if (images.Length >= 2)
        {
            images[1].sprite = Resources.Load<Sprite>(unit.spritePath);
        }
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit hit;
            // Only objects with colliders can be hit, and a click that hits nothing leaves the
            // panel untouched.
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
            {
                // PaperUI runs twice for the same hit, and then the handlers of the button tagged
                // ResetButton are invoked.
                PaperUI(hit);
                PaperUI(hit);
                //#HACK nam to nejlepsie funguje iba takto, click index-1, az potom index
                
                GameObject.FindGameObjectWithTag("ResetButton").GetComponent<Button>().onClick.Invoke();
            }
        }
        else if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape is checked only on frames without a left click, because it is an else branch.
            closePaper();
        }

        // Rotates the tagged NextRound button 3 degrees clockwise per frame until the remaining
        // degrees reach zero. The button is looked up by tag on every such frame.
        if (rotatingButton)
        {
            if(remainingRotateDegrees > 0)
            {
                RectTransform rectTransform = GameObject.FindGameObjectWithTag("NextRound").GetComponent<Button>().transform as RectTransform;
                rectTransform.Rotate(0, 0, -3);
                remainingRotateDegrees -= 3;
            }
            else
            {
                rotatingButton = false;
            }
        }
    }

    /// <summary>
    /// The opponent acts on all its cities before any city's round ends, so its moves are resolved
    /// in the same round.
    /// </summary>
    public void nextRound() // next rounnd event
    {
        // Set the variables for rotating button
        rotatingButton = true;
        // Calling this again mid-spin restarts the count at 360 rather than adding to it.
        remainingRotateDegrees = 360  ;

        paper.gameObject.SetActive(false);
        paperMoreInfo.gameObject.SetActive(false);
        AudioSource.PlayClipAtPoint(woodHit, Camera.main.transform.position);

        // These casts rely on Start having put a Player at index 0 and an Oponent at index 1.
        Oponent characterPcom = (Oponent)characters[1];
        Player player = (Player)characters[0];
        
        foreach (GameObject cityPcom in cities)
        {
            CityData foundCityPcom = cityPcom.GetComponent<CityData>();
            if (foundCityPcom.owner == 2)
            {
                Debug.Log("City name: " + foundCityPcom.cityName);
                // Each opponent city takes its turn with the full city array and the current round
                // number.
                characterPcom.playRoundCity(foundCityPcom, cities, round);
            }
        }


        // shows the alert (only in the end of the round)
        foreach (GameObject city in cities)
        {
            CityData cd = city.GetComponent<CityData>();

            bool finishedRound = false;
            // The owner is captured before endRound, so comparing it with cd.owner afterwards
            // shows whether the city changed hands.
            int cityOwner = cd.owner;
            // Cities owned by 1 or 2 end the round through their owner's Character. Any other
            // owner value uses the city's own endRound.
            if (cd.owner == 1 || cd.owner == 2)
            {
                finishedRound = characters[cityOwner - 1].endRound(cd);
            }
            else
            {
                finishedRound = cd.endRound();
            }

            // finding out the end of the game if all units in this city are dead
            int playerCities = 0;
            int pcomCities = 0;
            foreach(GameObject ct in cities)
            {
                CityData currentCity = ct.GetComponent<CityData>();
                if (currentCity.owner == 1) playerCities++;
                else if (currentCity.owner == 2) pcomCities++;
            }

            // show ui (update)
            if (finishedRound)
            {
                // both sides still own cities
                if (playerCities > 0 && pcomCities > 0)
                {
                    // text alertPaper
                    var texts = alertPaper.GetComponentsInChildren<TextMeshProUGUI>();
                    if (texts.Length >= 2)
                    {
                        // Any owner other than 1 is worded as the computer.
                        string owner = cd.owner == 1 ? "tebou" : "pocitacom";
                        // A city whose owner is unchanged was defended; otherwise it was taken.
                        string outcome = cd.owner == cityOwner ? "mesto bolo uspesne obhajene!" : "mesto bolo dobyte!";
                        texts[0].text = "Mesto bolo pod utokom!";
                        texts[1].text = "Na mesto " + cd.cityName + " bolo utoceno. Boj prebehol a " + outcome + ". Teraz je mesto vlastnene " + owner + ".";
                    }

                    // activate alertPaper for UI
                    alertPaper.gameObject.SetActive(true);
                }
                else
                {
                    // end game

                    // text alertPaper
                    var texts = alertPaper.GetComponentsInChildren<TextMeshProUGUI>();
                    if (texts.Length >= 2)
                    {
                        // Any remaining player city means a win; none means a loss.
                        string winner = playerCities > 0 ? "Vyhral si!" : "Prehral si!";
                        texts[0].text = "Koniec hry!";
                        texts[1].text = "Bol to tazky boj, ktory sa zapise do dejin ale dolezite je ze " + winner;
                    }

                    // activate alertPaper for UI
                    alertPaper.gameObject.SetActive(true);

                    // The first Button under the alert gets a handler that loads the HomePage
                    // scene, so closing this alert leaves the game.
                    Button closeX = alertPaper.GetComponentInChildren<Button>();
                    if(closeX != null){

                        closeX.onClick.AddListener(() => 
                        {
                            SceneManager.LoadScene("HomePage");
                        });

                    }

                }

                // The paper sound plays for both the attack report and the game-over alert.
                AudioSource.PlayClipAtPoint(openPaper, Camera.main.transform.position);
            }
        }

        // Money is shown only after every city has ended its round, so it includes this round's
        // changes.
        GameObject.FindGameObjectWithTag("PlayerMoneyText").GetComponent<TextMeshProUGUI>().text = "Peniaze: " + player.money;

        // The counter advances last, so the opponent's turns above used the round number that just
        // finished.
        round++;
    }

    /// <summary>
    /// Plays the hit and paper sounds and hides the alert. The HomePage handler added at game over
    /// stays on the close button.
    /// </summary>
    public void hideAlertPaper()
    {

        AudioSource.PlayClipAtPoint(woodHit, Camera.main.transform.position);

        alertPaper.gameObject.SetActive(false);
        AudioSource.PlayClipAtPoint(openPaper, Camera.main.transform.position);
    }

}
