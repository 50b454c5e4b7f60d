/*
 * Holds the per-scene tank level state and spawns the player's tank and the shells. The
 * constructor stores each new instance in the static _this. The nested TankLibs class reads and
 * writes only through that reference, so any script can create a TankLibs and reach the Libs of
 * the scene. TankLibs also computes damage and firing angles and spawns shells and explosions. An
 * air strike request only sets a flag, which Update turns into four timed shell drops.
 */
using UnityEngine;
using System.Linq;
using static SharedObjects;

public class Libs : MonoBehaviour {
	private Objs sharaObj = new Objs();
	public static Libs _this;
	//Start Tank position
	public Transform StartTankPosition;
	//Air Start position [4]
	public Transform[] AirStartPos = new Transform[4];
	//gun type place - value from ShareObject
	public int GunType;
	//start Tank
	GameObject tank;
	int live;
	//reload status
	public float ReloadStatus = 1f;
	Transform AirStart;
	public int AirNum = 0;
	//levelstatus
	public bool StartAirStrike = false;
	public bool FinihedLevel = false;
	public bool LoseLevel = false;
	public bool WinnerLevel = false;
	public bool LevelStarted = false;
	public bool GamePause = false;

	public class TankLibs {
		/// <summary>
		/// Spawns a shell prefab of ShellType at StartPos and sends it along Rot's right axis.
		/// Owner, target and bot origin are copied into its MoveSnaryad, and that component handles
		/// the flight.
		/// </summary>
		public void GetShell(Transform StartPos, Transform Rot, int TankType, int ShellType, Transform Target, bool isBot, bool CanTuk = true){
			Transform shell = Instantiate(_this.sharaObj.GetShell(ShellType), StartPos.position, Rot.rotation) as Transform;
			shell.name = "Pulya";
			MoveSnaryad mvSnar = shell.GetComponent<MoveSnaryad>();
			mvSnar.direction = Rot.right;
			mvSnar.ParentTank = TankType;
			mvSnar.ShellType = ShellType;
			mvSnar.CanTuk = CanTuk;
			mvSnar.target = Target;
			mvSnar.ShellFromBot = isBot;
		}
		public void GetTankExplosion(Transform StartPos){
			Vector3 tmpPos = StartPos.transform.position;
			tmpPos.y = 4;
			Instantiate(_this.sharaObj.GetTankExplosion(), tmpPos, Quaternion.identity);
			Camera.main.animation.Play();
		}

		/// <summary>
		/// Moves the scene object named "AirStrike" over the touch point, keeping its height. Its
		/// children become the drop points, and AirNum is reset so the drops start from the first
		/// point.
		/// </summary>
		public void GetAirStrike(Vector3 TouchPos){
			GameObject StartAirStrike = GameObject.Find("AirStrike");
			Vector3 tmpV = TouchPos;
			tmpV.y = StartAirStrike.transform.position.y;
			StartAirStrike.transform.position = tmpV; 
			Libs._this.AirNum = 0;
			int i = 0;
			foreach (Transform child in StartAirStrike.transform) {
				// AirStartPos has four slots, so the AirStrike object must have no more than four
				// children.
				Libs._this.AirStartPos[i] = child;
				i++;
			}
			Libs._this.StartAirStrike = true;
		}

