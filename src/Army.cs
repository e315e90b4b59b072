/*
 * Unit preset whose constructor fills every inherited stat and the sprite path that Resources.Load
 * uses.
 */
using UnityEngine;

public class Army : Unit
{
    public Army()
    {
        unitName = "Ozbrojena pechota";
        unitCost = 300;
        unitDamage = 10;
        unitHealth = 100;
        unitUpkeep = 10;
        unitDefense = 10;
        unitAttack = 15;
        unitSpeed = 10;
        unitCapacity = 10;
        spritePath = "Images/Units/OzbrojenaPechota";
    }
}
