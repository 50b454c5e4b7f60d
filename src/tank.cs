using UnityEngine;
using static Libs;
using static Control;
using MyInput; //NOTE: Библиотека для работы с сенсорным экраном
using static AudioController;
using static Score;
using static SharedObjects;
using static SharedGUI;
using Input = MyInput.Input;

/// <summary>
/// Player tank: reads joystick or swipe input, moves and turns the body, aims the turret, fires the
/// chosen weapon, and takes damage on its armour first and then its health.
/// </summary>
public class Tank : MonoBehaviour
{
    public int TankType=1; //NOTE: тип танка
	public GameObject body;
	public GameObject tower;
	public GameObject Arrow; //NOTE: указатель направления на врага
	
	public GameObject obj_Start4Pulya;
	
	private bool blockFire=true;
	
	public int Health=30; 
    
	public GameObject Armor;

	private AudioSource AS;
	private float LastRate;
	private bool moved;
	private int touchCount;
	private RaycastHit StartHit;
	private RaycastHit CurrentHit;
	private float x;
	private float y;
	private float distance;
	private Vector3 StartPoint;
	private Vector3 TempPoint;
	private Vector3 MoveDir;
	private Vector2 mStart;
	private float fingerMove;
	
	private  LineRenderer lineRenderer;
	
	private Libs.TankLibs tankLibs = new Libs.TankLibs(); //NOTE: загружаем библиотеку с полезными функциями
	private Control.Joy joy = new Control.Joy(); //NOTE: библиотека рокерного управления
	private SharedObjects.Objs sharaObj = new SharedObjects.Objs();
	private SharedGUI.myGUI MyGUI = new SharedGUI.myGUI();
	private float FireRate=1.5f;
	private Score.myScore score = new Score.myScore();
	private AudioController.MySound ad = new AudioController.MySound();
	
	private GameObject ForTarget;
	
	private Vector3 AirstrikePos;
	private bool AirStrikePause = true; //NOTE: задержка между авиаударами
	
	void Start ()
	{
		Input.Initialize();
		joy.TargetStatus=false;
		
		//NOTE: если включен звук, находим компонент MainCamera и звук, включаем
		if(ad.MusicStatus )
		{
			AS=Camera.mainCamera.GetComponent<AudioSource>();
			AS.clip = ad.GetAudio("fon");
            AS.volume=0.2f;
			AS.loop=true;
			AS.Play();
	    }
		lineRenderer=this.gameObject.AddComponent<LineRenderer>();
		lineRenderer.material=sharaObj.GetLineMaterial();
		lineRenderer.SetColors(sharaObj.GetLineColors()[1],sharaObj.GetLineColors()[0]);
		lineRenderer.SetVertexCount(0);
		
		if(joy.GetControlType()!=2) //NOTE: убираем указатель направления атаки башни, в зависимости от настоек управления
			Arrow.active=false;
		
		// Saved armour type and armour health are kept per TankType.
		if(PlayerPrefs.HasKey("ArmorStatus"+TankType))
		{
			int n=PlayerPrefs.GetInt("ArmorStatus"+TankType);
			int v=PlayerPrefs.GetInt("ArmorHealth"+TankType);
			Armor.renderer.material=sharaObj.SetArmorStatus(n);
			sharaObj.SetArmorHealth(v);
		}
		if(sharaObj.GetArmorStatus()==-1) //NOTE: убираем броню, если она вообще есть
			Armor.active=false;
		else
			Armor.active=true;	
		
		//NOTE: создаем объект, сензор для самонаводки
		ForTarget=GameObject.CreatePrimitive(PrimitiveType.Sphere);
		ForTarget.transform.name="RocketPricil";
		Destroy(ForTarget.collider);
		Destroy(ForTarget.renderer);
		
		score.SetStartTime();
	}
	
