/*
 * Drives one fired shell: each frame it moves its rigidbody along direction at speed, and homing
 * shells first turn that direction toward target. A collision applies damage, breaks boxes and
 * barrels, and reflects the heading. The fields countTuk and destroy are shared across these
 * steps. Once the bounce count passes MaxTuk, or another stop condition is met, OffPulya runs a
 * single time. It hides the shell, spawns an explosion and schedules DestroyObj, which removes the
 * shell and its aiming sphere.
 */
using UnityEngine;
using static Libs;
using static AudioController;
using static Score;
using static SharedObjects;

public class MoveSnaryad : MonoBehaviour
{
	private int countTuk;
	private bool destroy;
	private Libs.TankLibs tankLibs = new Libs.TankLibs();
	private SharedObjects.Objs sharaObj = new SharedObjects.Objs();
	public Vector3 direction = Vector3.forward;//NOTE: умолчательно пуля движется

	public int ParentTank; //NOTE: какой танк выпустил

	public int ShellType; //NOTE: тип снаряда(для самонаводки)
	public bool WithWave; //NOTE: от взрыва будет волна
	public Transform target; //NOTE: цель самонаводки
	public bool ShellFromBot;

	/// <summary>
	/// With MaxTuk at 1, a shell survives one barrier bounce; the second one pushes countTuk to 2,
	/// and Update then stops it.
	/// </summary>
	private int MaxTuk = 1;
	private float speed=30;

	public bool CanTuk = true;

	private Score.myScore score = new Score.myScore();
	
	private AudioController.MySound ad = new AudioController.MySound(); //NOTE: загружаем класс звуков

	private GameObject ForTarget;

	void Start ()
	{
		if(ShellType==1)
		{
			// This sphere has no collider and no renderer, and it serves only as a pointer for
			// working out the heading to target.
			ForTarget=GameObject.CreatePrimitive(PrimitiveType.Sphere);
			Destroy(ForTarget.collider);
			Destroy(ForTarget.renderer);
		}
		// Homing shells are stopped 2 seconds after this launch time.
		delta=Time.fixedTime;
		
		if(ShellFromBot)
		{
			speed=sharaObj.GetBotSpeed(Application.loadedLevel);
		}
	}
	private GameObject ld;

	private float delta;

	private bool canMove=true;
	void Update ()
	{
		if(tankLibs.FinishLevel)
		{
			if(!destroy)
			{
				destroy=true;
				OffPulya();
			}
		}
		if(countTuk>MaxTuk)
		{	
			if(!destroy)
			{
				destroy=true;
				OffPulya();
			}
		}
		else
		{
			if(ShellType==1) //NOTE: самонаводка
			{
				if(target!=null) //NOTE: если есть цель
				{
					
					ForTarget.transform.position=transform.position;
					ForTarget.transform.LookAt(target, ForTarget.transform.up);
					RaycastHit hit;
					Physics.Raycast(ForTarget.transform.position,ForTarget.transform.forward, out hit);
					
						direction=ForTarget.transform.forward;
					transform.LookAt(target, transform.up);
					// Turning back 90 degrees points the shell's right axis at the target, and
					// collisions also use that axis as the heading.
					transform.eulerAngles-=new Vector3(0,90,0);
				}
			
				if(Time.fixedTime-delta>2 && !destroy)
				{
					destroy=true;
					OffPulya();
				}
			}//NOTE: самонаводка

		}
		if(canMove)
		{
			// OffPulya clears canMove only when a trail exists, so a shell without a trail keeps
			// moving while it is hidden.
			rigidbody.MovePosition(rigidbody.position + direction * Time.deltaTime *speed);
		}
	}
	void OnCollisionEnter(Collision col)
	{	
		// Any other first hit stops the shell, and damage only crosses sides: player shells hurt
		// bots, and bot shells hurt the player.
		if(col.transform.tag!="barier" && !destroy) //NOTE: граница поля не считается
		{
			destroy=true;
			OffPulya();
			if(col.transform.tag=="bot")
			{
				Bots Tank=col.transform.GetComponent<Bots>();
				if(!ShellFromBot)
				{
					Tank.ChangeHealth(this.ParentTank, ShellType);
					score.AddHitShell();
				}
			}
			if(col.transform.tag=="userTank")
			{
				Tank Tank=col.transform.GetComponent<Tank>();
				if(ShellFromBot)
				{
					Tank.ChangeHealth(this.ParentTank);
				}
			}
			if(col.transform.name=="Box") //NOTE: убивает коробочку
			{
				Vector3 mypos=col.transform.position;
				Destroy(col.gameObject);
				Instantiate(sharaObj.GetShellExplosion(),mypos,Quaternion.identity);
				Instantiate(sharaObj.ParticleWood(),mypos,Quaternion.identity);
				Instantiate(sharaObj.GetWood(),mypos,Quaternion.identity);
			}
			if(col.transform.name=="Barrel")
			{
				Vector3 mypos=col.transform.position;
				mypos.y-=5;
				Instantiate(sharaObj.GetBarrelExplosion(),mypos,Quaternion.identity);
				Destroy(col.gameObject);
			}
		}
		if(!CanTuk)
		{
			// With CanTuk false, every collision, barriers included, forces the count past MaxTuk.
			countTuk=MaxTuk+1;
		}
		// Stopped shells are hidden, so they no longer bounce; only the first contact is used, and
		// the heading is flattened onto the ground plane.
		if(gameObject.renderer.enabled)
		{
			countTuk++;

			foreach (ContactPoint i in col.contacts)
			{
				direction=Vector3.Reflect(direction, i.normal);
				direction=new Vector3(direction.x,0,direction.z);
				transform.right=direction;
				return;
			}
		}
	}

	
	void OffPulya() //NOTE: пуля остановилась
	{
		gameObject.renderer.enabled=false;
		TrailRenderer Trail=GetComponent<TrailRenderer>();
		// This keeps Update in its stop branch from now on.
		countTuk=MaxTuk+1;

		if(Trail!=null)
		{
			// As a trigger, the hidden shell passes through objects and lingers until its trail
			// has faded.
			transform.collider.isTrigger=true;
			Invoke("DestroyObj", Trail.time);
			canMove=false;
		}
		else
		{
			transform.collider.isTrigger=true;
			Invoke("DestroyObj", 3);
		}
		Instantiate(sharaObj.GetShellExplosion(), transform.position,Quaternion.identity);
		
		if(ad.SoundEffectsStatus )
		{
			AudioSource Sound;
			Sound=ad.GetAudioPref();
			Sound.clip = ad.GetAudio("boom");
			Sound.audio.Play();
		}
	}

	//NOTE: удаляем объекты пули и прицела
	void DestroyObj()
	{
		Destroy(gameObject);
		Destroy(ForTarget);
	}
}
