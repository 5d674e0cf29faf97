/// <summary>
/// Holds a goal's description, type, two values and a cap. The two shorter constructors chain to
/// the full one and fill an omitted value0 or value1 with zero.
/// </summary>
public class PersonalGoal
{
    public string desc;
    public string type;
    public int value0;
    public int value1;
    public int cap;

    public PersonalGoal(string desc, string type, int cap) : this(desc, type, 0, 0, cap)
    {
    }

    public PersonalGoal(string desc, string type, int value0, int cap) : this(desc, type, value0, 0, cap)
    {
    }

    public PersonalGoal(string desc, string type, int value0, int value1, int cap)
    {
        this.desc = desc;
        this.type = type;
        this.value0 = value0;
        this.value1 = value1;
        this.cap = cap;
    }
}
