/*
 * Runs a results screen whose pages scroll sideways and whose buttons stay locked while anything
 * animates. Awake clears the global play and button flags and fades out an overlay whose
 * EndAnimeTarget is given "ViewResult" as its end event; ViewResult destroys the overlay and turns
 * the button flags back on. Game_IStart then plays the results BGM and fills the sliders, labels,
 * type sprite and character stand from GameDataManager. Next and Back step MovePoint within
 * 0..MaxViewScroll-1, lock the buttons and call ScrollPlayAnimation, whose iTween oncomplete calls
 * ScrollEndAnimation to unlock them. The share buttons send the result number and a text built
 * from _Percentage.
 */
using UnityEngine;
using MyLibrary;

/// <summary>
/// アニメマネージャー
/// </summary>
public class MoveAnimeManager : GameManager {

	/// <summary>
	/// 動かすオブジェクトのスクロールタイプ
	/// </summary>
	public enum ScrollType{
		Horizontal = 0, // 横方向
		Vertical   = 1, // 縦方向
	}

	/// <summary>
	/// スコロール方向のタイプ
	/// </summary>
	public enum ScrollDirection{
		/// <summary>
		/// These values are used as multipliers on the scroll distance: Normal (-1) moves MoveObj
		/// left or up as MovePoint grows, and Reverse (1) moves it right or down.
		/// </summary>
		Normal  = -1, // 正方向
		Reverse = 1,  // 逆方向
	}

	public GameObject MoveObject_A; // 動かすオブジェクト1
	public GameObject MoveObject_B; // 動かすオブジェクト2
	public GameObject MoveObject_C; // 動かすオブジェクト3
	public GameObject PointerRedObj; // 進行状況ポインターオブジェクト

	public GameObject goButtonBack; // 戻るボタンのオブジェクト
	public GameObject goButtonNext; // 進むボタンのオブジェクト

	public GameObject MoveObj; // 動かすオブジェクト結果画像
	private ScrollType scrolltype = ScrollType.Horizontal; // スクロールタイプ
	// ポインターの初期位置(x座標)
	private float PoiniterInitPostionX = -28f;
	// ポインターの移動幅サイズ
	private float PoiniterIntervalSize = 28f;
	// ポインターのスクロール方向
	private ScrollDirection scrolldirectionPointer = ScrollDirection.Reverse;
	// MAXスクロール数
	private int MaxViewScroll = 3;
	// 横方向のサイズ
	private float WidthSize = 640f;
	// 縦方向のサイズ
	private float HeightSize = 1136f;
	// スクロール方向
	private ScrollDirection scrolldirection = ScrollDirection.Normal;
	//　スクロール切り替えタイム
	public float AnimationTime = 0.5f;
	// 真っ白入り待ち時間
	private float EffectWaitTime = 0.8f;
	// 移動ポイント
	private int MovePoint;

	public UISlider UISlider_Color_1;
	public UISlider UISlider_Color_2;
	public UISlider UISlider_Color_3;
	public UILabel uilText_Numeric_1;
	public UILabel uilText_Numeric_2;
	public UILabel uilText_Numeric_3;
	public UISprite uisText_Type;
	public UILabel uilText_Numeric;
	public UILabel uilText_information;
	public UISprite uisbg;

	/// <summary>
	/// Holds the overlay instance from whiteOut until ViewResult destroys it and sets it to null,
	/// so a later whiteOut call would create a new one.
	/// </summary>
	GameObject goEfectPbj;

	// 広告表示フラグ
	bool AdsViewFlg;
	//Awake---------------------------------------------------------------------
	void Awake(){
		// All four flags start false, so button input stays locked from the start of the scene
		// until ViewResult or a share handler sets the button flags back to true.
		TopSceneController.TopSceneFlg = false;
		GameManager.GamePlayFlg = false;
		BtnActController.AppButtonFlg = false;
		BtnActController.GameButtonFlg = false;
		whiteOut();
	}
	//Start---------------------------------------------------------------------
	protected override void Game_IStart () {
		GC.C_AudioManager._Play("BGM_Results");
		AdsManager.instance.ctrlShowIcon(1, true);
		ResultChange();
	}

