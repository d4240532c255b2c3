// Stand-in for the Unity engine (not the engine itself): the player loop, scene loading,
// Resources, sound and animation, only the members that the project calls.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {

	// エンジンのフレームを回す: Awake, Start, Update, コルーチン
	public static class PlayerLoop {
		internal class Routine {
			public MonoBehaviour owner;
			public string methodName;
			public IEnumerator e;
			public float wait;
		}
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<MonoBehaviour> pending = new List<MonoBehaviour>();
		internal static List<Routine> routines = new List<Routine>();
		private static List<MonoBehaviour> started = new List<MonoBehaviour>();
		private static float time;

		public static void Run(float seconds){
			for(float end = time + seconds - Time.deltaTime / 2; time < end; ) Frame();
		}

		private static void Frame(){
			while(pending.Count > 0){
				MonoBehaviour[] batch = pending.ToArray();
				pending.Clear();
				foreach(MonoBehaviour b in batch) if(!b.destroyed) Send(b, "Awake");
				foreach(MonoBehaviour b in batch) if(!b.destroyed){ Send(b, "Start"); started.Add(b); }
			}
			started.RemoveAll(b => b.destroyed);
			foreach(MonoBehaviour b in started.ToArray()) if(!b.destroyed) Send(b, "Update");
			time += Time.deltaTime;
			foreach(Routine r in routines.ToArray()){
				if(routines.Contains(r) && !r.owner.destroyed && time >= r.wait) Step(r);
			}
		}

		internal static void Step(Routine r){
			if(!r.e.MoveNext()) routines.Remove(r);
			else r.wait = time + (r.e.Current is WaitForSeconds w ? w.seconds : 0f);
		}

		// クラスか基底クラスにあるその名前のメソッドを呼ぶ
		internal static object Send(Component c, string methodName, object value = null){
			BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for(System.Type t = c.GetType(); t != null; t = t.BaseType){
				MethodInfo m = t.GetMethod(methodName, flags);
				if(m != null) return m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[]{ value });
			}
			return null;
		}
	}

	public static class Application {
		public static string loadedLevelName;
		public static bool isPlaying = true;

		// DontDestroyOnLoad のもの以外を破棄する (シーンはスタートが組む)
		public static void LoadLevel(string name){
			foreach(GameObject go in PlayerLoop.scene.ToArray()){
				if(!go.kept && go.transform.parent is null) Object.Destroy(go);
			}
			loadedLevelName = name;
		}
		/// <summary>
		/// Only prints the URL, unlike Unity, which hands it to the browser or app that handles it.
		/// </summary>
		public static void OpenURL(string url){ Debug.Log("OpenURL: " + url); }
	}

	public static class Resources {
		// ビルドの横の Resources/ から拡張子なしのパスで読む
		public static Object Load(string path){
			string dir = Path.Combine(System.AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string name = Path.GetFileName(path);
			if(!Directory.Exists(dir)) return null;
			string[] files = Directory.GetFiles(dir, name + ".*");
			if(files.Length == 0) return null;
			string ext = Path.GetExtension(files[0]);
			if(ext == ".txt" || ext == ".csv") return new TextAsset{ name = name, text = File.ReadAllText(files[0]) };
			if(ext != ".prefab") return new AudioClip{ name = name };
			GameObject prefab = new GameObject(name, true);
			foreach(string line in File.ReadAllLines(files[0])){
				foreach(System.Type t in typeof(Object).Assembly.GetTypes()) if(t.Name == line.Trim()) prefab.AddComponent(t);
			}
			return prefab;
		}
		/// <summary>
		/// Empty body in this stub, unlike Unity, which unloads assets nothing references.
		/// </summary>
		public static void UnloadUnusedAssets(){}
	}

	public class TextAsset : Object {
		public string text;
	}

	public class AudioClip : Object {}

	public class AudioSource : Component {
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// Only logs and sets isPlaying, unlike Unity, which plays the sound and clears isPlaying
		/// once a non-looping clip ends.
		/// </summary>
		public void Play(){
			Debug.Log("Play: " + clip.name);
			isPlaying = true;
		}
		public void Pause(){ isPlaying = false; }
		public void Stop(){
			if(isPlaying) Debug.Log("Stop: " + clip.name);
			isPlaying = false;
		}
	}

	// プレハブのアニメーション: Start から再生する
	public class Animation : MonoBehaviour {
		public bool isPlaying { get; private set; }
		void Start(){ isPlaying = true; }
		public void Stop(){ isPlaying = false; }
	}

	public static class Random {
		private static System.Random random = new System.Random();
		public static int Range(int min, int max){ return random.Next(min, max); }
	}

	public static class Debug {
		public static void Log(object message){ System.Console.WriteLine(message); }
	}

	public static class Time {
		/// <summary>
		/// Fixed at 0.02 seconds, unlike Unity, where it is the measured time of the last frame.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds){ this.seconds = seconds; }
	}

	public class SerializeField : System.Attribute {}
}
