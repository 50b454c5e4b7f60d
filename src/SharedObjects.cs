/*
 * Central store of prefabs, materials, colours and tuning arrays set in the inspector, reached by
 * the nested Objs helper through the static _this the constructor sets. Objs mostly hands these
 * out, indexing the per-level arrays from level 1 and Speed by tank type. It also carries the
 * armour state: SetArmorStatus chooses an armour and refills ArmorHealth, SetArmorHealth tracks
 * wear, and GetArmorLive returns the full life.
 */
using UnityEngine;

public class SharedObjects : MonoBehaviour {
	public static SharedObjects _this;
	
	public GameObject BaseShell;
	public GameObject RocketShell;
	public GameObject OneShotShell;
	public GameObject AirStrikeShell;
	public GameObject TankExplosion_pref;
	public GameObject BaseShell_Explosion;
	public GameObject ExpolosionWithWave;
	public GameObject BarelExplosion;
	public GameObject ParticleWood;
	public GameObject Wood;
	public Transform[] Tanks;
	public Material[] mines;
	public Material[] ArmorMaterials;
	public Color[] LineColors;
	public Material LineMaterial;
	public Texture2D[] health;
	public int[] ARMOR_LIVE;
	public int ArmorHealth = 0;
	public GameObject AirPlane;
	//Bots
	public float[] SpeedBotShell;
	public float[] RateBotShell;
	
	public int TANK_LIVE = 30;
	/// <summary>
	/// -1 means no armour; 0 and up index ARMOR_LIVE and ArmorMaterials alike.
	/// </summary>
	public int ArmorStatus = -1;

	/// <summary>
	/// Starts at 0 and changes only when SetArmorStatus gets a status of 0 or more.
	/// </summary>
	private int CurrentArmor;	

	/// <summary>
	/// Per tank type: type 0 moves at 1.5, type 1 at 1 and type 2 at 50.
	/// </summary>
	public float[] Speed = new float[]{1.5f, 1, 50};
	
	public class Objs
	{
		public Transform GetTank(int num)
		{
			return SharedObjects._this.Tanks[num];
		}
		
		public Transform GetShell(int shellType)
		{
			// Preset so a shellType outside 0 to 3 gets the base shell.
			Transform shell = SharedObjects._this.BaseShell.transform;
			switch (shellType)
			{
			case 0:
				shell = SharedObjects._this.BaseShell.transform;
				break;
			case 1:
				shell = SharedObjects._this.RocketShell.transform;
				break;
			case 2:
				shell = SharedObjects._this.OneShotShell.transform;
				break;
			case 3:
				shell = SharedObjects._this.AirStrikeShell.transform;
				break;
			}
			return shell;
		}
		
		public Transform GetTankExplosion()
		{
			return SharedObjects._this.TankExplosion_pref.transform;
		}
		
		public Transform GetShellExplosion()
		{
			return SharedObjects._this.BaseShell_Explosion.transform;
		}
		
		public Transform GetShellExplosionWithWave()
		{
			return SharedObjects._this.ExpolosionWithWave.transform;
		}
		
		public Transform GetBarrelExplosion()
		{
			return SharedObjects._this.BarelExplosion.transform;
		}
		
		public Color[] GetLineColors()
		{
			return SharedObjects._this.LineColors;
		}
		
		public Material GetLineMaterial()
		{
			return SharedObjects._this.LineMaterial;
		}
		
		public Texture2D[] GetHealth()
		{
			return SharedObjects._this.health;
		}
		
		public Material[] GetMinesMaterial()
		{
			return SharedObjects._this.mines;
		}
		
		public int GetTankLive()
		{
			return SharedObjects._this.TANK_LIVE;
		}
		
		public int GetArmorStatus()
		{
			return SharedObjects._this.ArmorStatus;
		}
		
		public Material SetArmorStatus(int status)
		{
			SharedObjects._this.ArmorStatus = status;
			// A negative status returns null and leaves CurrentArmor and ArmorHealth as they were.
			if (status >= 0)
			{
				SharedObjects._this.CurrentArmor = status;
				// Picking an armour refills its health to full: with ARMOR_LIVE {50,100}, status 1
				// gives 100.
				SharedObjects._this.ArmorHealth = SharedObjects._this.ARMOR_LIVE[status];
				return SharedObjects._this.ArmorMaterials[status];
			}
			return null;
		}
		
		/// <summary>
		/// The full life of the armour last picked in SetArmorStatus (ARMOR_LIVE[0] before any).
		/// </summary>
		public int GetArmorLive()
		{
			return SharedObjects._this.ARMOR_LIVE[SharedObjects._this.CurrentArmor];
		}
		
		public void SetArmorHealth(int health)
		{
			SharedObjects._this.ArmorHealth = health;
		}
		
		public int GetArmorHealth()
		{
			return SharedObjects._this.ArmorHealth;
		}
		
		public GameObject GetWood()
		{
			return SharedObjects._this.Wood;
		}
		
		public GameObject GetAirPlane()
		{
			return SharedObjects._this.AirPlane;
		}
		
		public GameObject ParticleWood()
		{
			return SharedObjects._this.ParticleWood;
		}
		
		public float GetBotSpeed(int level)
		{
			// Levels are 1-based: level 1 reads index 0, here and in GetBotRate.
			return SharedObjects._this.SpeedBotShell[level-1];
		}
		
		public float GetBotRate(int level)
		{
			return SharedObjects._this.RateBotShell[level-1];
		}
		
		public float GetSpeed(int TankType)
		{
			return SharedObjects._this.Speed[TankType];
		}
	}
	
	public SharedObjects()
	{
		_this = this;
	}

	void Awake()
	{
		// Starts with the full life of armour 0, since CurrentArmor defaults to 0, even while
		// ArmorStatus is -1.
		ArmorHealth = ARMOR_LIVE[CurrentArmor];
	}
	
}
