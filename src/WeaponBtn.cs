using UnityEngine;
using System.Collections.Generic;												// необходимо для создания словаря

/// <summary>
/// Класс определяет вид приёма для игры, отправляет сигнал о своёвыборе, видит так же о том, если ранее данный тип был выбран, то необходимо удалить данный объект
/// </summary>
public class WeaponBtn : MonoBehaviour {
	public string weapon = "GUN";														// установка типа данной кнопки

	void Start () {																		// определение стартовых функциональных возможностей
		int weaponLevel=0;															// объявление переменной
		// GUN is always owned. A weapon not listed here keeps level 0 and is destroyed.
		switch(weapon){																// определение количества open уровней доступных для открытия в PlayFab в зависимости от типа данного приема
		case "GUN":																	// 
			weaponLevel=1;															//
			break;																	//
		case "SHOTGUN":																//
			weaponLevel=Prefs.I.SHOTGUN;											//
			break;																	//
		case "DOUBLEBAR":															//
			weaponLevel=Prefs.I.DOUBLEBAR;											//
			break;																	//
		case "AK":																	//
			weaponLevel=Prefs.I.AK;													//
			break;																	//
		case "FLARE":																//
			weaponLevel=Prefs.I.FLARE;												//
			break;																	//
		case "ROCKET":																//
			weaponLevel=Prefs.I.ROCKET;												//
			break;																	// 
		case "PIERCER":																//
			weaponLevel=Prefs.I.PIERCER;											//
			break;																	//
		}																			//

		if(weaponLevel==0){															// если уровня нет, то данный слот оружия не показывается
			// Destroy takes effect at the end of the frame, so the update call below still runs.
			Destroy(gameObject);													//
		}																			//
		update ();																	// просят обновить кнопку
	}																				//
	void OnMouseDown(){																// при нажатии на кнопку мышки
		Prefs.I.WEAPON=weapon;														// сохраняем тип оружия в Преф
		// Every sibling button re-checks its visibility. The grenade button reacts only while its
		// grenade is ready.
		transform.parent.BroadcastMessage ("update");						// делаем с данной кнопки броадкаст, чтобы другие кнопки могли изменить себя соответственно данному своевыбору
		ShooterControl.I.updateWeapon();											// просят ShooterControl обновить свой вход в прибора стрельбы
	}																				//
	public void update(){															// если обновить просют, то данная кнопка проверяет, нужно ли сделать её не показной
		// The selected weapon's button is hidden and cannot be clicked, so it cannot be chosen
		// twice.
		if (Prefs.I.WEAPON == weapon) {												// если кнопка была выбрана
			transform.Find("img_sha").gameObject.GetComponent<SpriteRenderer> ().enabled = false;	// отключение подставки под данной кнопкой
			gameObject.GetComponent<BoxCollider> ().enabled = false;				// отключение обработки нажатия мышки
			gameObject.GetComponent<SpriteRenderer> ().enabled = false;				// отключение показа данной кнопки
		} else {																	// если данная кнопка не была выбрана
			transform.Find("img_sha").gameObject.GetComponent<SpriteRenderer> ().enabled = true;		// других случаях
			gameObject.GetComponent<BoxCollider> ().enabled = true;					//
			gameObject.GetComponent<SpriteRenderer> ().enabled = true;				//
		}																			//
	}																				//
}																					//
