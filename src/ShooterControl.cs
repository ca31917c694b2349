using UnityEngine;
using System.Collections;
/// <summary>
/// Класс ShooterControl описывает аниимацию главного спрайта с оружием, принимает сигналы для управлениями этим спрайтом,
/// поворачивает его и проводит выстрелы. 
/// </summary>
public class ShooterControl : MonoBehaviour {
	public bool gun = true;								// почему то на реальном устройстве не всегда работала переменная readyToFire при автоматическом переиспользовании прошлого пуля а не с нажатия кнопки мышки, значение переменной ставил в этом скрипте только при загрузке (на Слизне). Чтобы такого не допускать можно переиспользヴать пули только с игровой кнопки (как гранату) 
														// не знаю, вроде пофиксил этот баг но все-равно на всякий случай оставил эту опцию
														// предыдущая проблема решена првоеркой если угол меньше 10, то move метод в пуле пули не работает
	public float vol = 1.0f;								
	public GameObject bullet;								// текущий пуля для выстела (может меняться)
	public GameObject gun_bullet; 							//
	public GameObject shotgun_bullet;				//
	public GameObject dbarrel_bullet;				//
	public GameObject ak_bullet;					//
	public GameObject bullet_grena;					//
	public GameObject flare_bullet;					//
	public GameObject rocket_bullet;				//
	public GameObject piercer_bullet;				//
	private bool readyToFire;										// статус готов к выстелу
	private bool life;												// жив и здоров
	private bool hurt;												// если пострадал от атаки бомжа
	[HideInInspector]public bool press;						// если нажата игровая кнопка (вообще присутсвует только чтобы если нажатая кнопка, то пришедшие сообщения от мира об убийстве данного УБ не обрабатывались
	private bool melee;						// если текущий УБ палую
	private bool paused;									// если на паузе
	private bool reload;								// если перезаряжается
	private Transform bulletEmiter;								// позиция вылета пули
	private Transform container;										// смысл позиции не ясен, вроде можно выкинуть, если позиция пули будет генерить Level и ставить её позицию, а не скрипт shooterControl
	private Vector2 target;											// позиция взгляда
	private Vector2 emiterPos;										// позиция изготовки
	private Vector2 angleCenterPos;										// позиция центра вычесления угла поворота
	private Animator anim;
	private float angle;												// угол поворота
	private string weapon;
	private string preWeapon;
	private string idleAnim;										// текущие идлы
	private string fireAnim;                                        //
	private string reloadAnim;                                      //
	private int shoots;												// количество выстелов = обойме
	private int bullets;											// текущее количество пуль
	private int lastHeart;
	private AudioClip shootSound;
	private AudioClip reloadSound;
	private AudioClip hitSound;
	private AudioClip dieSound;
	public static ShooterControl I;									// сингловый объект, который принимает и обрабатывает сообщения, необходим для упрошения вызова данного УБ
	/// <summary>
	/// A second instance destroys only this component, not its GameObject, so the first instance
	/// keeps receiving calls through I.
	/// </summary>
	void Awake(){													// установка сингла
		if(I==null){												//
			I=this;													//
		}else{														//
			Destroy(this);											//
		}															//
		anim=GetComponent<Animator>();									// заполнение басовых переменных
	}																// 
	void Start(){													// Установка позиций центра вылета пули, центра доворота и 
		// Bullets are spawned under "Level" and positions are expressed relative to it, so the
		// scene must contain an object with that name.
		container=GameObject.Find("Level").transform;									// container на центр уровня
		bulletEmiter=transform.Find("fireCenter");			// 
		// The pivot is the sum of two local positions, which puts it in the same Level-relative
		// space as pointer positions.
		Vector3 aC=transform.Find("angleCenter").localPosition+transform.localPosition;	// 
		angleCenterPos=new Vector2(aC.x,aC.y);							// 
		dieSound = Resources.Load<AudioClip>("snd/die");
		// Owning either blade switches close-range hits to the slash path; the sprite of a blade
		// that is not owned is hidden.
		if(Prefs.I.SABLYA==1){											// выключение показа соатвтвенно нехватающего оружия
			melee = true;
		}else{															//
			transform.Find("baseObj/img_telo/img_sablya").GetComponent<SpriteRenderer>().enabled=false;		//
		}																//
		if(Prefs.I.KATANA==1){											//
			melee = true;												//
		}else{															//
			transform.Find("baseObj/img_telo/img_katana").GetComponent<SpriteRenderer>().enabled=false;		//
		}																//
		if(melee){
			hitSound = Resources.Load<AudioClip>("snd/Sword2");
		}else{
			hitSound = Resources.Load<AudioClip>("snd/kick");
		}

		again();												// вызов метода перезапуска
	}																// 
	/// <summary>
	/// Resets for a new round with a full clip and MAX_HEART lives. It must run after updateWeapon
	/// so that shoots holds the current weapon's clip size.
	/// </summary>
	public void again(){												// метод перезапуска
		updateWeapon();												// статус оружие
		bullets=shoots;												// количество пуль в обойме = возможное количество пуль в обойме
		HUD.I.setBullets(bullets,shoots);	//
		press=false;										//
		readyToFire=true;										// готов сделать выстрел
		life=true;												// жив и здоров
		hurt=false;												// не пострадал 
		paused=false;											// и не на паузе
		Prefs.I.HEART=Prefs.I.MAX_HEART;							//
		HUD.I.update();				//
		anim.Play(idleAnim,-1,0.5f);													// проигрывание идл анимации
	}																// 
	void Update(){													// если жив, то вызов метода управления поведением пули
		if(life){													// 
			shootControl();											//
		}															//
	}																//
	public void setpause(){											// установка скрытой и остановка анимации
		paused=true;											//
	}
	public void setunpause(){										// удаление скрытого и продолжение анимации
		paused=false;											//
	}
	public void playShoot(){
		SoundManager.play(shootSound,vol);
	}
	public void playReload(){
		SoundManager.play(reloadSound,vol);
	}
	public void playHit(){
		SoundManager.play(hitSound,vol);
	}
	public void playDie(){
		SoundManager.play(dieSound,vol);
	}
	public void pointerPosition(Vector2 pos){						// метод из ShooterEventListener, который обрабатывает передвижение мышки (или пальца по экрану)
		angleControl(pos);											// вызов метода доворота всего тела в сторону взгляда
		target=pos;													// сохронение точки взгляда (нужно для определения угла в предыдущем и последующих методах class
	}																// 
	public void pointerPress(bool pressed){							// метод из ShooterEventListener, который обрабатывает нажатие кнопки мышки (или пальца по экрану) 
		press=pressed;											// чтобы сохранг=нить нажатие или опускание кнопки
	}																// 
	/// <summary>
	/// Called when the previous bullet is spent. An empty clip starts the reload animation and
	/// keeps firing blocked until reloaded arrives.
	/// </summary>
	public void set_readyToFire(){									// сигнал от мира на тему того, что предыдущая пуля была потрачена и только после этого можно делать новый выстрел
		updateWeapon();												// обновление параметров оружия
		if(bullets<=0){								// если обойма пуста
			anim.Play(reloadAnim);									// то играем анимацию перезаряда
			readyToFire=false;									// ставим все казатели уведомления 
		}else{														// иначе 
			readyToFire=true;										// ставим готов к выстрелу
		}															//
	}																// 
	/// <summary>
	/// After a throw, the selected weapon reverts to the one held before the grenade, or to GUN if
	/// that was the grenade too.
	/// </summary>
	public void grenadeShoot(){										// сигнал, получаемый в приводимом объекте WeaponGrenadeBtn, при выстреле этой гранаты, сюда сигнал идёт, чтобы сместить с эту гранату, если она была последним выбранным оружием 
		WeaponGrenadeBtn.I.shoot();								// посыл сигнала в WeaponGrenadeBtn - который будет ждать перезарядки и останавливать сам объект уровня от дальнейшего выбора данного типа гранаты в меню оружия 
		playShoot();																// проигрывание звука выстрела
		if(Prefs.I.WEAPON==preWeapon){
			preWeapon = "GUN";
		}
		Prefs.I.WEAPON=preWeapon;								// set prevowius weapon
		StartCoroutine("waitForReady",0.4f);					// waitForReady - чтобы дать над нимацией гранаты проиграться на 100%, прежде чем начинать проделывать метод вылета следующей пули
	}																//
	public void reloaded(){											// сигнал от мира на тему оружие перезаряжено
		StartCoroutine("waitForReady",0.1f);					// сигнал идёт для того, чтобы дать прошедшей анимации перезарядки проиграться на 100% и только после этого начинается новый выстрел
	}																// 
	/// <summary>
	/// The clip is refilled before the wait, but firing stays blocked until the delay ends, so the
	/// animation can finish first.
	/// </summary>
	private IEnumerator waitForReady(float val){					// задержка перед выстрелом
		updateWeapon();							// обновление инфы об оружии (на коком видимся)
		bullets=shoots;								// обновление количество возможных пуль в обойме
		yield return new WaitForSeconds(val);					// ожидание в определенное количество секунд
		readyToFire=true;										// готов к выстрелу
		hurt=false;												// эффекты от атак бомжа проходят, если были
		angleControl(target);									// обновление отворота
		HUD.I.setBullets(bullets,shoots);		// обновление текста количество пуль в обойме за интерфейсе
	}																//
	/// <summary>
	/// A shot fires only when the idle clip's normalized time matches the aim angle to the percent.
	/// For example, an angle of 90 gives 50 and requires normalizedTime near 0.5, so the pose has
	/// caught up with the aim.
	/// </summary>
	private void shootControl(){									// метод управление выстелов
		if(press&&readyToFire&&!paused){					// если клик, готов к выстрелу и не на паузе
			AnimatorStateInfo state=anim.GetCurrentAnimatorStateInfo(0);	// чтобы не было очень длинных строк, сохрани (но не сейвь:Р) анимационные данные
			if(state.IsName(idleAnim)&&Mathf.Round(Mathf.Abs(angle)/180*100)==Mathf.Round(state.normalizedTime*100)){	// если это уже идл анимация и если анимация 
				GameObject inst=Pool.I.create(bullet,container); // make a bullet
				Vector3 fC=bulletEmiter.localPosition+transform.localPosition;	// еще одно сохронение для облегчения её чтения
				emiterPos=new Vector2(fC.x,fC.y);				// посл. строки
				// The bullet receives its start point, target and angle as one float array in this
				// order. It depends on Pool returning an instance that has an "awake" receiver.
				inst.SendMessage("awake",new float[]{emiterPos.x,emiterPos.y,target.x,target.y,angle});	// посылает сообзения к приведенной пуле, чтобы она изменила себя на показ и выпустилась под определённом углом
				anim.Play(fireAnim,1,0);						// свапение аниации в анимацию выстрела
				readyToFire=false;								// все казульки срабатывают, делать выстрел невозможно
				bullets--;										// уменьшение количество пуль в обойме на 1
				// The double barrel spends two rounds per shot, so its clip of 2 empties in a
				// single shot.
				if(weapon == "DOUBLEBAR"){						//
					bullets--;									//
				}												// конец блока
				HUD.I.setBullets(bullets,shoots);	// обновление информации о количестве пуль в обойми
			}													// 
		}														//
	}															//
	/// <summary>
	/// Rotates only while alive and not stunned, so aiming freezes during the kick or slash
	/// animations.
	/// </summary>
	private void angleControl(Vector2 pos){							// метод управление доворотом
		if(life&&!hurt){										// если живо и не побили
			// The angle is in degrees from the pivot, in the range -180 to 180.
			angle=Mathf.Atan2(pos.y-angleCenterPos.y,pos.x-angleCenterPos.x)*180/Mathf.PI;	// расчёт угла между относитеотносительно angleCenterPos
			// This maps the angle so that straight up becomes 0. For example, 0 becomes 90, and
			// 180 becomes -90.
			if(angle<90){										// с angle смещаем угол в нужное положение
				angle+=90;										//
			}else{												//
				angle-=270;										//
			}													//
			if(bullets>0){							// если в обойме есть пулльки
				// The absolute angle divided by 180 is used as the idle frame, from 0 to 1. The
				// value 1 is skipped, presumably to avoid jumping to the clip's end.
				float nom=Mathf.Abs(angle)/180;					// норма часть расчитаного угла = позиция в идл анимации
				if(nom!=1){							// 
					anim.Play(idleAnim,-1,nom);					// если позиция не последняя, то проигрываем идл анимацию без изменений с установкой позиции по идл анимации
				}												//
			}													//
		}														//
	}															//
	/// <summary>
	/// Loads clip size, animations and sounds from Prefs.I.WEAPON. The current count is capped to
	/// the new clip but never refilled here. An unknown name leaves the previous settings in place.
	/// </summary>
	public void updateWeapon(){										// обновления вида прибора (ставиться броадкастом из WeaponBtn)
		preWeapon = weapon;											//
		weapon=Prefs.I.WEAPON;										//
		switch(weapon){												// заполнение данных в зависимости от типа прибора
		case "GUN":													//
			idleAnim="idle_gun";									//
			fireAnim="fire_gun";									//
			reloadAnim="reload_gun";								//
			bullet=gun_bullet;										//
			shoots=6;												//
			if(bullets>shoots){										//
				bullets=shoots;										//
			}
			shootSound = Resources.Load<AudioClip>("snd/GunShot1");
			reloadSound = Resources.Load<AudioClip>("snd/GunReload");
			break;													//
		case "SHOTGUN":												//
			idleAnim="idle_shotgun";								//
			fireAnim="fire_shotgun";								//
			reloadAnim="reload_shotgun";							//
			bullet=shotgun_bullet;									//
			shoots=8;												//
			if(bullets>shoots){										//
				bullets=shoots;										//
			}
			shootSound = Resources.Load<AudioClip>("snd/ShootGunShoot");
			reloadSound = Resources.Load<AudioClip>("snd/ShootGunReload");
			break;													//
		case "DOUBLEBAR":											//
			idleAnim="idle_dbarrel";								//
			fireAnim="fire_dbarrel";								//
			reloadAnim="reload_dbarrel";							//
			bullet=dbarrel_bullet;									//
			shoots=2;												//
			if(bullets>shoots){										//
				bullets=shoots;										//
			}
			shootSound = Resources.Load<AudioClip>("snd/ShootGunShoot");
			reloadSound = Resources.Load<AudioClip>("snd/DbarrelReload");
			break;													//
		case "AK":													//
			idleAnim="idle_ak";										//
			fireAnim="fire_ak";										//
			reloadAnim="reload_ak";									//
			bullet=ak_bullet;										//
			shoots=30;												//'
			if(bullets>shoots){										//
				bullets=shoots;										//
			}
			shootSound = Resources.Load<AudioClip>("snd/AkShoot");
			reloadSound = Resources.Load<AudioClip>("snd/AkReload");
			break;													//
		// The grenade always holds one round and is immediately ready. It has no reload animation,
		// so its return to the previous weapon goes through grenadeShoot.
		case "GRENA":												//
			idleAnim="idle_grena";									//
			fireAnim="fire_grena";									//
			bullet=bullet_grena;									//
			shoots=1;												//
			bullets=1;												//
			shootSound = Resources.Load<AudioClip>("snd/GrenadeShoot");
			readyToFire=true;										//
			break;													//
		case "FLARE":												//
			idleAnim="idle_flare";									//
			fireAnim="fire_flare";									//
			reloadAnim="reload_flare";								//
			bullet=flare_bullet;									//
			shoots=1;												//
			if(bullets>shoots){										//
				bullets=shoots;										//
			}
			shootSound = Resources.Load<AudioClip>("snd/FlareShoot");
			reloadSound = Resources.Load<AudioClip>("snd/FlareReload");
			break;													//
		case "ROCKET":												//
			idleAnim="idle_rocket";									//
			fireAnim="fire_rocket";									//
			reloadAnim="reload_rocket";								//
			bullet=rocket_bullet;									//
			shoots=1;												//
			if(bullets>shoots){										//
				bullets=shoots;										//
			}
			shootSound = Resources.Load<AudioClip>("snd/RocketShoot");
			reloadSound = Resources.Load<AudioClip>("snd/RocketReload");
			break;													//
		case "PIERCER":												//
			idleAnim="idle_piercer";								//
			fireAnim="fire_piercer";								//
			reloadAnim="reload_piercer";							//
			bullet=piercer_bullet;									//
			shoots=12;												//
			if(bullets>shoots){										//
				bullets=shoots;										//
			}
			shootSound = Resources.Load<AudioClip>("snd/PiercerShoot");
			reloadSound = Resources.Load<AudioClip>("snd/PiercerReload");
			break;													//
		}															//
		if(weapon != "GRENA"){
			HUD.I.setWeapon();
		}
	}																//
	/// <summary>
	/// A body or leg collider that stays in contact costs one life per hit. While hurt, further
	/// contact is ignored until waitForReady clears the flag.
	/// </summary>
	void OnTriggerStay2D(Collider2D coll){							// определение столкновения УБ с УГ (только для бодрых, мертвых проходят не считая)
		if(life){													// если жив
			GameObject parent = coll.transform.parent.gameObject;	// имя класса столкнувшегося тела (нужно для meleee атаки
			string objTag = coll.gameObject.tag;					// 
			if (objTag == "bodyCollider" || objTag == "legsCollider") {								// если тэг Body или Legi
				// Death is checked only on a later contact once HEART is 0. The hit that takes the
				// last life does not end the round immediately.
				if(Prefs.I.HEART>0){									// если еще осталось жизни
					if(!hurt){											// и если не пострадол от предыдущих атак УГ
						if(melee){		
							anim.Play("slash");													// в зависимости от типа вооружения играем анимацию kick или Enim
							StartCoroutine("waitForReady",0.6f);								// слэша и после некоторого времени начинаем вооружение менять
						}else{
							anim.Play("kick");													// в зависимости от типа вооружения играем анимацию kick или Enim
							StartCoroutine("waitForReady",0.6f);								// слэша и после некоторого времени начинаем вооружение менять
							// Only a kick pushes the attacker back. A slash instead clears nearby
							// enemies through killSome.
							parent.SendMessage("getBack",300.0f);								// посылаем сообщение УГ отойди
						}
						readyToFire=false;														// блокируем возможность новой атаки
						hurt=true;																// ставим статус пострадавший
						Prefs.I.HEART--;													// уменьшаем количество жизней
						HUD.I.update();				// обновляем информацию на интерфейсе
					}														//
				}else{													    // если жизни кончились
					life=false;												// то ставим статус мертвый
					anim.Play("die");										// и играем анимацию смерти
					EngineScript.I.killAll();				// убиваем всех УГ и останавливаем всю игру
					press=false;											// отключаем возможность обработки нажатия мышки
					HUD.I.levelEnd(false);				// включаем этран завершения уровня, как проигрышь
				}														//
			}															//
		}																// 
	}																	// 
	public void kick(){
		playHit();
	}
	/// <summary>
	/// The katana clears a wider radius (600) than the sabre (200).
	/// </summary>
	public void slash(){
		playHit();
		if (Prefs.I.KATANA == 1) {
			EngineScript.I.killSome(600);
		}else{
			EngineScript.I.killSome(200);
		}
	}																	//
}																		//