	void Update()
	{
		if(!tankLibs.FinishLevel && !tankLibs.Pause && tankLibs.LevelStarted)
		{
			if(Armor.active)
			{
				Vector2 v=Armor.renderer.material.GetTextureOffset("_MainTex");
				// Scrolls the armour texture diagonally at 0.2 UV units per second.
				Armor.renderer.material.SetTextureOffset("_MainTex", new Vector2(v.x + Time.deltaTime/5, v.y + Time.deltaTime/5));
			}
			//NOTE: управление джойстиком или кнопки (РАБОТАЕТ ДЛЯ ВСЕХ)
			touchCount = Input.touchCount;
			if(joy.GetControlType()==0 || joy.GetControlType()==2)
			{
				x = joy.GetJoyPos().x;
				y = joy.GetJoyPos().y;
				Vector3 direction=new Vector3(x,0,y);
				RotateBody(x, y);		
				MoveTank(direction);
				
			}
			else //NOTE: для сенсорного управления
			{
				if(touchCount>0)
				{
					TouchPhase phase=Input.touches[0].phase;
					Vector2 pos=Input.touches[0].position;
					Ray ray=Camera.main.ScreenPointToRay(pos);
					
					if(phase==TouchPhase.Began)
					{
						mStart = Input.touches[0].position;
						Physics.Raycast (ray, out StartHit);
						TempPoint=transform.position;
						
					}
					if(phase==TouchPhase.Moved)
					{
						fingerMove=Vector2.Distance(mStart, Input.touches[0].position);
						moved=true;
						Physics.Raycast (ray, out CurrentHit);
						
						float Cx=CurrentHit.point.x;
						float Cy=CurrentHit.point.z;
						float Sx=StartHit.point.x;
						float Sy=StartHit.point.z;
						
						StartPoint=TempPoint;
						x=Cx-Sx;
						y=Cy-Sy;
						distance=Vector3.Distance(new Vector3(Cx,0,Cy),new Vector3(Sx,0,Sy));
							
					}
					if(phase==TouchPhase.Stationary && !moved)
					{
						fingerMove=Vector2.Distance(mStart, Input.touches[0].position);
					}
					else
					{
						moved=false;
					}
					// A drag longer than 40 pixels is treated as steering, so that touch cannot
					// also fire or aim this frame.
					if(fingerMove>40)
						touchCount=0;
				}//NOTE: если что - то нажимается
				// A swipe sets a travel distance, and the tank keeps driving until it has moved
				// that far from StartPoint.
				if(Vector3.Distance(StartPoint,transform.position)<distance)
				{
					RotateBody(x, y);
					MoveDir=new Vector3(x,0,y).normalized;
					MoveTank(MoveDir);
					
					// Halving the distance left sets how often the path texture repeats along the
					// guide line.
					float value = (distance - Vector3.Distance(StartPoint,transform.position))/2; //NOTE: узнаем расстояние прохождения
					lineRenderer.SetVertexCount(2);
					lineRenderer.SetPosition(1,transform.position);
					lineRenderer.SetPosition(0,transform.position + (MoveDir * (distance - Vector3.Distance(StartPoint,transform.position))));
					lineRenderer.material.SetTextureScale("_MainTex",new Vector2(value,1));
			    }//NOTE: если расстояние прохождения больше, то это будет идентифицировано как свайп!
			}
			
			if(touchCount>0)
			{
				// The last touch marks the ground point an air strike will hit.
				Vector2 pos=Input.touches[touchCount-1].position;
				Ray ray2=Camera.main.ScreenPointToRay(pos);
				RaycastHit h;
				Physics.Raycast (ray2, out h);
				AirstrikePos=h.point;
			}
			if(tankLibs.GetGunType()==1) //NOTE: если включена самонаводка
			{
				
				SearchTarget();
				
			}//NOTE: самонаводка
			// Tap-to-fire runs in every control mode except the two-joystick mode, but air strikes
			// always use tapping.
			if(joy.GetControlType()!=2 || tankLibs.GetGunType()==3)
			{
				if(touchCount>0)
				{
					Vector2 pos=Input.touches[touchCount-1].position;
					TouchPhase phase;
					if(joy.GetControlType()==0)
						phase=TouchPhase.Began;
					else
						phase=TouchPhase.Stationary;
					
					if(!joy.GetHit(pos) && blockFire && Input.touches[touchCount - 1].phase ==phase)
					{
						
						Ray ray=Camera.main.ScreenPointToRay(pos);
						RaycastHit hit;
						Physics.Raycast (ray, out hit);
						// Taps that hit nothing or land on the player's own tank never aim or fire.
						if(hit.transform!=null && hit.transform.tag!="userTank")
						{
							RotateTowerAtTarget(hit.point);
							if(tankLibs.GetGunType()==3) //NOTE: если выбрано авиаудар
							{
								if(AirStrikePause)
								{
									Fire();
									AirStrikePause=false;
									// Air strikes can be called at most once every 2 seconds.
									Invoke("AirStrikeUnPause",2f);
								}
								
							}
							else
							{
								Fire();
							}
						}
					}
				}	
			}
			else
			{
				if(tankLibs.GetGunType()!=3)
				{
					//NOTE: если включено управление двумя джойстиками
					float tx=joy.GetTowerPos().x;
					float ty=joy.GetTowerPos().y;
					// The turret only turns when both stick axes are non-zero, so a stick pushed
					// exactly along one axis leaves it where it is.
					if(tx!=0 && ty!=0)
					{
						tower.transform.eulerAngles=new Vector3(0,tankLibs.GetNormalAngel(tx, ty),0);
					}
					if(blockFire && touchCount > 0 && joy.GetFireHit(Input.touches[touchCount-1].position))
					{
						Fire();
					}
				}
			}	
			
			if(!blockFire)
			{
				// Reload progress goes from 0 to 1 across FireRate seconds; for example 0.75
				// seconds into a 1.5 second reload gives 0.5.
				tankLibs.ReloadStatus=(Time.fixedTime-LastRate)/FireRate;
			}
		}
	}
	
