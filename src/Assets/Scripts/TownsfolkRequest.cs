/// <summary>
/// Holds a request's id, type string, description and one int of extra info.
/// </summary>
public class TownsfolkRequest
{
    public int id;
    public string type;
    public string desc;
    public int info;

    public TownsfolkRequest(int id, string type, string desc, int info)
    {
        this.id = id;
        this.type = type;
        this.desc = desc;
        this.info = info;
    }
}
