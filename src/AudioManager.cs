/*
 * Keeps one AudioSource per registered sound name, all added to this object, plus each name's
 * sound type. _SetData must run for a name before _Play, since both dictionaries are indexed
 * directly and an unknown name throws KeyNotFoundException. Playing a BGM first stops every BGM
 * source, this one included.
 */
using UnityEngine;
using System.Collections.Generic;

public enum enumSoundType {
	BGM,
	SE,
	VOICE,
}

public class AudioManager : MonoBehaviour {

	private Dictionary<string, AudioSource> dicSource = new Dictionary<string, AudioSource>();
	private Dictionary<string, enumSoundType> dicType = new Dictionary<string, enumSoundType>();

	// 音の登録 loadFlg false なら最初の再生で読む
	public void _SetData(string stName, enumSoundType type, bool loadFlg, float volume, bool loopFlg){
		AudioSource source = gameObject.AddComponent<AudioSource>();
		source.volume = volume;
		source.loop = loopFlg;
		if(loadFlg){
			source.clip = Resources.Load("Sound/" + stName) as AudioClip;
		}
		// Registering a name again adds another AudioSource, and the dictionaries keep only the
		// newest.
		dicSource[stName] = source;
		dicType[stName] = type;
	}

	public void _Play(string stName){
		// BGMは流れているものを止める
		if(dicType[stName] == enumSoundType.BGM){
			_Stop(enumSoundType.BGM, false);
		}
		AudioSource source = dicSource[stName];
		if(null == source.clip){
			source.clip = Resources.Load("Sound/" + stName) as AudioClip;
		}
		source.Play();
	}

	// その種類の音を止める pauseFlg true なら一時停止
	public void _Stop(enumSoundType type, bool pauseFlg){
		foreach(KeyValuePair<string, enumSoundType> data in dicType){
			if(data.Value != type) continue;
			if(pauseFlg){
				dicSource[data.Key].Pause();
			}else{
				dicSource[data.Key].Stop();
			}
		}
	}
}
