using UnityEngine;
using UnityEngine.EventSystems;
/// <summary>
/// Класс посылает на управляющий всем объект сообщения о положении мышки или об её нажатии или опускании
/// </summary>
public class ShooterEventListener : MonoBehaviour	, IPointerDownHandler,  IDragHandler, IPointerUpHandler{				// 
	private bool mobile;										// проверка на мобильность
	public Texture2D sightTex;										// текстура прицела для ПК
	private Vector2 levelCenter;									// центр уровня
	void Start () {													// определение и установка основных стартовых данных
		if(Application.isMobilePlatform){							// написанно иначе, но смысл тот же - если не мобильный, то установка своего прицелана Pc-версии
			mobile=true;											//
		}															//
		if(!mobile){												//
			Cursor.SetCursor(sightTex,new Vector2(
				sightTex.width*0.5f,
				sightTex.height*0.5f),
				CursorMode.Auto);		//
		}															//
		// Pointer positions are made relative to "Level" so they share a frame with
		// ShooterControl's aim pivot.
		Vector3 lC=GameObject.Find("Level").transform.localPosition;	// позиция центра отсчета = центр уровня
		levelCenter=new Vector2(lC.x,lC.y);						//
	}																// 
	public void OnDrag(PointerEventData data){						//
		if(mobile){													//
			Vector3 _pos = AdvancedMath.I.getScreenPointInWorld(data.position);	//  получение позиции мыши и преобразование его в позицию некоего мира, на котором начинает работать наш класс
			ShooterControl.I.pointerPosition(new Vector2(_pos.x,_pos.y)-levelCenter);	// отправление позиции не дy мира со смещением - сигнал идёт к объекту, который рисует прицел и управлен доворотом
		}															// 
		// A drag also counts as a press, so holding a finger down keeps the shooter firing.
		ShooterControl.I.pointerPress(true);					// отправление сигнала о нажатии до ShooterControl, который может определить, где и что выстрелить
	}																// 
	public void OnPointerDown(PointerEventData data){				// тоже самое, что предыдущий метод, но только означает, что начальник (телефон или пальчик) коснулся сенсора
		if(mobile){													//
			Vector3 _pos = AdvancedMath.I.getScreenPointInWorld(data.position);	//
			ShooterControl.I.pointerPosition(new Vector2(_pos.x,_pos.y)-levelCenter);	//
		}															// 
		ShooterControl.I.pointerPress(true);					// 
	}																//
	public void OnPointerUp(PointerEventData data){					// метод определяет, что начальник отклеился от экрана 
		if(mobile){													//
			Vector3 _pos = AdvancedMath.I.getScreenPointInWorld(data.position);	// получаем позицию отклеивания
			ShooterControl.I.pointerPosition(new Vector2(_pos.x,_pos.y)-levelCenter);	// отправляем позицию в игру
		}															//
		ShooterControl.I.pointerPress(false);					// отправеляем сообщнение в игру о том, что кнопка перестала нажиматься
	}																//
	void Update(){													// если ПК, то сигналы начинаются не с событий,а с обращения к курсору в данный момент
		if(!mobile){												// если ПК, то
			Vector3 _pos = AdvancedMath.I.getScreenPointInWorld(Input.mousePosition);	// получаем позицию ПК курсора и преобразовуем его в позицию некоего мира, на котором начинает работать наш класс
			ShooterControl.I.pointerPosition(new Vector2(_pos.x,_pos.y)-levelCenter);	// отправляем сигнал о положении курсора до речь работы объекта игрового, который управляет доворотом тела пули
		}															//
	}																//
	/// <summary>
	/// Restores the default cursor so that scenes without this listener do not keep the sight
	/// texture.
	/// </summary>
	void OnDestroy(){												// необходимо для возвращения классических курсоровых настроек
		if(!mobile){												// если ПК, то 
			Cursor.SetCursor(null,Vector2.zero,CursorMode.Auto);	// установка на уровень, где не заменен курсор, курсора по умолчанию
		}															//
	}																//
}																	//
