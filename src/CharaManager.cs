/*
 * Owns one character animation object under this transform. ChangeCharaStand destroys the current
 * instance, calls ResetObjectView, instantiates the prefab for the requested type and caches its
 * Animation component in Am. StopAnimation and OnDestroy act on that same instance.
 * ChangeCharaStandinPlaying and ChangeCharaVOICE map an index, or a random pick when given 0, to a
 * stand type or a voice clip played through GC.C_AudioManager.
 */
using UnityEngine;

public class CharaManager : CharaDeclaration {

	/// <summary>
	/// Set together with each prefab in ChangeCharaStand; TopScene reuses the Nolmal_1 name.
	/// </summary>
	private string AnimationName = string.Empty;

	private Animation Am;
	[SerializeField]
	private EnumCharaType DebugCType;
	[SerializeField]
	private bool AnimeDebugFlg;
	private GameObject goCharaAnimation;

	private static CharaManager myInstance;
	public static CharaManager Instance{
		get{	
			if( myInstance==null ){
				myInstance = FindObjectOfType( typeof(CharaManager) ) as CharaManager;
			}
			return myInstance;
		}
	}
	private void OnValidate(){

	}
	// Use this for initialization
	void Start () {
	
	}

	void OnDestroy(){
		if(null != goCharaAnimation)
		{
			Destroy(goCharaAnimation);
			goCharaAnimation = null;
		}
	}

	public void StopAnimation(){
		// The guard checks the object, not Am; ChangeCharaStand assigns Am right after creating
		// the object, so the two stay paired.
		if(null != goCharaAnimation)
		{
			Am.Stop();
		}
	}
	public void ChangeCharaVOICE(int Index=0){

		// 0だったらランダム、1以上はしていする
		int max = 8;
		int RendomPlayVoice;
		// With Index 0, Random.Range(3, 9) picks 3 to 8, so Voice_Men01 and Voice_Men02 play only
		// when asked for by number. An index above 8 matches no case and plays nothing.
		if(Index == 0){
			RendomPlayVoice = Random.Range(3,max+1);
		}else{
			RendomPlayVoice = Index;
		}

		// The current voice is stopped before the switch, so clips do not overlap; this stop
		// happens even when no case matches.
		GC.C_AudioManager._Stop (enumSoundType.VOICE, false);
		switch (RendomPlayVoice) {
		case 1:
			GC.C_AudioManager._Play("Voice_Men01");
			break;
		case 2:
			GC.C_AudioManager._Play ("Voice_Men02");
			break;
		case 3:
			GC.C_AudioManager._Play("Voice_Men03");
			break;
		case 4:
			GC.C_AudioManager._Play("Voice_Men04");
			break;
		case 5:
			GC.C_AudioManager._Play("Voice_Men05");
			break;
		case 6:
			GC.C_AudioManager._Play("Voice_Men06");
			break;
		case 7:
			GC.C_AudioManager._Play("Voice_Men07");
			break;
		case 8:
			GC.C_AudioManager._Play("Voice_Men08");
			break;
		}
	}

	public void ChangeCharaStandinPlaying(int Index=0){

		// 0だったらランダム、1以上はしていする
		int max = 3;
		int RendomPlayStand;
		if(Index == 0){
			// Range(1,4) gives 1 to 3. Cases 4 to 7, and any other value, change nothing.
			RendomPlayStand = Random.Range(1,max+1);
		}else{
			RendomPlayStand = Index;
		}

		switch (RendomPlayStand) {
		case 1:
			ChangeCharaStand(EnumCharaType.Nolmal_1);
			break;
		case 2:
			ChangeCharaStand(EnumCharaType.Nolmal_2);
			break;
		case 3:
			ChangeCharaStand(EnumCharaType.Nolmal_3);
			break;
		case 4:
			break;
		case 5:
			break;
		case 6:
			break;
		case 7:
			break;
		}
	}