		/// <summary>
		/// Off the axes this gives the angle clockwise from +x: (1, 1) gives 315, (1, -1) gives 45,
		/// (-1, -1) gives 135 and (-1, 1) gives 225.
		/// </summary>
		public float GetNormalAngel(float x, float y){
			float angle = Mathf.Atan(y/x) * Mathf.Rad2Deg;
			if (x > 0 && y < 0){
				angle = -Mathf.Atan(y/x) * Mathf.Rad2Deg;
			}
			if (x < 0 && y > 0){
				angle = 180 - Mathf.Atan(y/x) * Mathf.Rad2Deg;
			}
			if (x > 0 && y > 0){
				angle = 360 - Mathf.Atan(y/x) * Mathf.Rad2Deg;
			}
			if (x < 0 && y < 0){
				angle = 180 - Mathf.Atan(y/x) * Mathf.Rad2Deg;
			}
			return angle;
		}
		/// <summary>
		/// Damage is a fraction of the full tank life that depends on the attacker and target
		/// types. With a life of 100, type 0 hitting type 2 removes 20, and type 2 hitting type 0
		/// removes all 100. Types outside 0 to 2 leave the health unchanged.
		/// </summary>
		public int GetNewHealth(int FromTank, int ToTank, int CurrentLive, bool isBot){
			int NewHealth = CurrentLive; 
			// 0 - Iron
			//1 - Bronza
			//2 - Silver
			if (FromTank == 0){
				switch(ToTank){
					case 0:NewHealth -= _this.sharaObj.GetTankLive() / 2;break;
					case 1:NewHealth -= _this.sharaObj.GetTankLive() / 3;break;
					case 2:NewHealth -= _this.sharaObj.GetTankLive() / 5;break;
				}
			} else if (FromTank == 1){
				switch(ToTank){
					case 0:NewHealth -= _this.sharaObj.GetTankLive();break;
					case 1:NewHealth -= _this.sharaObj.GetTankLive() / 2;break;
					case 2:NewHealth -= _this.sharaObj.GetTankLive() / 3;break;
				}
			}else if (FromTank == 2){
			switch(ToTank){
					case 0:NewHealth -= _this.sharaObj.GetTankLive();break;
					case 1:NewHealth -= _this.sharaObj.GetTankLive();break;
					case 2:NewHealth -= _this.sharaObj.GetTankLive() / 2;break;
				}
			}
			// Only hits on the player's tank update the shared health that the HUD reads.
			if (!isBot){
				_this.live = NewHealth;//all value in sharedobject
			}
			return NewHealth;
		}
		public int GetNewArmorHealth(int FromTank, int ArmorType){
			int NewArmorHealth = _this.sharaObj.GetArmorHealth();
			// Armor type 0 is treated as 1, so the divisors below are never zero.
			if (ArmorType == 0){
				ArmorType = 1;
			}
			switch(FromTank){
				// For example, with an armor life of 90, attacker 1 and armor type 2, 90 / 3 = 30
				// is subtracted from the current armor health.
				case 0:NewArmorHealth -= _this.sharaObj.GetArmorLive() / (2 + ArmorType);break;
				case 1:NewArmorHealth -= _this.sharaObj.GetArmorLive() / (1 + ArmorType);break;
				case 2:NewArmorHealth -= _this.sharaObj.GetArmorLive() / (ArmorType);break;
			}
			return NewArmorHealth;
		}

		public float ReloadStatus {
			get { return Libs._this.ReloadStatus; }
			set { Libs._this.ReloadStatus = value; }
		}
		public bool FinishLevel{
			get { return Libs._this.FinihedLevel; }
			set { Libs._this.FinihedLevel = value; }
		}
		public bool LoseLevel{
			get { return Libs._this.LoseLevel; }
			set { Libs._this.LoseLevel = value; }
		}
		public bool WinnerLevel{
			get { return Libs._this.WinnerLevel; }
			set { Libs._this.WinnerLevel = value; }
		}
		public bool Pause{
			get { return Libs._this.GamePause; }
			set { Libs._this.GamePause = value; }
		}
		public int GetGunType(){
			return Libs._this.GunType;
		}
		public void SetGunType(int type){
			Libs._this.GunType = type;
		}
		public bool LevelStarted{
			get { return Libs._this.LevelStarted; }
			set { Libs._this.LevelStarted = value; }
		}
		public int TankHealth{
			get { return Libs._this.live; }
			set { Libs._this.live = value; }
		}
	}
//---------------------------------------
	public Libs(){
		// The last constructed Libs becomes the instance that every TankLibs accessor uses.
		_this = this;
	}
	// Use this for initialization
	void Awake () {
		//set shared values:
		live = _this.sharaObj.GetTankLive();
		//load current Tank
		int TankType = PlayerPrefs.GetInt("TankType");
		// Without a stored TankType, PlayerPrefs.GetInt returns 0, so the first tank prefab is
		// spawned.
		tank = Instantiate(sharaObj.GetTank(TankType).gameObject, StartTankPosition.position, Quaternion.identity) as GameObject;
		tank.transform.position = new Vector3(tank.transform.position.x, 1.25f,tank.transform.position.z);
		FinihedLevel = false;
		// The start marker is only needed for its position, so it is removed once the tank is
		// placed.
		Destroy(StartTankPosition.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		if (StartAirStrike){
			StartAirStrike = false;
			// Schedules four drops at 0, 0.4, 0.8 and 1.2 seconds. The flag is cleared first so
			// that the drops are scheduled only once.
			for (int i = 0; i < 4; i++){
				Invoke("GetAirStrikeShell", i*0.4f);
			}
		}
	}

	/// <summary>
	/// Each drop uses the next drop point in order and then advances AirNum. The shell gets owner 2
	/// and type 2 and flies down along the point's -up axis.
	/// </summary>
	private void GetAirStrikeShell(){
		Transform shell = Instantiate(_this.sharaObj.GetShell(3), AirStartPos[AirNum].position, Quaternion.identity) as Transform;
			shell.name = "Pulya";
			shell.eulerAngles = new Vector3(0, 0, 270); 
			MoveSnaryad mvSnar = shell.GetComponent<MoveSnaryad>();
			mvSnar.direction = -AirStartPos[AirNum].up;
			mvSnar.ParentTank = 2;
			mvSnar.ShellType = 2;
			mvSnar.CanTuk = false;
			mvSnar.ShellFromBot = false;
		AirNum ++;
	}
}
