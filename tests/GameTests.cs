/*
 * Plays the scenes that Scenes builds through the game's own scripts and checks panels, texts,
 * player data and captured console output. The constructor destroys every GameObject, deletes all
 * saved preferences, redirects the console into a buffer and registers the scenes again, so each
 * test starts from an empty engine. This state is global, so parallel test runs are turned off.
 * Open loads a scene and runs one frame. Find and Text look components up by GameObject name,
 * Shown reads whether a state's panel is active, and Count tallies how often a string appears in
 * the captured output.
 */
using System;
using System.IO;
using System.Linq;
using EvraTix.HeyzapMediation;
using Heyzap;
using MeshCombineStudio;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;
using Menu = MenuManager.MenuState;
using States = LevelManager.GameState;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the start's scenes through the game's scripts, from a fresh engine state.
public class GameTests
{
    /// <summary>
    /// Holds everything the game writes to the console; Count and the promo test read it.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        // Objects left from an earlier test would otherwise still be found by FindObjectsOfType
        // and by the name lookups.
        foreach (GameObject go in Object.FindObjectsOfType<GameObject>())
            Object.Destroy(go);
        // Clears the saved consent, ads-removed and level data, so each test reads them from
        // defaults.
        PlayerPrefs.DeleteAll();
        Console.SetOut(output);
        Scenes.Register();
    }

    static void Open(string scene)
    {
        Host.Load(scene);
        // The frame after loading runs the new scene's start-up, so panels and texts are filled
        // before a test reads them; the SpawnOnAwake test skips it on purpose.
        Host.Frame(0);
    }

    /// <summary>
    /// First throws when no component of that type has the name, so the test fails at the lookup
    /// itself.
    /// </summary>
    static T Find<T>(string name) where T : Component => Object.FindObjectsOfType<T>().First(c => c.gameObject.name == name);

    static string Text(string name) => Find<Text>(name).text;

    /// <summary>
    /// Relies on Panels having created one panel per state in enum order.
    /// </summary>
    static bool Shown(Menu state) => MenuManager.Instance.panels[(int)state].activeSelf;

    static bool Shown(States state) => LevelManager.Instance.panels[(int)state].activeSelf;

    /// <summary>
    /// Splitting on the text gives one more piece than there are matches: "a x b x" split on "x"
    /// gives three pieces, so two matches.
    /// </summary>
    int Count(string text) => output.ToString().Split(text).Length - 1;

    [Fact]
    public void MainMenuShowsBalancesAndEscapeOpensExit()
    {
        PlayerData.Primary_Currency = 100;
        PlayerData.Secondary_Currency = 50;
        PlayerData.Grenades_Avaiable = 2;
        PlayerData.MedKits_Avaiable = 1;
        Open("2 Home");
        Assert.Equal(new[] { "100", "50", "2", "1" }, new[] { "Primary", "Secondary", "Grenades", "MedKits" }.Select(Text));
        // Escape on the main menu switches to the Exit panel.
        Host.Press(KeyCode.Escape);
        Host.Frame(0);
        Assert.True(Shown(Menu.Exit));
        Assert.False(Shown(Menu.Main));
    }

    [Fact]
    public void MenuButtonsOpenTheirPanelsWithSoundAndQuitQuits()
    {
        Open("2 Home");
        var buttons = new[] { ("Settings", Menu.Settings), ("Levels", Menu.Level_Selection), ("PrimaryShop", Menu.PrimaryCurrencyShop),
            ("SecondaryShop", Menu.SecondaryCurrencyShop), ("Arsenal", Menu.Arsenal), ("MedKitShop", Menu.BuyMedKit), ("GrenadeShop", Menu.BuyGrenades) };
        foreach (var (button, state) in buttons)
        {
            Assert.True(Scenes.Click(button));
            // Exactly one panel may be active, and it must be the button's target.
            Assert.Equal(new[] { state }, Enum.GetValues<Menu>().Where(Shown));
            Scenes.Click("Back");
            Assert.True(Shown(Menu.Main));
        }
        // Each round makes two clicks, the menu button and Back, and each click plays the sound
        // once, so seven rounds give 14.
        Assert.Equal(2 * buttons.Length, Count("Sound: click"));
        bool quit = false;
        // The flag turns true only if the Yes button really quits.
        Application.quitting += () => quit = true;
        Host.Press(KeyCode.Escape);
        Host.Frame(0);
        Scenes.Click("Yes");
        Assert.True(quit);
    }

    [Fact]
    public void ConsumablesCostSecondaryCurrencyDownToZeroThenToast()
    {
        PlayerData.Primary_Currency = 100;
        PlayerData.Secondary_Currency = 50;
        Open("2 Home");
        Scenes.Click("GrenadeShop");
        // With 50 secondary currency and a price of 25 per item, one grenade and one medkit leave
        // 0. A successful purchase returns to Main. The third purchase raises the toast, keeps its
        // panel open and leaves balance and count unchanged.
        Assert.Equal("G 25", Text("BuyGrenadeLabel"));
        Scenes.Click("BuyGrenade");
        Assert.True(Shown(Menu.Main));
        Scenes.Click("MedKitShop");
        Scenes.Click("BuyMedKit");
        Assert.Equal(new[] { "100", "0", "1", "1" }, new[] { "Primary", "Secondary", "Grenades", "MedKits" }.Select(Text));
        Scenes.Click("MedKitShop");
        Scenes.Click("BuyMedKit");
        Assert.Contains("Toast: Not enough currency", output.ToString());
        Assert.True(Shown(Menu.BuyMedKit));
        Assert.Equal((0, 1), (PlayerData.Secondary_Currency, PlayerData.MedKits_Avaiable));
    }

    [Fact]
    public void ArsenalBuysGrenadeAtTheGamePriceOnlyWhileMoneyLasts()
    {
        PlayerData.Primary_Currency = 50;
        Open("2 Home");
        Scenes.Click("Arsenal");
        Assert.Equal("0", Text("ArsenalGrenades"));
        Scenes.Click("BuyArsenalGrenade");
        // The grenade price of 50 uses up the whole primary balance on the first purchase, so the
        // second purchase changes neither the count nor the balance.
        Assert.Equal(("1", 0), (Text("ArsenalGrenades"), PlayerData.Primary_Currency));
        Scenes.Click("BuyArsenalGrenade");
        Assert.Equal(("1", 1), (Text("ArsenalGrenades"), PlayerData.Grenades_Avaiable));
    }

    [Fact]
    public void LevelSelectOpensWonLevelsAndTintsTheChoice()
    {
        // With level 1 completed, level 2 unlocks and level 3 stays locked.
        PlayerData.Set_Level_Completed(1);
        Open("2 Home");
        Scenes.Click("Levels");
        Button locked = Find<Button>("Level3");
        Assert.False(locked.interactable);
        // Invoking the locked button directly, past Click's interactable check, still leaves the
        // selection at 1.
        locked.onClick.Invoke();
        Assert.Equal(1, GameManager.Instance.SelectedLevelIndex);
        Assert.Equal(Color.green, Find<Image>("Level1").color);
        Scenes.Click("Level2");
        Assert.Equal(2, GameManager.Instance.SelectedLevelIndex);
        Assert.Equal((Color.white, Color.green), (Find<Image>("Level1").color, Find<Image>("Level2").color));
    }

    [Fact]
    public void LoadingGoesToTheChosenLevelThroughVideoForLevelOneAndFallsBackToLevelOne()
    {
        // Each pair is a chosen level and the scene it should reach: level 1 passes through Video,
        // and 7, which has no scene, falls back to Level 1.
        foreach (var (level, scene) in new[] { (2, "Level 2"), (1, "Video"), (7, "Level 1") })
        {
            GameManager.Instance.SelectedLevelIndex = level;
            Open("2 Home");
            Scenes.Click("Levels");
            Scenes.Click("Play");
            Assert.Equal(scene, SceneManager.GetActiveScene().name);
        }
    }

    [Fact]
    public void InstructionsShowObjectivesThenStartByTimeOrButton()
    {
        Open("Level 2");
        // The three objectives are joined by blank lines.
        Assert.Equal("Stay alive\n\nHeadshots: 1\n\nHealth at least 50", Text("Objectives"));
        // On level 2 no usable Start button is found, so Click returns false.
        Assert.False(Scenes.Click("Start"));
        // 2.5 seconds is short of the 3-second countdown; another 0.5 reaches it.
        Host.Frame(2.5f);
        Assert.True(Shown(States.Instructions));
        Host.Frame(0.5f);
        Assert.True(Shown(States.GamePlay));
        Open("Level 3");
        // On level 3 even 5 seconds do not start play; only the Start click does.
        Host.Frame(5);
        Assert.True(Shown(States.Instructions));
        Assert.True(Scenes.Click("Start"));
        Assert.True(Shown(States.GamePlay));
    }

    [Fact]
    public void InGameButtonsPauseResumeRestartAndLeave()
    {
        Open("Level 2");
        // Three seconds run out the instructions countdown, so GamePlay's buttons are active.
        Host.Frame(3);
        Scenes.Click("Pause");
        Assert.True(Shown(States.Pause));
        Scenes.Click("Resume");
        Assert.True(Shown(States.GamePlay));
        Scenes.Click("Pause");
        Scenes.Click("Restart");
        Assert.Equal("Level 2", SceneManager.GetActiveScene().name);
        Assert.True(Shown(States.Instructions));
        Host.Frame(3);
        Scenes.Click("Pause");
        Scenes.Click("Home");
        Assert.Equal("2 Home", SceneManager.GetActiveScene().name);
        Assert.True(Shown(Menu.Main));
        Open("Level 2");
        Host.Frame(3);
        // Finish opens GameOver, whose Levels button loads Home with Level_Selection shown.
        Scenes.Click("Finish");
        Scenes.Click("Levels");
        Assert.Equal("2 Home", SceneManager.GetActiveScene().name);
        Assert.True(Shown(Menu.Level_Selection));
    }

    [Fact]
    public void HealthBarFollowsThePlayerOnlyWhileShown()
    {
        Open("Level 2");
        Host.Frame(3);
        Slider slider = Find<Slider>("HealthBar");
        Assert.Equal((100f, 100f, "HP: 100/100"), (slider.maxValue, slider.value, Text("Health")));
        // Health falls from 100 to 70 and the bar follows. Once paused, a further 100 damage takes
        // health to 0, clamped, but the bar stays at 70.
        QUALENIA_Player.Instance.TakeDamage(30);
        Assert.Equal((70f, "HP: 70/100"), (slider.value, Text("Health")));
        Scenes.Click("Pause");
        QUALENIA_Player.Instance.TakeDamage(100);
        Assert.Equal((0, 70f), (QUALENIA_Player.Instance.Health, slider.value));
    }

    [Fact]
    public void GameOverScoresEachObjectiveAndRecordsTheWin()
    {
        GameManager.Instance.SelectedLevelIndex = 2;
        Open("Level 2");
        Host.Frame(3);
        // 60 damage leaves 40 health: the player survives, and the one headshot meets level 2's
        // requirement, but 40 is below the 50 required, so only objective 3 fails.
        QUALENIA_Player.Instance.TakeDamage(60);
        LevelManager.Instance.headshots = 1;
        Scenes.Click("Finish");
        Assert.Equal(new[] { "Stay alive", "Headshots: 1", "Health at least 50" }, new[] { "Objective1", "Objective2", "Objective3" }.Select(Text));
        var icons = new[] { "Objective1Icon", "Objective2Icon", "Objective3Icon" }.Select(Find<Image>).Select(i => (i.sprite.name, i.color, i.alpha));
        Assert.Equal(new[] { ("completed", Color.green, 1f), ("completed", Color.green, 1f), ("failed", Color.red, 1f) }, icons);
        Assert.True(PlayerData.Is_Level_Completed(3));
    }

    [Fact]
    public void GameOverFadesAnUnusedObjectiveAndRecordsNoLoss()
    {
        Open("Level 1");
        Host.Frame(3);
        // Dying fails objective 1. Level 1 requires 0 headshots, so objective 2 has nothing to
        // score and its icon fades to alpha 0 with no sprite.
        QUALENIA_Player.Instance.TakeDamage(100);
        Scenes.Click("Finish");
        Assert.Equal(("failed", Color.red), (Find<Image>("Objective1Icon").sprite.name, Find<Image>("Objective1Icon").color));
        Assert.Equal((null, 0f), (Find<Image>("Objective2Icon").sprite, Find<Image>("Objective2Icon").alpha));
        Assert.False(PlayerData.Is_Level_Completed(2));
    }

    [Fact]
    public void AdsStartWithConsentAndShowBannerAndInterstitialsOnPanels()
    {
        Open("2 Home");
        // The first Home load starts Heyzap, stores consent as 1 and shows one bottom banner.
        Assert.Contains("Heyzap started: YOUR_HEYZAP_PUBLISHER_ID", output.ToString());
        Assert.Equal(1, PlayerPrefs.GetInt(Constants.KEY_GDPR_CONSENT));
        Assert.Equal(1, Count("HZBannerAd shown: bottom"));
        Scenes.Click("Settings");
        // Opening Settings destroys the banner and shows the Settings interstitial.
        Assert.Equal((1, 1), (Count("HZBannerAd destroyed"), Count("HZInterstitialAd shown: Settings")));
        HeyzapSingleton.Instance.Set_GDPR_Consent(false);
        Object.Destroy(HeyzapSingleton.Instance.gameObject);
        Open("2 Home");
        // With consent withdrawn and the singleton destroyed, a new Home load keeps the stored 0,
        // and "consent: True" is still logged only once.
        Assert.Equal((0, 1), (PlayerPrefs.GetInt(Constants.KEY_GDPR_CONSENT), Count("Heyzap GDPR consent: True")));
    }

    [Fact]
    public void InterstitialsWaitForTheCooldownInUnscaledTime()
    {
        Open("2 Home");
        Scenes.Click("Settings");
        Scenes.Click("Back");
        // 29 seconds after the first interstitial is too soon; one more second, 30 in all, lets
        // the second one show.
        Host.Frame(29);
        Scenes.Click("Settings");
        Scenes.Click("Back");
        Assert.Equal(1, Count("HZInterstitialAd shown"));
        Host.Frame(1);
        Scenes.Click("Settings");
        Assert.Equal(2, Count("HZInterstitialAd shown"));
    }

    [Fact]
    public void RemovedAdsStopInterstitialsVideosAndBannersButNotRewards()
    {
        Open("2 Home");
        HeyzapSingleton.Instance.Remove_Ads();
        Assert.Equal(1, PlayerPrefs.GetInt(Constants.KEY_ADS_REMOVED));
        string rewarded = null;
        HeyzapSingleton.OnRewardAdCompleted = tag => rewarded = tag;
        Scenes.Click("Settings");
        Scenes.Click("Back");
        HeyzapSingleton.Instance.ShowVideoAd(AdTags.GameOver.ToString());
        HeyzapSingleton.Instance.ShowRewardAd();
        // After removal no interstitial or video is shown and the banner count stays at the one
        // shown before, yet the reward ad still completes with tag "default".
        Assert.Equal((0, 0, 1), (Count("HZInterstitialAd"), Count("HZVideoAd"), Count("HZBannerAd shown")));
        Assert.Equal("default", rewarded);
    }

    [Fact]
    public void TaggedVideoFallsBackAndRewardOutcomesReachTheirCallbacks()
    {
        Open("2 Home");
        HeyzapSingleton.Instance.ShowVideoAd(AdTags.Pause.ToString());
        HeyzapSingleton.Instance.ShowVideoAd(AdTags.GameOver.ToString());
        // Of the two calls, exactly one video shows, under tag "default", and none shows under
        // GameOver.
        Assert.Equal((1, 0), (Count("HZVideoAd shown: default"), Count("HZVideoAd shown: GameOver")));
        string completed = null, skipped = null;
        HeyzapSingleton.OnRewardAdCompleted = tag => completed = tag;
        HeyzapSingleton.OnRewardAdSkipped = tag => skipped = tag;
        HeyzapSingleton.Instance.ShowRewardAd();
        // An incomplete result reaches OnRewardAdSkipped with the tag passed to the listener.
        HZIncentivizedAd.listener("incentivized_result_incomplete", "Shop");
        Assert.Equal(("default", "Shop"), (completed, skipped));
    }

    [Fact]
    public void PromoButtonsOpenLinksShareAndSendEvents()
    {
        Open("2 Home");
        // Drops the output written during loading, so only the lines from the promo clicks are
        // compared.
        output.GetStringBuilder().Clear();
        foreach (string button in new[] { "RateMyGame", "MoreGames", "FacebookPage", "PrivacyPolicy", "ShareApp", "AnotherGame" })
            Scenes.Click(button);
        Assert.Equal(@"OpenURL: https://play.google.com/store/apps/details?id=com.samplestudio.shooter
GameAnalytics design event: ClickedButton: Rate
OpenURL: https://play.google.com/store/apps/dev?id=0000000000000000000
GameAnalytics design event: ClickedButton: More Games
OpenURL: https://www.facebook.com/samplestudio
OpenURL: http://samplestudio.example
GameAnalytics design event: ClickedButton: Privacy Policy
Share: I'm loving this new game! https://play.google.com/store/apps/details?id=com.samplestudio.shooter
GameAnalytics design event: ClickedGameIcon: com.samplestudio.racer
OpenURL: https://play.google.com/store/apps/details?id=com.samplestudio.racer
", output.ToString());
    }

    [Fact]
    public void DemoCountersStopAtTheirFloorsAndPlayLoadsTheNextScene()
    {
        Open("Demo");
        // Grenades go up twice and down three times, stopping at 0. The gun goes up once and down
        // twice, stopping at 1; one more Next gives 2.
        foreach (string button in new[] { "NextGrenade", "NextGrenade", "PrevGrenade", "PrevGrenade", "PrevGrenade", "NextGun", "PrevGun", "PrevGun" })
            Scenes.Click(button);
        Assert.Equal(("0", "1"), (Text("Grenades"), Text("Gun")));
        Scenes.Click("NextGun");
        Assert.Equal("2", Text("Gun"));
        Scenes.Click("Play");
        Assert.Equal("2 Home", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SpawnOnAwakeCreatesItsPrefabBeforeAnyStart()
    {
        // Loads without running a frame: SpawnOnAwake has already cloned the prefab, and the only
        // SoundManager is that clone, which also holds SoundManager.instance.
        Host.Load("2 Home");
        Assert.Equal("SoundManager(Clone)", Assert.Single(Object.FindObjectsOfType<SoundManager>()).gameObject.name);
        Assert.Equal("SoundManager(Clone)", SoundManager.instance.gameObject.name);
    }

    [Fact]
    public void MeshCacheRecordsTheComponentsOfItsObject()
    {
        var rock = new GameObject("Rock");
        var mesh = new Mesh();
        rock.AddComponent<MeshFilter>().sharedMesh = mesh;
        MeshRenderer renderer = rock.AddComponent<MeshRenderer>();
        // The 3 and 1 become lodCount and lodLevel; the cache should find the object's transform,
        // renderer, filter and shared mesh through CachedComponents.
        var lod = new CachedLodGameObject(new CachedGameObject(rock.AddComponent<CachedComponents>()), 3, 1);
        Assert.Equal((rock, rock.transform, renderer, rock.GetComponent<MeshFilter>(), mesh, 3, 1), (lod.go, lod.t, lod.mr, lod.mf, lod.mesh, lod.lodCount, lod.lodLevel));
    }
}
