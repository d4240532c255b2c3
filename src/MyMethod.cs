/*
 * Helpers for three jobs: spawning a Resources prefab under a parent, starting an alpha fade whose
 * end calls EndAnime on the faded object itself, and turning a marker character into newlines.
 */
using UnityEngine;

namespace MyLibrary {

	public static class MyMethod {

		// Resourcesのプレハブを親の下に生成して返す
		public static GameObject _ObjectInstanceStartRetrun(string stPath, Transform parent){
			GameObject go = Object.Instantiate(Resources.Load(stPath)) as GameObject;
			go.transform.parent = parent;
			return go;
		}

		// アルファのフェード 終わりは go の EndAnimeTarget へ
		public static void _setTweenAlpha(ref GameObject go, float time, float from, float to){
			TweenAlpha tween = TweenAlpha.Begin(go, time, to);
			tween.from = from;
			tween.eventReceiver = go;
			tween.callWhenFinished = "EndAnime";
		}

		// 記号を改行に置き換える
		public static string _TextReplacement(string text, char mark){
			return text.Replace(mark, '\n');
		}
	}
}
