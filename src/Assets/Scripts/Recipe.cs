/// <summary>
/// Holds an id and the caller's own ingredient array, not a copy.
/// </summary>
public class Recipe
{
    public int id;
    public int[] ingredientId;

    public Recipe(int id, int[] ingredientId)
    {
        this.id = id;
        this.ingredientId = ingredientId;
    }
}
