using UnityEngine;
using System.Collections;
using System.Collections.Generic;							// необходимо для создания массива/словаря 

/// <summary>
/// Класс определяет вид оружия для игры, принимает сигнал о том, что можно сделать выбор 
/// и отправляет сигнал о том, 
/// что данный вид сейчас не доступен.
/// </summary>
public class WeaponGrenadeBtn : MonoBehaviour {
	private string weapon = "GRENA";										// задание типа grenах
	private bool ready;										// метка готовности grenы для выстрела
	public static WeaponGrenadeBtn I;						// сингл
	private bool paused;									// пауза
	private float delay = 30;                               // задержка на восстановление grenы
	private TextMesh txt;									// колич=ество возможных grenах
	private int count;										//
	void Awake(){											// сингл
		if(I == null){										//
			I = this;										//
		}else{												//
			Destroy(this);									//
		}													//
	}														//
	// Use this for initialization
	void Start () {
		if(Prefs.I.GRENA == 0){								// у клиента нет grenы - удаление приведенного объекта
			Destroy(gameObject);							//
		}else{												// если у клиента есть grena, выполнить инициализацию полей и методом обновления
			txt = transform.Find("txt").gameObject.GetComponent<TextMesh>();	//
			restart();
		}
	}														//
	public void restart(){
		// Cancels any cooldown in progress, so a restart always makes the grenade available
		// immediately.
		StopAllCoroutines ();
		enable();
		ready = true;											// готовность grenы
		paused = false;											// отсутствия пауз
		txt.text=string.Empty;									// отсутствие текста о количестве grenива
		count = 0;
	}
	public void setpause(){									// пауза
		paused=true;										// ставим метку паузы
	}														//
	public void setunpause(){								// выход паузы
		paused=false;										// снимаем метку
	}														//
	public void shoot(){									// сигнал о том, что grena была выпущена
		// The cooldown starts only after a throw. The button stays shown until update hides it.
		StartCoroutine("cooldown");							// вызываем метод, который дождется, когда прошлый gren будет готов к выстрелу
	}														//
	void OnMouseDown(){							// сигнал нажатия данной кнопки
		if(ready){											// если grena в состоянии выстрелили эсли нет, то нажатие игнорируется
			Prefs.I.WEAPON=weapon;							// установка grena, как текущего типа оружия
			transform.parent.BroadcastMessage ("update");		// broadcast чтобы другие кнопки знали, что их своевыбор сменился
			ShooterControl.I.updateWeapon();										// просим сменить приц на свой положенный
		}
	}
	private void enable(){									// метод включения grenы в меню выбора оружия
		transform.Find("img_sha").gameObject.GetComponent<SpriteRenderer> ().enabled = true;	// включение подставки под данной кнопкой
		gameObject.GetComponent<BoxCollider> ().enabled = true;					// включение обработки нажатия мышки
		gameObject.GetComponent<SpriteRenderer> ().enabled = true;				// включение показа данной кнопки
	}														//
	private void disable(){									// метод выключения grenы из меню выбора оружия
		transform.Find("img_sha").gameObject.GetComponent<SpriteRenderer> ().enabled = false;	//
		gameObject.GetComponent<BoxCollider> ().enabled = false;				//
		gameObject.GetComponent<SpriteRenderer> ().enabled = false;				//
	}														//
	public void update(){									// метод обновления вида приема
		// While the grenade is cooling down, broadcasts are ignored, so the button stays hidden
		// even when another weapon is chosen.
		if (ready) {										// ожидавший, чтобы избежать получения сигнала обновления раньше, чем данный объект определил готовность выполнить данную функцию
			if (Prefs.I.WEAPON == weapon) {					// если выбор приемлем
				disable();									// то включаем
			} else {										// иначе
				enable();									// выключаем в любых других случаях
			}												// конец проверки своего выбора
		}													// 
	}														//
	private IEnumerator cooldown(){							// метод, который уменьшает состояние есть grena и после задержки восстанавливает состояние на есть grena
		float t=0;											// обнуление таймера задержки
		ready=false;										// установка нет grena (в смысле не готова к выстрелу
		while(t<delay){										// ожидаем обозначенного времени
			if(!paused){									// с учетом на паузе мы или нет
				t += Time.deltaTime;						// постепенное увеличение таймера пауза
			}												// 
			setTxt(delay-t);								// обновление текста количества grоnен
			yield return null;								// пауза перед проверкой условия выхода
		}													// 
		ready=true;											// делаем grenу как готовую
		setTxt(0f);											// обновление количества grenosan
		enable();											// включить grenу в меню выбора вооружения
	}														// 
	private void setTxt(float t){	// метод обновления текста количества grenосов
		if(t==0){																			// если время 0, то текст не существует вообще
			txt.text=string.Empty;
		}else{
			// The remaining time is rounded up, so 29.2 s shows as 30, and the text is rewritten
			// only when that number changes.
			int n = (int)Mathf.Ceil(t);														// нужно знать, меняется ли цифра, дабы не обновлять постоянно текст
			if(n != count){													//
				count = n;																	// запоминаем цифру прежнюю
				txt.text=n.ToString ();														// обновляем цифру
			}																//
		}
	}																	// конец метода
}																		// конец класса
