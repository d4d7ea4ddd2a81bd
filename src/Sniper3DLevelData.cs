using System;

/// <summary>
/// Mission briefing of one level.
/// </summary>
[Serializable]
public class Sniper3DLevelData
{
	public string Title;
	public string Objective;
	public string Target;
	public string Intel;
	public string WinCaseMessage;
	public string FailCaseMessage;
	public string Message1;
	public int CashCost;
	public int MinimumXP;
}