	void AirStrikeUnPause ()
	{
		AirStrikePause=true;
	}
	
	private void Fire()
	{
		bool CanFire=true; //NOTE: переменная говорит, стреляем или нет
		// A "Cube_in" collider within 7 units along the barrel blocks normal shots, but air
		// strikes ignore this check.
		RaycastHit[] allhit=Physics.RaycastAll(tower.transform.position,tower.transform.right,7f);
		for(int i=0;i<allhit.Length;i++) //NOTE: не даем стрелять если между стволом и выходом пули есть препятствие
		{
	        if(allhit[i].collider.transform.name=="Cube_in")
	        {
				CanFire=false;
	        }
		}//NOTE: не даем стрелять если между стволом и выходом пули есть препятствие
		
		if(tankLibs.GetGunType()==3) //NOTE: авиаудар
		{
			tankLibs.GetAirStrike(AirstrikePos);
			RestertFire();
		}
		else if(CanFire)
		{
			score.AddReleasedShell();
			if(ad.SoundEffectsStatus)
			{
				AudioSource Sound;
				Sound=ad.GetAudioPref();
				Sound.clip = ad.GetAudio("shot");
				Sound.audio.Play();
			}
			
			if(tankLibs.GetGunType()==1)
			{
				Transform Rtarget=SearchTarget();
				if(Rtarget!=null)
				{
					RotateTowerAtTarget(Rtarget.transform.position);
					tankLibs.GetShell(obj_Start4Pulya.transform, tower.transform, TankType, tankLibs.GetGunType(), Rtarget.transform, false, false); //NOTE: выстрелили из ствола
				}
				else
				{
					tankLibs.GetShell(obj_Start4Pulya.transform, tower.transform, TankType, tankLibs.GetGunType(), null, false, false); //NOTE: выстрелили из ствола
				}
			}
			else
			{
				tankLibs.GetShell(obj_Start4Pulya.transform, tower.transform, TankType, tankLibs.GetGunType(), null, false, true); //NOTE: выстрелили из ствола
			}
			RestertFire();
		}
	}
	
	void RestertFire()
	{
		// Uses one round of the current weapon and falls back to weapon 0 when it runs out; firing
		// stays blocked for FireRate seconds.
		MyGUI.SetGunNumber(tankLibs.GetGunType(),-1);
		if(MyGUI.GetGunNumber(tankLibs.GetGunType())==0)
		{
			tankLibs.SetGunType(0);
		}
		blockFire=false;
		LastRate=Time.fixedTime;
		Invoke("BlockTouch", FireRate);
	}
	
	/// <summary>
	/// Returns the nearest bot that a direct ray reaches without anything in between, or null when
	/// no bot is in sight or all are further than 1000 units.
	/// </summary>
	Transform SearchTarget()
	{
		//NOTE: детект целей
		ForTarget.transform.position=tower.transform.position;
		ForTarget.transform.rotation=tower.transform.rotation;
		float defdist=1000f;
		Transform saveTarget=null;
		
		GameObject[] allBots=GameObject.FindGameObjectsWithTag("bot");
		foreach (GameObject bot in allBots)
		{
			ForTarget.transform.LookAt(bot.transform, ForTarget.transform.up);
			RaycastHit hit2;
			Physics.Raycast(ForTarget.transform.position,ForTarget.transform.forward, out hit2);
			
				
				if(hit2.transform.tag=="bot")
				{
					float dis=Vector3.Distance(ForTarget.transform.position, hit2.point);
					if(dis < defdist)
					{
						defdist=dis;
						saveTarget=hit2.transform;
					}
				}//NOTE: если луч попал в танк бота
			
		}
		return saveTarget;
		
		//NOTE: детект целей кончился
		
	}
	
