/*
 * Keeps a static, growable pool of AudioSource components on the first camera and hands out a free
 * one for each one-shot or looping clip. play scans for a reusable source and appends a new one
 * when none is free. pauseAll records which sources were playing so that play will not reuse them
 * until unpauseAll clears that record.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundManager : MonoBehaviour {
	/// <summary>
	/// addSource replaces this array with one a single element longer, so the pool only grows.
	/// </summary>
	static AudioSource[] fxSource = new AudioSource[0];
	static List<AudioSource> pausedSources = new List<AudioSource>();
	static SoundManager I = null;
	void Awake(){
		if(I == null){
			I = this;
		}else if(I != this){
			Destroy(this);
		}
	}
	public static AudioSource playLoop(AudioClip clip, float vol = 1, float pan = 0, bool loop = true){
		return play(clip,vol,pan,loop);
	}
	public static AudioSource play(AudioClip clip, float vol = 1, float pan = 0, bool loop = false){
		AudioSource aso = null;
		// The first call creates one source, and the scan below then picks it because it has no
		// clip yet.
		if(fxSource.Length < 1){
			addSource();
		}
		bool ready = false;
		foreach(AudioSource source in fxSource){
			// A source is reused if it has no clip or has finished playing. Looping sources stay
			// busy until stop is called, and paused ones until unpauseAll.
			if(!source.clip || (!source.isPlaying && !pausedSources.Contains(source))){
				ready = true;
				setSource(source, clip, vol, pan, loop);
				aso = source;
				break;
			}
		}
		// Every source is busy, so one more is appended and used; for example, three overlapping
		// sounds end up using three sources.
		if(!ready){
			addSource();
			aso = fxSource[fxSource.Length-1];
			setSource(aso, clip, vol, pan, loop);
		}
		return aso;
	}
	/// <summary>
	/// Does nothing if the given source is not in the pool.
	/// </summary>
	public static void stop(AudioSource ausource){
		foreach(AudioSource source in fxSource){
			if(source == ausource){
				source.Stop();
				pausedSources.Remove(source);
			}
		}
	}
	public static void pauseAll(){
		foreach(AudioSource source in fxSource){
			// Only sources that are playing at pause time are recorded, so finished ones stay free
			// for play.
			if(source.isPlaying){
				pausedSources.Add(source);
			}
			source.Pause();
		}
	}
	public static void unpauseAll(){
		foreach(AudioSource source in fxSource){
			source.UnPause();
		}
		// Once cleared, play can reuse these sources again as soon as they finish.
		pausedSources.Clear();
	}
	public static void setVolume(AudioSource aso, float vol){
		foreach(AudioSource source in fxSource){
			if(aso == source){
				source.volume = vol;
			}
		}
	}
	public static void setPan(AudioSource aso, float pan){
		foreach(AudioSource source in fxSource){
			if(aso == source){
				source.panStereo = pan;
			}
		}
	}
	static void addSource(){
		int len = fxSource.Length;
		AudioSource[] tempFxSource = new AudioSource[len+1];
		for(int i = 0; i < len; i++){
			tempFxSource[i] = fxSource[i];
		}
		// New sources are added to Camera.allCameras[0], so at least one camera must exist when
		// the pool first grows.
		AudioSource source = Camera.allCameras[0].gameObject.AddComponent<AudioSource>();
		tempFxSource[len] = source;
		fxSource = tempFxSource;
	}
	static void setSource(AudioSource ausource, AudioClip clip, float vol, float pan, bool loop){
		ausource.loop = loop;
		ausource.clip = clip;
		ausource.volume = vol;
		ausource.panStereo = pan;
		ausource.Play();
	}
}
