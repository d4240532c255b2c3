/*
 * Creates one AudioManager on a new object kept across scene loads, and creates it again if it has
 * been destroyed.
 */
using UnityEngine;

/// <summary>
/// シーンをまたぐマネージャーの入口
/// </summary>
public static class GC {

	private static AudioManager myAudioManager;
	public static AudioManager C_AudioManager{
		get{
			if( myAudioManager==null ){
				GameObject go = new GameObject("AudioManager");
				Object.DontDestroyOnLoad(go);
				myAudioManager = go.AddComponent<AudioManager>();
			}
			return myAudioManager;
		}
	}
}
