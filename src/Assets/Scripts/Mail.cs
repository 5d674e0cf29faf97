/// <summary>
/// Holds six ints (senderId, rewardId, rewardQ, type, indexI and indexA), matching the six
/// savedMail arrays of GameData.
/// </summary>
public class Mail
{
    public int senderId;
    public int rewardId;
    public int rewardQ;
    public int type;
    public int indexI;
    public int indexA;

    public Mail(int senderId, int rewardId, int rewardQ, int type, int indexI, int indexA)
    {
        this.senderId = senderId;
        this.rewardId = rewardId;
        this.rewardQ = rewardQ;
        this.type = type;
        this.indexI = indexI;
        this.indexA = indexA;
    }
}
