/// <summary>
/// Pairs a bloom level with an index, as a plain data holder.
/// </summary>
public class CropPackage
{
    public int bloomLevel;
    public int index;

    public CropPackage(int bloomLevel, int index)
    {
        this.bloomLevel = bloomLevel;
        this.index = index;
    }
}
