using UnityEngine;
using System.Collections;

/// <summary>
/// Registers a spawn lane. The lane is off-screen on the left in x, keeps its own y, and carries a
/// weight from 0 to 1.
/// </summary>
public class SpawnPointScript : MonoBehaviour {
	[Range(0f,1f)]																	// определение параметра в редакторе
	public float weight;															// вес критерия определения, что в данную позицию вставится обычный УГ и не юбачим
	void Start () {																	// определение старта
		// Screen x of -50 places the spawn just beyond the left edge of the screen.
		float xCoord = Camera.main.ScreenToWorldPoint(new Vector3(-50,0,250)).x;	// определение позиции УГ в соответствии с настройками списка врагов
		float yCoord = transform.position.y;										// существует 2 типа UG: обычные и с фиксированным Y, второй тип относится к летающим объектам . по этому определены 2 переменные X и Y
		transform.position=new Vector3(xCoord, yCoord,-250);	// Рокировка или присвоение позиции в зависимости ситуации
		StartCoroutine("realStart");												// ожидание до графинового старта сцены, т.к. если перейти в сцену, которая может быть глубже по пути Матрешки, то по умоляанию в этой сцене стартуют объекты
	}																				// 
	/// <summary>
	/// The 0.1 s delay lets EngineScript.I exist before the spawn is registered.
	/// </summary>
	private IEnumerator realStart(){												// отложенный старт
		yield return new WaitForSeconds(0.1f);										// 
		// The weight travels in the z slot of the Vector3.
		EngineScript.I.addSpawnInfo(													// сигнал или на самом деле добавить инфо в список
			new Vector3(transform.localPosition.x,
				transform.localPosition.y,
				weight));			// new position
	}																				// 
}																					// 