	public void ChangeCharaStand(EnumCharaType CharaType){

		// Outside play mode the method returns before touching any object, so nothing is created
		// or destroyed in edit mode.
		if(Application.isPlaying)
		{
			if(null != goCharaAnimation)
			{
				// The old instance is stopped and destroyed before ResetObjectView and the new
				// instantiation, so only one animation object lives under this transform at a
				// time.
				Am.Stop();
				Destroy(goCharaAnimation);
				goCharaAnimation = null;
			}
		}else
		{
			return ;
		}

		// オブジェクト再生成
		ResetObjectView();

		switch (CharaType) {
		case EnumCharaType.Type_A:
			goCharaAnimation = MyLibrary.MyMethod._ObjectInstanceStartRetrun ("Chara/MainAnimation_TypeA", transform);
			AnimationName = "Chara@TyepA";
			break;

		case EnumCharaType.Type_B:
			goCharaAnimation = MyLibrary.MyMethod._ObjectInstanceStartRetrun ("Chara/MainAnimation_TypeB", transform);
			AnimationName = "Chara@TyepB";
			break;

		case EnumCharaType.Type_C:
			goCharaAnimation = MyLibrary.MyMethod._ObjectInstanceStartRetrun ("Chara/MainAnimation_TypeC", transform);
			AnimationName = "Chara@TyepC";
			break;

		case EnumCharaType.Type_D:
			goCharaAnimation = MyLibrary.MyMethod._ObjectInstanceStartRetrun ("Chara/MainAnimation_TypeD", transform);
			AnimationName = "Chara@TyepD";
			break;

		case EnumCharaType.Type_E:
			goCharaAnimation = MyLibrary.MyMethod._ObjectInstanceStartRetrun ("Chara/MainAnimation_TypeE", transform);
			AnimationName = "Chara@TyepE";
			break;
			
		case EnumCharaType.Type_F:
			goCharaAnimation = MyLibrary.MyMethod._ObjectInstanceStartRetrun ("Chara/MainAnimation_TypeF", transform);
			AnimationName = "Chara@TyepF";
			break;

		case EnumCharaType.TopScene:
			goCharaAnimation = MyLibrary.MyMethod._ObjectInstanceStartRetrun ("Chara/MainAnimation_TopScene", transform);
			AnimationName = "Chara@Nolmal_1";
			break;

		case EnumCharaType.Nolmal_1:
			goCharaAnimation = MyLibrary.MyMethod._ObjectInstanceStartRetrun("Chara/MainAnimation_Nolmal_1",transform);
			AnimationName = "Chara@Nolmal_1";
			break;

		case EnumCharaType.Nolmal_2:
			goCharaAnimation = MyLibrary.MyMethod._ObjectInstanceStartRetrun("Chara/MainAnimation_Nolmal_2",transform);
			AnimationName = "Chara@Nolmal_2";
			break;

		case EnumCharaType.Nolmal_3:
			goCharaAnimation = MyLibrary.MyMethod._ObjectInstanceStartRetrun("Chara/MainAnimation_Nolmal_3",transform);
			AnimationName = "Chara@Nolmal_3";
			break;

		case EnumCharaType.Nolmal_4:
			goCharaAnimation = MyLibrary.MyMethod._ObjectInstanceStartRetrun("Chara/MainAnimation_Nolmal_4",transform);
			AnimationName = "Chara@Nolmal_4";
			break;

		case EnumCharaType.Nolmal_5:
			goCharaAnimation = MyLibrary.MyMethod._ObjectInstanceStartRetrun("Chara/MainAnimation_Nolmal_5",transform);
			AnimationName = "Chara@Nolmal_5";
			break;
		}

		if(Application.isPlaying)
		{
			// Am is taken from the new instance so StopAnimation and the next call act on it.
			// UnloadUnusedAssets then frees assets no longer referenced, such as those of the
			// destroyed prefab.
			Am = goCharaAnimation.GetComponent<Animation>();


			// 画像の破棄(GCコレクトじゃこのタイミングでは破棄しない)
			Resources.UnloadUnusedAssets();
		}
	}
}
