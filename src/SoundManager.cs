/*
 * Wraps two AudioSources: one plays a single BGM clip at a time, with looping taken from a
 * per-track flag, and the other plays sound effects.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	public AudioSource bgmSource;
	public AudioSource seSource;
	public AudioClip[] bgmtrack = new AudioClip[17];
	public AudioClip[] setrack = new AudioClip[32];
	/// <summary>
	/// One loop flag per BGM clip, matched by index; the clip at index 16 does not loop.
	/// </summary>
	public bool[] bgmloopf = new bool[]{true,true,true,true,true,true,true,true,true,true,true,true,true,true,true,true,false};

	// Use this for initialization
	void Start () {

	}

	public void bgmPlay(int track,float vol){
		bgmSource.clip = bgmtrack [track];
		bgmSource.volume = vol;
		bgmSource.loop = bgmloopf [track];
		bgmSource.Play ();
	}

	public void bgmVolC(float vol){
		bgmSource.volume = vol;
	}

	public void bgmStop(){
		bgmSource.Stop ();
	}

	public bool bgmCheck(){
		return bgmSource.isPlaying;
	}

	public void sePlay(int track,float vol){
		// PlayOneShot lets effects overlap and scales this one by vol without changing
		// seSource.volume.
		seSource.PlayOneShot (setrack [track], vol);
	}
}
