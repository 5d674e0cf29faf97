/// <summary>
/// Holds an event's name, description, value label, threshold and reward id arrays, and a starting
/// time; both arrays are the caller's own, not copies.
/// </summary>
public class ScoreEvent
{
    public string name;
    public string desc;
    public string valueName;
    public int[] thresholds;
    public int[] rewardIds;
    public int startingTime;

    public ScoreEvent(string name, string desc, string valueName, int[] thresholds, int[] rewardIds, int startingTime)
    {
        this.name = name;
        this.desc = desc;
        this.valueName = valueName;
        this.thresholds = thresholds;
        this.rewardIds = rewardIds;
        this.startingTime = startingTime;
    }
}
