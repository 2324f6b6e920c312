/// <summary>
/// One rolled gacha prize, taken from a GachaPrizeConfig with its amount drawn between Min and Max.
/// </summary>
public class Prize
{
    public int Value;
    public float Probability;
    public GachaPrizeType Type;
    public string PrizeUid;
    public int requiredChars;
    public int requiredLevel;
    public PBConfig.Price altReward;
}
