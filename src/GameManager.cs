/*
 * Base scene controller. Awake parses the results CSV into the static LoadResultsText table once
 * per run. Start registers the BGM, SE and voice clips with GC.C_AudioManager once, then every
 * instance calls the overridable Game_IStart hook. The static Brack_IN and Brack_OUT place a black
 * effect under the object tagged EffectPanel and tween its alpha.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public const int TextLineCount = 5;



	public static bool GamePlayFlg = false;
	/// <summary>
	/// Static, so the guard survives scene loads and later GameManager instances skip the CSV
	/// parse.
	/// </summary>
	private static bool GameManagerInitFlg;		// 初期化読み込んだかどうか

	public static bool CSVLoadFlg;
	public static string[,,] LoadText;			// すべてのテキストここに格納
	public static string[,] LoadResultsText;	// リザルト用 今のタイトル相手のリザルト状態

	private CharaManager C_CharaManager;		// キャラマネージャー(停止処理等もあるよ)

	public void Awake(){
		if(!GameManagerInitFlg){

			// リザルト用テキスト 一行が一タイプ(Type_A~Type_F) 0:名前 1:説明('@'で改行)
			TextAsset taResults = Resources.Load("CSV/ResultsText") as TextAsset;
			// The outer Trim drops the trailing newline so no empty last row is made; the per-row
			// Trim strips a '\r' from CRLF files. Only columns 0 and 1 are kept, e.g. "A,text"
			// gives [i,0]="A" and [i,1]="text".
			string[] stRows = taResults.text.Trim().Split('\n');
			LoadResultsText = new string[stRows.Length, 2];
			for(int i = 0; i < stRows.Length; ++i){
				string[] stColumns = stRows[i].Trim().Split(',');
				LoadResultsText[i, 0] = stColumns[0];
				LoadResultsText[i, 1] = stColumns[1];
			}
			CSVLoadFlg = true;

			GameManagerInitFlg = true;
		}
	}
	/// <summary>
	/// A separate static guard for audio registration; it is set in Start, so only the first
	/// GameManager to start registers clips.
	/// </summary>
	private static bool AwakeFlg;
	// Use this for initialization
	void Start () {
		if(!AwakeFlg){

			// BGM entries pass 0.3 with the last argument true, SE and voices pass 1 with it
			// false; Voice_Men01 alone passes false as the third argument.
			GC.C_AudioManager._SetData("BGM_Top"
				,enumSoundType.BGM,true,0.3f,true);
			GC.C_AudioManager._SetData("BGM_GameMain"
				,enumSoundType.BGM,true,0.3f,true);
			GC.C_AudioManager._SetData("BGM_Results",
				enumSoundType.BGM,true,0.3f,true);

			GC.C_AudioManager._SetData("SE_Button"
				,enumSoundType.SE,true,1f,false);
			GC.C_AudioManager._SetData("SE_GameStart"
				,enumSoundType.SE,true,1f,false);

			GC.C_AudioManager._SetData("Voice_Men01"
				,enumSoundType.VOICE,false,1f,false);
			GC.C_AudioManager._SetData("Voice_Men02"
				,enumSoundType.VOICE,true,1f,false);
			GC.C_AudioManager._SetData("Voice_Men03"
				,enumSoundType.VOICE,true,1f,false);
			GC.C_AudioManager._SetData("Voice_Men04"
				,enumSoundType.VOICE,true,1f,false);
			GC.C_AudioManager._SetData("Voice_Men05",
				enumSoundType.VOICE,true,1f,false);
			GC.C_AudioManager._SetData("Voice_Men06"
				,enumSoundType.VOICE,true,1f,false);
			GC.C_AudioManager._SetData("Voice_Men07"
				,enumSoundType.VOICE,true,1f,false);
			GC.C_AudioManager._SetData("Voice_Men08"
				,enumSoundType.VOICE,true,1f,false);

			AwakeFlg = true;
		}
		// Runs on every Start, after registration, so an override of Game_IStart can play the
		// registered clips.
		Game_IStart ();

	}
	protected virtual void Game_IStart(){

	}

	public static void Brack_IN(){
		// Without an object tagged EffectPanel the method does nothing; the tag lookup is repeated
		// for the parent transform.
		if(null != GameObject.FindGameObjectWithTag("EffectPanel"))
		{
			GameObject go = MyLibrary.MyMethod._ObjectInstanceStartRetrun("Effect/Effect_Brack",GameObject.FindGameObjectWithTag("EffectPanel").transform);
			// Brack_IN and Brack_OUT differ only in the last two tween arguments, 1 then 0 here
			// against 0 then 1 in Brack_OUT.
			MyLibrary.MyMethod._setTweenAlpha(ref go,0.8f,1f,0.0f);
			go.GetComponent<EndAnimeTarget>().blDestroyFlg = true;
			go = null;
		}
	}
	public static void Brack_OUT(){
		if(null != GameObject.FindGameObjectWithTag("EffectPanel"))
		{
			GameObject go = MyLibrary.MyMethod._ObjectInstanceStartRetrun("Effect/Effect_Brack",GameObject.FindGameObjectWithTag("EffectPanel").transform);
			MyLibrary.MyMethod._setTweenAlpha(ref go,0.8f,0.0f,1.0f);
			go.GetComponent<EndAnimeTarget>().blDestroyFlg = true;
			go = null;
		}
	}


}
