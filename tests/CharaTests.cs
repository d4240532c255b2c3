/*
 * Checks CharaFaceChange's blinking on hand-made sprites, and that StopAnimation stops the stand's
 * Animation. Private fields and the private nested ClassFaceName are filled by reflection.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class CharaTests {

	/// <summary>
	/// Sets a private instance field by name; a wrong name leaves GetField with null, so SetValue
	/// throws NullReferenceException.
	/// </summary>
	static void SetField(object target, string name, object value){
		target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}

	[Fact]
	public void FaceBlinksWithTheChosenEyeSetOnly(){
		Scenes.Load("SceneTop");
		CharaFaceChange face = new GameObject("Face").AddComponent<CharaFaceChange>();
		UISprite eye = new GameObject("Eye").AddComponent<UISprite>();
		UISprite mouth = new GameObject("Mouth").AddComponent<UISprite>();
		// eye sets of different frames, the last without a blink, set as the inspector would
		string[][] frames = { new[]{ "eye0_0", "eye0_1" }, new[]{ "eye1_0", "eye1_1", "eye1_2" }, new[]{ "eye2_0" } };
		// The nested type is not public, so NonPublic is needed; its stSpriteName is found without
		// flags, so it is public.
		System.Type faceName = typeof(CharaFaceChange).GetNestedType("ClassFaceName", BindingFlags.NonPublic);
		System.Array eyeSets = System.Array.CreateInstance(faceName, frames.Length);
		for(int i = 0; i < frames.Length; ++i){
			object set = System.Activator.CreateInstance(faceName);
			faceName.GetField("stSpriteName").SetValue(set, frames[i]);
			eyeSets.SetValue(set, i);
		}
		SetField(face, "C_Eye", eyeSets);
		SetField(face, "uisEye", eye);
		SetField(face, "uisMouth", mouth);
		SetField(face, "stFaceMouth", new[]{ "mouth0", "mouth1" });

		// Eye set 1 and mouth 1 show at once, the eye on its first frame, eye1_0.
		face.SwitchFace(1, 1);
		Assert.Equal("eye1_0", eye.spriteName);
		Assert.Equal("mouth1", mouth.spriteName);
		HashSet<string> shown = new HashSet<string>();
		// 200 frames of 0.02 s, 4 seconds, must show every frame of set 1 and none from another
		// set.
		for(int i = 0; i < 200; ++i){
			PlayerLoop.Run(Time.deltaTime);
			shown.Add(eye.spriteName);
		}
		Assert.True(shown.SetEquals(frames[1]), string.Join(", ", shown));

		// a set without a blink ends the blink that runs
		face.SwitchFace(1, 1);
		face.SwitchFace(2, 0);
		for(int i = 0; i < 200; ++i){
			PlayerLoop.Run(Time.deltaTime);
			// Checked on each frame, so one leftover blink frame fails the test.
			Assert.Equal("eye2_0", eye.spriteName);
		}
	}

	[Fact]
	public void StopAnimationStopsTheStand(){
		Scenes.Load("SceneTop");
		Scenes.Press("AppLoadResult", 1);
		CharaManager.Instance.ChangeCharaStand(EnumCharaType.Type_D);
		// One frame runs the new stand's Start, and in the stub that sets its Animation playing.
		PlayerLoop.Run(Time.deltaTime);
		Animation animation = CharaManager.Instance.transform.GetChild(0).gameObject.GetComponent<Animation>();
		Assert.True(animation.isPlaying);
		CharaManager.Instance.StopAnimation();
		Assert.False(animation.isPlaying);
	}
}
