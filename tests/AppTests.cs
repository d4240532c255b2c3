/*
 * Drives the scenes the start builds by pressing named buttons. It checks scene changes, the
 * values handed to the results scene, the title buttons' pages and button flags, stand replacement
 * under the CharaManager, voice playback and the black fade's removal. Engine state is static and
 * carries over, so every test loads SceneTop before pressing anything.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The title buttons, the stand, the voice and the fade, through the scenes that the start builds.
public class AppTests {

	/// <summary>
	/// True only when both static button flags are set.
	/// </summary>
	static bool ButtonsOn(){
		return BtnActController.AppButtonFlg && BtnActController.GameButtonFlg;
	}

	[Fact]
	public void ScreenButtonsLoadTheirScenes(){
		Scenes.Load("SceneTop");
		Scenes.Press("AppLoadResult", 1);
		// Going to the results first makes the SceneTop check show a move back rather than the
		// starting scene.
		Scenes.Press("AppLoadTitle");
		Assert.Equal("SceneTop", Application.loadedLevelName);
		Scenes.Press("AppLoadStart");
		Assert.Equal("ScenePlay", Application.loadedLevelName);
		Scenes.Load("SceneTop");
		Scenes.Press("AppLoadIllustratedBook");
		Assert.Equal("SceneIllustratedBook", Application.loadedLevelName);
	}

	[Fact]
	public void ResultHandsItsValuesToTheResultsScene(){
		GameDataManager data = GameDataManager.Instance;
		Scenes.Load("SceneTop");
		Scenes.Press("AppLoadResult", 2);
		Assert.Equal("SceneResults", Application.loadedLevelName);
		Assert.Equal(2, data._ResultsNo);
		// Result 2 hands over mental age 61 and a 40/10/50 split, which sums to 100.
		Assert.Equal(61f, data._Percentage);
		Assert.Equal(new[]{ 40f, 10f, 50f }, data._PercentageFine);
		// outside 1-5: the lowest result
		Scenes.Press("AppLoadResult", 0);
		Assert.Equal(5f, data._Percentage);
		Assert.Equal(new[]{ 13f, 80f, 7f }, data._PercentageFine);
	}

	/// <summary>
	/// The Android store page is expected because UNITY_IPHONE is not defined here.
	/// </summary>
	[Theory]
	[InlineData("callLine", "OpenURL: line://msg/text/https%3A%2F%2Fexample.com%2Fquiz")]
	[InlineData("callTwitter", "OpenURL: https://twitter.com/intent/tweet?text=https%3A%2F%2Fexample.com%2Fquiz")]
	[InlineData("callReview", "OpenURL: https://play.google.com/store/apps/details?id=com.example.quiz")]
	[InlineData("callWallApp", "Ads: wall 2")]
	public void TitleButtonsOpenTheirPageAndTurnTheButtonsOn(string message, string opened){
		Scenes.Load("SceneTop");
		// Both flags are cleared first, so the check shows that the press itself turns them back
		// on.
		BtnActController.AppButtonFlg = BtnActController.GameButtonFlg = false;
		// Engine.Output captures what the stubs print; the LINE and Twitter texts are the escaped
		// short URL alone.
		Assert.Contains(opened, Engine.Output(() => Scenes.Press(message)));
		Assert.True(ButtonsOn());
	}

	[Fact]
	public void StandIsReplacedUnderTheCharaManager(){
		Scenes.Load("SceneTop");
		Scenes.Press("AppLoadResult", 1);
		Transform manager = CharaManager.Instance.transform;
		CharaManager.Instance.ChangeCharaStand(EnumCharaType.Type_B);
		GameObject first = manager.GetChild(0).gameObject;
		Assert.Equal("MainAnimation_TypeB(Clone)", first.name);
		CharaManager.Instance.ChangeCharaStand(EnumCharaType.Type_C);
		// The stub's == treats a destroyed object as null, so this passes once the old stand is
		// destroyed.
		Assert.True(first == null);
		Assert.Equal(1, manager.childCount);
		GameObject second = manager.GetChild(0).gameObject;
		Assert.Equal("MainAnimation_TypeC(Clone)", second.name);
		// 4 to 7 leave the stand as it is
		CharaManager.Instance.ChangeCharaStandinPlaying(4);
		Assert.Same(second, manager.GetChild(0).gameObject);
		Assert.Equal(1, manager.childCount);
	}

	static string[] PlayingVoices(){
		// A voice counts only while its source is flagged playing; Stop and Pause clear that flag.
		return Object.FindObjectsOfType(typeof(AudioSource)).Cast<AudioSource>()
			.Where(s => s.isPlaying && s.clip.name.StartsWith("Voice")).Select(s => s.clip.name).ToArray();
	}

	[Fact]
	public void VoiceStopsTheOneBeforeAndPlaysTheOneAskedFor(){
		Scenes.Load("SceneTop");
		Scenes.Press("AppLoadResult", 1);
		// Voice_Men01 is registered to load at its first play
		CharaManager.Instance.ChangeCharaVOICE(1);
		Assert.Equal(new[]{ "Voice_Men01" }, PlayingVoices());
		CharaManager.Instance.ChangeCharaVOICE(2);
		// Exactly Voice_Men02, so Voice_Men01 was stopped.
		Assert.Equal(new[]{ "Voice_Men02" }, PlayingVoices());
		CharaManager.Instance.ChangeCharaVOICE(0);
		// 0 picks one of Voice_Men03 to 08, so only the pattern and the single match are checked.
		Assert.Matches("^Voice_Men0[3-8]$", Assert.Single(PlayingVoices()));
	}

	[Fact]
	public void BlackFadeIsRemovedOnceItEnds(){
		Scenes.Load("SceneTop");
		GameObject panel = GameObject.FindGameObjectWithTag("EffectPanel");
		GameManager.Brack_OUT();
		Assert.Equal("Effect_Brack(Clone)", panel.transform.GetChild(0).gameObject.name);
		// Run(1f) steps 50 frames of 0.02 s, after which the effect must be gone.
		PlayerLoop.Run(1f);
		Assert.Equal(0, panel.transform.childCount);
		// no EffectPanel: nothing happens
		Object.Destroy(panel);
		GameManager.Brack_IN();
		// No EndAnimeTarget found means Brack_IN created no effect object.
		Assert.Null(Object.FindObjectOfType(typeof(EndAnimeTarget)));
	}
}
