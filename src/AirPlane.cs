/*
 * Flies a plane at the object tagged userTank: Start turns it toward the target, and each frame
 * moves it forward at 20 units per second. While control.TargetStatus holds, it fires one shell
 * once it is within 50 units. After that shot it destroys itself when no camera renders it.
 */
using UnityEngine;

public class AirPlane : MonoBehaviour {
	
	GameObject obj_Target;
	Transform Pricil;
	bool fire=false;
	Bot_Libs.BotsObj Obj = new Bot_Libs.BotsObj();
	SharedObjects.Objs sharaObj = new SharedObjects.Objs();
	Control.Joy control = new Control.Joy();

	

	
	
	
	// Use this for initialization
	void Start () {
		obj_Target = Obj.GetTarget();
		transform.LookAt(obj_Target.transform.position,transform.forward);
		// Keeps only the yaw from LookAt and fixes the roll at 270.
		transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 270);
		
		Pricil = transform.Find("Pricil");
		
	}
	
	// Update is called once per frame
	void Update () {
		if (control.TargetStatus)
		{
			// Only x and z are compared, so altitude does not count toward the 50.
			float dist = Vector2.Distance(new Vector2(transform.position.x,transform.position.z), new Vector2(obj_Target.transform.position.x,obj_Target.transform.position.z));
			if (dist <= 50 && !fire)
			{
				fire = true;
				Pricil.LookAt(obj_Target.transform.position,transform.right);
				Transform bomb = Instantiate(sharaObj.GetShell(0),Pricil.position,Pricil.transform.rotation) as Transform;
				bomb.eulerAngles+= new Vector3(0,90,0);
				bomb.name = "Pulya";
				MoveSnaryad moveSneryad = bomb.GetComponent<MoveSnaryad>();
				moveSneryad.direction = Pricil.forward;
				moveSneryad.ParentTank = 0;
				moveSneryad.ShellType = 0;
				moveSneryad.CanTuk = false;
				moveSneryad.WithWave = true;
				moveSneryad.ShellFromBot = true;
			}
		}
		
		transform.Translate(Vector3.forward * Time.deltaTime*20);
		if (fire && !renderer.isVisible)
			Destroy(gameObject);
	}
}