	void RotateTowerAtTarget(Vector3 targetPos)
	{
		Vector3 v2=targetPos;
		v2.y=tower.transform.position.y;
		tower.transform.LookAt(v2, tower.transform.up);
		// The turret's barrel points along its local right axis, hence the -90 degree yaw after
		// LookAt.
		tower.transform.eulerAngles+=new Vector3(0,-90,0);
	}//NOTE: смотреть на цель

	void BlockTouch()
	{
		blockFire=true;
	}//NOTE: разблокировываем касание для стрельбы
	
	public void ChangeHealth(int FromTank)
	{
		// While armour status is 0 or more, hits only wear down the armour; health is not touched
		// until the armour breaks.
		if(sharaObj.GetArmorStatus()>=0)
		{
			sharaObj.SetArmorHealth(tankLibs.GetNewArmorHealth(FromTank,sharaObj.GetArmorStatus()));
			if(sharaObj.GetArmorHealth()<=0)
	        {
				sharaObj.SetArmorStatus(-1);
				PlayerPrefs.SetInt("ArmorStatus"+TankType, -1);
	            Armor.active = false;
	        }
		}
		else
        {
			Health = tankLibs.GetNewHealth(FromTank, TankType, Health, false);
	        if (Health <= 0)
	        {
				tankLibs.GetTankExplosion(transform);
				MyGUI.DestroyTank();
	            Destroy(gameObject);
				joy.TargetStatus=false;
				tankLibs.FinishLevel=true;
				tankLibs.LoseLevel=true;
				
	        }
	    }
	}
	
	
	
	private void RotateBody(float x, float y)
	{
		float Temp=body.transform.eulerAngles.y;
		if(x!=0 && y!=0)
		{
			body.transform.eulerAngles=new Vector3(270,tankLibs.GetNormalAngel(x, y),0);
		}
		else if(x!=0 && y==0)
		{
			body.transform.eulerAngles=new Vector3(270,x<0 ? 180 : 0,0);
		}
		else if(x==0 && y!=0)
		{
			body.transform.eulerAngles=new Vector3(270,y<0 ? 90 : 270,0);
		}
		// Turning the body by more than a degree resets the swipe start, so the swipe distance is
		// counted again from the new heading.
		if(Mathf.Abs(Mathf.DeltaAngle(Temp,body.transform.eulerAngles.y))>1)
			StartPoint=transform.position;
	}
	
	private void MoveTank(Vector3 direction)
	{
		RaycastHit hit;
		Physics.Raycast (transform.position, direction, out hit); //NOTE: пускаем луч по ходу танка
		// The tank only moves if nothing is ahead or the first obstacle is more than 5 units away;
		// when a Mine or bonus is closest it stops too, and the pending swipe is cancelled.
		if(hit.transform==null || hit.distance>5 && hit.transform.name!="Mine" && hit.transform.tag!="bonus")
		{
			transform.Translate(direction*Time.deltaTime*sharaObj.GetSpeed(TankType));
		}
		else
		{
			distance=0; //NOTE: чесно говоря, сам запутался!!!
			StartPoint=transform.position;
		}
	}//NOTE: улучшеный метод движения
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name=="Mine")
		{
			Vector3 MinePos=other.transform.position;
			MinePos.y+=2;
			Instantiate(sharaObj.GetShellExplosion(),MinePos,Quaternion.identity);
			// Mine damage uses source tank 0.
			ChangeHealth(0);
			if(ad.SoundEffectsStatus)
			{	
				AudioSource Sound;
				Sound=ad.GetAudioPref();
				Sound.clip = ad.GetAudio("boom");
				Sound.audio.Play();
			}
			Destroy(other.gameObject);
		}
		else if(other.gameObject.tag=="bonus")
		{
			RotateBox BonusScript=other.GetComponent<RotateBox>();
			score.AddFoundBonus();
			if(BonusScript.BonusType<=3)
            {
				MyGUI.SetGunNumber(BonusScript.BonusType,1);
				MyGUI.SetGunStatus(BonusScript.BonusType,true);
            }
			else if(BonusScript.BonusType==4)
			{
		    	// A type 4 bonus adds 20% of the full tank health; for example 30 gives +6, with
		    	// no upper limit.
		    	Health+=Mathf.RoundToInt(sharaObj.GetTankLive()*0.2f);
				tankLibs.TankHealth=Health;
			}
			else if(BonusScript.BonusType>=5)
			{
				Armor.active=true;
				// Bonus types 5 and up map to armour types starting at 0.
				Armor.renderer.material=sharaObj.SetArmorStatus(BonusScript.BonusType-5);  
			}
			Destroy(other.gameObject);
		}
	}//NOTE: если какой-либо коллайдер задел танк

	
}
