/*
 * Two serializable helpers: one shows a coin total read from PlayerPrefs, the other plays
 * background music and named sound clips.
 */
using UnityEngine;
using System;

[System.Serializable]
public class COINCLASS{
	public GUIText coinText;
	public string PlayerPrefToRead = "DartsCoins";
	public void setCoinValue(COINCLASS _coinstats){
		
		// Reads the key and the text of the instance passed in, not this one; a missing key shows
		// 0.
		_coinstats.coinText.text = string.Empty + PlayerPrefs.GetInt(_coinstats.PlayerPrefToRead);
	}
}
[System.Serializable]
public class SOUNDCONTROLLER{
	
	public int soundIndex;	
	public AudioSource BGMUSICOBJ;
	public AudioSource CLIPMUSICOBJ;
	
	[System.Serializable]
	public class AudioClips
	{
		public string clipName;
		public AudioClip clips; 
	}
	public AudioClips[]clips;
	public void playBG(){
		BGMUSICOBJ.GetComponent<AudioSource>().Play();
	}
	public void stopBG(){
	 	BGMUSICOBJ.GetComponent<AudioSource>().Stop();
	}
	/// <summary>
	/// Plays only while soundIndex is 0. Each name maps to a fixed slot from 0 to 4, so the clips
	/// array must be filled in that order, and an unknown name plays nothing.
	/// </summary>
	public void playClip(string clipToPlay){
		if( soundIndex == 0){
			if(clipToPlay =="Button"){
				CLIPMUSICOBJ.GetComponent<AudioSource>().PlayOneShot(clips[0].clips);
			}
			else if(clipToPlay =="DartThrow"){
				CLIPMUSICOBJ.GetComponent<AudioSource>().PlayOneShot(clips[1].clips);
			}
			else if(clipToPlay =="DartHit"){
				CLIPMUSICOBJ.GetComponent<AudioSource>().PlayOneShot(clips[2].clips);
			}
			else if(clipToPlay =="BullsEye"){
				CLIPMUSICOBJ.GetComponent<AudioSource>().PlayOneShot(clips[3].clips);
			}
			else if(clipToPlay =="TimeUp"){
				CLIPMUSICOBJ.GetComponent<AudioSource>().PlayOneShot(clips[4].clips);
			}
		}
	}
	
}
