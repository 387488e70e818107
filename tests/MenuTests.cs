// Jobs J1-J15: menus and progression.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using SceneManager = UnityEngine.SceneManagement.SceneManager;

/// <summary>
/// Drives the menu, story, tutorial and battle-support components through the Engine and Scene
/// harness, scene by scene. Each test calls Scene.Fresh, seeds PlayerPrefs and then calls Scenes,
/// which registers every scene in BuildOrder with an optional build action and loads the first one.
/// The test then clicks buttons, steps or runs frames, and asserts on components, the active scene
/// and PlayerPrefs. PlayerPrefs is the state shared across scene loads, for example "LevelLoader",
/// which holds the chosen level. A build action reruns on every load of its scene and reassigns the
/// captured variable, so after a Load the variable refers to the new instance.
/// </summary>
public class MenuTests
{
    /// <summary>
    /// The scenes in build order: src/ loads GameScene (2), TutorialScene (5) and HiddenScene (6)
    /// by index; the other names are those src/ loads by name, placed on the free indices.
    /// </summary>
    static readonly string[] BuildOrder = { "MainScene", "CharacterSelection", "GameScene", "StageScene", "CollectionScene", "TutorialScene", "HiddenScene" };

    /// <summary>Registers every scene (empty unless built here), loads the first and runs its first frame.</summary>
    static void Scenes(string first, params (string name, Action build)[] builds)
    {
        // Scenes are registered in BuildOrder order, so a name's array index is its build index.
        // FirstOrDefault on the tuple array yields a default tuple with a null build when no name
        // matches, hence the fallback to an empty action. If a name is given twice, only its first
        // build is used.
        foreach (string name in BuildOrder)
            Engine.AddScene(name, builds.FirstOrDefault(b => b.name == name).build ?? (() => { }));
        // Loading through Load also runs the first frame, so Awake and Start of the built
        // components have run before the test's first assertion.
        Load(first);
    }

    static void Load(string name)
    {
        // Unity finishes LoadScene on the next frame, so the Step is what makes Active change; J2
        // relies on this when it sees StageScene still active right after the click.
        SceneManager.LoadScene(name);
        Engine.Step();
    }

    static string Active { get { return SceneManager.GetActiveScene().name; } }

    /// <summary>A button in the scene wired, as in the inspector, to the given handler.</summary>
    static Button ButtonFor(UnityAction handler)
    {
        // The button is named after the handler's method, so ButtonFor(help.HelpNextButton)
        // creates "HelpNextButtonButton".
        Button button = Scene.Make<Button>(handler.Method.Name + "Button");
        button.onClick.AddListener(handler);
        return button;
    }

    /// <summary>A touch on the button: it answers only when active and interactable.</summary>
    static LevelLoader Loader()
    {
        // The random-character objects and the loading screen are hidden together through one LINQ
        // Append sequence. J2 can then check that a click shows the screen and exactly one
        // character.
        LevelLoader loader = Scene.Wire(Scene.Make<LevelLoader>("LevelLoader"), 4);
        Scene.Hide(loader.randomCharacter.Append(loader.loadingScreen));
        return loader;
    }

