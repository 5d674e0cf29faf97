/// <summary>
/// Carries a level, a remainder and a cap together and only stores them.
/// </summary>
public class HeartExpPackage
{
    public int level;
    public int remainder;
    public int cap;

    public HeartExpPackage(int level, int remainder, int cap)
    {
        this.level = level;
        this.remainder = remainder;
        this.cap = cap;
    }
}
