/*
 * Keeps per-level and total game statistics on a single scene object, loading them from
 * PlayerPrefs in Start and saving them back as they change. The constructor stores the instance in
 * a static field, and the nested myScore helper reaches every value through it, so any myScore
 * call needs a Score to be constructed first. Counters for the current run sit in a separate score
 * object, while the per-level arrays are sized from LevelTime. The level setters and GetLevelTime
 * take 1-based level numbers; GetKills, GetBestTime and GetLevelScore take 0-based indices.
 */
using UnityEngine;
using System;


public class Score : MonoBehaviour
{
	public static Score _this;
	public int[] LevelTime;
	public int[] LevelBestTime;
	public int[] LevelKills;
	public int[] LevelScore;
	public int TotalScore;
	public int AllTotalScore;
	public int TotalKills;
	public int TotalTime;
	/// <summary>
	/// Counters for the run in progress, read through GetScore; only Kills has a reset method here.
	/// </summary>
	score sc = new score();
	
	public class myScore
	{
		public void SetStartTime()
		{
			Score._this.sc.StartTime = Time.fixedTime;
		}
		
		public void SetFinishTime()
		{
			Score._this.sc.FinishTime = Time.fixedTime;	
		}
		
		public void AddReleasedShell()
		{
			Score._this.sc.ReleasedShell++;
		}
		
		public void AddHitShell()
		{
			Score._this.sc.HitShell++;
		}
		
		public void AddReleasedBonus()
		{
			Score._this.sc.ReleasedBonus++;
		}
		
		public void AddFoundBonus()
		{
			Score._this.sc.FoundBonus++;
		}
		
		public score GetScore()
		{
			return Score._this.sc;
		}
		
		public int GetTotalScore()
		{
			return Score._this.TotalScore;
		}
		
		public int GetAllTotalScore()
		{
			return Score._this.AllTotalScore;
		}
		
		public void SetTotalScore(int score)
		{
			Score._this.TotalScore += score;
			// Negative amounts, such as purchases, lower only TotalScore. For example, +300 and
			// then -200 raise TotalScore by 100 and AllTotalScore by 300.
			if (score > 0)
			{
				Score._this.AllTotalScore += score;
				PlayerPrefs.SetInt("AllTotalScore",Score._this.AllTotalScore);
			}
			PlayerPrefs.SetInt("TotalScore",Score._this.TotalScore);
		}
		
		
		public int Kills { get{ return Score._this.sc.Kills;}
			// The assigned value is ignored, so any assignment adds exactly one kill.
			set{Score._this.sc.Kills++;}
		}
		
		public void ResetKills()
		{
			Score._this.sc.Kills = 0;	
		}
		
		
		public void SetLevelKills(int level)
		{
			// The run's kills are added to the stored level total, not stored in place of it.
			Score._this.LevelKills[level-1] +=  Score._this.sc.Kills;
			Score._this.TotalKills += Score._this.sc.Kills;
			PlayerPrefs.SetInt("LevelKills"+level,Score._this.LevelKills[level-1]);
		}
		
		public int GetKills(int level)
		{
			return Score._this.LevelKills[level];
		}
		
		public int GetTotalKills()
		{
			return Score._this.TotalKills;	
		}
		
		
		public void SetLevelScore(int level, int Total)
		{
			int cScore = 0;
			if (PlayerPrefs.HasKey("LevelScore"+level))
				cScore = PlayerPrefs.GetInt("LevelScore"+level);
			// Only a score above the stored one is saved. With no key the bar is 0, so a score of
			// 0 is not written.
			if (Total > cScore)
			{
				PlayerPrefs.SetInt("LevelScore"+level,Total);
				Score._this.LevelScore[level-1] = Total;
			}
	
		}
		
		public void SetBestTime(int level, int Time)
		{
			// Without a saved best, any time under 10000 counts as a record. A slower run sets the
			// in-memory entry to 0, and the saved best stays as it was.
			int cTime = 10000;
			if (PlayerPrefs.HasKey("LevelBestTime"+level))
				cTime = PlayerPrefs.GetInt("LevelBestTime"+level);
			if (Time < cTime)
			{
				PlayerPrefs.SetInt("LevelBestTime"+level,Time);
				Score._this.LevelBestTime[level-1] = Time;
			}
			else
				Score._this.LevelBestTime[level-1] = 0;

			// Every run adds its time to TotalTime, whether or not it was a record.
			Score._this.TotalTime += Time;
			PlayerPrefs.SetInt("TotalTime",Score._this.TotalTime);
		}
		
		public int GetBestTime(int level)
		{
			return Score._this.LevelBestTime[level];	
		}
		
		public int GetTotalTime()
		{
			return Score._this.TotalTime;
		}
		
		public int GetLevelScore(int level)
		{
			return Score._this.LevelScore[level];
		}
		
		public int GetLevelTime(int level)
		{
			return Score._this.LevelTime[level-1];
		}
	}
	
	public Score()
	{
		_this = this;
	}
	
	
	void Start ()
	{
		// All three arrays take their length from LevelTime, so LevelTime must be filled before
		// Start runs.
		LevelScore = new int[LevelTime.Length];
		LevelBestTime = new int[LevelTime.Length];
		LevelKills = new int[LevelTime.Length];
		for(int i =0; i < LevelScore.Length;i ++)
		{
			if (PlayerPrefs.HasKey("LevelScore"+(i+1)))
				LevelScore[i] = PlayerPrefs.GetInt("LevelScore"+(i+1));
			else
				LevelScore[i] = 0;
			
			if (PlayerPrefs.HasKey("LevelBestTime"+(i+1)))
				LevelBestTime[i] = PlayerPrefs.GetInt("LevelBestTime"+(i+1));
			else
				LevelBestTime[i] = 0;
			
			if (PlayerPrefs.HasKey("LevelKills"+(i+1)))
				LevelKills[i] = PlayerPrefs.GetInt("LevelKills"+(i+1));
			else
				LevelKills[i] = 0;
			// TotalKills is rebuilt from the saved per-level kills; it has no key of its own.
			TotalKills += LevelKills[i];	
		}
		
		if (PlayerPrefs.HasKey("TotalScore"))
			TotalScore = PlayerPrefs.GetInt("TotalScore");
		else
			TotalScore = 0;
		
		if (PlayerPrefs.HasKey("TotalTime"))
			TotalTime = PlayerPrefs.GetInt("TotalTime");
		else
			TotalTime = 0;
		
		if (PlayerPrefs.HasKey("AllTotalScore"))
			AllTotalScore = PlayerPrefs.GetInt("AllTotalScore");
		else
			AllTotalScore = 0;
		
	}
	

}

[Serializable]
public class ShellCount {
	public bool[] GunPresent;
	public int[] count;
}

[Serializable]
public class Icons
{
	public Texture2D[] icon;
}

[System.Serializable]
public class score
{
	public int ReleasedShell=0;				// Number of Released Shell
	public int HitShell=0;					// Number of Hit Shell
	public float StartTime=0;				// Time at the start
	public float FinishTime=0;				// Finish Time
	public int ReleasedBonus=0;				// Number of generated bonus
	public int FoundBonus=0;				// Number of found bonus
	public int Health=0;					// Health of the Tank of Finish Time
	public int Kills=0;					// can kill tanks
}
