/// <summary>
/// Holds two float tier values and one int, with no logic.
/// </summary>
public class Payment
{
    public float tier;
    public int tLPayment;
    public float mTier;
}
