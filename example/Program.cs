// The start: begins at SceneTop, as the app does, then reads "<message> [number]" lines, an app
// user's button presses, and prints what the screen shows after each.
using System.Linq;
using UnityEngine;

public static class Program {

	public static void Main(){
		Scenes.Load("SceneTop");
		Show();
		string line;
		while((line = System.Console.ReadLine()) != null){
			string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
			if(words.Length == 0) continue;
			object value = words.Length > 1 ? int.Parse(words[1]) : null;
			if(!Scenes.Press(words[0], value)){
				System.Console.WriteLine("no object takes " + words[0]);
				continue;
			}
			Show();
		}
	}

	static void Show(){
		System.Console.WriteLine("== " + Application.loadedLevelName);
		foreach(Object o in Object.FindObjectsOfType(typeof(MonoBehaviour))){
			if(o is UILabel label) System.Console.WriteLine("  " + label.gameObject.name + ": " + label.text);
			else if(o is UISprite sprite) System.Console.WriteLine("  " + sprite.gameObject.name + ": " + sprite.spriteName);
			else if(o is UISlider slider) System.Console.WriteLine("  " + slider.gameObject.name + ": " + slider.value);
		}
		System.Console.WriteLine("  shown: " + string.Join(", ", Object.FindObjectsOfType(typeof(GameObject)).Select(o => o.name)));
	}
}