	//OnDestroy-----------------------------------------------------------------
	void OnDestroy(){
		iTween.Stop();
		Resources.UnloadUnusedAssets();
	}

	//---------------------------------------------------------------------------
	// ホワイトアウト処理
	//---------------------------------------------------------------------------
	void whiteOut(){

		// _SceneMoveFlg only chooses which overlay prefab is loaded; both overlays fade alpha from
		// 1 to 0 over EffectWaitTime, which is 0.8 seconds.
		bool wSceneMove = GameDataManager.Instance._SceneMoveFlg;
		// If no object has the EffectPanel tag, no overlay is created and no end event is set, so
		// this method leaves the button flags false.
		if( null != GameObject.FindGameObjectWithTag("EffectPanel")){
			if(wSceneMove){
				if(null == goEfectPbj){
					goEfectPbj = MyMethod._ObjectInstanceStartRetrun( "Effect/Effect_White", GameObject.FindGameObjectWithTag("EffectPanel").transform);
				}
				MyMethod._setTweenAlpha( ref goEfectPbj, EffectWaitTime, 1f, 0f);

			} else {
				if(null == goEfectPbj){
					goEfectPbj = MyMethod._ObjectInstanceStartRetrun( "Effect/Effect_Brack", GameObject.FindGameObjectWithTag("EffectPanel").transform);
				}
				MyMethod._setTweenAlpha( ref goEfectPbj, EffectWaitTime, 1f, 0f);
			}
			// ViewResult is set as the end event name with blDestroyFlg false, and ViewResult then
			// destroys goEfectPbj itself.
			goEfectPbj.GetComponent<EndAnimeTarget>().stEndEvent = "ViewResult";
			goEfectPbj.GetComponent<EndAnimeTarget>().blDestroyFlg = false;
		}
	}

