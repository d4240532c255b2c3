// Stand-in for the Unity engine (not the engine itself): objects, components and messages,
// only the members that the project calls. The scene is a plain list that PlayerLoop runs.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		// 破棄したオブジェクトは null と等しい
		public static bool operator ==(Object a, Object b){
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b){ return !(a == b); }
		public override bool Equals(object o){ return ReferenceEquals(this, o); }
		public override int GetHashCode(){ return base.GetHashCode(); }

		/// <summary>
		/// Takes effect at once, unlike Unity, which destroys at the end of the frame.
		/// </summary>
		public static void Destroy(Object o){
			if(o == null) return;
			o.destroyed = true;
			if(o is GameObject go){
				Transform t = go.transform;
				while(t.childCount > 0) Destroy(t.GetChild(t.childCount - 1).gameObject);
				t.parent = null;
				foreach(Component c in go.comps.ToArray()) Destroy(c);
				PlayerLoop.scene.Remove(go);
			}else if(o is Component c){
				c.gameObject.comps.Remove(c);
				if(c is MonoBehaviour) PlayerLoop.Send(c, "OnDestroy");
			}
		}

		// プレハブから同じ種類のコンポーネントを持つ GameObject を作る
		public static Object Instantiate(Object original){
			GameObject prefab = (GameObject)original;
			GameObject go = new GameObject(prefab.name + "(Clone)");
			foreach(Component c in prefab.comps) if(!(c is Transform)) go.AddComponent(c.GetType());
			return go;
		}

		public static Object FindObjectOfType(System.Type type){
			Object[] found = FindObjectsOfType(type);
			return found.Length > 0 ? found[0] : null;
		}
		public static Object[] FindObjectsOfType(System.Type type){
			List<Object> found = new List<Object>();
			foreach(GameObject go in PlayerLoop.scene){
				if(!go.activeSelf) continue;
				if(type.IsInstanceOfType(go)) found.Add(go);
				foreach(Component c in go.comps) if(type.IsInstanceOfType(c)) found.Add(c);
			}
			return found.ToArray();
		}

		public static void DontDestroyOnLoad(Object o){
			((o as Component)?.gameObject ?? (GameObject)o).kept = true;
		}
	}

	public class GameObject : Object {
		internal List<Component> comps = new List<Component>();
		internal bool kept;
		private bool isAsset;
		private bool active = true;
		public Transform transform;
		public string tag = "Untagged";

		public GameObject(string name) : this(name, false){}
		// isAsset: Resources のプレハブ、シーンには置かない
		internal GameObject(string name, bool isAsset){
			this.name = name;
			this.isAsset = isAsset;
			transform = (Transform)AddComponent(typeof(Transform));
			if(!isAsset) PlayerLoop.scene.Add(this);
		}

		public bool activeSelf { get { return active; } }
		/// <summary>
		/// Only sets the flag, so Update still runs on an inactive object, unlike Unity, which
		/// stops it.
		/// </summary>
		public void SetActive(bool value){ active = value; }

		public T GetComponent<T>(){
			foreach(Component c in comps) if(c is T t) return t;
			return default(T);
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(System.Type type){
			Component c = (Component)System.Activator.CreateInstance(type);
			c.gameObject = this;
			comps.Add(c);
			if(!isAsset && c is MonoBehaviour mb) PlayerLoop.pending.Add(mb);
			return c;
		}

		// その名前のメソッドを各コンポーネントで呼ぶ
		public void SendMessage(string methodName, object value = null){
			foreach(Component c in comps.ToArray()) if(!c.destroyed) PlayerLoop.Send(c, methodName, value);
		}

		public static GameObject FindGameObjectWithTag(string tag){
			foreach(GameObject go in PlayerLoop.scene) if(go.tag == tag && go.activeSelf) return go;
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>(){ return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component {
		// 名前で始めたコルーチンを回す
		public void StartCoroutine(string methodName){
			PlayerLoop.Routine r = new PlayerLoop.Routine{ owner = this, methodName = methodName, e = (IEnumerator)PlayerLoop.Send(this, methodName) };
			PlayerLoop.routines.Add(r);
			PlayerLoop.Step(r);
		}
		public void StopCoroutine(string methodName){
			PlayerLoop.routines.RemoveAll(r => ReferenceEquals(r.owner, this) && r.methodName == methodName);
		}
	}

	public class Transform : Component {
		private List<Transform> children = new List<Transform>();
		private Transform myParent;
		public Vector3 localPosition;

		public Transform parent {
			get { return myParent; }
			set {
				if(!(myParent is null)) myParent.children.Remove(this);
				myParent = value;
				if(!(value is null)) value.children.Add(this);
			}
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index){ return children[index]; }
	}

	public struct Vector3 {
		public float x, y, z;
	}
}
