using UnityEngine;

/// <summary>
/// Serializable plain data describing the outcome of one mission run.
/// </summary>
[System.Serializable]
public class score
{
	public int ReleasedShell=0;				// Number of Released Shell
	public int HitShell=0;					// Number of Hit Shell
	public float StartTime=0;				// Time at the start
	public float FinishTime=0;				// Finish Time
	public int ReleasedBonus=0;				// Number of generated bonus
	public int FoundBonus=0;				// Number of found bonus
	/// <summary>
	/// Health the tank has at the finish time.
	/// </summary>
	public int Health=0;					// Health of the Tank of Finish Time
	public int Kills=0;					// can kill tanks
}