    /// <summary>The stage-select screen: twelve stage buttons, the middle (stage 13) button, the bottom buttons.</summary>
    static StageSceneController StageSelect()
    {
        // Each hero button, the middle button and the tutorial button get an Image and a Button,
        // because SpriteOf and Interactable read those components.
        StageSceneController stage = Scene.Wire(Scene.Make<StageSceneController>("StageSceneController"), 12);
        foreach (GameObject go in stage.heroButtons.Append(stage.middleButton).Append(stage.tutorialButton))
        {
            go.AddComponent<Image>();
            go.AddComponent<Button>();
        }
        // Hero button i is bound by method name to LoadHero(i+1)Scene, so index 1 calls
        // LoadHero2Scene. Delegate.CreateDelegate throws if the controller has no such method.
        for (int i = 0; i < stage.heroButtons.Length; i++)
            stage.heroButtons[i].GetComponent<Button>().onClick.AddListener(
                (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), stage, "LoadHero" + (i + 1) + "Scene"));
        // Locked overlays and the tutorial effect start hidden, so any that are active afterwards
        // were turned on by the controller.
        Scene.Hide(stage.lockedImage.Append(stage.tutorialEffect));
        // Stage clicks load through this loader, so the loading screen takes part in every stage
        // load.
        stage.levelLoader = Loader();
        return stage;
    }

    /// <summary>
    /// Both helpers assume the object carries the component; without it GetComponent returns null
    /// and the access throws.
    /// </summary>
    static bool Interactable(GameObject go) { return go.GetComponent<Button>().interactable; }
    static Sprite SpriteOf(GameObject go) { return go.GetComponent<Image>().sprite; }

    [Fact]
    public void J1_StageSelectShowsEachStageStateAndLoadsTheBattle()
    {
        Scene.Fresh();
        // FirstStageScene marks a returning player, which avoids the first-visit layout that J2
        // tests. The Hero values pick each stage's look: 3 shows unlockedImage, 2 shows
        // heroStrongImage and 1 shows heroNormalImage.
        PlayerPrefs.SetInt("FirstStageScene", 1);
        PlayerPrefs.SetInt("Hero1", 3);
        PlayerPrefs.SetInt("Hero2", 2);
        PlayerPrefs.SetInt("Hero3", 1);
        PlayerPrefs.SetInt("HiddenScene", 1);
        StageSceneController stage = null;
        Scenes("StageScene", ("StageScene", () => stage = StageSelect()));

        GameObject[] hero = stage.heroButtons;
        Assert.Equal(stage.unlockedImage[0], SpriteOf(hero[0]));
        Assert.Equal(stage.heroStrongImage[1], SpriteOf(hero[1]));
        Assert.Equal(stage.heroNormalImage[2], SpriteOf(hero[2]));
        Assert.True(Interactable(hero[0]) && Interactable(hero[1]) && Interactable(hero[2]));
        Assert.False(stage.lockedImage[0].activeSelf || stage.lockedImage[1].activeSelf);
        // The third stage's locked overlay is expected to show even though its button stays
        // interactable.
        Assert.True(stage.lockedImage[2].activeSelf);
        Assert.False(Interactable(hero[3]));
        Assert.Equal(stage.lockedTormetraScene, SpriteOf(stage.middleButton));
        Assert.True(stage.hiddenMissionButton.activeSelf);

        // Hero4 has no saved value, so this click must not load anything or show the loading
        // screen. GetString returns "" for a missing key.
        Scene.Click(hero[3].GetComponent<Button>());
        Engine.Step();
        Assert.Equal("StageScene", Active);
        Assert.False(stage.levelLoader.loadingScreen.activeSelf);
        Assert.Equal("", PlayerPrefs.GetString("LevelLoader"));

        // Clicking the second stage with Hero2 at 2 loads GameScene and stores "Hero2_2".
        Scene.Click(hero[1].GetComponent<Button>());
        Engine.Step();
        Assert.Equal("GameScene", Active);
        Assert.Equal("Hero2_2", PlayerPrefs.GetString("LevelLoader"));
    }

    [Fact]
    public void StageSelectGatesTheStrongFirstStageAndLoadsTheLastHiddenAndEndlessLevels()
    {
        Scene.Fresh();
        PlayerPrefs.SetInt("FirstStageScene", 1);
        // Hero1 at 2 shows the strong image, yet the first stage stays non-interactable here. In
        // J1, Hero1 at 3 left it interactable.
        PlayerPrefs.SetInt("Hero1", 2);
        PlayerPrefs.SetInt("Hero12", 1);
        PlayerPrefs.SetInt("Hero13", 1);
        PlayerPrefs.SetInt("HiddenScene", 1);
        StageSceneController stage = null;
        Scenes("StageScene", ("StageScene", () => stage = StageSelect()));
        Assert.Equal(stage.heroStrongImage[0], SpriteOf(stage.heroButtons[0]));
        Assert.False(Interactable(stage.heroButtons[0]));
        Assert.Equal(stage.tormetraScene, SpriteOf(stage.middleButton));
        // With Hero12 and Hero13 both at 1, the middle button shows tormetraScene and loads level
        // "Hero13".
        Scene.Click(stage.middleButton.GetComponent<Button>());
        Engine.Step();
        Assert.Equal("GameScene", Active);
        Assert.Equal("Hero13", PlayerPrefs.GetString("LevelLoader"));

        PlayerPrefs.SetInt("Hero12", 2);
        PlayerPrefs.SetInt("Hero13", 3);
        // The reload rebuilds StageScene with Hero12 at 2 and Hero13 at 3. This unlocks the first
        // stage and switches the middle button to the endless level.
        Load("StageScene");
        Assert.True(Interactable(stage.heroButtons[0]));
        Assert.Equal(stage.infinityScene, SpriteOf(stage.middleButton));
        Scene.Click(stage.middleButton.GetComponent<Button>());
        Engine.Step();
        Assert.Equal("InfinityScene", PlayerPrefs.GetString("LevelLoader"));

        Load("StageScene");
        // Loading the hidden scene leaves LevelLoader unchanged, so it still reads "InfinityScene"
        // afterwards.
        Scene.Click(ButtonFor(stage.LoadHiddenScene));
        Engine.Step();
        Assert.Equal("HiddenScene", Active);
        Assert.Equal("InfinityScene", PlayerPrefs.GetString("LevelLoader"));
    }

    [Fact]
    public void J2_FirstVisitLoadsTheTutorialBehindTheLoadingScreen()
    {
        // With no saved progress, the first visit shows firstTimeGameImage with the Button
        // component disabled, which is different from merely non-interactable.
        Scene.Fresh();
        StageSceneController stage = null;
        Scenes("StageScene", ("StageScene", () => stage = StageSelect()));
        Assert.Equal(stage.firstTimeGameImage, SpriteOf(stage.heroButtons[0]));
        Assert.False(stage.heroButtons[0].GetComponent<Button>().enabled);
        Assert.True(stage.tutorialEffect.activeSelf);
        Assert.False(Interactable(stage.tutorialButton));

        // The click only shows the loading screen and one random character. The scene change waits
        // for the next Engine.Step.
        Scene.Click(stage.middleButton.GetComponent<Button>());
        LevelLoader loader = stage.levelLoader;
        Assert.True(loader.loadingScreen.activeSelf);
        Assert.Single(loader.randomCharacter, c => c.activeSelf);
        Assert.Equal("StageScene", Active);
        Engine.Step();
        Assert.Equal("TutorialScene", Active);
        // Unity's overloaded == reports a destroyed object as null while the C# reference is not
        // null, so Assert.Null would not see the old loader as gone.
        Assert.True(loader == null);
    }

    [Fact]
    public void J3_TitleCardStopsTimeUntilItIsClosed()
    {
        Scene.Fresh();
        // For level "Hero2_2", title text 3 is the only one expected to show.
        PlayerPrefs.SetString("LevelLoader", "Hero2_2");
        TitleController title = null;
        Button close = null;
        Scenes("GameScene", ("GameScene", () =>
        {
            title = Scene.Wire(Scene.Make<TitleController>("TitleController"), 25);
            Scene.Hide(title.titleText);
            close = ButtonFor(title.TurnOffCanvas);
        }));
        Assert.Single(title.titleText, t => t.activeSelf);
        Assert.True(title.titleText[3].activeSelf);
        float before = Time.time;
        // Time.time stays put while a second passes, because timeScale is 0.
        Engine.Run(1f);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(before, Time.time);

        // The canvas is kept before the click because the TitleController itself is destroyed when
        // the card closes.
        GameObject canvas = title.titleCanvas;
        Scene.Click(close);
        Engine.Step();
        Assert.False(canvas.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(title == null);
    }

    [Fact]
    public void J4_OpeningStoryTurnsItsPagesAndTheEndingShowsOnce()
    {
        Scene.Fresh();
        // EndingStory at 1 makes MainScene show the ending canvas and reset the flag to 0, so the
        // ending shows only once.
        PlayerPrefs.SetInt("EndingStory", 1);
        StoryController story = null;
        StoryAnimationControl pages = null;
        Action build = () =>
        {
            story = Scene.Wire(Scene.Make<StoryController>("StoryController"));
            // The page controller sits on storyCanvas, so the SendMessage to that canvas below
            // reaches its components.
            pages = Scene.Wire(story.storyCanvas.AddComponent<StoryAnimationControl>(), 7);
            pages.storyAnime = story.storyCanvas.AddComponent<Animator>();
            // Everything except the first image and the first text starts hidden, which makes page
            // one the only visible page.
            Scene.Hide(pages.storyImages.Skip(1).Concat(pages.storyText.Skip(1)));
        };
        Scenes("MainScene", ("MainScene", build));
        Assert.True(story.storyCanvas.activeSelf);
        Assert.True(story.endingCanvas.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("EndingStory"));

        // Two clicks with a frame between them reach StoryPage 2, showing image 1 and text 1.
        Scene.Click(pages.storyButton);
        Engine.Step();
        Scene.Click(pages.storyButton);
        Assert.True(pages.storyImages[1].activeSelf && pages.storyText[1].activeSelf);
        Assert.False(pages.storyImages[0].activeSelf || pages.storyText[2].activeSelf);
        Assert.Equal(2, pages.storyAnime.GetInteger("StoryPage"));

        // Five more clicks, each after 2.1 s, bring StoryPage to 7. At that page the test expects
        // image 5 with text 6, each the only one shown.
        for (int page = 3; page <= 7; page++)
        {
            Engine.Run(2.1f);
            Scene.Click(pages.storyButton);
        }
        Assert.True(pages.storyImages[5].activeSelf && pages.storyText[6].activeSelf);
        Assert.Single(pages.storyImages, i => i.activeSelf);
        Assert.Single(pages.storyText, t => t.activeSelf);
        Assert.Equal(7, pages.storyAnime.GetInteger("StoryPage"));
        Engine.Run(2.1f);
        // The last click moves StoryPage from 7 to 9 and sets StoryEnded.
        Scene.Click(pages.storyButton);
        Assert.Equal(9, pages.storyAnime.GetInteger("StoryPage"));
        Assert.True(pages.storyAnime.GetBool("StoryEnded"));
        story.storyCanvas.SendMessage("EndCanvas");
        Assert.False(story.storyCanvas.activeSelf);
        // The ending canvas closes through its own handler, separately from the story canvas.
        Scene.Click(ButtonFor(story.CloseEndingScene));
        Assert.False(story.endingCanvas.activeSelf);

        // With FirstStageScene set and EndingStory now 0, a reload shows neither canvas.
        PlayerPrefs.SetInt("FirstStageScene", 1);
        Load("MainScene");
        Assert.False(story.storyCanvas.activeSelf);
        Assert.False(story.endingCanvas.activeSelf);
    }

    [Fact]
    public void J5_HelpOverlayPagesThroughWithTimeStopped()
    {
        Scene.Fresh();
        HelpController help = null;
        Scenes("GameScene", ("GameScene", () =>
        {
            help = Scene.Make<HelpController>("HelpController");
            help.helpCanvas = Scene.Make<Canvas>("HelpCanvas");
            help.gameCanvas = Scene.Make<Canvas>("GameCanvas");
            help.gameControllCanvas = Scene.Make<Canvas>("GameControllCanvas");
            help.pages = Enumerable.Range(0, 5).Select(i => Scene.Make("Page" + i, help.helpCanvas.gameObject)).ToArray();
            Scene.Hide(help.pages.Skip(1));
            help.animations = new[] { help.pages[0].AddComponent<Animator>() };
        }));
        // Help opens on load with the game canvases off and time stopped. Its animator uses
        // UnscaledTime so it still animates at timeScale 0.
        Assert.True(help.helpCanvas.enabled);
        Assert.False(help.gameCanvas.enabled || help.gameControllCanvas.enabled);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(AnimatorUpdateMode.UnscaledTime, help.animations[0].updateMode);

        Button next = ButtonFor(help.HelpNextButton);
        // Four clicks step from page 0 to page 4 with time still stopped. The fifth click wraps to
        // page 0, closes help and restores the canvases and timeScale 1.
        for (int i = 0; i < 4; i++) Scene.Click(next);
        Assert.Single(help.pages, p => p.activeSelf);
        Assert.True(help.pages[4].activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Scene.Click(next);
        Assert.Single(help.pages, p => p.activeSelf);
        Assert.True(help.pages[0].activeSelf);
        Assert.False(help.helpCanvas.enabled);
        Assert.True(help.gameCanvas.enabled && help.gameControllCanvas.enabled);
        Assert.Equal(1f, Time.timeScale);

        // HelpIsActivated reopens the overlay and stops time again.
        Scene.Click(ButtonFor(help.HelpIsActivated));
        Assert.True(help.helpCanvas.enabled);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void J6_PauseShowsTheBattleTotalsAndResumes()
    {
        Scene.Fresh();
        // Score and DeadEnemy are what the pause screen shows as the battle totals.
        PlayerPrefs.SetInt("Score", 1200);
        PlayerPrefs.SetInt("DeadEnemy", 35);
        PauseGameController pause = null;
        Scenes("GameScene", ("GameScene", () =>
        {
            pause = Scene.Wire(Scene.Make<PauseGameController>("PauseGameController"));
            pause.gameCanvas = Scene.Make<Canvas>("GameCanvas");
            pause.gameControllCanvas = Scene.Make<Canvas>("GameControllCanvas");
            pause.pauseCanvas = Scene.Make<Canvas>("PauseCanvas");
        }));
        Assert.False(pause.pauseCanvas.enabled);
        Assert.Equal(0, PlayerPrefs.GetInt("GameIsPaused"));

        Engine.Run(65f);
        // R is held for a single frame and then released, so the controller sees one press.
        ControlFreak2.CF2Input.SetKey(KeyCode.R, true);
        Engine.Step();
        ControlFreak2.CF2Input.SetKey(KeyCode.R, false);
        Assert.True(pause.pauseCanvas.enabled);
        Assert.False(pause.gameCanvas.enabled || pause.gameControllCanvas.enabled);
        Assert.Equal("1200", pause.scoreText.text);
        Assert.Equal("35", pause.enemiesDeadText.text);
        // After 65 s of play the timer reads 00:01:05 as hours:minutes:seconds.
        Assert.Equal("00:01:05", pause.timingText.text);
        Assert.Equal(1, PlayerPrefs.GetInt("PauseGame"));
        Assert.Equal(1, PlayerPrefs.GetInt("GameIsPaused"));
        Assert.Equal(0f, Time.timeScale);

        // These 30 s pass at timeScale 0, and the pause reopened below still reads 00:01:05, so
        // the timer counts only unpaused time.
        Engine.Run(30f);
        Scene.Click(ButtonFor(pause.GameIsContinued));
        Assert.False(pause.pauseCanvas.enabled);
        Assert.True(pause.gameCanvas.enabled);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0, PlayerPrefs.GetInt("GameIsPaused"));

        Scene.Click(ButtonFor(pause.GameIsPaused));
        Assert.True(pause.pauseCanvas.enabled);
        Assert.Equal("00:01:05", pause.timingText.text);
        Assert.Equal(0f, Time.timeScale);
    }

    static readonly string[] TutorialAreas =
    {
        "1TutorialTrigger_Move", "2TutorialTrigger_Attack", "3TutorialTrigger_Swipe", "4TutorialTrigger_TopUI",
        "5TutorialTrigger_LowUI", "6TutorialTrigger_DestroyEnemy", "7TutorialTrigger_Summon",
    };

    [Fact]
    public void J7_TutorialAreasShowTheirPrompts()
    {
        Scene.Fresh();
        TutorialSceneManager tutorial = null;
        Scenes("TutorialScene", ("TutorialScene", () =>
        {
            // The player carries the Rigidbody2D, without which Unity 2D raises no trigger
            // callbacks between these colliders.
            GameObject player = Scene.Make("Player", tag: "Player");
            player.AddComponent<Rigidbody2D>();
            player.AddComponent<BoxCollider2D>();
            tutorial = Scene.Wire(player.AddComponent<TutorialSceneManager>(), 7);
            Scene.Hide(tutorial.tutorialObjects.Concat(tutorial.tutorialExplanationObjects));
            for (int i = 0; i < TutorialAreas.Length; i++)
            {
                GameObject area = Scene.Make(TutorialAreas[i], tag: "TutorialTrigger");
                // Area i sits at x = 10·i, so a position of 60 on x overlaps only area 6.
                area.transform.position = new Vector3(10f * i, 0f, 0f);
                area.AddComponent<BoxCollider2D>().isTrigger = true;
            }
            // An untagged object with a trigger area's name sits at (0, 10) to show that the name
            // alone triggers no prompt.
            GameObject untagged = Scene.Make("2TutorialTrigger_Attack");
            untagged.transform.position = new Vector3(0f, 10f, 0f);
            untagged.AddComponent<BoxCollider2D>().isTrigger = true;
        }));
        Transform hero = tutorial.transform;

        // The player starts at the origin inside area 0, which shows prompt 0 with its
        // explanation. Five seconds later only the explanation has hidden.
        Engine.Run(0.1f);
        Assert.True(tutorial.tutorialObjects[0].activeSelf && tutorial.tutorialExplanationObjects[0].activeSelf);
        Engine.Run(5f);
        Assert.True(tutorial.tutorialObjects[0].activeSelf);
        Assert.False(tutorial.tutorialExplanationObjects[0].activeSelf);

        // Leaving area 0 for the untagged object hides prompt 0 and shows nothing new.
        hero.position = new Vector3(0f, 10f, 0f);
        Engine.Run(0.1f);
        Assert.DoesNotContain(tutorial.tutorialObjects, o => o.activeSelf);

        hero.position = new Vector3(60f, 0f, 0f);
        Engine.Run(0.1f);
        Assert.Single(tutorial.tutorialObjects, o => o.activeSelf);
        Assert.True(tutorial.tutorialObjects[6].activeSelf && tutorial.tutorialExplanationObjects[6].activeSelf);
    }

    [Fact]
    public void J8_BackButtonsLoadTheMenus()
    {
        Scene.Fresh();
        backTransition back = null;
        // The same build serves all four scenes, so back always refers to the current scene's
        // instance.
        Action build = () => back = Scene.Make<backTransition>("BackTransition");
        Scenes("GameScene", ("GameScene", build), ("StageScene", build), ("CharacterSelection", build), ("MainScene", build));
        backTransition inBattle = back;

        Scene.Click(ButtonFor(back.BackToStageScene));
        Engine.Step();
        Assert.Equal("StageScene", Active);
        // The battle scene's instance was destroyed by the load; see the note on Unity's == null
        // above.
        Assert.True(inBattle == null);
        Scene.Click(ButtonFor(back.BackToCharacterScene));
        Engine.Step();
        Assert.Equal("CharacterSelection", Active);
        Scene.Click(ButtonFor(back.BackToMainScene));
        Engine.Step();
        Assert.Equal("MainScene", Active);
    }

    [Fact]
    public void J9_OneMusicCopyPlaysInTheMenusAndTheLevelPicksItsTrack()
    {
        Scene.Fresh();
        PlayerPrefs.SetString("LevelLoader", "Hero3_2");
        BGMusic stageCopy = null;
        AudioSource battle = null;
        GameMusicController battleMusic = null;
        ButtonSound sound = null;
        Scenes("MainScene",
            ("MainScene", () => Scene.Make<BGMusic>("BGMusic").gameObject.AddComponent<AudioSource>()),
            ("StageScene", () => stageCopy = Scene.Make<BGMusic>("BGMusic")),
            ("GameScene", () =>
            {
                battle = Scene.Make<AudioSource>("GameMusic");
                battleMusic = battle.gameObject.AddComponent<GameMusicController>();
                battleMusic.gameMusic = new[] { new AudioClip { name = "Normal" }, new AudioClip { name = "Strong" } };
                sound = Scene.Make<Button>("PauseButton").gameObject.AddComponent<ButtonSound>();
                sound.sound = new AudioClip { name = "Click" };
            }));
        // After MainScene loads, a "MUSIC" object exists and can be found by name.
        GameObject music = GameObject.Find("MUSIC");
        Assert.NotNull(music);

        Load("StageScene");
        // The stage scene's own copy is destroyed, and the same MUSIC object survives the load.
        Assert.True(stageCopy == null);
        Assert.Same(music, GameObject.Find("MUSIC"));
        Assert.Single(UnityEngine.Object.FindObjectsOfType<BGMusic>());

        Load("GameScene");
        // Entering battle removes the menu music. For level "Hero3_2" the controller plays
        // gameMusic[1] at volume 0.85.
        Assert.Null(GameObject.Find("MUSIC"));
        Assert.Same(battleMusic.gameMusic[1], battle.clip);
        Assert.Equal(0.85f, battle.volume);
        Assert.True(battle.isPlaying);
        Scene.Click(sound.GetComponent<Button>());
        // The click is expected to play the sound as a one-shot on the button's AudioSource.
        Assert.Same(sound.sound, sound.GetComponent<AudioSource>().lastOneShot);
    }

    [Fact]
    public void J10_BattleSkyFollowsTheLevel()
    {
        Scene.Fresh();
        GameCameraBackground sky = null;
        // The first scene is StageScene, so GameScene's camera is built only after LevelLoader is
        // set.
        Scenes("StageScene", ("GameScene", () =>
        {
            GameObject camera = Scene.Make("Main Camera", tag: "MainCamera");
            camera.AddComponent<Camera>();
            camera.AddComponent<Skybox>();
            sky = camera.AddComponent<GameCameraBackground>();
            sky.skyboxList = Enumerable.Range(0, 7).Select(i => new Material((Shader)null) { name = "Sky" + i }).ToArray();
        }));

        PlayerPrefs.SetString("LevelLoader", "Hero8_1");
        Load("GameScene");
        // Level "Hero8_1" selects sky 1 and level "Hero13" selects sky 6.
        Assert.Same(sky.skyboxList[1], sky.GetComponent<Skybox>().material);
        PlayerPrefs.SetString("LevelLoader", "Hero13");
        Load("GameScene");
        Assert.Same(sky.skyboxList[6], sky.GetComponent<Skybox>().material);
    }

    [Fact]
    public void J11_UnlockPanelPacksUnlockedHeroesAndBadgesNewOnes()
    {
        Scene.Fresh();
        // Unlock_1 already at 1 marks hero 1's badge as seen, while Hero4 and Hero13 have no
        // Unlock key yet.
        PlayerPrefs.SetInt("Hero1", 1);
        PlayerPrefs.SetInt("Unlock_1", 1);
        PlayerPrefs.SetInt("Hero4", 1);
        PlayerPrefs.SetInt("Hero13", 3);
        LevelSystemController level = null;
        // The log is captured so that an exception during setup fails the test, not just a wrong
        // value.
        List<string> log = Scene.Logged(() => Scenes("StageScene", ("StageScene", () =>
        {
            level = Scene.Wire(Scene.Make<LevelSystemController>("LevelSystemController"), 14);
            foreach (GameObject badge in level.newUnlocked)
            {
                // Badges start hidden with stopped animators, so any badge that is active and
                // animating was turned on by the controller.
                badge.AddComponent<Animator>().enabled = false;
                badge.SetActive(false);
            }
        })));

        Assert.DoesNotContain(log, line => line.Contains("Exception"));
        // Seven heroes count as unlocked here: 1, 2, 3, 4, 5, 7 and 13. The slider shows that
        // count.
        Assert.Equal(7f, level.levelSlider.value);
        int[] unlocked = { 1, 2, 3, 4, 5, 7, 13 };
        // Unlocked heroes are packed into the first slots in order, so slot 6 shows
        // heroSprites[13].
        for (int slot = 0; slot < unlocked.Length; slot++)
            Assert.Same(level.heroSprites[unlocked[slot]], level.heroes[slot].sprite);
        Assert.Same(level.unlockedSprite, level.heroes[8].sprite);
        // Hero 1's badge stays hidden because Unlock_1 was already 1. Badges 4 and 13 show, and
        // Unlock_4 and Unlock_7 are written as 1 so the same badges are not new again.
        Assert.False(level.newUnlocked[1].activeSelf);
        Assert.True(level.newUnlocked[4].activeSelf && level.newUnlocked[4].GetComponent<Animator>().enabled);
        Assert.Equal(AnimatorUpdateMode.UnscaledTime, level.newUnlocked[4].GetComponent<Animator>().updateMode);
        Assert.Equal(1, PlayerPrefs.GetInt("Unlock_4"));
        Assert.Equal(1, PlayerPrefs.GetInt("Unlock_7"));
        Assert.True(level.newUnlocked[13].activeSelf);
    }

    [Fact]
    public void J12_IncomePaysTheSalaryEveryCountdownUpToTheMaximum()
    {
        Scene.Fresh();
        MonetarySystemController money = null;
        Scenes("GameScene", ("GameScene", () =>
        {
            money = Scene.Wire(Scene.Make<MonetarySystemController>("MonetarySystemController"));
            money.salary = 5;
            money.salaryMaximum = 10;
            money.countDownTime = 2f;
            money.countDown = 2f;
        }));
        // With a 2 s countdown, nothing is paid by 1.5 s and the first salary of 5 is paid by 2.5
        // s.
        Engine.Run(1.5f);
        Assert.Equal("0", money.moneyText.text);
        Engine.Run(1f);
        Assert.Equal("5", money.moneyText.text);

        // Raising the salary to 13 is capped at salaryMaximum 10. The next payment makes 5 + 10 =
        // 15.
        money.salary += 8;
        Engine.Run(2f);
        Assert.Equal("15", money.moneyText.text);
        Assert.Equal("10", money.salaryText.text);
    }

    [Fact]
    public void J13_PopulationCapStopsSpawningAndForcesTheNextWave()
    {
        Scene.Fresh();
        PlayerPrefs.SetString("LevelLoader", "Hero1_2");
        PopulationController population = null;
        WaveSpawner waves = null;
        GameObject[] army = null;
        Scenes("GameScene", ("GameScene", () =>
        {
            waves = Scene.Make<WaveSpawner>("EnemySpawnsList", tag: "EnemySpawnsList");
            // The home army and the enemies share one array of spawn points.
            waves.homeArmyInstPoint = waves.spawn_points = Enumerable.Range(0, 5).Select(i => Scene.Make("Point" + i).transform).ToArray();
            Transform[] enemy = Enumerable.Range(0, 5).Select(i => { GameObject e = Engine.Prefab("Enemy" + i); e.tag = "Enemy"; return e.transform; }).ToArray();
            waves.waves = new[] { new WaveSpawner.Wave { enemy_one = enemy[0], enemy_two = enemy[1], enemy_three = enemy[2], enemy_four = enemy[3], enemy_five = enemy[4] } };
            // The 100 s wave gap is far longer than the 12 s limit the loop below allows, so
            // reaching zero early shows the population cap forcing the next wave.
            waves.time_between_waves = 100f;
            population = Scene.Wire(Scene.Make<PopulationController>("PopulationController"));
            population.armyTotalNumber = new List<GameObject>();
            population.enemyTotalNumber = new List<GameObject>();
            // Fifteen army units fill the population, so the spawner turns off, the count shows
            // red and overpopulation is set. Three enemies stand in the scene from the start.
            army = Enumerable.Range(0, 15).Select(i => Scene.Make("Army" + i, tag: "Army")).ToArray();
            for (int i = 0; i < 3; i++) Scene.Make("Enemy" + i, tag: "Enemy");
        }));
        Assert.Equal("15", population.armyPopulationText.text);
        Assert.Equal("3", population.enemyPopulationText.text);
        Assert.False(population.armySpawner.activeSelf);
        Assert.Equal(Color.red, population.armyPopulationText.color);
        Assert.True(population.overpopulation);
        Assert.True(waves.gameObject.activeSelf);

        while (waves.wave_countdown > 0f && Time.time < 12f) Engine.Step();
        Assert.Equal(0f, waves.wave_countdown);
        // The forced wave adds 5 enemies to the 3 already present, giving 8.
        Engine.Run(1.1f);
        Assert.Equal("8", population.enemyPopulationText.text);

        // Unity carries out Destroy only at the end of the frame, so a second Step is needed
        // before the recount shows 14. That count reopens the spawner.
        UnityEngine.Object.Destroy(army[0]);
        Engine.Step();
        Engine.Step();
        Assert.Equal("14", population.armyPopulationText.text);
        Assert.True(population.armySpawner.activeSelf);
        Assert.False(population.overpopulation);
    }

    [Fact]
    public void J14_MenuPanelsOpenAndClose()
    {
        Scene.Fresh();
        CollectionSceneController collection = null;
        CollectionSceneCode tabs = null;
        CharacterSceneNotification notice = null;
        BarController bars = null;
        ItemCancelPanel cancel = null;
        Scenes("CollectionScene",
            ("CollectionScene", () =>
            {
                collection = Scene.Wire(Scene.Make<CollectionSceneController>("CollectionSceneController"));
                Scene.Hide(new[] { collection.storePanel, collection.notificationPanel, collection.restorePanel });
                tabs = Scene.Wire(Scene.Make<CollectionSceneCode>("CollectionSceneCode"), 2);
            }),
            ("CharacterSelection", () =>
            {
                notice = Scene.Wire(Scene.Make<CharacterSceneNotification>("CharacterSceneNotification"));
                notice.notificationPanel.SetActive(false);
                bars = Scene.Wire(Scene.Make<BarController>("BarController"));
                cancel = Scene.Wire(Scene.Make<ItemCancelPanel>("ItemCancelPanel"));
            }));
        // The store panel shows first. Opening achievements swaps the two panels, while opening
        // restore only adds its own panel.
        Assert.True(collection.storePanel.activeSelf);
        Assert.False(collection.achievementPanel.activeSelf);
        Scene.Click(ButtonFor(collection.OpenAchievementPanel));
        Assert.False(collection.storePanel.activeSelf);
        Assert.True(collection.achievementPanel.activeSelf);
        Scene.Click(ButtonFor(collection.OpenRestorePanel));
        Assert.True(collection.restorePanel.activeSelf);
        // Tab panel 0 starts shown, and RankingPanel switches to panel 1.
        Assert.True(tabs.panels[0].activeSelf && !tabs.panels[1].activeSelf);
        Scene.Click(ButtonFor(tabs.RankingPanel));
        Assert.True(!tabs.panels[0].activeSelf && tabs.panels[1].activeSelf);

        Load("CharacterSelection");
        // On the first visit the notification shows and FirstChracterScene becomes 1, keeping that
        // spelling. The reload later hides the notification because of this flag.
        Assert.True(notice.notificationPanel.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("FirstChracterScene"));
        // Bars start yellow, and RedBarActivate turns every bar red.
        Assert.All(bars.barSprite, b => Assert.Same(bars.yellowSprite, b.sprite));
        Scene.Click(ButtonFor(bars.RedBarActivate));
        Assert.All(bars.barSprite, b => Assert.Same(bars.redSprite, b.sprite));
        Scene.Click(ButtonFor(cancel.CancelButton));
        Assert.False(cancel.equipmentPanel.activeSelf);

        Load("CharacterSelection");
        Assert.False(notice.notificationPanel.activeSelf);
    }

    [Fact]
    public void J15_SaveWipeClearsAllProgress()
    {
        Scene.Fresh();
        // The wipe component is located by reflection: it must be the only MonoBehaviour subclass
        // in that assembly whose name starts with "Debug". Single throws if there are none or
        // several.
        Type wipe = typeof(StageSceneController).Assembly.GetTypes()
            .Single(t => t.Name.StartsWith("Debug") && t.IsSubclassOf(typeof(MonoBehaviour)));
        PlayerPrefs.SetInt("Hero5", 3);
        PlayerPrefs.SetInt("FirstStageScene", 1);
        PlayerPrefs.SetString("LevelLoader", "Hero5_2");
        Scenes("MainScene", ("MainScene", () => Scene.Make("SaveWipe").AddComponent(wipe)));
        // HasKey shows that the keys are deleted, not merely set to zero or an empty string.
        Assert.False(PlayerPrefs.HasKey("Hero5"));
        Assert.False(PlayerPrefs.HasKey("FirstStageScene"));
        Assert.False(PlayerPrefs.HasKey("LevelLoader"));
    }
}
