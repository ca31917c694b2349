using UnityEngine;
using System.Collections;

/// <summary>
/// Plays the music clips in a loop on an AudioSource added to the main camera, and can glide the
/// pitch.
/// </summary>
public class Music : MonoBehaviour {
	private AudioSource audioSource;
	public AudioClip[] audioClips;
	private int mussInd = -1;
	public float fadeTime = 1.0f;
	public static Music I;
	// Use this for initialization
	void Awake(){
		if(I == null){
			I = this;
		}else{
			// A duplicate destroys only this component and adds no AudioSource.
			Destroy(this);
			return;
		}
		audioSource = Camera.main.gameObject.AddComponent<AudioSource>();	// создание в камере источника звука
		// Playback starts at half pitch; norm has to be called to reach normal speed.
		audioSource.pitch = 0.5f;
		StartCoroutine(waitSome(5.0f));										// необходимая задержка, для того, чтобы дать возможность Prefs.Sound установить значение, иначе не будет работать музыка при первом входе в игру, т.к. необходимо будет перезапустить игру для обращения сразу к Prefs.Sound
	}
	public void setVolume(float vol){							// смена громкости
		audioSource.volume = vol;
	}
	public void slow(){											// замедление музыки
		StartCoroutine("ToPitch",0.5f);
	}
	public void norm(){											// возвращение к обоычному звучанию
		StartCoroutine("ToPitch",1.0f);
	}
	/// <summary>
	/// Pitch moves linearly over fadeTime seconds. It ends on the target value.
	/// </summary>
	private IEnumerator ToPitch(float endPitch) {				// метод смены музыки должен быть плавным, чтобы не вызывать диссонанс
		float startPitch = audioSource.pitch;								// запоминание начального Pitch
		float t = 0.0f;														// нулевое смещение таймера
		while (t<1.0f) {													// в течении единички времени меняется Pitch зукука
			audioSource.pitch = Mathf.Lerp(startPitch, endPitch, t);
			t += Time.deltaTime / fadeTime;
			yield return null;												// окончание единички времени и выход из цикла
		}
		audioSource.pitch = endPitch;
	}
	private void playMus(){
		playMus(10);
	}
	/// <summary>
	/// An index of 10 means play the next clip, wrapping to 0. Any other index is used as given, so
	/// a real track 10 cannot be chosen directly.
	/// </summary>
	private void playMus(int ind){										// воспроизвести музыку №ind или следующую, если 10
		if (ind == 10) {												// как запуск в цикл
			if (mussInd < audioClips.Length - 1) {						// если воспроизводимый номер не является окончанием массива, то
				mussInd++;												// увеличиваем номер на 1
			} else {													//
				mussInd = 0;											// иначе
			}															//
		} else {														// если номер не явялется ключом запуска цикла, то
			mussInd = ind;												// воспроизводим указанный номер
		}																//
		if(audioSource.isPlaying){										// если уже кто-то проигрывается, то остановить
			audioSource.Stop();											//
		}																//
		audioSource.clip = audioClips[mussInd];							// установка музыкального файла
		audioSource.loop = true;										// установка цикловой неопеределённости
		audioSource.Play();												// старт
	}
	private IEnumerator waitSome(float tim){							// описание метода задержки запуска музыки
		yield return new WaitForSeconds(tim);							// необходимая пауза
		playMus();														// 
	}

}
