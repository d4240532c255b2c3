// The start: plays the engine's part. It builds the objects that a scene holds, as the scene
// files would, runs frames, and presses buttons by their message names.
using System.Reflection;
using UnityEngine;

public static class Scenes {

	// SceneTop: GameManager、SocialManager、EffectPanel
	public static void BuildTop(){
		GameObject go = new GameObject("GameManager");
		go.AddComponent<GameManager>();
		go.AddComponent<BtnActController>();
		BuildShared();
	}

	// SceneResults: MoveAnimeManager と、その public フィールドが指す UI、CharaManager
	public static void BuildResults(){
		GameObject go = new GameObject("MoveAnimeManager");
		MoveAnimeManager manager = go.AddComponent<MoveAnimeManager>();
		go.AddComponent<BtnActController>();
		// Every public GameObject field of MoveAnimeManager gets a new object named after the
		// field, and every Component-typed field gets a new object carrying that component, so the
		// manager's references are filled. Fields of other types stay unset.
		foreach(FieldInfo field in typeof(MoveAnimeManager).GetFields()){
			if(field.FieldType == typeof(GameObject)) field.SetValue(manager, new GameObject(field.Name));
			else if(typeof(Component).IsAssignableFrom(field.FieldType)) field.SetValue(manager, new GameObject(field.Name).AddComponent(field.FieldType));
		}
		new GameObject("CharaManager").AddComponent<CharaManager>();
		BuildShared();
	}

	static void BuildShared(){
		SocialManager social = new GameObject("SocialManager").AddComponent<SocialManager>();
		social.stShortURL = "https://example.com/quiz";
		social.stStoreURL_iOS = "https://apps.apple.com/app/id0000000000";
		social.stStoreURL_Android = "https://play.google.com/store/apps/details?id=com.example.quiz";
		new GameObject("EffectPanel").tag = "EffectPanel";
	}

	// ScenePlay と SceneIllustratedBook はここにコードがなく空
	static void Build(string level){
		if(level == "SceneTop") BuildTop();
		else if(level == "SceneResults") BuildResults();
	}

	public static void Load(string level){
		Application.LoadLevel(level);
		Build(level);
		// Frames run for one second after building, so the new objects have run before Program
		// prints the screen.
		PlayerLoop.Run(1f);
	}

	// そのメソッドを持つコンポーネントのオブジェクトへ送り、一秒回す。受け手がなければ false
	public static bool Press(string message, object value = null){
		MonoBehaviour target = null;
		foreach(MonoBehaviour mb in Object.FindObjectsOfType(typeof(MonoBehaviour))){
			// The first component found whose type has an instance method of that name wins.
			// SendMessage then reaches every component on that object.
			if(mb.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null){
				target = mb;
				break;
			}
		}
		if(target == null) return false;
		target.gameObject.SendMessage(message, value);
		// 受け手が破棄されたら別のシーンが読み込まれた
		if(target == null) Build(Application.loadedLevelName);
		PlayerLoop.Run(1f);
		return true;
	}
}
