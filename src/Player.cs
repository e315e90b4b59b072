/// <summary>
/// A character with the fixed name and a starting balance of 1000.
/// </summary>
public class Player : Character
{
    public Player()
    {
        characterName = "Hráč";
        money = 1000;
    }
}