	//---------------------------------------------------------------------------
	// リザルト値変更関数
	//---------------------------------------------------------------------------
	void ResultChange(){
		// _ResultsNo chooses the case in the switch below; a value that matches no EnumCharaType
		// case reaches default, which leaves the type sprite, the information text and the
		// character stand unchanged.
		int wResultsNo  = GameDataManager.Instance._ResultsNo;
		float wPercentage = GameDataManager.Instance._Percentage;

		// 表示状態の初期化
		goButtonBack.SetActive(false);
		// This starting state is the same as case 0 in ScrollPlayAnimation, because MovePoint
		// starts at 0.
		goButtonNext.SetActive(true);
		MoveObject_A.SetActive(true);
		MoveObject_B.SetActive(true);
		MoveObject_C.SetActive(false);

		// 結果を表制
		UISlider_Color_1.value = GameDataManager.Instance._PercentageFine[0]/100f;
		// _PercentageFine holds whole percentages and needs at least three entries; each is
		// divided by 100 for the slider's 0..1 range, so 45 becomes 0.45.
		UISlider_Color_2.value = GameDataManager.Instance._PercentageFine[1]/100f;
		UISlider_Color_3.value = GameDataManager.Instance._PercentageFine[2]/100f;
		uilText_Numeric_1.text = GameDataManager.Instance._PercentageFine[0].ToString() + "%";
		uilText_Numeric_2.text = GameDataManager.Instance._PercentageFine[1].ToString() + "%";
		uilText_Numeric_3.text = GameDataManager.Instance._PercentageFine[2].ToString() + "%";
		uilText_Numeric.text = wPercentage.ToString();

		// 判定結果から、テキストを入れ替える
		switch(wResultsNo){
		case (int)EnumCharaType.Type_A:
			uisText_Type.spriteName = "Result_TypeA";
			// Row i of LoadResultsText belongs to the i-th type from A to F, and column 1 is
			// passed through _TextReplacement with '@'.
			uilText_information.text = MyMethod._TextReplacement(GameManager.LoadResultsText[0,1],'@');
			CharaManager.Instance.ChangeCharaStand(EnumCharaType.Type_A);
			break;
		case (int)EnumCharaType.Type_B:
			uisText_Type.spriteName = "Result_TypeB";
			uilText_information.text = MyMethod._TextReplacement(GameManager.LoadResultsText[1,1],'@');
			CharaManager.Instance.ChangeCharaStand(EnumCharaType.Type_B);
			break;
		case (int)EnumCharaType.Type_C:
			uisText_Type.spriteName = "Result_TypeC";
			uilText_information.text = MyMethod._TextReplacement(GameManager.LoadResultsText[2,1],'@');
			CharaManager.Instance.ChangeCharaStand(EnumCharaType.Type_C);
			break;
		case (int)EnumCharaType.Type_D:
			uisText_Type.spriteName = "Result_TypeD";
			uilText_information.text = MyMethod._TextReplacement(GameManager.LoadResultsText[3,1],'@');
			CharaManager.Instance.ChangeCharaStand(EnumCharaType.Type_D);
			break;
		case (int)EnumCharaType.Type_E:
			uisText_Type.spriteName = "Result_TypeE";
			uilText_information.text = MyMethod._TextReplacement(GameManager.LoadResultsText[4,1],'@');
			CharaManager.Instance.ChangeCharaStand(EnumCharaType.Type_E);
			break;
		case (int)EnumCharaType.Type_F:
			uisText_Type.spriteName = "Result_TypeF";
			uilText_information.text = MyMethod._TextReplacement(GameManager.LoadResultsText[5,1],'@');
			CharaManager.Instance.ChangeCharaStand(EnumCharaType.Type_F);
			break;
		default: break;
		}
	}
	//---------------------------------------------------------------------------
	// リザルトの演出後見せ
	//---------------------------------------------------------------------------
	void ViewResult(){
		// Destroy is followed by setting the field to null, so Resources.UnloadUnusedAssets can
		// free the overlay's assets.
		Destroy( goEfectPbj);
		goEfectPbj = null;
		Resources.UnloadUnusedAssets();
		BtnActController.AppButtonFlg = true;
		BtnActController.GameButtonFlg = true;
	}

	//---------------------------------------------------------------------------
	// スクロールアニメーション関数
	//---------------------------------------------------------------------------
	void ScrollPlayAnimation(){
		// スクロールの位置計算
		float wMoveValueWidth  = WidthSize*MovePoint*(int)scrolldirection;
		// For example, on page 2 Normal gives 640*2*-1 = -1280 for x. The pointer x is -28 +
		// 28*MovePoint*1, so pages 0, 1 and 2 place it at -28, 0 and 28, and because its time is 0
		// it jumps there at once.
		float wMoveValueHeight = HeightSize*MovePoint*(int)scrolldirection;
		// ポインターのポジション
		float wPoiniterPostionX = PoiniterInitPostionX+(PoiniterIntervalSize*MovePoint*(int)scrolldirectionPointer);
		// ポインターを移動させる
		iTween.MoveTo(PointerRedObj, iTween.Hash("x", wPoiniterPostionX, "time" , 0, "islocal", true));
		// ボタンの表示状態を決める
		switch(MovePoint){
		// Only the current page and its neighbours are active: A and B on page 0, all three on
		// page 1, and B and C on page 2. Any other MovePoint value would leave all of them
		// unchanged, but the guards in the button handlers keep MovePoint within 0..2.
		case 0:
			goButtonBack.SetActive(false);
			goButtonNext.SetActive(true);
			MoveObject_A.SetActive(true);
			MoveObject_B.SetActive(true);
			MoveObject_C.SetActive(false);
			break;
		case 1:
			goButtonBack.SetActive(true);
			goButtonNext.SetActive(true);
			MoveObject_A.SetActive(true);
			MoveObject_B.SetActive(true);
			MoveObject_C.SetActive(true);
			break;
		case 2:
			goButtonBack.SetActive(true);
			goButtonNext.SetActive(false);
			MoveObject_A.SetActive(false);
			MoveObject_B.SetActive(true);
			MoveObject_C.SetActive(true);
			break;
		}

		// Only this tween has oncomplete set, so ScrollEndAnimation runs after AnimationTime and
		// unlocks the buttons that the Next and Back handlers locked.
		if(scrolltype == ScrollType.Horizontal){
			iTween.MoveTo(MoveObj, iTween.Hash("x", wMoveValueWidth , "time" , AnimationTime, "islocal", true,
				"oncomplete", "ScrollEndAnimation", "oncompletetarget", this.gameObject));
		} else {
			iTween.MoveTo(MoveObj, iTween.Hash("y", wMoveValueHeight, "time" , AnimationTime, "islocal", true,
				"oncomplete", "ScrollEndAnimation", "oncompletetarget", this.gameObject));
		}
	}

