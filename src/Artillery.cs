/*
 * Turret that fires at the player's tank: while control.TargetStatus holds, a ray along Pricil's
 * right axis that hits userTank starts Fire, which spawns a shell and reopens flag after FIRE_RATE
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class Artillery : MonoBehaviour {
	
	const float FIRE_RATE = 2.0f;
	
	public GameObject Pricil;
	
	private Libs.TankLibs tankLibs = new Libs.TankLibs();
	private Control.Joy control = new Control.Joy();
	
	private bool flag = true;
	
	void Update () {
		if(control.TargetStatus)
		{
			RaycastHit hit;
			if(Physics.Raycast(Pricil.transform.position,Pricil.transform.right,out hit))
			{
				if (hit.transform.tag == "userTank" && flag)
				{
					flag = false;
					StartCoroutine("Fire");
				}
			}
		}
	}
	
	IEnumerator Fire ()
	{
		//create new shell
		tankLibs.GetShell(Pricil.transform,Pricil.transform,0,0,null,true,false);
		yield return new WaitForSeconds(FIRE_RATE);
		flag = true;	
	}
		
	
}
