using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plain data holder for one army on its way, made in CityData.attackCityFrom.
/// </summary>
public class Attack
{
    public int attackerID;
    public int incomingAttackRound;
    public int incomingAttackRoundActual;
    public GameObject prefab;
    public List<Unit> attackingUnits;
}
