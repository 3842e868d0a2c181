/*
 * Tests the menu, stage selection and ad scripts. The sound switch is stored in PlayerPrefs under
 * GameCt.strSound, where 1 means on and 2 means off. Scenes are registered with
 * Engine.RegisterScene and loaded through Application.LoadLevel. Unlocks are read from
 * GameCt.strMap into the sttmap flags and their sprites. Service calls and ad display are checked
 * through lines in Engine.Log.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Stage;

public class MenuTests
{
	static HomeControl Home() { return Fill(Make("Home").AddComponent<HomeControl>()); }

	static ShowAdmob Ads(string id)
	{
		ShowAdmob ads = Make("Ads").AddComponent<ShowAdmob>();
		ads.adUnitID = "banner-" + id;
		ads.interUnitID = "inter-" + id;
		return ads;
	}

	/// <summary>
	/// Counts log lines that record an interstitial being shown.
	/// </summary>
	static int Shown() { return Engine.Log.Count(l => l.StartsWith("Interstitial") && l.EndsWith("shown")); }

	[Fact]
	public void SoundButtonTurnsSoundOffThenOn()
	{
		Fresh();
		HomeControl home = null;
		Engine.Build(() => home = Home());
		Engine.Step();
		home.SetSound();
		Assert.Equal(2, PlayerPrefs.GetInt(GameCt.strSound));
		Assert.Same(home.imageSoundOff, home.imageSound.sprite);
		Engine.Step();
		// After a step the sprite still shows off, so Update does not reset it.
		Assert.Same(home.imageSoundOff, home.imageSound.sprite);
		home.SetSound();
		Assert.Equal(1, PlayerPrefs.GetInt(GameCt.strSound));
		Assert.Same(home.imageSoundOn, home.imageSound.sprite);
	}

	[Fact]
	public void SavedOffIsShownAtStartAndMutesEffects()
	{
		Fresh();
		PlayerPrefs.SetInt(GameCt.strSound, 2);
		HomeControl home = null;
		SoundEffectHelper sound = null;
		Engine.Build(() => {
			home = Home();
			sound = Sounds();
		});
		Engine.Step(2);
		Assert.Same(home.imageSoundOff, home.imageSound.sprite);
		sound.MakesoundExpbom();
		Assert.Empty(Engine.Played);
		// The first press after a saved "off" turns the sound on.
		home.SetSound();
		Assert.Equal(1, PlayerPrefs.GetInt(GameCt.strSound));
		Engine.Step();
		sound.MakesoundExpbom();
		Assert.True(Played("soundExpbom"));
	}

	[Fact]
	public void MenusLoadTheirScenesAndExitQuits()
	{
		Fresh();
		HomeControl home = null;
		SelectLevel select = null;
		// Play loads scene 2 and removes Home, and Back returns to scene 0. Map1 loads scene 1 and
		// sets the level to 1, even after the level was set to 4.
		Engine.RegisterScene(0, () => home = Home());
		Engine.RegisterScene(2, () => select = Fill(Make("Select").AddComponent<SelectLevel>()));
		Engine.RegisterScene(1, () => Make("Stage"));
		Application.LoadLevel(0);
		Engine.Step();
		home.Play();
		Engine.Step();
		Assert.Equal(2, Application.loadedLevel);
		Assert.Null(GameObject.Find("Home"));
		select.Back();
		Engine.Step();
		Assert.Equal(0, Application.loadedLevel);
		home.Play();
		Engine.Step();
		GameCt.level = 4;
		select.Map1();
		Engine.Step();
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, GameCt.level);
		Assert.NotNull(GameObject.Find("Stage"));
		home.Exit();
		Assert.True(Application.isQuitting);
	}

	[Fact]
	public void LockedStageDoesNotLoad()
	{
		Fresh();
		SelectLevel select = null;
		Engine.RegisterScene(2, () => select = Fill(Make("Select").AddComponent<SelectLevel>()));
		Engine.RegisterScene(1, () => Make("Stage"));
		Application.LoadLevel(2);
		Engine.Step(2);
		// While sttmap3 is false, Map3 stays in scene 2 and keeps level 1. Once it is set, Map3
		// loads the stage with level 3.
		select.Map3();
		Engine.Step();
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1, GameCt.level);
		GameCt.sttmap3 = true;
		select.Map3();
		Engine.Step();
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(3, GameCt.level);
	}

	[Fact]
	public void SavedUnlocksOpenStagesAndResetRestoresTheStart()
	{
		Fresh();
		// A saved strMap of 4 unlocks maps 2–4 and their open sprites. A run with no lives and no
		// health is refilled to player 3 and health 5.
		PlayerPrefs.SetInt(GameCt.strMap, 4);
		GameCt.player = 0;
		GameCt.heathplayer = 0;
		GameCt.sttplayer = false;
		SelectLevel select = null;
		HomeControl home = null;
		Engine.Build(() => {
			select = Fill(Make("Select").AddComponent<SelectLevel>());
			home = Home();
		});
		Engine.Step();
		Assert.True(GameCt.sttmap2 && GameCt.sttmap3 && GameCt.sttmap4);
		Assert.False(GameCt.sttmap5 || GameCt.sttmap6);
		Assert.Same(select.openmap4, select.map4.sprite);
		Assert.Same(select.lockmap5, select.map5.sprite);
		Assert.Equal(3, GameCt.player);
		Assert.Equal(5, GameCt.heathplayer);
		Assert.True(GameCt.sttplayer);
		// Setting sttmap5 alone switches its sprite on the next step.
		GameCt.sttmap5 = true;
		Engine.Step();
		Assert.Same(select.openmap5, select.map5.sprite);

		GameCt.score = 70;
		GameCt.numbom = 2;
		GameCt.level = 3;
		// ResetGame clears the unlocks, sets 15 grenades, score 0 and level 1, and saves strMap as
		// 1.
		home.ResetGame();
		Assert.False(GameCt.sttmap2 || GameCt.sttmap5);
		Assert.Equal(15, GameCt.numbom);
		Assert.Equal(0, GameCt.score);
		Assert.Equal(1, GameCt.level);
		Assert.Equal(1, PlayerPrefs.GetInt(GameCt.strMap));
	}

	[Fact]
	public void RunInProgressKeepsItsLivesAndUnsavedMapsKeepTheirFlags()
	{
		Fresh();
		// player 0 with health 3 counts as a run in progress, so nothing is refilled. With strMap
		// unset, sttmap2 stays as it was.
		GameCt.player = 0;
		GameCt.heathplayer = 3;
		GameCt.sttmap2 = true;
		SelectLevel select = null;
		Engine.Build(() => select = Fill(Make("Select").AddComponent<SelectLevel>()));
		Engine.Step();
		Assert.Equal(0, GameCt.player);
		Assert.Equal(3, GameCt.heathplayer);
		Assert.True(GameCt.sttmap2);
		Assert.Same(select.openmap2, select.map2.sprite);
	}

	[Fact]
	public void HomeStartsServicesAndInfoButtonsPrint()
	{
		Fresh();
		HomeControl home = null;
		Engine.Build(() => home = Home());
		Engine.Step();
		Assert.Equal(D("RlcMVw1CUBBMDAdYExxGUV1QQk4JFAdAUAtHVRNVDlILRQdD"), GameThrive.appId);
		Assert.Equal(D("RVlYVlhEBUpVW1Nd"), GameThrive.googleProjectNumber);
		Assert.NotNull(GameThrive.notificationDelegate);
		Assert.Contains("RenbeDorMain initialised", Engine.Log);
		int before = Engine.Log.Count;
		// Each of the three buttons writes exactly one log line.
		home.HighScore();
		home.Setting();
		home.MoreGame();
		Assert.Equal(before + 3, Engine.Log.Count);
	}

	[Fact]
	public void OneAdsObjectShowsInterstitialsAndBanners()
	{
		Fresh();
		ShowAdmob first = null, second = null;
		Engine.Build(() => {
			first = Ads("a");
			Assert.Same(first, ShowAdmob.Instance);
		});
		// A second ads object is destroyed, and Instance stays the first. The first also survives
		// a later scene load.
		Engine.Build(() => second = Ads("b"));
		Engine.Step();
		Assert.True(Alive(first));
		Assert.False(Alive(second));
		Assert.Same(first, ShowAdmob.Instance);

		first.ShowInterstitial2();
		Assert.Contains("Interstitial inter-a shown", Engine.Log);
		int lines = Engine.Log.Count;
		// A repeat within the waiting time writes one log line but shows nothing. After 2000 steps
		// it shows again.
		first.ShowInterstitial2();
		Assert.Equal(1, Shown());
		Assert.Equal(lines + 1, Engine.Log.Count);
		Engine.Step(2000);
		first.ShowInterstitial2();
		Assert.Equal(2, Shown());

		first.hideBanner();
		first.SetTopBanner();
		first.showBanner();
		first.hideBanner();
		first.SetTopBanner();
		// With a banner present, SetTopBanner destroys it and loads a new one, which gives the
		// last two lines.
		Assert.Equal(new[] { "Banner banner-a loaded", "Banner banner-a loaded", "Banner banner-a hidden", "Banner banner-a destroyed", "Banner banner-a loaded" },
			Engine.Log.Where(l => l.StartsWith("Banner")));

		Engine.RegisterScene(3, () => { });
		Application.LoadLevel(3);
		Engine.Step();
		Assert.True(Alive(first));
	}

	[Fact]
	public void InterstitialShowsOneTimeInMaxMinusMin()
	{
		// Across 400 tries with (2, 6), about one in 6−2=4 shows, near 100, so 70–130 is allowed.
		// With min equal to max at (3, 3), the ad shows on the next try.
		Fresh(7);
		ShowAdmob ads = null;
		Engine.Build(() => ads = Ads("a"));
		Engine.Step();
		for (int i = 0; i < 400; i++) {
			ads.RequestInterstitial();
			ads.ShowInterstitial(2, 6);
		}
		Assert.InRange(Shown(), 70, 130);
		int shown = Shown();
		ads.RequestInterstitial();
		ads.ShowInterstitial(3, 3);
		Assert.Equal(shown + 1, Shown());
	}
}
