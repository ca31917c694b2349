using UnityEngine;

/// <summary>
/// A sign that drops a pooled coin once it has taken more than shootsTo hits, then resets its
/// count.
/// </summary>
public class SignScript : MonoBehaviour {
	private Animator anim;							// 
	public GameObject coin;							// предком момента задержки (счётчика) необходим минимум попаданий, чтобы вылетело одна монета, могут быть промежуточные случаи, тогда ничего не происходит
	private int shoot;								// счетчик попаданий
	public int shootsTo = 5;						// количество попаданий, чтобы выплюнулась монетка
	public AudioClip dzink;
	public AudioClip money;
	private Vector3 pos;                            // позиция монет
	public float vol = 1.0f;
	void Start(){												// 
		anim=GetComponent<Animator>();							// установка переменных базовыми, 
		pos = transform.localPosition;							// получение позиции, чтобы определить позицию Z и её присвоить
		// Depth is derived from y so that lower signs draw in front of higher ones.
		pos.z = AdvancedMath.I.getZ(pos.y);
		transform.localPosition = pos;							// через позицию монет
	}
	public void shootOnHead(float dmg){					// при попадании по данному объекту следуем сигнал
		// With shootsTo set to 5, the sixth hit drops a coin, because the counter is checked
		// before it is incremented.
		if(shoot>=shootsTo){										// если количество попаданий больше или равно, тогда вероятность, чтобы вылетела монета больше 0
			anim.Play("turn",-1,0);								// играем движение вбок и как будто отдачу
			SoundManager.play(money,vol);
			float ranX=Random.Range(-100.0f,100.0f);				// случайное смещение по осям х и у
			float ranY=Random.Range(-30.0f,80.0f);
			Vector3 tempV=new Vector3(pos.x+ranX,pos.y+ranY,pos.z);// задание позиции (монета позиционируется в локальных координатах задающего объекта
			GameObject inst=Pool.I.create(coin,transform.parent);	// создание или восстановление монеты в пуле
			inst.SendMessage("awake",tempV);			// сигнал монете о необходимости установки позиции и показа
			shoot=0;												// обнуление счетчика
		}else{														// иначе
			shoot++;												// увеличение счетчика
			anim.Play("turn",-1,0);								// проигрывание случайной анимации поворота с последующим вибором UP, DWON, HIDDE
			SoundManager.play(dzink,vol);
		}
	}
	/// <summary>
	/// Empty receiver, so a getBack message sent to a sign does nothing.
	/// </summary>
	public void getBack(float dmg){
	}
}
