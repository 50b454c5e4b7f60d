/*
 * Drives an enemy tank: it counts itself in Bot_Libs, roams in random directions, and on a repeat
 * set by the level fires at the player's tank when the barrel ray reaches it. Movement runs in
 * legs of MoveTime seconds; something within 5 units ahead changes the heading without ending the
 * leg, and after each leg a random pause of up to 2 seconds precedes GetNewPath. ChangeHealth
 * applies hits and, on death, updates the bot count, the win state and bonus drops.
 */
using UnityEngine;

public class Bots : MonoBehaviour 
{
	private const float BOT_SPEED = 5.0f;
	private const int START_HEALTH = 30;
	private float FIRE_RATE = 3.0f;
	
	public int Health = START_HEALTH;
	
	private GameObject obj_Target;
	private Vector3 direction = -Vector3.left;
	public int TankType; 	
	private Transform thisTrans;
	public GameObject obj_puha;			
	public GameObject obj_Start4Pulya;		
	public GameObject obj_body;							
	public ParticleEmitter em_smoke;
	public ParticleEmitter em_flame;
	
	
	private float [] HealthStatus;
	private float MoveTime = 3.0f;
	private float CurTime;			
	private bool PauseFlag = true;
	private bool StartLevel = false;
	
	
	private Libs.TankLibs tankLibs = new Libs.TankLibs();
	private Control.Joy control = new Control.Joy();
	private Bot_Libs.BotsObj botsObj = new Bot_Libs.BotsObj();
	private SharedObjects.Objs sharaObj = new SharedObjects.Objs();
	private Score.myScore score = new Score.myScore(); 
	private Bonuses.GetBonus bonus = new Bonuses.GetBonus();

	
	
	
	void Start ()
	{
		Health = START_HEALTH;
		thisTrans = transform;
		HealthStatus = new float [4];
		HealthStatus[0] =  0.75f;
		HealthStatus[1] =  0.50f;
		HealthStatus[2] = 0.25f;
		HealthStatus[3] = 0.0f;
		StartTank();
	}
	
	void StartTank()
	{
		FIRE_RATE = sharaObj.GetBotRate(Application.loadedLevel);
		InvokeRepeating("Fire",1.0f,FIRE_RATE);
		RandomRotate();
		CurTime = Time.fixedTime;	
		// Integer Range excludes the top value, so legs last 2 to 6 seconds.
		MoveTime = Random.Range(2,7);
		obj_Target = botsObj.GetTarget();
		botsObj.BotCount = 1;
	
	}
	
	void Update ()
	{
		if (control.TargetStatus)
		{
			StartLevel = true;
			if (CurTime+MoveTime > Time.fixedTime)
			{
				RaycastHit hit;
				
				Physics.Raycast(thisTrans.position,direction,out hit);
				
					// A ray that hits nothing leaves distance at 0, which also picks a new
					// heading.
					if (hit.distance > 5)
					{
						thisTrans.Translate(direction*Time.deltaTime*BOT_SPEED);
						return;
					}	
				RandomRotate();
			}
			else
			{
				// PauseFlag keeps later frames of the pause from scheduling GetNewPath again.
				if (PauseFlag) 
				{
					PauseFlag = false;
	 				Invoke("GetNewPath",Random.value*2);
				}
			}
		}
		else
		if (StartLevel)
			CancelInvoke();
		
	}
	
	
	void Fire()
	{
		obj_puha.transform.LookAt(obj_Target.transform,Vector3.up);
		// Turns the barrel 90 degrees so its right axis, which the ray and the shell use, faces
		// the target.
		obj_puha.transform.eulerAngles+= new Vector3(0,-90,0);
		
		RaycastHit hit;
		Physics.Raycast(obj_puha.transform.position,obj_puha.transform.right,out hit);
		//End Search userTank
		
		if (hit.transform != null && hit.transform.tag == "userTank" && control.TargetStatus)
		{
			tankLibs.GetShell(obj_Start4Pulya.transform,obj_puha.transform,TankType,0,null,true,true);
		}

	}
	
	public void ChangeHealth(int FromTank, int ShellType)
	{	
	    if (ShellType == 0)
	    {
	        Health = tankLibs.GetNewHealth(FromTank,TankType,Health, true);
	        // Flame replaces smoke at 10 or less; 11 to 20 shows smoke only.
	        if (Health <= 10 && !em_flame.emit)
	        {
	            em_smoke.emit = false;
	            em_flame.emit = true;
	        }
	        else if (Health <= 20 && Health > 10)
	            em_smoke.emit = true;
	        
	    }
		else
			Health = 0; 
		 	
		if(Health <= 0)	
		{
			tankLibs.GetTankExplosion(transform);
			botsObj.BotCount = -1;
			// The last bot ends the level as a win and drops no bonus.
			if (botsObj.BotCount <= 0)
			{
				tankLibs.FinishLevel = true;
				tankLibs.WinnerLevel = true;
			}
			else
				bonus.GetCurrentBonus(Application.loadedLevel, transform.position);
			score.Kills = 1;
			Destroy(gameObject);
		}

	}
	
	void GetNewPath()
	{
		CurTime = Time.fixedTime;	
		MoveTime = Random.Range(2,7);
		RandomRotate();
		PauseFlag = true;
	}
	
	void RandomRotate()
	{
		float x = (Random.value * 2) - 1;
		float y = (Random.value * 2) - 1;
	    
		direction = new Vector3(x, 0, y).normalized;
		
		 obj_body.transform.eulerAngles = new Vector3(270, tankLibs.GetNormalAngel(x, y), 0);
	}
}
