/// <summary>
/// Pairs a GeneralItemId with an integer quantity; it holds no logic.
/// </summary>
public class RewardItem
{
    public GeneralItemId id;
    public int quantity;
}
