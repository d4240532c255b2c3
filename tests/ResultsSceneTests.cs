/*
 * Covers the results screen: the values shown for result 1, the fade that keeps the buttons off
 * until it ends, the switch from the top BGM to the results BGM, page sliding with a single
 * interstitial request, and the share buttons' mental-age text.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The results screen, as the start builds it and presses its buttons.
public class ResultsSceneTests {

	[Fact]
	public void ResultScreenShowsTheResultOnceTheFadeEnds(){
		Scenes.Load("SceneTop");
		MoveAnimeManager screen = null;
		string output = Engine.Output(() => {
			// BGM_Top plays first, so the output can show it being stopped for BGM_Results.
			GC.C_AudioManager._Play("BGM_Top");
			// The press is sent by hand and the scene built with BuildResults, so frames can run
			// between the steps.
			Engine.Find<BtnActController>().gameObject.SendMessage("AppLoadResult", 1);
			Scenes.BuildResults();
			PlayerLoop.Run(0.5f);
			screen = Engine.Find<MoveAnimeManager>();
			// buttons off while the fade plays
			Assert.False(BtnActController.AppButtonFlg || BtnActController.GameButtonFlg);
			// Partway through the fade, its effect is the panel's only child.
			Assert.Equal(1, GameObject.FindGameObjectWithTag("EffectPanel").transform.childCount);
			// The second half second lets the fade end, so the effect is gone and both flags are
			// back on.
			PlayerLoop.Run(0.5f);
		});
		// Result 1 splits 20/5/75; each slider holds its share over 100, so 20 gives 0.2, and each
		// label adds a percent sign.
		Assert.Equal(new[]{ 0.2f, 0.05f, 0.75f }, new[]{ screen.UISlider_Color_1.value, screen.UISlider_Color_2.value, screen.UISlider_Color_3.value });
		Assert.Equal(new[]{ "20%", "5%", "75%", "84" }, new[]{ screen.uilText_Numeric_1.text, screen.uilText_Numeric_2.text, screen.uilText_Numeric_3.text, screen.uilText_Numeric.text });
		Assert.Equal("Result_TypeA", screen.uisText_Type.spriteName);
		Assert.Equal("落ち着いた大人タイプ。\nまわりをよく見ています。", screen.uilText_information.text);
		Assert.Equal("MainAnimation_TypeA(Clone)", CharaManager.Instance.transform.GetChild(0).gameObject.name);
		// Carriage returns are removed so the check holds where the console writes \r\n.
		Assert.Contains("Stop: BGM_Top\nPlay: BGM_Results", output.Replace("\r", ""));
		Assert.Contains("Ads: icon 1 True", output);
		Assert.Equal(0, GameObject.FindGameObjectWithTag("EffectPanel").transform.childCount);
		Assert.True(BtnActController.AppButtonFlg && BtnActController.GameButtonFlg);
	}

	[Fact]
	public void PagesSlideAndAskForTheInterstitialOnce(){
		Scenes.Load("SceneTop");
		Scenes.Press("AppLoadResult", 1);
		MoveAnimeManager screen = Engine.Find<MoveAnimeManager>();
		// Checks the slide x, the red pointer x, and whether Back, Next and MoveObject_A are
		// active.
		void Page(float x, float pointer, bool back, bool next, bool objectA){
			Assert.Equal(x, screen.MoveObj.transform.localPosition.x);
			Assert.Equal(pointer, screen.PointerRedObj.transform.localPosition.x);
			Assert.Equal(new[]{ back, next, objectA }, new[]{ screen.goButtonBack.activeSelf, screen.goButtonNext.activeSelf, screen.MoveObject_A.activeSelf });
		}
		string output = Engine.Output(() => {
			Scenes.Press("NextButtonPUSH");
			Scenes.Press("NextButtonPUSH");
			// Two Next presses reach -1280, and Back lands on -640, so pages are 640 apart.
			Page(-1280f, 28f, true, false, false);
			Scenes.Press("NextButtonPUSH");
			Page(-1280f, 28f, true, false, false);
		});
		// Only one interstitial request over three presses, including the press that could not
		// move.
		Assert.Single(Regex.Matches(output, "Ads: interstitial"));
		Scenes.Press("BackButtonPUSH");
		Page(-640f, 0f, true, true, true);
	}

	[Fact]
	public void ShareButtonsPostTheMentalAge(){
		Scenes.Load("SceneTop");
		Scenes.Press("AppLoadResult", 1);
		string output = Engine.Output(() => {
			Scenes.Press("ResTwitterButtonPUSH");
			Scenes.Press("ResLINEButtonPUSH");
		});
		// Both posts carry the escaped text built from result 1's mental age, 84.
		string age = System.Uri.EscapeDataString("精神年齢84歳");
		Assert.Contains("OpenURL: https://twitter.com/intent/tweet?text=" + age, output);
		Assert.Contains("OpenURL: line://msg/text/" + age, output);
	}
}
