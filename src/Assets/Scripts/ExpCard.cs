/// <summary>
/// Holds a type string, an id and an exp amount together.
/// </summary>
public class ExpCard
{
    public string type;
    public int id;
    public int exp;

    public ExpCard(string type, int id, int exp)
    {
        this.type = type;
        this.id = id;
        this.exp = exp;
    }
}
