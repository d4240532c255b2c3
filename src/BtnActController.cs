/*
 * Scene-switching and share handlers for UI buttons. Each AppLoad method loads a named scene with
 * Application.LoadLevel. AppLoadResult first writes a result number and a fixed set of percentages
 * into the GameDataManager singleton, so the values are in place when the results scene loads. The
 * public call methods hand off to SocialManager or AdsManager, then raise both static button
 * flags.
 */
using UnityEngine;

public class BtnActController : MonoBehaviour {

	/// <summary>
	/// ボタンの情報を返すフラグ
	/// </summary>
	public static bool GameButtonFlg { get; set; }
	/// <summary>
	/// Both flags are only ever set to true in this class; nothing here clears them.
	/// </summary>
	public static bool AppButtonFlg { get; set; }

	// Use this for initialization
	void Start () {
	
	}

	// ロード
	void AppLoadTitle(){
		Application.LoadLevel ("SceneTop");
	}
	// スタート
	void AppLoadStart(){
		Application.LoadLevel ("ScenePlay");
	}
	// 図鑑
	void AppLoadIllustratedBook(){
		Application.LoadLevel ("SceneIllustratedBook");
	}
	// リザルト読み込み
	void AppLoadResult(int inResultsNo){

		// The number is stored before the branch and before the load, so the results scene sees
		// the same value the percentages were picked by.
		GameDataManager.Instance._ResultsNo = inResultsNo;

		// 結果の状態により表示するデータを変える
		if (inResultsNo == 1) {

			GameDataManager.Instance._Percentage = 84.0f;
			GameDataManager.Instance._PercentageFine[0] = 20.0f;
			GameDataManager.Instance._PercentageFine[1] = 5.0f;
			GameDataManager.Instance._PercentageFine[2] = 75.0f;

		}else if(inResultsNo == 2){

			GameDataManager.Instance._Percentage = 61.0f;
			GameDataManager.Instance._PercentageFine[0] = 40.0f;
			GameDataManager.Instance._PercentageFine[1] = 10.0f;
			GameDataManager.Instance._PercentageFine[2] = 50.0f;

		}else if(inResultsNo == 3){

			GameDataManager.Instance._Percentage = 32.0f;
			GameDataManager.Instance._PercentageFine[0] = 50.0f;
			GameDataManager.Instance._PercentageFine[1] = 15.0f;
			GameDataManager.Instance._PercentageFine[2] = 35.0f;

		}else if(inResultsNo == 4){

			GameDataManager.Instance._Percentage = 20.0f;
			GameDataManager.Instance._PercentageFine[0] = 40.0f;
			GameDataManager.Instance._PercentageFine[1] = 30.0f;
			GameDataManager.Instance._PercentageFine[2] = 20.0f;

		}else if(inResultsNo == 5){

			GameDataManager.Instance._Percentage = 15.0f;
			GameDataManager.Instance._PercentageFine[0] = 25.0f;
			GameDataManager.Instance._PercentageFine[1] = 60.0f;
			GameDataManager.Instance._PercentageFine[2] = 15.0f;

		}else {

			GameDataManager.Instance._Percentage = 5.0f;
			GameDataManager.Instance._PercentageFine[0] = 13.0f;
			GameDataManager.Instance._PercentageFine[1] = 80.0f;
			GameDataManager.Instance._PercentageFine[2] = 7.0f;

		}
		// The load comes last, after every value above has been written.
		Application.LoadLevel ("SceneResults");

	}
		
	// LINE投稿
	public void callLine(){

		SocialManager.Instance.call_Line_ShortURL();

		// The flags are raised after the external call returns, in the same order as in the other
		// share handlers.
		AppButtonFlg = true;
		GameButtonFlg = true;
	}
	
	// ツイッター
	public void callTwitter(){

		SocialManager.Instance.call_Twitter_ShortURL();

		AppButtonFlg = true;
		GameButtonFlg = true;
	}

	// 現在の端末OSに合わせたストアのURL
	public void callReview(){

		SocialManager.Instance.call_ReviewURL();

		AppButtonFlg = true;
		GameButtonFlg = true;
	}

	// アプリウォールを呼び出す
	public void callWallApp(){

		// 引数 0->バナー 1->動画 2->アプリウォール
		AdsManager.instance.ctrlShowWall (2);

		// Same flag step as the share handlers, after the wall call.
		AppButtonFlg = true;
		GameButtonFlg = true;
	}

}
