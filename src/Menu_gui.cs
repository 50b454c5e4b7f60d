using UnityEngine;

public class Menu_gui : MonoBehaviour
{
	#region Объявление переменных: приватных, открытых, предустанновленных
	#region поля обычных объектов
	AudioSource AS;
	SharedGUI.myGUI MyGUI=new SharedGUI.myGUI();
	int TankType=0;
	int ControlType=0;
	#endregion
	
	#region поля для уровней
	[System.Serializable]
	public class GunIcon					// класс иконок ячеек
	{
		public Texture2D []icon;
	}
	Score.myScore score=new Score.myScore();	// класс для статистики
	Loading.load Load=new Loading.load();
	AudioController.MySound AD=new AudioController.MySound();	// класс управления звуком
	gui.MyGUI MGUI=new gui.MyGUI();				// класс для экрана
	const int LEVELCOUNT=45;					// константное значение количества уровней
	bool MainMenuStatus=true;					// Флаг отображения блока основного меню
	int stage;									// номер текущего уровня
	public Texture2D[] LevelScreens;			// скриншоты уровней
	public int[] GunPrice;						// прайс лист
	public GunIcon[] gunIcons;					// иконки ячеек
	#endregion
	
	#region поля таблицы и кнопок
	public Texture2D empty;						// прозрачная текстура
	public Texture2D[] tankTxt;					// текстуры танков
	public Texture2D[] ActiveTankTxt;			// танки для активных кнопок
	public Texture2D[] controlTxt;				// текстуры управления
	public Texture2D[] ActiveControlTxt;		// текстуры активного управления
	public Texture2D[] MoreGames;				// еще игры
	Texture2D[] MainButtons;					// основные кнопки для меню
	public Texture2D[] Textures;				// основные текстуры меню
	GUIStyle LevelStyle;						// Стиль кнопок
	public GUIStyle SmallStyle;					// стиль для статы
	#endregion
	
	#region Поля флагов
	bool LevelSelectStatus;						// Флаг отображения блока выбора уровней
	bool TankSelectStatus;						// Флаг отображения блока выбора боеприпасов
	bool OptionsStatus;							// Флаг отображения блока настроек
	bool StatStatus;							// Флаг отображения блока статы
	bool MoreGamesStatus;						// Флаг отображения блока других игр
	bool HelpStatus;							// Флаг отображения блока помощи
	#endregion
	
	#region поля для анимаций и прокрутки
	public Texture2D Titles;					// текстура заголовка
	public Texture2D Border;					// текстура окна уровня
	public Texture2D[] HelpScreen;				// помощь
	public Texture2D[] HelpDot;					// индикаторы обучения
	float TopOffset=1000f;						// Смещение скрола кнопок номера уровней
	float ScrollHeight=500;						// Высота скролла
	float ButHeight=70;							// Высота кнопки
	float MinScroll;							// Минимальный сколл для скрола
	float[] ButOffset=new float[5];				// Смещение для кнопок главного меню
	int CurrentHelpScreen;						// текущая страница помощи
	#endregion
	#endregion
	
	Texture2D CurrentLevelScreen;				// текущая текстура уровня
	int UnlockedLevel;							// достигнутый уровень игрока
	Rect TextRect;								// зона размещения на кнопке
	GUIStyle emptyStyle=new GUIStyle();			// сбросный стиль для кнопок
	string [] ControlTypeText=new string[]{"Drap And Tap","Swipe and Tap","Dual drap"};	// Типы управления
	string [] OptionsText=new string[]{"on","off"};										// Управление звуком
	
