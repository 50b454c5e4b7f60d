/*
 * Keeps GUI styles, textures and per-gun ammo state, reached by the nested myGUI helper through
 * the static _this set in the constructor. ShellNum.count and ShellNum.GunPresent are indexed by
 * gun slot, and slots 1 to 3 are saved to PlayerPrefs under keys for the current TankType. Awake
 * loads them, and each setter and DestroyTank writes all three slots back.
 */
using UnityEngine;



public class SharedGUI : MonoBehaviour {
	public static SharedGUI _this;
	/// <summary>
	/// Key prefixes: the tank type number is appended, so each tank keeps its own ammo. Index i
	/// maps to gun slot i+1; slot 0 is never stored.
	/// </summary>
	public string[] PrefsArmorCount = new string[]{"RocketCount","OneShotCount","AitStrikeCount"};
	public string[] PrefsArmorStatus = new string[]{"RoketStatus","OneShotStatus","AitStrikeStatus"};
	public ShellCount ShellNum;
	public Icons[] GunIcon;
	public Texture2D Pause;
	public GUIStyle CountStyle;
	public GUIStyle TextStyle;
	public GUIStyle TextStyleLarge;
	public Texture2D[] MainButtons;
	public Texture2D ReloadTxt;
	
	public class myGUI
	{
		public void ReReadShellStatus()
		{
			
			// With TankType 2, the rocket count is read from RocketCount2.
			int TankType = PlayerPrefs.GetInt("TankType");
			for (int i = 0; i < 3; i ++)
			{
				if (PlayerPrefs.HasKey(SharedGUI._this.PrefsArmorCount[i]+TankType))
					SharedGUI._this.ShellNum.count[i+1] = PlayerPrefs.GetInt(SharedGUI._this.PrefsArmorCount[i]+TankType);
				else
					SharedGUI._this.ShellNum.count[i+1] = 0;
				
				// A missing key resets the slot to no gun and 0 rounds.
				if (PlayerPrefs.HasKey(SharedGUI._this.PrefsArmorStatus[i]+TankType))
					SharedGUI._this.ShellNum.GunPresent[i+1] = IntToBool(PlayerPrefs.GetInt(SharedGUI._this.PrefsArmorStatus[i]+TankType));
				else
					SharedGUI._this.ShellNum.GunPresent[i+1] = false;
			}
		}
		
		public GUIStyle TextStyle()
		{
			return SharedGUI._this.TextStyle;
		}
		
		public GUIStyle TextStyleLarge()
		{
			return SharedGUI._this.TextStyleLarge;	
		}
		
		public Texture2D[] MainButtons()
		{
			return SharedGUI._this.MainButtons;	
		}
		
		public bool GetGunStatus(int num)
		{
			return SharedGUI._this.ShellNum.GunPresent[num];	
		}
		
		public void SetGunStatus(int num, bool status)
		{
			SharedGUI._this.ShellNum.GunPresent[num] = status;	
			WriteBonus();
		}
		
		public int GetCountsGun()
		{
			return SharedGUI._this.ShellNum.count.Length;
		}
		
		public int GetGunNumber(int gun)
		{
			return SharedGUI._this.ShellNum.count[gun];
		}
		
		public void SetGunNumber(int gun, int count)
		{
			// Adds to the count, so a negative value spends rounds.
			SharedGUI._this.ShellNum.count[gun] += count;	
			WriteBonus();
		}

		public void DestroyTank()
		{
			// Slot 0 keeps its count and status.
			for (int i = 1; i <= 3; i++)
			{
				SharedGUI._this.ShellNum.GunPresent[i] = false;
				SharedGUI._this.ShellNum.count[i] = 0;
			}
			WriteBonus();
		}

		public Texture2D GetPauseTexture()
		{
			return	SharedGUI._this.Pause;
		}
		
		public Texture2D GetReloadTexture()
		{
			return SharedGUI._this.ReloadTxt;	
		}
		

		public Texture2D GetIcon(int gun,int active=0)
		{
			
			// An empty gun shows icon 0 even when it is active; otherwise icon 1 marks the active
			// gun and icon 2 the rest.
			if (SharedGUI._this.ShellNum.count[gun]==0)
				return SharedGUI._this.GunIcon[gun].icon[0];
			
			if (gun==active)
				return SharedGUI._this.GunIcon[gun].icon[1];				
				
			return SharedGUI._this.GunIcon[gun].icon[2];				
				
		}
		
		public GUIStyle CountStyle()
		{
			return SharedGUI._this.CountStyle;				
		}

		int BoolToInt(bool bl) 
		{
			int retValue = 0;
			if (bl) 
				retValue = 1;
			return retValue;
		}

		bool IntToBool(int it) 
		{
			bool retValue = true;
			// Only a stored 1 reads as true.
			if (it != 1) 
				retValue = false;
			
			return retValue;
		}
		
		/// <summary>
		/// Writes count and status for slots 1 to 3 without calling PlayerPrefs.Save.
		/// </summary>
		void WriteBonus()
		{
			int TankType = PlayerPrefs.GetInt("TankType");
			for (int i = 0; i < 3; i ++)
			{
				PlayerPrefs.SetInt(SharedGUI._this.PrefsArmorCount[i]+TankType,SharedGUI._this.ShellNum.count[i+1]);
				
				PlayerPrefs.SetInt(SharedGUI._this.PrefsArmorStatus[i]+TankType,BoolToInt(SharedGUI._this.ShellNum.GunPresent[i+1]));
			}
		}		
	}
	
	public SharedGUI()
	{
		_this = this;
	}
	
	void Awake()
	{
		// Awake runs before any Start, so the counts are loaded before other scripts read them.
		new myGUI().ReReadShellStatus();
	}
}
