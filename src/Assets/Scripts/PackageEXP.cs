/// <summary>
/// Pairs a hobby number with a hobbyEXP amount, for storage only.
/// </summary>
public class PackageEXP
{
    public int hobby;
    public int hobbyEXP;

    public PackageEXP(int hobby, int hobbyEXP)
    {
        this.hobby = hobby;
        this.hobbyEXP = hobbyEXP;
    }
}
