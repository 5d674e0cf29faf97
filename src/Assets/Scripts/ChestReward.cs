/// <summary>
/// A plain holder of a reward id and a quantity q.
/// </summary>
public class ChestReward
{
    public int id;
    public int q;

    public ChestReward(int id, int q)
    {
        this.id = id;
        this.q = q;
    }
}
