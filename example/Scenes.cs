/*
 * Builds each scene of the game in code, creating its GameObjects and wiring its components, and
 * pairs each scene name with its builder in Host.scenes. Register clears that list before filling
 * it, so calling it again replaces the entries instead of duplicating them. The builders share
 * small helpers that create named child objects. Each menu gets one hidden panel per value of its
 * state enum, so a panel can be looked up by casting a state to int. Click and Show then drive and
 * print whatever the active scene holds, looking objects up by GameObject name.
 */
using System;
using System.Linq;
using EvraTix.HeyzapMediation;
using EvraTix.Promo;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Buttons = MenuButton.MenuButtonType;
using States = LevelManager.GameState;

/// <summary>
/// The engine's part: the scenes in the build, holding what their scene files would, and the
/// player's clicks.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Set before any scene is built, so components that read the identifier during setup see
        // this value; the share and rate links checked in the tests contain it.
        Application.identifier = "com.samplestudio.shooter";
        // Clearing first keeps repeated registration from adding every scene name a second time;
        // the test constructor calls Register once per test.
        Host.scenes.Clear();
        Host.scenes.Add(("Demo", Demo));
        Host.scenes.Add(("2 Home", Home));
        // Video builds nothing and exists only as a load target; the tests show level one loading
        // through it.
        Host.scenes.Add(("Video", () => { }));
        for (int level = 1; level <= 3; level++)
        {
            // A for loop shares one variable across its iterations, so each lambda needs its own
            // copy; capturing level directly would make all three builders see 4, the value after
            // the loop ends.
            int number = level;
            Host.scenes.Add(("Level " + number, () => Level(number)));
        }
    }

    /// <summary>
    /// Clicks the active, interactable button of the named GameObject, then runs a frame.
    /// </summary>
    public static bool Click(string name)
    {
        // The button must match by name and also be interactable, so a disabled button is skipped
        // and the method returns false instead of throwing.
        Button button = Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.gameObject.name == name && b.interactable);
        button?.onClick.Invoke();
        // A zero-length frame lets the listeners' state changes take effect before the caller
        // checks them; the frame runs even when nothing was clicked.
        Host.Frame(0);
        return button != null;
    }

    /// <summary>
    /// Prints the active scene, every active Text and every active icon.
    /// </summary>
    public static void Show()
    {
        Console.WriteLine("== " + SceneManager.GetActiveScene().name);
        foreach (Text text in Object.FindObjectsOfType<Text>())
            Console.WriteLine("   " + text.gameObject.name + ": " + text.text);
        // An image is listed if it has a sprite or is fully transparent; the ternary tests alpha
        // first, so a faded icon with no sprite prints "faded out" without reading a null sprite.
        foreach (Image image in Object.FindObjectsOfType<Image>().Where(i => i.sprite || i.alpha == 0))
            Console.WriteLine("   " + image.gameObject.name + ": " + (image.alpha == 0 ? "faded out" : image.sprite.name));
    }

    /// <summary>
    /// With a null parent the object sits at the root; panels pass false so they start hidden.
    /// </summary>
    static GameObject Node(string name, GameObject parent, bool active = true)
    {
        var node = new GameObject(name);
        node.transform.SetParent(parent?.transform);
        node.SetActive(active);
        return node;
    }

    /// <summary>
    /// Each component gets its own new object with the given name, which is the name Click, Show
    /// and the tests' lookups search for.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null) where T : Component
    {
        return Node(name, parent).AddComponent<T>();
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        Text label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    /// <summary>
    /// Creates one hidden child per enum name in declaration order, so panels[(int)state] is that
    /// state's panel; this holds only while the enum's values run 0, 1, 2 and so on without gaps.
    /// Each panel gets a Title label carrying the state name.
    /// </summary>
    static GameObject[] Panels(GameObject manager, Type states)
    {
        GameObject[] panels = Enum.GetNames(states).Select(state => Node(state, manager, false)).ToArray();
        foreach (GameObject panel in panels)
            Label("Title", panel, panel.name);
        return panels;
    }

    static void ShowAd(GameObject panel, AdType type, AdTags tag)
    {
        // The ad type and tag are set by field name through Host.Set rather than assigned
        // directly.
        ShowAdOnEnable ad = panel.AddComponent<ShowAdOnEnable>();
        Host.Set(ad, "_adType", type);
        Host.Set(ad, "_adTag", tag);
    }

    static void Menu(GameObject panel, string name, Buttons goTo)
    {
        Add<MenuButton>(name, panel).goTo = goTo;
    }

    static void Purchase(GameObject panel, string name, ConsumablePurchase.ConsumableType type)
    {
        // The price label is a child named after the purchase object with "Label" appended; the
        // tests read "G 25" from BuyGrenadeLabel.
        ConsumablePurchase purchase = Add<ConsumablePurchase>(name, panel);
        purchase.consumableType = type;
        Label(name + "Label", purchase.gameObject);
    }

    static GameMenuButton InGame(GameObject panel, string name, States state)
    {
        GameMenuButton button = Add<GameMenuButton>(name, panel);
        button.goToState = state;
        return button;
    }

    static void ToScene(GameObject panel, string name, GameMenuButton.GoToScene scene)
    {
        // Starts from an ordinary in-game button aimed at GamePlay, then turns it into a
        // ChangeScene button with the given target scene.
        GameMenuButton button = InGame(panel, name, States.GamePlay);
        button.buttonType = GameMenuButton.MenuButtonType.ChangeScene;
        button.scene = scene;
    }

    static void Demo()
    {
        // All text fields and the five buttons are children of the single Demo object, and each
        // button calls the matching method on the screen.
        demo screen = Add<demo>("Demo");
        screen.grenadeText = Label("Grenades", screen.gameObject);
        screen.gunText = Label("Gun", screen.gameObject);
        Add<Button>("NextGrenade", screen.gameObject).onClick.AddListener(screen.nextGrenade);
        Add<Button>("PrevGrenade", screen.gameObject).onClick.AddListener(screen.prevGrenade);
        Add<Button>("NextGun", screen.gameObject).onClick.AddListener(screen.nextGun);
        Add<Button>("PrevGun", screen.gameObject).onClick.AddListener(screen.prevGun);
        Add<Button>("Play", screen.gameObject).onClick.AddListener(screen.Play);
    }

    static void Home()
    {
        // The arsenal grenade purchase charges this price: a primary balance of 50 buys one
        // grenade and leaves 0, and a second purchase changes nothing.
        Add<GameManager>("GameManager").grenadePrice = 50;
        Add<HeyzapSingleton>("HeyzapSingleton");
        Add<GameAnalyticsManager>("GameAnalyticsManager");
        // SpawnOnAwake instantiates this prefab, so the scene's SoundManager is a clone named
        // "SoundManager(Clone)"; the clip named click produces the "Sound: click" output the tests
        // count.
        GameObject sound = Host.Prefab("SoundManager");
        sound.AddComponent<SoundManager>().buttonClip = new AudioClip { name = "click" };
        Add<SpawnOnAwake>("SpawnOnAwake").prefab = sound;

        MenuManager menu = Add<MenuManager>("MenuManager");
        // The array is stored on the manager and also kept locally for the index lookups below.
        GameObject[] panels = menu.panels = Panels(menu.gameObject, typeof(MenuManager.MenuState));

        GameObject main = panels[(int)MenuManager.MenuState.Main];
        MainMenuPanel balances = main.AddComponent<MainMenuPanel>();
        balances.primaryCurrencyText = Label("Primary", main);
        balances.secondaryCurrencyText = Label("Secondary", main);
        balances.grenadesAvailableText = Label("Grenades", main);
        balances.medKitAvailableText = Label("MedKits", main);
        main.AddComponent<ShowBanner>().bannerPosition = ShowBanner.BannerPosition.Bottom;
        Menu(main, "Settings", Buttons.Settings);
        Menu(main, "Levels", Buttons.SelectLevel);
        Menu(main, "PrimaryShop", Buttons.PrimaryCurrencyShop);
        Menu(main, "SecondaryShop", Buttons.SecondaryCurrencyShop);
        Menu(main, "Arsenal", Buttons.Arsenal);
        Menu(main, "MedKitShop", Buttons.MedKitShop);
        Menu(main, "GrenadeShop", Buttons.GrenadeShop);
        foreach (PromoButton.ButtonType type in Enum.GetValues<PromoButton.ButtonType>())
        {
            // One promo button per ButtonType value, named after that value, each given the same
            // bundle id for the other game.
            PromoButton promo = Add<PromoButton>(type.ToString(), main);
            promo._buttonType = type;
            Host.Set(promo, "googleBundleId", "com.samplestudio.racer");
        }
        // Every panel but Main, Loading and Exit leads back to Main.
        foreach (GameObject panel in panels.Where(p => p.name != "Main" && p.name != "Level_Loading" && p.name != "Exit"))
            Menu(panel, "Back", Buttons.MainMenu);

        // The Settings and level selection panels each show a static ad tagged with their panel
        // name.
        ShowAd(panels[(int)MenuManager.MenuState.Settings], AdType.Static, AdTags.Settings);

        GameObject levels = panels[(int)MenuManager.MenuState.Level_Selection];
        ShowAd(levels, AdType.Static, AdTags.LevelSelect);
        // Three level buttons, each with an Image so the selected one can be tinted green; which
        // of them are interactable is decided at runtime from the completed levels.
        for (int number = 1; number <= 3; number++)
        {
            LevelButton level = Add<LevelButton>("Level" + number, levels);
            level.gameObject.AddComponent<Image>();
            level.levelNumber = number;
            level.useSelectedColor = true;
            level.selectedImageColor = Color.green;
        }
        Menu(levels, "Play", Buttons.LoadLevel);

        GameObject arsenal = panels[(int)MenuManager.MenuState.Arsenal];
        EquipWeaponsPanel weapons = arsenal.AddComponent<EquipWeaponsPanel>();
        weapons.available_grenades_text = Label("ArsenalGrenades", arsenal);
        // GrenadeBuyButton sits on the object whose Button is named BuyArsenalGrenade, and it is
        // given the arsenal panel by field name so the grenade count shown there updates.
        Host.Set(Add<Button>("BuyArsenalGrenade", arsenal).gameObject.AddComponent<GrenadeBuyButton>(), "equipWeaponPanel", weapons);

        panels[(int)MenuManager.MenuState.Level_Loading].AddComponent<LevelLoading>();
        Purchase(panels[(int)MenuManager.MenuState.BuyMedKit], "BuyMedKit", ConsumablePurchase.ConsumableType.MedKit);
        Purchase(panels[(int)MenuManager.MenuState.BuyGrenades], "BuyGrenade", ConsumablePurchase.ConsumableType.Grenades);

        GameObject exit = panels[(int)MenuManager.MenuState.Exit];
        Label("Question", exit, "Quit the game?");
        Menu(exit, "Yes", Buttons.QuitApplication);
        Menu(exit, "No", Buttons.MainMenu);
    }

    static void Level(int number)
    {
        LevelManager level = Add<LevelManager>("LevelManager");
        // Level 1 needs 0 headshots, level 2 needs 1 and level 3 needs 2; objective2's text is
        // built from this value, for example "Headshots: 1".
        level.numOfHeadshotsRequired = number - 1;
        level.minHealthRequired = 50;
        level.objective1 = "Stay alive";
        level.objective2 = "Headshots: " + level.numOfHeadshotsRequired;
        level.objective3 = "Health at least " + level.minHealthRequired;
        Add<QUALENIA_Player>("Player");
        GameObject[] panels = level.panels = Panels(level.gameObject, typeof(States));

        InstructionPanel instructions = panels[(int)States.Instructions].AddComponent<InstructionPanel>();
        instructions.objectiveText = Label("Objectives", instructions.gameObject);
        // Play starts after 3 seconds on levels 1 and 2; on level 3 the Start button is used and
        // time alone does not start play, as the tests show.
        instructions.startTime = 3;
        instructions.useStartButton = number == 3;
        // The Start button is created on every level; useStartButton decides whether it is used.
        instructions.startButton = InGame(instructions.gameObject, "Start", States.GamePlay).gameObject;

        GameObject play = panels[(int)States.GamePlay];
        Add<HealthBar>("HealthBar", play).hpText = Label("Health", play);
        InGame(play, "Pause", States.Pause);
        // The level's end, which the level's enemies and goals would reach.
        InGame(play, "Finish", States.GameOver);

        GameObject pause = panels[(int)States.Pause];
        ShowAd(pause, AdType.Static, AdTags.Pause);
        InGame(pause, "Resume", States.GamePlay);
        ToScene(pause, "Restart", GameMenuButton.GoToScene.CurrentScene);
        ToScene(pause, "Home", GameMenuButton.GoToScene.Home);

        GameObject over = panels[(int)States.GameOver];
        // Game over shows a video ad rather than the static ads used by the other panels.
        ShowAd(over, AdType.Video, AdTags.GameOver);
        GameoverPanel results = over.AddComponent<GameoverPanel>();
        results.objective1Text = Label("Objective1", over);
        results.objective2Text = Label("Objective2", over);
        results.objective3Text = Label("Objective3", over);
        // Each objective gets a label and an icon; at game over the icon receives the completed or
        // failed sprite, or is faded to alpha 0 when the objective has nothing to score.
        results.objective1Image = Add<Image>("Objective1Icon", over);
        results.objective2Image = Add<Image>("Objective2Icon", over);
        results.objective3Image = Add<Image>("Objective3Icon", over);
        results.objCompletedImage = new Sprite { name = "completed" };
        results.objFailedImage = new Sprite { name = "failed" };
        ToScene(over, "Restart", GameMenuButton.GoToScene.CurrentScene);
        ToScene(over, "Home", GameMenuButton.GoToScene.Home);
        ToScene(over, "Levels", GameMenuButton.GoToScene.LevelSelect);
    }
}
