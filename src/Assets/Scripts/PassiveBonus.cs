/// <summary>
/// Holds a bonus id with its exp, as a plain pair.
/// </summary>
public class PassiveBonus
{
    public int id;
    public int exp;

    public PassiveBonus(int id, int exp)
    {
        this.id = id;
        this.exp = exp;
    }
}