	//---------------------------------------------------------------------------
	// スクロール終了関数
	//---------------------------------------------------------------------------
	void ScrollEndAnimation(){
		// iTween.Stop with no arguments stops every running tween before the button flags are set
		// back to true.
		iTween.Stop();
		BtnActController.AppButtonFlg = true;
		BtnActController.GameButtonFlg = true;
	}
	//---------------------------------------------------------------------------
	// NextButton押した時
	//---------------------------------------------------------------------------
	public void NextButtonPUSH(){
		// With MaxViewScroll at 3, MovePoint can only increase while it is below 2, so a press on
		// the last page does nothing here.
		if(MovePoint < MaxViewScroll -1){
			MovePoint++;
			BtnActController.AppButtonFlg = false;
			BtnActController.GameButtonFlg = false;
			ScrollPlayAnimation();
			GC.C_AudioManager._Play("SE_Button");
		}
		// This check sits outside the guard, but AdsViewFlg stays true once set, so the
		// interstitial is shown only the first time page 2 is reached while this component exists.
		if(!AdsViewFlg && MovePoint == 2){
			AdsViewFlg = true;
			AdsManager.instance.ctrlShowIntersU(true);
		}
	}
	//---------------------------------------------------------------------------
	// BackButton押した時
	//---------------------------------------------------------------------------
	public void BackButtonPUSH(){
		// MovePoint never goes below 0; a press on the first page plays no sound and leaves the
		// buttons unlocked.
		if(MovePoint > 0){
			MovePoint--;
			BtnActController.AppButtonFlg = false;
			BtnActController.GameButtonFlg = false;
			ScrollPlayAnimation();
			GC.C_AudioManager._Play("SE_Button");
		}
	}
	#region シェアボタン時の関数
	private string SocialText(){
		float wPercentage = GameDataManager.Instance._Percentage;
		// Builds text such as 精神年齢23.5歳 from _Percentage, using float ToString with no format.
		string sPercentage = "精神年齢" + wPercentage.ToString() + "歳";
		return sPercentage;
	}
	//----------------------------------------------
	// Twitterボタン押された時
	//----------------------------------------------
	public void ResTwitterButtonPUSH(){
		int wResultsNo = GameDataManager.Instance._ResultsNo;
		// The button flags are set to true after the share call, in the same way as in the LINE
		// handler below.
		SocialManager.Instance.call_Twitter_URL(wResultsNo, SocialText());
		BtnActController.AppButtonFlg = true;
		BtnActController.GameButtonFlg = true;
	}
	//----------------------------------------------
	// LINEボタン押された時
	//----------------------------------------------
	public void ResLINEButtonPUSH(){
		int wResultsNo = GameDataManager.Instance._ResultsNo;
		SocialManager.Instance.call_Line_URL(wResultsNo, SocialText());
		BtnActController.AppButtonFlg = true;
		BtnActController.GameButtonFlg = true;
	}
	#endregion
}
