/*
 * Plain stats record: cost, combat values, upkeep, speed, capacity and a Resources sprite path.
 */
using UnityEngine;

public class Unit
{
    public string unitName;
    public int unitCost;
    public int unitDamage;
    public int unitHealth;
    public int unitUpkeep;
    public int unitDefense;
    public int unitAttack;
    public int unitSpeed;
    public int unitCapacity;

    public string spritePath;
}
