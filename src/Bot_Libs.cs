/*
 * Tracks the player's tank and the live bot count, reached through the static _this that BotsObj
 * uses, and from scene 35 on launches air raids. Start stores the AirPlanePoint positions; every
 * 15 seconds StartAirPlane has an even chance to spawn a plane at the point farther from the tank.
 */
using UnityEngine;

public class Bot_Libs : MonoBehaviour
{
	
	public static Bot_Libs _this;
	
	public GameObject Target;
	public int BotCount;
	
	private SharedObjects.Objs sharaObj = new SharedObjects.Objs();
	private Control.Joy control = new Control.Joy();
	
	private Vector3[] StartAirPoint = new Vector3[2];
	private bool StartLevel = false;
	
	public class BotsObj
	{
		public GameObject GetTarget()
		{
			return GameObject.FindWithTag("userTank");
		}
		
		public int GetBotCount()
		{
			 return Bot_Libs._this.BotCount;
		}
		
		public int BotCount { get{ return Bot_Libs._this.BotCount;}
			// Adds rather than assigns: Bots writes 1 on spawn and -1 on death.
			set{ Bot_Libs._this.BotCount += value;}
		}
	}
	
	public Bot_Libs() {_this = this;}
	
	void Start ()
	{
		Target = GameObject.FindWithTag("userTank");
		GameObject[] allstrip =  GameObject.FindGameObjectsWithTag("AirPlanePoint");
		int s =0;
		foreach(GameObject strip in allstrip)
		{
				StartAirPoint[s] = strip.transform.position;
				s++;
		}
		
		if (Application.loadedLevel >= 35)
			InvokeRepeating("StartAirPlane",15,15);
		
	}
	
	void StartAirPlane()
	{
		if (control.TargetStatus)
		{
			float rand = Random.value;
			if (rand >= 0.5f)
			{
				// Set only here, so the repeat stops when TargetStatus drops only if a plane has
				// already launched.
				StartLevel = true;
				Vector3 targ = Target.transform.position;
				if (Vector3.Distance(targ,StartAirPoint[0])> Vector3.Distance(targ,StartAirPoint[1]))
				{
					Instantiate(sharaObj.GetAirPlane(),StartAirPoint[0],Quaternion.identity);	
				} else
				{
					Instantiate(sharaObj.GetAirPlane(),StartAirPoint[1],Quaternion.identity);	
				}
			}
			
			
		}else
		if (StartLevel)
			CancelInvoke("StartAirPlane");
	}

	
	
}