	#region Установки и отображение главного меню
	void Start ()
	{
		ResetBut();													// сбрасываем (устанавливаем позиции по умолчанию) кнопки меню
		Time.timeScale=1;											// для запуска таймера
		MyInput.Input.Initialize();									// Инициализируем управление
		useGUILayout=false;											// отключаем скриптовый гуйконтроллер
		LevelStyle = MyGUI.TextStyle();								// стиль кнопок
		MainButtons = MyGUI.MainButtons();							// составляем кнопки для главного меню из текстур (из статы из префаба загружаются)
		AS=Camera.mainCamera.GetComponent<AudioSource>();			// получаем ссылку на аудио сорс
		// Default preview used when no "Level" key exists, as stage is then 0.
		CurrentLevelScreen=LevelScreens[0];							// ставим нулевой уровень на экран уровней
		if(PlayerPrefs.HasKey("UnlockedLevel"))						// если существует ключ UnlockedLevel, то 
		{
			UnlockedLevel=PlayerPrefs.GetInt("UnlockedLevel");		//ставим значение в переменную для доступа к уровне
		}else{
			UnlockedLevel=0;
		}
		if(PlayerPrefs.HasKey("ControlType"))						// если существует ключ ControlType, то
		{
			ControlType=PlayerPrefs.GetInt("ControlType");			// запоминаем тип управления
		}
		if(PlayerPrefs.HasKey("TankType"))							// если существует ключ TankType, то
		{
			TankType=PlayerPrefs.GetInt("TankType");				// запоминаем тип снарядов
		}
		if(PlayerPrefs.HasKey("Level"))								// если существует ключ Level, то
		{
			stage=PlayerPrefs.GetInt("Level");						// запоминаем текущий уровень
		}
		// Overwrites the preview set above with the saved mission; a saved "Level" outside
		// LevelScreens throws here, since nothing checks the range.
		CurrentLevelScreen=LevelScreens[stage];						// ставим текущий уровень на превьюшку (вьюпорт)
		MyGUI.ReReadShellStatus();									// Перезагрузить состояние снарядов
		// Worked example: 45 missions with a 500-high view and 70-high rows give (45 -
		// floor(500/70)) * 70 = (45 - 7) * 70 = 2660, the farthest the list may scroll upward, so
		// TopOffset stays within [-2660, 0].
		MinScroll=(LEVELCOUNT-Mathf.Floor(ScrollHeight/ButHeight))*ButHeight;	// минимальный скролл
	}
	void Update ()
	{
		// The Android back key maps to Escape: from the main menu it quits, and from any other
		// screen it clears every screen flag and the help page so that only the main menu draws.
		if(Input.GetKeyUp(KeyCode.Escape))				// обработка кнопки Android Back
		{
			if(MainMenuStatus)							// если основное меню, то
			{
				Application.Quit();						// выйти из приложения
			}else										// иначе
			{
				MainMenuStatus=true;					// Отобразить главное меню
				LevelSelectStatus=false;				// Закрыть все остальное, что было открыто
				TankSelectStatus=false;
				OptionsStatus=false;
				StatStatus=false;
				MoreGamesStatus=false;
				HelpStatus=false;
				CurrentHelpScreen=0;
			}
		}
		// TopOffset starts at 1000, so this runs on the first frame and then again only if
		// TopOffset is pushed above zero; the clamps below keep it at or under zero, so the list
		// centres on the chosen mission only once.
		if(TopOffset>0)									// если захватили за самый верх
		{
			// Puts the chosen mission about three rows below the top of the list; for mission 10
			// the offset is -70*7 = -490, and for missions below 3 the result is positive and is
			// clamped to 0.
			TopOffset=-ButHeight*(stage-3);					// то прокручиваем к текущему уровню
			if(TopOffset>0)	TopOffset=0;				// то сброс скрола
			if(TopOffset<-MinScroll)	TopOffset=-MinScroll;// нижний лимит
		}
		int count=MyInput.Input.touchCount;			// количество тачей
		if(count>0)									// если есть тачи, то
		{
			if(MyInput.Input.touches[0].phase==TouchPhase.Moved)	// обработка тача
			{
				// Dragging up (positive delta y) raises the offset in the negative direction and
				// moves the rows up; only the first touch is read, and only while it is moving.
				TopOffset-=MyInput.Input.touches[0].deltaPosition.y;				// меняем позицию скрола
				if(TopOffset<-MinScroll)	TopOffset=-MinScroll;			// меняем вычисления смещения
				if(TopOffset>0)	TopOffset=0;
			}
		}
	}
	/// <summary>
	/// Starting offsets are negative, so each main button begins off screen to the left and slides
	/// in; a larger start value makes a button arrive later, which staggers the buttons.
	/// </summary>
	void ResetBut()										// сброс кно на главном меню
	{
		ButOffset[0]=-250;
		ButOffset[1]=-350;
		ButOffset[2]=-450;
		ButOffset[3]=-550;
		ButOffset[4]=-550;
	}
	void ClickSound()												// звук кликов
	{
		if(AD.SoundEffectsStatus)									// если звук активен, то
		{
			AS.clip=AD.GetAudio("click");							// отыгрываем звук
			AS.audio.Play();
		}
	}
	void OnGUI ()
	{
		#region метод скриновый
		// Scales all GUI drawing from a fixed 1024x600 layout, which is why every Rect below is in
		// those units whatever the screen size.
		GUI.matrix=Matrix4x4.TRS(Vector3.zero,Quaternion.identity,MGUI.MatrixScale());	// область отображения GUI
		// While the loading animation runs, no menu is drawn, so buttons cannot be pressed during
		// a scene load.
		if(!Load.Status)															// если не идет загрузка
		{
			#region Главное меню
			if(MainMenuStatus)														// если отображается главное меню, то
			{
				GUI.BeginGroup(new Rect(0,0,1024,600));																// фон
				GUI.DrawTexture(new Rect(0,0,1024,600), Textures[0], ScaleMode.StretchToFill, false, 1);
				GUI.EndGroup();																						//конец группы
				LevelStyle.alignment=TextAnchor.MiddleCenter;														// выравнивание кнопок
				GUI.BeginGroup(new Rect(50,150,256,450));															// группа для кнопок
				for(int i=0;i<5;i++)																				// анимированное появление кнопок
				{
					// At 700 units per second, the button starting at -250 arrives in about 0.36
					// s, and the one at -550 arrives in about 0.79 s.
					if(ButOffset[i]<0)	ButOffset[i]+=Time.deltaTime*700;											// анимация
					else if(ButOffset[i]>0){																		// Дождались появления
						ButOffset[i]=0;
						if(AD.SoundEffectsStatus)																	// если звук активен
						{
							AS.clip=AD.GetAudio("slice");															// проигрываем звук
							AS.audio.Play();
						}
					}
				}
				Rect rt=new Rect(ButOffset[0],0,256,64);															// размер кнопки Pley
				if(GUI.Button(rt,MainButtons[0],emptyStyle))														// если мы нажали на кнопку
				{
					MainMenuStatus=false;																			// удаляем с экрана главное меню
					LevelSelectStatus=true;																			// открываем выбор уровней
					ClickSound();																					// воспроизводим звук клика
				}
				GUI.Label(rt,"PLAY",LevelStyle);																	// название кнопки
				rt=new Rect(ButOffset[1],90,256,64);																// опции
				if(GUI.Button(rt,MainButtons[0],emptyStyle))
				{
					MainMenuStatus=false;
					OptionsStatus=true;
					ClickSound();
				}
				GUI.Label(rt,"OPTIONS",LevelStyle);																	// название кнопки
				rt=new Rect(ButOffset[2],180,256,64);																// статистика
				if(GUI.Button(rt,MainButtons[0],emptyStyle))
				{
					MainMenuStatus=false;
					StatStatus=true;
					ClickSound();
				}
				GUI.Label(rt,"STAT",LevelStyle);																	// название кнопки
				// The help button uses ButOffset[4], and ButOffset[3] is animated but drawn by no
				// button here.
				rt=new Rect(ButOffset[4],270,256,64);																// помощь
				if(GUI.Button(rt,MainButtons[0],emptyStyle))
				{
					MainMenuStatus=false;
					HelpStatus=true;
					ClickSound();
				}
				GUI.Label(rt,"HELP",LevelStyle);																	// название кнопки
				GUI.EndGroup();																						// конец группы
			}
			#endregion
			#region отображение помощи
			else if(HelpStatus)															// если отображается помощь
			{
				GUI.BeginGroup(new Rect(0,0,1024,600));																// фон
				GUI.DrawTexture(new Rect(0,0,1024,600), Textures[1], ScaleMode.StretchToFill, false, 1);
				// HelpScreen needs at least five textures, because the page index runs from 0 to
				// 4.
				GUI.DrawTexture(new Rect(0,0,1024,600), HelpScreen[CurrentHelpScreen], ScaleMode.StretchToFill, true, 1);// и заголовок
				GUI.EndGroup();																						// конец группы
				for(int i=0;i<5;i++)																				// индикаторы страниц помощи
				{
					if(i==CurrentHelpScreen)																		// если текущая страница
					{
						GUI.Label(new Rect(400+40*i,500,64,64), HelpDot[0], LevelStyle);							// то отображаем яркий индикатор
					}else GUI.Label(new Rect(400+40*i,500,64,64), HelpDot[1], LevelStyle);							// неактивный индикатор
				}
				if(GUI.Button(new Rect(79,500,245,70),MainButtons[3],emptyStyle))									// кнопка назад
				{
					if(CurrentHelpScreen>0)	CurrentHelpScreen--;													// выставляем на 1 меньше
					else{																							// если 0, то закрываем категорию помощи и отображаем основное меню
						MainMenuStatus=true;
						HelpStatus=false;
					}
					ClickSound();																					// звук кнопки
				}
				GUI.Label(new Rect(79,500,245,70),"BACK",LevelStyle);												// название кнопки
				// The last page is 4, so NEXT is hidden there; BACK on page 0 leaves help rather
				// than going below 0.
				if(CurrentHelpScreen<4)																				// если страница меньше 4 (на 0 иднексировании получается 5 экранов)
				{
					if(GUI.Button(new Rect(700,500,245,70),MainButtons[3],emptyStyle))								// кнопка вперед
					{
						CurrentHelpScreen++;																		// к следующей странице
						ClickSound();																				// звук
					}
					GUI.Label(new Rect(700,500,245,70),"NEXT",LevelStyle);											// кнопка со страницей след.
				}
			}
			#endregion
			#region Отображение выбора уровней
			else if(LevelSelectStatus)												// если отображается блок выбора уровней
			{
				GUI.BeginGroup(new Rect(0,0,1024,600));																// фон
				GUI.DrawTexture(new Rect(0,0,1024,600), Textures[1], ScaleMode.StretchToFill, false, 1);
				GUI.EndGroup();																						//конец группы
				GUI.BeginGroup(new Rect(346,0,512,100));															// Группа
				GUI.DrawTexture(new Rect(0,-100,512,512), Titles, ScaleMode.ScaleToFit, true, 1);					// заголовок
				GUI.EndGroup();																						// конец группы
				// LevelStyle is shared and changed by each screen, so every block sets the
				// alignment it needs before drawing text.
				LevelStyle.alignment=TextAnchor.MiddleLeft;
				int removeX=245;
				int removeY=70;
				// The group clips the rows, so only the rows whose TopOffset + i*70 falls inside
				// the 495-high area are visible.
				GUI.BeginGroup(new Rect(50,50,256,ScrollHeight-5f));												// группа для содержимого боковой кнопки
				for(int i=0;i<LEVELCOUNT;i++)																		// для каждого уровня
				{
					// Missions up to and including UnlockedLevel can be chosen; the current one
					// draws as a plain label, and locked ones draw as an unclickable label.
					if(i<=UnlockedLevel)																			// если открыты эти уровни
					{
						if(stage!=i)																				// и этот не активный
						{
							if(GUI.Button(new Rect(0,TopOffset+i*ButHeight,removeX,removeY),MainButtons[3],emptyStyle))
							{
								stage=i;																			// то меняем установки по выбору уровня
								CurrentLevelScreen=LevelScreens[stage];
								ClickSound();
							}
						}
						else																						// или рисуем активный
						{
							GUI.Label(new Rect(0,TopOffset+i*ButHeight,removeX,removeY),MainButtons[2],emptyStyle);
						}
					}
					else																							// иначе рисуем пустой
					{
						GUI.Label(new Rect(0,TopOffset+i*ButHeight,removeX,removeY),MainButtons[1],emptyStyle);
					}
					GUI.Label(new Rect(20,TopOffset+i*ButHeight,removeX,removeY),"MISSION "+(i+1),LevelStyle);		// Текст уровня
				}
				GUI.EndGroup();																						// конец группы левой кнопки
				GUI.DrawTexture(new Rect(350,102,512,300), CurrentLevelScreen, ScaleMode.ScaleToFit, false, 1);		// текстура уровня в превьюшке
				GUI.DrawTexture(new Rect(350,96,515,512), Border, ScaleMode.ScaleToFit, true, 1);					// бордюр превьюшки
				GUI.Label(new Rect(380,420,200,40), "Higthscore: "+score.GetLevelScore(stage), SmallStyle);			// статистика
				GUI.Label(new Rect(380,450,200,40), "Besttime: "+score.GetBestTime(stage), SmallStyle);				// статистика
				GUI.Label(new Rect(600,420,200,40), "Kills: "+score.GetKills(stage), SmallStyle);						// статистика
				LevelStyle.alignment=TextAnchor.MiddleCenter;
				// Returning to the main menu calls ResetBut so the buttons slide in again; the
				// Escape path and the ammo screen's MAIN BASE do not reset them.
				if(GUI.Button(new Rect(350,500,245,70),MainButtons[3],emptyStyle))
				{
					MainMenuStatus=true;
					LevelSelectStatus=false;
					ResetBut();
					ClickSound();
				}
				GUI.Label(new Rect(350,500,245,70),"MAIN BASE",LevelStyle);											// кнопка основное меню
				if(GUI.Button(new Rect(700,500,245,70),MainButtons[3],emptyStyle))										// кнопка вперед к выбору боеприпаса
				{
					LevelSelectStatus=false;
					TankSelectStatus=true;
					ClickSound();
				}
				GUI.Label(new Rect(700,500,245,70),"NEXT",LevelStyle);													// название
			}
			#endregion
			#region Отображение выбора боеприпасов
			else if(TankSelectStatus)												// если отображается выбор боеприпасов, рисуем
			{
				GUI.BeginGroup(new Rect(0,0,1024,600));																// фон
				GUI.DrawTexture(new Rect(0,0,1024,600), Textures[1], ScaleMode.StretchToFill, false, 1);
				GUI.EndGroup();																						//конец группы
				GUI.BeginGroup(new Rect(256,0,512,100));															//группа
				GUI.DrawTexture(new Rect(0,0,512,512), Titles, ScaleMode.ScaleToFit, true, 1);						// заголовок
				GUI.EndGroup();																						//конец группы
				for(int i=0;i<3;i++)
				{
					if(i!=TankType)																					// текстуры танков
					{
						GUI.DrawTexture(new Rect(60+i*325,100,256,256), tankTxt[i], ScaleMode.ScaleToFit, true, 1);
						// The click area is 160 high while the tank image is 256, so only the top
						// part of the picture selects a tank; the choice is saved at once and the
						// shell state is read again.
						if(GUI.Button(new Rect(60+i*325,100,256,160),string.Empty,emptyStyle))
						{
							TankType=i;
							PlayerPrefs.SetInt("TankType",TankType);
							MyGUI.ReReadShellStatus();
							ClickSound();
						}
					}else
					{
						GUI.DrawTexture(new Rect(60+i*325,100,256,256), ActiveTankTxt[i], ScaleMode.ScaleToFit, true, 1);
					}
				}
				LevelStyle.alignment=TextAnchor.MiddleLeft;
				GUI.Label(new Rect(60,20,300,30),"score: "+score.GetTotalScore(),LevelStyle);
				// Cells use 1-based numbers for the gun calls and gunIcons, while GunPrice uses
				// i-1, so GunPrice needs three entries and gunIcons needs four.
				for(int i=1;i<=3;i++)																			// ячейка
				{
					int IconIndex=0;
					int xBut=60+325*(i-1);
					if(!MyGUI.GetGunStatus(i))
					{
						IconIndex=1;
						GUI.Label(new Rect(xBut,350,128,128),empty);											// иконки номера иконки
					}else{
						LevelStyle.alignment=TextAnchor.MiddleLeft;
						GUI.Label(new Rect(xBut+140,360,150,40),string.Empty+GunPrice[i-1],LevelStyle);			// иконки номера иконки
						// A purchase requires the score to be at least the price; with 500 points,
						// an item priced at 500 can be bought.
						if(score.GetTotalScore()-GunPrice[i-1]>=0)												// если хватает на покупку боеприпаса, то рисуем кнопку
						{
							GUI.DrawTexture(new Rect(xBut+128,420,128,128), MainButtons[4], ScaleMode.ScaleToFit, true, 1);
							// Each press buys one unit and deducts its price straight away; the
							// condition is checked again on the next GUI pass.
							if(GUI.Button(new Rect(xBut+128,420,128,50),string.Empty,emptyStyle))
							{
								MyGUI.SetGunNumber(i,1);
								// Passes the price as a negative amount, so SetTotalScore is given
								// a change to the score here.
								score.SetTotalScore(-GunPrice[i-1]);
								ClickSound();
							}
						}
						GUI.Label(new Rect(xBut,350,128,128),gunIcons[i].icon[IconIndex]);						// иконки номера иконки
						LevelStyle.alignment=TextAnchor.MiddleRight;
						GUI.Label(new Rect(xBut+50,420,64,64),MyGUI.GetGunNumber(i)+"",LevelStyle);				// номера иконки
					}
				}
				int butSize=510;
				LevelStyle.alignment=TextAnchor.MiddleCenter;
				if(GUI.Button(new Rect(50,butSize,245,70),MainButtons[3],emptyStyle))
				{
					MainMenuStatus=true;
					TankSelectStatus=false;
					ClickSound();
				}
				GUI.Label(new Rect(50,butSize,245,70),"MAIN BASE",LevelStyle);										// название кнопки
				if(GUI.Button(new Rect(390,butSize,245,70),MainButtons[3],emptyStyle))
				{
					LevelSelectStatus=true;
					TankSelectStatus=false;
					ClickSound();
					
				}
				GUI.Label(new Rect(390,butSize,245,70),"SELECT MISSION",LevelStyle);								// название кнопки
				if(GUI.Button(new Rect(730,butSize,245,70),MainButtons[3],emptyStyle))
				{
					StartScena();																// запуск уровня
					ClickSound();
				}
				GUI.Label(new Rect(730,butSize,245,70),"PLAY",LevelStyle);											// название кнопки
			}
			#endregion
			#region Отображение опций
			else if(OptionsStatus)
			{
				GUI.BeginGroup(new Rect(0,0,1024,600));																// фон
				GUI.DrawTexture(new Rect(0,0,1024,600), Textures[1], ScaleMode.StretchToFill, false, 1);
				GUI.EndGroup();																						//конец группы
				GUI.BeginGroup(new Rect(256,0,512,100));															// группа
				GUI.DrawTexture(new Rect(0,-200,512,512), Titles, ScaleMode.ScaleToFit, true, 1);					// заголовок
				GUI.EndGroup();																						// конец группы
				LevelStyle.alignment=TextAnchor.MiddleCenter;
				int butSizeX=400;
				if(GUI.Button(new Rect(butSizeX,500,245,70),MainButtons[3],emptyStyle))							// кнопка перехода в основное меню
				{
					MainMenuStatus=true;
					OptionsStatus=false;
					ResetBut();
					ClickSound();
				}
				GUI.Label(new Rect(butSizeX,500,245,70),"MAIN BASE",LevelStyle);									// название кнопки
				if(GUI.Button(new Rect(butSizeX,100,245,70),MainButtons[3],emptyStyle))								// кнопка переключения управления
				{
					ControlType++;																					// переключаем вариант управления
					ClickSound();
					// Wraps the value through 0, 1 and 2, matching the three entries of
					// ControlTypeText; the choice is saved only when a mission starts.
					if(ControlType>2)	ControlType=0;																// сбрасываем на 1 вариант, если не того доходим
				}
				GUI.Label(new Rect(butSizeX,100,245,70),ControlTypeText[ControlType],LevelStyle);					// текст кнопки
				if(GUI.Button(new Rect(butSizeX,200,245,70),MainButtons[3],emptyStyle))								// кнопка управления звуком
				{
					AD.SoundEffectsStatus=!AD.SoundEffectsStatus;													// включить или выключить звук
					ClickSound();
				}
				int xx=0;
				// Index 0 shows "on" and 1 shows "off", following the order of OptionsText.
				if(!AD.SoundEffectsStatus)	xx=1;
				GUI.Label(new Rect(butSizeX,200,245,70),OptionsText[xx],LevelStyle);								// кнопка управления звуком
				if(GUI.Button(new Rect(butSizeX,300,245,70),MainButtons[3],emptyStyle))								// кнопка управления музыкой
				{
					AD.MusicStatus=!AD.MusicStatus;																	// включить или выключить музыку
					ClickSound();
				}
				xx=0;
				if(!AD.MusicStatus)	xx=1;
				GUI.Label(new Rect(butSizeX,300,245,70),OptionsText[xx],LevelStyle);								// кнопка управления музыкой
				LevelStyle.alignment=TextAnchor.MiddleLeft;															// поясняющие надписи
				GUI.Label(new Rect(butSizeX-250,100,400,70),"Control type:",LevelStyle);
				GUI.Label(new Rect(butSizeX-250,200,400,70),"Sound effects:",LevelStyle);
				GUI.Label(new Rect(butSizeX-250,300,400,70),"Music:",LevelStyle);
			}
			#endregion
			#region Отображение статистики
			else if(StatStatus)
			{
				GUI.BeginGroup(new Rect(0,0,1024,600));																// фон
				GUI.DrawTexture(new Rect(0,0,1024,600), Textures[1], ScaleMode.StretchToFill, false, 1);
				GUI.EndGroup();																						//конец группы
				GUI.BeginGroup(new Rect(256,0,512,100));															// группа
				GUI.DrawTexture(new Rect(0,-300,512,512), Titles, ScaleMode.ScaleToFit, true, 1);					// заголовок
				GUI.EndGroup();																						// конец группы
				LevelStyle.alignment=TextAnchor.MiddleLeft;
				GUI.Label(new Rect(350,200,245,70),"Total Score: ",LevelStyle);
				GUI.Label(new Rect(550,200,245,70),score.GetAllTotalScore()+"",LevelStyle);
				GUI.Label(new Rect(350,250,245,70),"Total Time: ",LevelStyle);
				GUI.Label(new Rect(550,250,245,70),score.GetTotalTime()+"",LevelStyle);
				GUI.Label(new Rect(350,300,245,70),"Total Kills: ",LevelStyle);
				GUI.Label(new Rect(550,300,245,70),score.GetTotalKills()+"",LevelStyle);
				LevelStyle.alignment=TextAnchor.MiddleCenter;
				if(GUI.Button(new Rect(385,500,245,70),MainButtons[3],emptyStyle))
				{
					MainMenuStatus=true;
					StatStatus=false;
					ResetBut();
					ClickSound();
				}
				GUI.Label(new Rect(385,500,245,70),"MAIN BASE",LevelStyle);											// название кнопки
			}
			#endregion
			#region Отображение еще игр
			else if(MoreGamesStatus)
			{
				GUI.BeginGroup(new Rect(0,0,1024,600));																// фон
				GUI.DrawTexture(new Rect(0,0,1024,600), Textures[1], ScaleMode.StretchToFill, false, 1);
				GUI.EndGroup();																						//конец группы
				GUI.BeginGroup(new Rect(256,0,512,100));															// группа
				GUI.DrawTexture(new Rect(0,-400,512,512), Titles, ScaleMode.ScaleToFit, true, 1);					// заголовок
				GUI.EndGroup();																						// конец группы
				if(GUI.Button(new Rect(170,150,256,256),MoreGames[0],emptyStyle))
				{
					Application.OpenURL("http://games.example/outsmart-me");
					ClickSound();
				}
				if(GUI.Button(new Rect(596,150,256,256),MoreGames[1],emptyStyle))
				{
					Application.OpenURL("http://games.example/hippo-adventure");
					ClickSound();
				}
				if(GUI.Button(new Rect(385,500,245,70),MainButtons[3],emptyStyle))
				{
					MainMenuStatus=true;
					MoreGamesStatus=false;
					ResetBut();
					ClickSound();
				}
				GUI.Label(new Rect(385,500,245,70),"MAIN BASE",LevelStyle);											// название кнопки
			}
			#endregion
		}
		#endregion
	}
	#endregion
	
	#region Метод запуска уровня
	/// <summary>
	/// Control type, tank type and mission are saved first so the loaded scene can read them; the
	/// loading screen starts before the async load is requested.
	/// </summary>
	void StartScena()
	{
		PlayerPrefs.SetInt("ControlType",ControlType);								// запоминаем тип управления на Pref
		PlayerPrefs.SetInt("TankType",TankType);									// запоминаем тип снарядов на префс
		PlayerPrefs.SetInt("Level",stage);											// запоминаем уровень на префс
		Load.GetAnimLoading(true);													// запускаем окошко загрузки
		// Build scene index is the mission number plus one, so mission scenes must follow the menu
		// scene in build order.
		Application.LoadLevelAsync(stage+1);
	}
	#endregion
}
