/*
 * Drives a face built from two UISprites. SwitchFace stores the chosen eye set and mouth index,
 * shows frame 0 of that eye set and, when the set has more than one frame, restarts the
 * MabatakiAnime coroutine. The coroutine steps the eye sprite through the set's frames twice,
 * rests on frame 0, then calls SwitchFace with the stored indices. That call starts the coroutine
 * again, so blinking loops until SwitchFace is given a single-frame set.
 */
using UnityEngine;
using System.Collections;

public class CharaFaceChange : MonoBehaviour {

	// 参照先のスクリプト
	[SerializeField]
	private UISprite uisEye;
	/// <summary>
	/// Wrapper that lets a jagged array of sprite names be edited in the inspector; each entry of
	/// C_Eye is one eye set, and frame 0 is the one shown between blinks.
	/// </summary>
	[System.Serializable]
	private class ClassFaceName{
		public string[] stSpriteName;
	}
	[SerializeField]
	private ClassFaceName[] C_Eye;	// 目のパーツ00~
	[SerializeField]
	private UISprite uisMouth;
	[SerializeField]
	private string[] stFaceMouth;	// 顔のパーツ


	/// <summary>
	/// The current eye set and mouth index, kept so the blink coroutine can read the set and pass
	/// the same values back to SwitchFace.
	/// </summary>
	private int mIndex_Eye;
	private int mIndex_Mouth;


	private static CharaFaceChange myInstance;
	public static CharaFaceChange Instance{
		get{	
			// The search runs only while the cached reference is null; a destroyed instance also
			// compares equal to null under Unity's overloaded operator, which triggers a new
			// search.
			if( myInstance==null ){
				myInstance = FindObjectOfType( typeof(CharaFaceChange) ) as CharaFaceChange;
			}
			return myInstance;
		}
	}
	private void OnDestroy(){
	}

	// 目の状態を変更
	void SwitchSprite_Eye(int No){

		// null じゃないとき
		if(null != uisEye){
			// Blink frames come from the eye set that SwitchFace last chose.
			uisEye.spriteName = C_Eye[mIndex_Eye].stSpriteName[No];
		}

	}
	// 顔(まゆげ、ほほの赤み等)の個々の状態の変化
	void SwitchSprite_Cheek(int No){

		// null じゃないとき
		if(null != uisMouth){
			uisMouth.spriteName = stFaceMouth[No];
		}

	}

	// アニメーション
	IEnumerator MabatakiAnime(){

		// Random.Range with int arguments excludes the upper bound, so Range(1,2) always gives 1
		// and the first wait is one second.
		int x = Random.Range(1,2);	// 瞬きをしてから何秒後にアニメーションを起こすか
		float WaitTime = 0.08f;	// だんだん目玉を開けていくアニメの速度
		// Read once at the start; for a set of 4 frames each opening pass shows frames 1, 2, 3 at
		// 0.08 s apiece.
		int IndexLength = C_Eye[mIndex_Eye].stSpriteName.Length;


		// 瞬き目閉じる
		SwitchSprite_Eye (0);
		yield return new WaitForSeconds (x);

		// 瞬き目開ける
		for( int i = 1; i < IndexLength; ++i ){
			SwitchSprite_Eye (i);
			yield return new WaitForSeconds (WaitTime);
		}

		// 瞬き目閉じる
		SwitchSprite_Eye (0);
		yield return new WaitForSeconds (WaitTime + 0.05f);

		// 瞬き目開ける
		for( int i = 1; i < IndexLength; ++i ){
			SwitchSprite_Eye (i);
			yield return new WaitForSeconds (WaitTime);
		}

		// 待機モーション(通常)
		SwitchSprite_Eye (0);
		// Range(2,4) yields 2 or 3 seconds of rest.
		x = Random.Range (2, 4);
		yield return new WaitForSeconds (x);


		// This stops the running coroutine and starts a fresh one, which is what makes the blink
		// repeat.
		SwitchFace (mIndex_Eye, mIndex_Mouth);
	}

	public void SwitchFace(int Index_Eye,int Index_Mouth){

		mIndex_Eye = Index_Eye;
		mIndex_Mouth = Index_Mouth;

		// The mouth goes through SwitchSprite_Cheek, which skips when uisMouth is null.
		SwitchSprite_Cheek (Index_Mouth);

		// null じゃないとき
		if (null != uisEye) {
			uisEye.spriteName = C_Eye [Index_Eye].stSpriteName [0];
		}

		// 瞬き設定無ししない
		if (C_Eye [Index_Eye].stSpriteName.Length > 1) {

			Debug.Log ("++++++++++++++++++++++anime");
			StopCoroutine ("MabatakiAnime");
			StartCoroutine ("MabatakiAnime");

		} else {
			// A set without a blink stops the blink that runs.
			StopCoroutine ("MabatakiAnime");
		}

	}
}
