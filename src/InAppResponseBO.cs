/// <summary>
/// Plain public fields: gang id, status text, gold and cash in hand.
/// </summary>
public class InAppResponseBO
{
	public long gangId;

	public string status;

	public int gold;

	public double CashInHand;
}
