/*
 * Represents one city on the map: its population, satisfaction, ownership, the 3D model that
 * changes with its level, and the single building and single unit it is currently producing. Other
 * code drives it through the public methods, such as queueing or cancelling work, levelling up,
 * changing owner and launching attacks. Attacks are stored on the target city and advanced by
 * endRound, which moves the army model each round and settles the fight once its travel rounds
 * have passed. Income, defence and the info text are all recomputed from the constructed buildings
 * and trained units.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using System.Linq;
public class CityData : MonoBehaviour
{
    public string cityName;
    public int population;
    public float satisfaction;
    public float populationIncomePercentage;
    /// <summary>
    /// Buildings already constructed; their income and defence feed totalIncome and totalDefense.
    /// </summary>
    public List<Building> buildingsBuild;
    /// <summary>
    /// Buildings still available; the one being built moves out of this list into buildingBuffer
    /// and back again when replaced or cancelled.
    /// </summary>
    public List<Building> buildingsToBuild;
    /// <summary>
    /// 1 is the player and 2 the AI (see changeOwner); attackCityFrom also uses owner minus one to
    /// index armyPrefabs.
    /// </summary>
    public int owner;

    public Material playerMaterial;
    public Material aiMaterial;
    public List<GameObject> cityPrefabs;
    public int cityLevel;
    public Unit[] units;
    public List<GameObject> cityWallPrebas;
    public Building buildingBuffer;
    public List<Unit> unitsTrained;
    public List<Unit> unitsToBuild;
    public Unit unitBuffer;
    public int buildingRound; 
    public List<GameObject> armyPrefabs;

    /// <summary>
    /// Attacks heading for this city, advanced one round at a time by endRound.
    /// </summary>
    public List<Attack> incomingAttack = new List<Attack>();
    bool isClicked;
    // Start is called before the first frame update
    void Start()
    {
        // Every list is recreated here, so list contents set in the Inspector are replaced at
        // startup.
        unitsTrained = new List<Unit>();
        buildingsBuild = new List<Building>();
        unitsToBuild = new List<Unit>()
        {
            new Army()
        };
        buildingsToBuild = new List<Building>()
        {
             new Hostinec(),
             new Kasarne(),
             new Kostol(),
             new AkademiaSpionov(),
             new Banka(),
             new FarmaZvierata(),
             new Opevnenie(),
             new Popravisko(),
             new Stajne(),
             new Trhovisko(),
             new Vaznica(),
             new ZdravotneStredisko()
        };  
        satisfaction = 80f;

        if( cityPrefabs.Count > 0)
        {
            // The first prefab is the level 0 model; it becomes child 0, which upgradeCity later
            // destroys and replaces.
            GameObject createCity = Instantiate(cityPrefabs[0], this.transform.position, Quaternion.identity);
            createCity.transform.localScale = new Vector3(70f, 70f, 70f);
            //parent
            createCity.transform.SetParent(this.transform);
            createCity.transform.localPosition = Vector3.zero;
            createCity.transform.localPosition += new Vector3(-0.07f, 100f, 0.163f);
        }
    }

    public void upgradeCity()
    {
        if (cityPrefabs.Count > 0)
        {
            // Levels stop at 4, so cityPrefabs needs at least five entries before the fifth
            // upgrade can index it.
            if (cityLevel >= 4)
                return;
            cityLevel++;
            // Destroy is deferred until the end of the frame, so the old model is still present
            // while the new one is parented.
            Destroy(this.transform.GetChild(0).gameObject);

            GameObject createCity = Instantiate(cityPrefabs[cityLevel], this.transform.position, Quaternion.identity);
            createCity.transform.localScale = new Vector3(70f, 70f, 70f);
            // Set parent
            createCity.transform.SetParent(this.transform);
            print("City prefab upgraded");

            createCity.transform.localPosition = Vector3.zero;
            // Each level's model gets its own hand-tuned offset from the city's origin.
            if (cityLevel == 1)
            {
                createCity.transform.localPosition += new Vector3(-0.544f, -120.3f, 0.882f);
            }
            else if (cityLevel == 2)
            {
                
                createCity.transform.localPosition += new Vector3(-0.544f, -82.9f, 1f);
            }
            else if (cityLevel == 3)
            {
                createCity.transform.localPosition += new Vector3(-0.674f, -82.9f, 0.765f);
            }
            else if (cityLevel == 4)
            {
                createCity.transform.localPosition += new Vector3(-1.275f, -74.3f, 1.13f);
            }


        }
    }
    public void changeOwner(int newOwner)
    {
        owner = newOwner;
        if (owner == 1)
        {
            GetComponent<Renderer>().material = playerMaterial;
        }
        else if (owner == 2)
        {
           GetComponent<Renderer>().material = aiMaterial;
        }
        else
        {
            // Any owner other than 1 or 2 clears the material.
            GetComponent<Renderer>().material = null;
        }
    }

    public void attackCityFrom(CityData attackerCity)
    {
        // spawn army prefab from attacking city to attacked city

        // create attack object
        Attack attack = new Attack();
        attack.attackerID = attackerCity.owner;
        attack.incomingAttackRound = calculateAttackRound(attackerCity);
        attack.incomingAttackRoundActual = 0;

        // The army model starts at the attacker's position; owner 1 uses armyPrefabs[0] and owner
        // 2 uses armyPrefabs[1].
        GameObject createArmy = Instantiate(armyPrefabs[attackerCity.owner - 1], attackerCity.transform.position, Quaternion.identity);
        // look at attacked city
        createArmy.transform.LookAt(this.transform.position);

        attack.prefab = createArmy;
        // The attacker's trained-unit list itself is handed to the attack and replaced with an
        // empty one, so those units no longer count toward the attacker's defence.
        attack.attackingUnits = attackerCity.unitsTrained;
        attackerCity.unitsTrained = new List<Unit>();
        incomingAttack.Add(attack);
    }

    int calculateAttackRound(CityData attackerCity)
    {
        int attackRound;
        float distance = Vector3.Distance(attackerCity.transform.position, this.transform.position);
        // The distance is truncated to an integer, then rounded up per 1000 units; for example
        // 2500.7 becomes 2500, then 2.5, so the attack takes 3 rounds, and any distance from 1 to
        // 1000 takes 1.
        attackRound = Mathf.CeilToInt((int)distance / 1000f);
        return attackRound;
    }

    public void buildBuilding(int buildingIndex)
    {
        // Starting or switching a building resets the round counter.
        buildingRound = 0;
        if (buildingBuffer != null)
        {
            // A building already in progress goes back to the end of the list before the new index
            // is read, so the indices of the other entries do not shift.
            buildingsToBuild.Add(buildingBuffer);
            buildingBuffer = null;
        }
        buildingBuffer = buildingsToBuild[buildingIndex];
        buildingsToBuild.RemoveAt(buildingIndex);
    }
    public void cancelUnit()
    {
        if (unitBuffer != null)
        {
            unitsToBuild.Add(unitBuffer);
            unitBuffer = null;
        }
    }

    /// <summary>
    /// Works like buildBuilding but for units, and it does not touch buildingRound.
    /// </summary>
    public void buildUnit(int unitIndex)
    {
        if (unitBuffer != null)
        {
            unitsToBuild.Add(unitBuffer);
            unitBuffer = null;
        }
        unitBuffer = unitsToBuild[unitIndex];
        unitsToBuild.RemoveAt(unitIndex);
    }
    public void cancelBuilding()
    {
        if (buildingBuffer != null)
        {
            buildingsToBuild.Add(buildingBuffer);
            buildingBuffer = null;
        }
    }

    public bool endRound()
    {
        // Attack
        if (incomingAttack.Count > 0)
        {
            // Only the first attack that arrives in a round is resolved; the method then returns.
            foreach (Attack a in incomingAttack)
            {
                a.incomingAttackRoundActual += 1;
                if (a.prefab != null)
                {
                    // The army moves from its current position toward the city by the fraction of
                    // the trip completed; with 3 rounds, round 1 moves it a third of the way.
                    Vector3 nextPosition = Vector3.Lerp(a.prefab.transform.position, this.transform.position, (float)a.incomingAttackRoundActual / a.incomingAttackRound);
                    ArmyMovement armyMovement = a.prefab.GetComponent<ArmyMovement>();
                    if (armyMovement != null)
                    {
                        armyMovement.MoveTo(nextPosition);
                    }
                    if (a.incomingAttackRoundActual >= a.incomingAttackRound)
                    {
                        // The attack strength is the sum of the unitAttack values of the units
                        // taken from the attacker.
                        int attackPower = 0;
                        foreach (Unit u in a.attackingUnits)
                        {
                            attackPower += u.unitAttack;
                        }
                        // Random.Range with int arguments excludes the upper bound, so the defence
                        // is multiplied by 1 or 2. A tie goes to the attacker.
                        if ((totalDefense() * Random.Range(1, 3)) > attackPower)
                        {
                            Debug.Log("Attack was defended");
                            populationIncomePercentage -= 0.2f;
                        }
                        else
                        {
                            Debug.Log("Attack was successful");
                            changeOwner(a.attackerID);
                            satisfaction -= 15f;
                            populationIncomePercentage -= 0.5f;
                        }
                        // Population falls by the attack strength whether or not the defence held,
                        // and it is clamped at zero.
                        population -= attackPower;
                        if (population < 0)
                        {
                            population = 0;
                        }
                        armyMovement.endOfMoving = true;
                        // Returning right after Remove stops the foreach before it enumerates the
                        // changed list again.
                        incomingAttack.Remove(a);
                        return true;
                    }
                }
            }
        }

        return false;
    }

    public bool canTrain(Unit unit, int money)
    {
        // Having exactly the cost is enough.
        if (unit.unitCost <= money)
        {
            return true;
        }
        return false;
    }

    public bool canBuild(Building building, int money)
    {
        // The building must be affordable and the city must have at least the required population.
        if (building.buildingCost <= money &&
            building.buildingPopulationRequired <= population)
        {
            return true;
        }
        return false;
    }

    public string getInfoText()
    {
        int income = this.totalIncome();
        int defense = totalDefense();

        return $"Ludia: {population}\nSpokojnost: {satisfaction}\nPrijem: {income} / kolo\nPrirastok: {populationIncomePercentage} %\nObrana: {defense} (Jednotky: {unitsTrained.Count})";

    }

    public int totalIncome()
    {
        // Every city gets a base income of 20, and each constructed building adds to it.
        int income = 20; // from city
        foreach (Building b in buildingsBuild)
        {
            income += b.buildingIncome;
        }
        return income;
    }
    public int totalDefense()
    {
        // Units that have left in an attack are no longer in unitsTrained, so they add nothing
        // here.
        int defense = 0;
        foreach (Building b in buildingsBuild)
        {
            defense += b.defense;
        }
        foreach (Unit u in unitsTrained)
        {
            defense += u.unitDefense;
        }
        return defense;
    }
    public void setClicked(bool clicked)
    {
        isClicked = clicked;
    }
    public bool getClicked()
    {
        return isClicked;
    }
}
