// Jobs J50-J52 and J54-J56: the end of a battle, the achievements it earns, the infinity rounds, the
// collection screen, the hidden stage and survival.
using System.Collections.Generic;
using System.Linq;
using ControlFreak2;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using SceneManager = UnityEngine.SceneManagement.SceneManager;

/// <summary>
/// Each test builds its scenes in code through builder lambdas registered under a scene name, loads
/// them, and then drives them with button clicks, input axes and simulated time before checking
/// PlayerPrefs, canvases and object states. The builder runs again on every load and reassigns the
/// instance fields the asserts read, such as the result screen, the title button and the
/// hidden-stage hero, so these fields always point at the most recently loaded scene. PlayerPrefs
/// outlive reloads within a test, so totals, unlock levels and achievement flags build up, and
/// later steps expect sums of earlier runs. Handlers are reached through throwaway buttons that are
/// clicked, not called directly.
/// </summary>
public class EndgameTests
{
    /// <summary>
    /// Name of the current scene, read after a navigation button to check where its handler went.
    /// </summary>
    static string Active { get { return SceneManager.GetActiveScene().name; } }

    static void Load(string name)
    {
        // Unity finishes a non-additive LoadScene on the next frame, so the single step below lets
        // the new scene's objects exist before callers look them up.
        SceneManager.LoadScene(name);
        Engine.Step();
    }

    static GameObject At(GameObject go, float x, float y)
    {
        // z is pinned to 0 so every object lies in the same 2D plane; the object is returned for
        // chaining.
        go.transform.position = new Vector3(x, y, 0f);
        return go;
    }

    /// <summary>A body with a box collider, as the battle's walls, heroes and enemies have.</summary>
    static GameObject Body(string name, string tag, float x, float y, bool moving)
    {
        GameObject go = At(Scene.Make(name, tag: tag), x, y);
        go.AddComponent<BoxCollider2D>();
        // Walls pass false and stay static colliders, while heroes and enemies get a Rigidbody2D
        // and can move into them.
        if (moving) go.AddComponent<Rigidbody2D>();
        return go;
    }

    /// <summary>The hero's two backup characters, hidden, and the switch that sends them in or ends the battle.</summary>
    static PlayerSwitchController Backups(GameObject hero)
    {
        PlayerSwitchController switcher = Scene.Make<PlayerSwitchController>("PlayerSwitchController");
        // Index 0 is the active hero and indexes 1 and 2 are the backups; skipping the first entry
        // hides only the backups.
        switcher.players = new[] { hero, Scene.Make("CH2Player"), Scene.Make("CH3Player") };
        Scene.Hide(switcher.players.Skip(1));
        return Scene.Wire(switcher);
    }

    /// <summary>The title card that stops time when a level opens, closed by its button.</summary>
    static Button TitleCard()
    {
        TitleController title = Scene.Wire(Scene.Make<TitleController>("TitleController"), 25);
        Scene.Hide(title.titleText);
        Button close = Scene.Make<Button>("TitleCloseButton");
        // Clicking the returned button closes the card; the hidden-stage test expects time to run
        // at scale 1 afterwards.
        close.onClick.AddListener(title.TurnOffCanvas);
        return close;
    }

    /// <summary>
    /// Both fields are reassigned by the scene builders on each load, so they refer to the latest
    /// scene's objects.
    /// </summary>
    GameOver result;
    Button closeTitle;

    /// <summary>A battle scene: the title card, the hero and his backups, both houses with their walls, and the result screen.</summary>
    void AddBattle(string scene = "GameScene")
    {
        // The lambda is only registered here and runs when the scene loads, once per load.
        Engine.AddScene(scene, () =>
        {
            closeTitle = TitleCard();
            GameObject hero = Body("Player", "Player", 0f, 0f, true);
            PlayerController controller = hero.AddComponent<PlayerController>();
            // The controller and the switcher hold the same array object, so both see the same
            // three characters.
            controller.players = Backups(hero).players;
            controller.speed = new[] { 5f };
            controller.startingHealth = new[] { 100f };
            controller.currentHealth = new[] { 100f };
            Scene.Wire(controller);
            // Both houses start with 100 wall health.
            Scene.Wire(Scene.Make<HouseObjectsController>("HouseObjects")).wallHealth = 100f;
            // The home wall sits at x = -10 and the enemy wall at x = 10; Win and Lose place a
            // body exactly on these spots.
            Body("HouseWall", "Untagged", -10f, 0f, false).AddComponent<HouseWall>();
            Scene.Wire(Scene.Make<EnemyHouseObjects>("EnemyHouseObjects")).enemyWallHealth = 100f;
            Body("EnemyHouseWall", "Untagged", 10f, 0f, false).AddComponent<EnemyHouseWall>();

            result = Scene.Make<GameOver>("GameOver");
            result.canvas_Animator = result.gameObject.AddComponent<Animator>();
            result.overCanvas = Scene.Make<Canvas>("OverCanvas");
            result.gameControllCanvas = Scene.Make<Canvas>("GameControllCanvas");
            result.gameCanvas = Scene.Make<Canvas>("GameCanvas");
            Scene.Wire(result, 26);
            // Every outcome-specific panel and image starts hidden, so the asserts can tell which
            // one the end of the battle turned on.
            Scene.Hide(result.characterMonologue.Concat(result.characterImage).Concat(new[] { result.achievementText,
                result.tutorialSceneMonologuePanel, result.tutorialSceneImage, result.playerloseMonologuePanel, result.playerloseImage }));
        });
    }

    /// <summary>Loads the battle, closes its title card and fights until the kills have brought the given totals.</summary>
    GameOver Fight(int score, int dead, float seconds, string scene = "GameScene")
    {
        Load(scene);
        Scene.Click(closeTitle);
        // Time is run before the totals are set; the 60-second fight in J50 is why the end screen
        // shows 00:01:02 once Win has run.
        Engine.Run(seconds);
        // Score and the DeadEnemy pref are written after the fight, replacing whatever the battle
        // produced, so the end screen must show exactly these values.
        GameObject.Find("Player").GetComponent<PlayerController>().score = score;
        PlayerPrefs.SetInt("DeadEnemy", dead);
        return result;
    }

    /// <summary>The hero touches the enemy house's wall; the house falls and the battle is won.</summary>
    static void Win()
    {
        // x = 10 puts the hero on the enemy house's wall.
        GameObject.Find("Player").transform.position = new Vector3(10f, 0f, 0f);
        // Three seconds leave room for the house to fall and the result screen to come up.
        Engine.Run(3f);
    }

    /// <summary>An enemy reaches the home wall; the house falls and the battle is lost.</summary>
    static void Lose()
    {
        // A moving enemy body placed on the home wall at x = -10.
        Body("Enemy", "Enemy", -10f, 0f, true);
        Engine.Run(3f);
    }

    [Fact]
    public void J50_AWinShowsTheResultAddsTheTotalsAndUnlocksTheNextStageAndALossShowsTheLoseText()
    {
        Scene.Fresh();
        // The level name that the win reads to decide which stage to unlock.
        PlayerPrefs.SetString("LevelLoader", "Hero1_1");
        PlayerPrefs.SetInt("Hero1", 1);
        // Starting totals of 100 and 10; a 1200-point, 35-kill win must make them 1300 and 45.
        PlayerPrefs.SetInt("TotalScore", 100);
        PlayerPrefs.SetInt("TotalDeadEnemy", 10);
        AddBattle();
        Engine.AddScene("CharacterSelection", () => { });

        GameOver over = Fight(1200, 35, 60f);
        // The result canvas stays off until the battle ends.
        Assert.False(over.overCanvas.enabled);
        Win();
        // GameOver is 1 after a win; the loss below sets 2.
        Assert.Equal(1, PlayerPrefs.GetInt("GameOver"));
        Assert.True(over.overCanvas.enabled);
        Assert.False(over.gameCanvas.enabled || over.gameControllCanvas.enabled);
        Assert.Equal("1200", over.scoreText.text);
        Assert.Equal("35", over.enemiesDeadText.text);
        Assert.Equal("00:01:02", over.timingText.text);
        // The end screen stops time.
        Assert.Equal(0f, Time.timeScale);
        Assert.True(over.GetComponent<Animator>().enabled);
        Assert.Equal(1300, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal(45, PlayerPrefs.GetInt("TotalDeadEnemy"));
        // Winning Hero1_1 raises Hero1 from 1 to 2 and opens Hero2 and Lovelace at 1.
        Assert.Equal(2, PlayerPrefs.GetInt("Hero1"));
        Assert.Equal(1, PlayerPrefs.GetInt("Hero2"));
        Assert.Equal(1, PlayerPrefs.GetInt("Lovelace"));
        Assert.True(over.characterMonologue[0].activeSelf && over.characterImage[0].activeSelf);
        // Exactly one character monologue is shown, the first.
        Assert.Single(over.characterMonologue, m => m.activeSelf);
        Assert.False(over.playerloseMonologuePanel.activeSelf);

        // With time stopped, another second must not add the totals again: they stay at 1300.
        Engine.Run(1f);
        Assert.Equal(1300, PlayerPrefs.GetInt("TotalScore"));
        Scene.Click(ButtonFor(over.CloseTimeScorePanel));
        Assert.False(over.timeScorePanel.activeSelf);

        // The scene reloads, but the PlayerPrefs from the win remain.
        over = Fight(300, 5, 10f);
        Lose();
        Assert.Equal(2, PlayerPrefs.GetInt("GameOver"));
        Assert.True(over.overCanvas.enabled);
        Assert.Equal("300", over.scoreText.text);
        Assert.True(over.playerloseMonologuePanel.activeSelf && over.playerloseImage.activeSelf);
        Assert.DoesNotContain(over.characterMonologue, m => m.activeSelf);
        // A loss still adds its score: 1300 + 300 = 1600.
        Assert.Equal(1600, PlayerPrefs.GetInt("TotalScore"));
        // A loss unlocks nothing, so Hero1 stays at 2.
        Assert.Equal(2, PlayerPrefs.GetInt("Hero1"));
        Scene.Click(ButtonFor(over.BackToCharacterSelection));
        // One frame for the scene load the handler started.
        Engine.Step();
        Assert.Equal("CharacterSelection", Active);
    }

    [Fact]
    public void ATutorialWinOpensTheFirstStageInsteadOfUnlockingByTheLevelName()
    {
        Scene.Fresh();
        // Hero2_1 would unlock Hero3 after a normal win; the tutorial win ignores it, so Hero3
        // stays 0 and the first stage opens instead.
        PlayerPrefs.SetString("LevelLoader", "Hero2_1");
        AddBattle("TutorialScene");
        GameOver over = Fight(50, 5, 1f, "TutorialScene");
        Win();
        Assert.Equal(1, PlayerPrefs.GetInt("FirstStageScene"));
        Assert.Equal(1, PlayerPrefs.GetInt("Hero1"));
        Assert.Equal(0, PlayerPrefs.GetInt("Hero3"));
        Assert.True(over.tutorialSceneMonologuePanel.activeSelf && over.tutorialSceneImage.activeSelf);
        Assert.DoesNotContain(over.characterMonologue, m => m.activeSelf);
        // Starting from a fresh 0, the tutorial run adds its 50 points.
        Assert.Equal(50, PlayerPrefs.GetInt("TotalScore"));

        // A Hero1 level already above 1 must not be lowered by a repeat tutorial win: it stays 3.
        PlayerPrefs.SetInt("Hero1", 3);
        over = Fight(50, 5, 1f, "TutorialScene");
        Win();
        Assert.Equal(3, PlayerPrefs.GetInt("Hero1"));
        Assert.True(over.tutorialSceneMonologuePanel.activeSelf);
    }

    [Fact]
    public void J51_TotalsAtGameOverEarnTheirAchievementsAndQueueTheirStars()
    {
        Scene.Fresh();
        PlayerPrefs.SetString("LevelLoader", "Hero1_1");
        // Starting totals before the fight: 40 + 360 kills make TotalDeadEnemy 400, and 11000 +
        // 500 make TotalScore 11500.
        PlayerPrefs.SetInt("TotalDeadEnemy", 40);
        PlayerPrefs.SetInt("TotalScore", 11000);
        PlayerPrefs.SetInt("EnemyHero2", 1);
        AddBattle();

        GameOver over = Fight(500, 360, 5f);
        Win();
        // These five achievements are earned by the win and each queues its star animation, while
        // Achievement13 does not yet.
        foreach (int n in new[] { 1, 2, 6, 7, 10 })
        {
            Assert.Equal(1, PlayerPrefs.GetInt("Achievement" + n));
            Assert.Equal(1, PlayerPrefs.GetInt("StarsAnimation" + n));
        }
        Assert.Equal(0, PlayerPrefs.GetInt("Achievement13"));
        Assert.Equal(1, PlayerPrefs.GetInt("JustUnlockedLovelace"));
        Assert.True(over.achievementText.activeSelf);

        // The star flag is cleared to check that an achievement earned before doesn't queue its
        // star again.
        PlayerPrefs.SetInt("StarsAnimation1", 0);
        PlayerPrefs.SetInt("EnemyHero3", 1);
        // The second run brings the kills to 400 + 1500 = 1900 and the score to 11600, and
        // Achievement13 is earned even on a loss.
        over = Fight(100, 1500, 5f);
        Lose();
        Assert.Equal(1, PlayerPrefs.GetInt("Achievement13"));
        Assert.Equal(1, PlayerPrefs.GetInt("StarsAnimation13"));
        Assert.Equal(0, PlayerPrefs.GetInt("StarsAnimation1"));
        Assert.Equal(0, PlayerPrefs.GetInt("Achievement8"));
        Assert.True(over.achievementText.activeSelf);
    }

    [Fact]
    public void AchievementPanelOpensForEachNewAwardAndHidesEntriesEarnedBefore()
    {
        Scene.Fresh();
        // The panel reads state as a won battle leaves it, with 400 kills and Achievement7 already
        // earned.
        PlayerPrefs.SetInt("GameOver", 1);
        PlayerPrefs.SetInt("TotalDeadEnemy", 400);
        PlayerPrefs.SetInt("Achievement7", 1);
        PlayerPrefs.SetInt("EnemyHero2", 1);
        AchievementSystem board = null;
        Scene.Load("GameScene", () =>
        {
            board = Scene.Wire(Scene.Make<AchievementSystem>("AchievementSystem"), 24);
            Scene.Hide(board.achievements);
        });
        Engine.Step();
        Assert.True(board.achievementPanel.activeSelf);
        // New awards show their entries and queue stars, while Achievement7, preset as earned,
        // queues no star and its entry at index 7 stays hidden.
        Assert.True(board.achievements[1].activeSelf && board.achievements[6].activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("StarsAnimation6"));
        Assert.Equal(0, PlayerPrefs.GetInt("StarsAnimation7"));
        Assert.False(board.achievements[7].activeSelf);

        // The kill total is cleared and only the EnemyHero8 flag is added, so on reload the panel
        // opens again for the entry at index 16.
        PlayerPrefs.SetInt("TotalDeadEnemy", 0);
        PlayerPrefs.SetInt("EnemyHero8", 1);
        Load("GameScene");
        Engine.Step();
        Assert.True(board.achievements[16].activeSelf && board.achievementPanel.activeSelf);
    }

    /// <summary>An enemy hero of the infinity round, waiting hidden until its round.</summary>
    static GameObject EnemyHero(int round)
    {
        GameObject go = Scene.Make("InfinityHero" + round, tag: "EnemyHero");
        go.AddComponent<EnemyHeroBehavior>();
        // 100 health, so the 1000 damage in Kill ends the hero in a single hit.
        Scene.Wire(go.AddComponent<EnemyHeroHealth>()).health = 100f;
        // Hidden until the round controller turns it on.
        go.SetActive(false);
        return go;
    }

    static void Kill(GameObject enemyHero)
    {
        enemyHero.GetComponent<EnemyHeroHealth>().HurtEnemy(1000f);
    }

    [Fact]
    public void J52_AnInfinityRoundStartsTheNextEnemyHeroWhenNoneIsLeft()
    {
        Scene.Fresh();
        // This level name puts the controller into infinity rounds.
        PlayerPrefs.SetString("LevelLoader", "InfinityScene");
        GameSceneController rounds = null;
        Scene.Load("GameScene", () =>
        {
            rounds = Scene.Wire(Scene.Make<GameSceneController>("GameSceneController"), 25);
            // 34 spawners against 25 heroes; the spawners after index 24 only come into play once
            // round 25 is reached.
            rounds.enemySpawners = Enumerable.Range(0, 34).Select(i => Scene.Make("EnemySpawner" + i, tag: "EnemySpawnsList")).ToArray();
            Scene.Hide(rounds.enemySpawners);
            rounds.infinityHeroeObjects = Enumerable.Range(0, 25).Select(EnemyHero).ToArray();
            rounds.populationCTR = Scene.Wire(Scene.Make<PopulationController>("PopulationController"));
            rounds.populationCTR.armyTotalNumber = new List<GameObject>();
            rounds.populationCTR.enemyTotalNumber = new List<GameObject>();
        });
        GameObject[] heroes = rounds.infinityHeroeObjects;
        GameObject[] spawners = rounds.enemySpawners;
        // Round 0's hero and spawner are already on when the scene has loaded.
        Assert.True(heroes[0].activeSelf && spawners[0].activeSelf);
        Engine.Run(3f);
        // While the first hero lives, three seconds don't bring the next one.
        Assert.False(heroes[1].activeSelf);

        Kill(heroes[0]);
        // Between 1.5 s and 2.1 s after the kill the next round starts, with no hero active in
        // between.
        Engine.Run(1.5f);
        Assert.False(heroes[0].activeSelf || heroes[1].activeSelf);
        Engine.Run(0.6f);
        Assert.True(heroes[1].activeSelf && spawners[1].activeSelf);
        Assert.Single(heroes, h => h.activeSelf);

        // Rounds 1 to 23 each get a kill and 2.1 s, enough for the next round to start.
        for (int round = 1; round < 24; round++)
        {
            Kill(heroes[round]);
            Engine.Run(2.1f);
        }
        Assert.True(heroes[24].activeSelf && spawners[24].activeSelf);
        Kill(heroes[24]);
        Engine.Run(2.1f);
        // After the 25th single hero the rounds switch to a pair placed at (14, 2) and (14, -2),
        // which never includes the hero at index 12.
        Assert.Equal(25, rounds.infinityRound);
        GameObject[] pair = heroes.Where(h => h.activeSelf).ToArray();
        Assert.Equal(2, pair.Length);
        Assert.Equal(new Vector3(14, 2, 0), pair[0].transform.position);
        Assert.Equal(new Vector3(14, -2, 0), pair[1].transform.position);
        Assert.DoesNotContain(heroes[12], pair);
        // Exactly one spawner is active, taken from indexes 25 and up, and the population
        // controller receives it as well.
        GameObject spawner = spawners.Single(s => s.activeSelf);
        Assert.Contains(spawner, spawners.Skip(25));
        Assert.Same(spawner, rounds.populationCTR.enemySpawner);

        // With one of the pair dead, 7.1 s pass without a new pair; only when both are dead does a
        // fresh pair come.
        Kill(pair[0]);
        Engine.Run(7.1f);
        Assert.Equal(pair[1], heroes.Single(h => h.activeSelf));
        Kill(pair[1]);
        Engine.Run(7.1f);
        Assert.Equal(2, heroes.Count(h => h.activeSelf));
    }

    [Fact]
    public void J54_CollectionShowsProgressAndStarsAndPlaysANewStarOnce()
    {
        Scene.Fresh();
        // 400 kills and 5000 score, star animations queued for achievements 7 and 2, and
        // Achievement3 stored as 2 rather than 1.
        PlayerPrefs.SetInt("TotalDeadEnemy", 400);
        PlayerPrefs.SetInt("TotalScore", 5000);
        PlayerPrefs.SetInt("StarsAnimation7", 1);
        PlayerPrefs.SetInt("Achievement2", 1);
        PlayerPrefs.SetInt("StarsAnimation2", 1);
        PlayerPrefs.SetInt("Achievement3", 2);
        CollectionSceneController menu = null;
        CollectionAchievement collection = null;
        Engine.AddScene("CollectionScene", () =>
        {
            menu = Scene.Wire(Scene.Make<CollectionSceneController>("CollectionSceneController"));
            collection = Scene.Wire(menu.achievementPanel.AddComponent<CollectionAchievement>(), 23);
            // One animator per star, all disabled, so the asserts can see which stars the
            // controller starts playing.
            collection.starsAnimator = collection.starImages.Select(star => star.AddComponent<Animator>()).ToArray();
            foreach (Animator animator in collection.starsAnimator) animator.enabled = false;
            // The panel starts hidden and only opens through its menu button.
            menu.achievementPanel.SetActive(false);
        });
        Load("CollectionScene");
        Scene.Click(ButtonFor(menu.OpenAchievementPanel));

        Assert.Equal("50", collection.ahicevement1CurrentNumberText.text);
        Assert.Equal("369", collection.ahicevement7CurrentNumberText.text);
        // The 400 kills and 5000 score appear unchanged in these two entries.
        Assert.Equal("400", collection.ahicevement13CurrentNumberText.text);
        Assert.Equal("5000", collection.ahicevement10CurrentNumberText.text);
        GameObject[] stars = collection.starImages;
        Assert.True(stars[0].activeSelf && stars[1].activeSelf && stars[6].activeSelf);
        // Achievement3 holding 2 does not show star 2.
        Assert.False(stars[2].activeSelf || stars[9].activeSelf || stars[12].activeSelf);
        Animator[] plays = collection.starsAnimator;
        // Stars whose StarsAnimation flag was 1 play: flag n drives the star at index n - 1, so
        // flags 2 and 7 start stars 1 and 6, and both flags are reset to 0.
        Assert.True(plays[1].enabled && plays[6].enabled);
        Assert.False(plays[0].enabled);
        Assert.Equal(0, PlayerPrefs.GetInt("StarsAnimation7"));
        Assert.Equal(0, PlayerPrefs.GetInt("StarsAnimation2"));

        // On a second visit the stars stay visible but their animations don't start again.
        Load("CollectionScene");
        Scene.Click(ButtonFor(menu.OpenAchievementPanel));
        Assert.True(collection.starImages[6].activeSelf && collection.starImages[1].activeSelf);
        Assert.False(collection.starsAnimator[6].enabled || collection.starsAnimator[1].enabled);
    }

    /// <summary>A hidden-stage enemy that chases the hero with the given push.</summary>
    static HiddenSceneEnemy Chaser(float x, float y, float speed)
    {
        GameObject go = Body("HiddenEnemy", "Enemy", x, y, true);
        // Drag 1 slows the pushed body once its push stops.
        go.GetComponent<Rigidbody2D>().drag = 1f;
        var enemy = go.AddComponent<HiddenSceneEnemy>();
        enemy.health = 10f;
        // Each hit takes 15 from the hero's 30 health, so two hits end him.
        enemy.hurtValue = 15f;
        enemy.speed = speed;
        enemy.rotationSpeed = 5f;
        // One kill is worth 10 points.
        enemy.scoring = 10;
        enemy.EnemyDesWhiteStar = Engine.Prefab("EnemyDesWhiteStar");
        return enemy;
    }

    HiddenScenePlayerController hiddenHero;
    HiddenSceneGameOver hiddenOver;

    /// <summary>The hidden stage: the title card, the camera, the hero with his gun, his backups, the given enemies, the game-over screen.</summary>
    void AddHiddenStage(System.Action enemies)
    {
        // Registered so the game-over back button has a scene to load.
        Engine.AddScene("CharacterSelection", () => { });
        Engine.AddScene("HiddenScene", () =>
        {
            closeTitle = TitleCard();
            Scene.Make("Main Camera", tag: "MainCamera").AddComponent<Camera>();
            GameObject hero = Body("Player", "Player", 0f, 0f, true);
            hiddenHero = hero.AddComponent<HiddenScenePlayerController>();
            hiddenHero.speed = new[] { 4f };
            hiddenHero.startingHealth = new[] { 30f };
            hiddenHero.currentHealth = new[] { 30f };
            // Health of 30 and a slider that reads up to 30.
            Scene.Wire(hiddenHero).m_Slider.maxValue = 30f;
            var fire = hero.AddComponent<HiddenScenePlayerFire>();
            // At most five shots a second.
            fire.timeBetweenShots = 0.2f;
            // The fire point sits one unit ahead of the hero.
            fire.normalFirePoint = At(Scene.Make("FirePoint", hero), 1f, 0f);
            fire.normalBullet = Engine.Prefab("HiddenBullet");
            fire.normalBullet.tag = "bullet";
            fire.normalBullet.AddComponent<CircleCollider2D>().radius = 0.2f;
            var bullet = fire.normalBullet.AddComponent<HiddenSceneBulletController>();
            bullet.speed = 10f;
            // At 10 units a second for 2 seconds a bullet flies at most 20 units.
            bullet.bulletLifeTime = 2f;
            bullet.bulletDestroy = Engine.Prefab("BulletDestroy");
            hero.AddComponent<HiddenScenePlayerBonds>();
            // The switcher is built for its side effects; the returned object isn't kept.
            Backups(hero);
            enemies();
            hiddenOver = Scene.Make<HiddenSceneGameOver>("HiddenSceneGameOver");
            hiddenOver.overCanvas = Scene.Make<Canvas>("OverCanvas");
            hiddenOver.gameControllCanvas = Scene.Make<Canvas>("GameControllCanvas");
            hiddenOver.gameCanvas = Scene.Make<Canvas>("GameCanvas");
            Scene.Wire(hiddenOver);
        });
    }

    [Fact]
    public void J55_TheHiddenStagePlaysToItsGameOverAndBackToCharacterSelection()
    {
        Scene.Fresh();
        HiddenSceneEnemy ahead = null, above = null, below = null;
        AddHiddenStage(() =>
        {
            // One fast chaser ahead at x = 12 and two slow ones above and below, which take longer
            // to reach the hero.
            ahead = Chaser(12f, 0f, 3f);
            above = Chaser(-7f, 9f, 1f);
            below = Chaser(-7f, -9f, 1f);
        });
        Load("HiddenScene");
        HiddenScenePlayerController hero = hiddenHero;
        HiddenSceneGameOver over = hiddenOver;
        Engine.Run(1f);
        // While the title card is up, time is stopped and the chaser hasn't moved.
        Assert.Equal(12f, ahead.transform.position.x);
        Scene.Click(closeTitle);
        Assert.Equal(1f, Time.timeScale);

        CF2Input.SetAxis("Horizontal", -1f);
        Engine.Run(3f);
        // Holding left for 3 s stops the hero near the camera's left edge, at 6 to 7 percent of
        // the view, with no sideways speed left.
        Assert.InRange(Camera.main.WorldToViewportPoint(hero.transform.position).x, 0.06f, 0.07f);
        Assert.Equal(0f, hero.GetComponent<Rigidbody2D>().velocity.x);
        // A short press right turns the hero toward the chaser ahead before the fire button is
        // held.
        CF2Input.SetAxis("Horizontal", 1f);
        Engine.Run(0.1f);
        CF2Input.SetAxis("Horizontal", 0f);
        CF2Input.SetMouseButton(0, true);
        Engine.Run(2f);
        Assert.True(ahead == null);
        Assert.Equal(10, hero.score);
        // The kill gives the chaser's 10 points and counts one dead enemy.
        Assert.Equal(1, PlayerPrefs.GetInt("DeadEnemy"));
        Assert.False(over.overCanvas.enabled);

        Engine.Run(12f);
        // The two slow chasers reach the hero and are gone, and their two 15-point hits use up his
        // 30 health.
        Assert.True(above == null && below == null);
        Assert.False(hero.gameObject.activeSelf);
        Assert.True(over.overCanvas.enabled);
        Assert.False(over.gameCanvas.enabled || over.gameControllCanvas.enabled);
        // The shown score matches the Score pref and isn't zero; the time is under a minute;
        // GameOver 2 marks the loss.
        Assert.Equal(PlayerPrefs.GetInt("Score").ToString(), over.scoreText.text);
        Assert.NotEqual("0", over.scoreText.text);
        Assert.StartsWith("00:00:", over.timingText.text);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(2, PlayerPrefs.GetInt("GameOver"));

        Scene.Click(ButtonFor(over.BackToCharacterSelection));
        Engine.Step();
        Assert.Equal("CharacterSelection", Active);
    }

    [Fact]
    public void TheHiddenStageHeroDashesOnceAtATimeAndAimFiresInBurstsWithoutTurning()
    {
        Scene.Fresh();
        AddHiddenStage(() => { });
        Load("HiddenScene");
        Scene.Click(closeTitle);
        Rigidbody2D body = hiddenHero.GetComponent<Rigidbody2D>();
        CF2Input.SetAxis("Horizontal", 1f);
        Engine.Run(0.2f);
        // Plain movement gives the hero's speed of 4.
        Assert.Equal(new Vector2(4f, 0f), body.velocity);
        CF2Input.SetKey(KeyCode.E, true);
        Engine.Run(0.1f);
        CF2Input.SetKey(KeyCode.E, false);
        // A dash raises the speed to 10 and shows the dash particle.
        Assert.Equal(new Vector2(10f, 0f), body.velocity);
        Assert.True(hiddenHero.dashParticle.activeSelf);
        Engine.Step();
        CF2Input.SetKey(KeyCode.E, true);
        Engine.Run(0.3f);
        CF2Input.SetKey(KeyCode.E, false);
        // A second press while the first dash is ending doesn't start another one: speed is back
        // at 4 and the particle is off.
        Assert.Equal(new Vector2(4f, 0f), body.velocity);
        Assert.False(hiddenHero.dashParticle.activeSelf);

        CF2Input.SetAxis("Horizontal", 0f);
        CF2Input.SetAxis("Vertical", -1f);
        CF2Input.SetKey(KeyCode.H, true);
        Engine.Run(1f);
        // Aiming with H while pressing down doesn't rotate the hero.
        Assert.Equal(0f, hiddenHero.transform.eulerAngles.z, 1);
        HiddenSceneBulletController[] shots = Object.FindObjectsOfType<HiddenSceneBulletController>();
        // One second at 0.2 s between shots gives four or five bullets, and with a 2 s lifetime
        // none have expired yet.
        Assert.InRange(shots.Length, 4, 5);
        Assert.All(shots, shot => Assert.Equal(0f, shot.transform.eulerAngles.z));
    }

    /// <summary>A survival enemy: it chases the hero, and the hazards hurt it through its EnemyHealth.</summary>
    static EnemyHealth SurvivalEnemy(float x, float y)
    {
        GameObject go = At(Scene.Make("SurvivalEnemy", tag: "Enemy"), x, y);
        go.AddComponent<Rigidbody2D>().drag = 1f;
        go.AddComponent<CircleCollider2D>();
        GameObject sprite = Scene.Make("Sprite", go);
        // The animated sprite is a child, separate from the moving body.
        sprite.AddComponent<SpriteRenderer>();
        sprite.AddComponent<Animator>();
        go.AddComponent<SurvivalChasePlayer>().speed = 5f;
        var health = go.AddComponent<EnemyHealth>();
        health.health = 100f;
        return Scene.Wire(health);
    }

    /// <summary>An enemy that goes for the hero's food and spoils it.</summary>
    static GameObject Serpent(string name, float x, float y, GameObject poison)
    {
        GameObject go = At(Scene.Make(name), x, y);
        go.AddComponent<Rigidbody2D>().drag = 1f;
        go.AddComponent<CircleCollider2D>();
        go.AddComponent<SSEnemyItemFace>();
        var chase = go.AddComponent<SSEnemyItemChase>();
        chase.speed = 5f;
        // The prefab the serpent leaves when it spoils food.
        chase.poisonProtein = poison;
        return go;
    }

    static GameObject Trigger(string name, string tag, float x, float y, GameObject parent = null)
    {
        GameObject go = At(Scene.Make(name, parent, tag), x, y);
        // A circle trigger that reacts on overlap, not by collision.
        go.AddComponent<CircleCollider2D>().isTrigger = true;
        return go;
    }

    /// <summary>
    /// A survival level: the hero, the camera that follows him, enemies, food and serpents, the
    /// fire trap, the protection and lock pickups, and the win and game-over screens. The houses'
    /// flags stand at 1, as every battle's start leaves them.
    /// </summary>
    static void AddSurvival(string name)
    {
        // Set before the scene is registered, so both flags are already 1 when the level loads.
        PlayerPrefs.SetInt("House", 1);
        PlayerPrefs.SetInt("EnemyHouse", 1);
        Engine.AddScene(name, () =>
        {
            GameObject camera = At(Scene.Make("Main Camera", tag: "MainCamera"), 0f, 0f);
            camera.AddComponent<Camera>();
            // Bounds on, so the camera is held inside its limits as it follows the hero.
            camera.AddComponent<SurvivalCameraBound>().bounds = true;
            GameObject hero = Body("Player", "Player", 0f, 0f, true);
            hero.AddComponent<SurvivalPlayerController>();
            // Both protections are children of the hero and move with him; the laser deals 20
            // damage.
            Trigger("ProtectionLaser", "Untagged", 0f, 0f, hero).AddComponent<SSProtectionLaser>().damageToGive = 20f;
            Trigger("ProtectionSlow", "Untagged", 0f, 0f, hero).AddComponent<SSProtectionSlow>();
            At(Scene.Make("House", tag: "House"), -50f, 0f);
            Scene.Make<SpawnController>("SpawnController");
            Scene.Wire(Scene.Make<MonetarySystemController>("MonetarySystemController"));

            GameObject fire = Engine.Prefab("SSFire");
            fire.AddComponent<CircleCollider2D>().isTrigger = true;
            fire.AddComponent<SSFire>().damageToGive = 10f;
            // Stepping into the range at (-4, 0) places the fire, which deals 10 damage.
            Trigger("FireRange", "Untagged", -4f, 0f).AddComponent<SSFireRange>().fire = fire;
            Trigger("LockEnemy", "Untagged", -4f, -3f).AddComponent<SSLockEnemy>();

            GameObject poison = Engine.Prefab("PoisonProtein");
            poison.AddComponent<CircleCollider2D>().isTrigger = true;
            poison.AddComponent<PoisonProtein>();
            // Two foods, at (0, 6) and (6, 6), with a serpent starting above each.
            Trigger("BigProtein", "BigProtein", 0f, 6f);
            Trigger("Protein", "Protein", 6f, 6f);
            Serpent("Serpent1", 0f, 9f, poison);
            Serpent("Serpent2", 3f, 10f, poison);
            SurvivalEnemy(6f, 0f);

            var win = Scene.Make<SSWin>("SSWin");
            win.canvas_Animator = win.gameObject.AddComponent<Animator>();
            Scene.Wire(win);
            var over = Scene.Make<SSGameOver>("SSGameOver");
            over.canvas_Animator = over.gameObject.AddComponent<Animator>();
            // The game-over screen gets the win screen as its timer.
            over.time = win;
        });
    }

    [Fact]
    public void J56_SurvivalEnemiesChaseTheHeroAndHisFoodTheCameraFollowsAndTheEndScreenLoadsItsScenes()
    {
        Scene.Fresh();
        AddSurvival("Survival1_1");
        Engine.AddScene("Level1Selection18", () => { });
        Load("Survival1_1");
        GameObject hero = GameObject.FindWithTag("Player");
        Transform camera = Camera.main.transform;
        GameObject enemy = GameObject.Find("SurvivalEnemy");
        GameObject[] serpents = { GameObject.Find("Serpent1"), GameObject.Find("Serpent2") };
        // Both end screens start with their animators at speed 0.
        Assert.Equal(0f, Object.FindObjectOfType<SSWin>().canvas_Animator.speed);
        SSGameOver over = Object.FindObjectOfType<SSGameOver>();
        Assert.Equal(0f, over.canvas_Animator.speed);

        Engine.Run(1.1f);
        // The enemy runs straight toward the hero along y = 0.
        Assert.True(enemy.transform.position.x < 6f);
        Assert.Equal(0f, enemy.transform.position.y, 3);
        Assert.True(serpents[0].transform.position.y < 9f);
        Assert.True(serpents[1].transform.position.x < 3f);
        // The first serpent heads down toward the big food and faces it, near 270 degrees.
        Assert.InRange(serpents[0].transform.eulerAngles.z, 270f, 275f);

        // By 3.6 s the big food and its serpent are gone; by 8.6 s the small food and the second
        // serpent too, each leaving one poison in its place.
        Engine.Run(2.5f);
        Assert.Null(GameObject.FindWithTag("BigProtein"));
        Assert.True(serpents[0] == null);
        Engine.Run(5f);
        Assert.Null(GameObject.FindWithTag("Protein"));
        Assert.True(serpents[1] == null);
        Assert.Equal(2, Object.FindObjectsOfType<PoisonProtein>().Length);

        hero.transform.position = new Vector3(5f, 3f, 0f);
        Engine.Step();
        // The camera follows x but keeps y at 0: a hero at (5, 3) puts it at (5, 0, 0).
        Assert.Equal(new Vector3(5f, 0f, 0f), camera.position);
        hero.transform.position = new Vector3(20f, 0f, 0f);
        Engine.Step();
        // A hero at x = 20 is followed only up to x = 12, where the bounds stop the camera.
        Assert.Equal(12f, camera.position.x);

        Time.timeScale = 0f; // as a pause or end screen leaves it
        // Retry must reload the level and restore time, so the enemy starts again near x = 6.
        Scene.Click(ButtonFor(over.SSRetry1_1));
        Engine.Step();
        Assert.Equal("Survival1_1", Active);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(6f, GameObject.Find("SurvivalEnemy").transform.position.x, 1);
        // The game-over screen from the reloaded scene quits to the level selection.
        Scene.Click(ButtonFor(Object.FindObjectOfType<SSGameOver>().Quit));
        Engine.Step();
        Assert.Equal("Level1Selection18", Active);
    }

    [Fact]
    public void SurvivalTrapsAndPickupsActOnWhatTouchesThem()
    {
        Scene.Fresh();
        AddSurvival("Survival1_1");
        Load("Survival1_1");
        GameObject hero = GameObject.FindWithTag("Player");
        EnemyHealth enemy = Object.FindObjectOfType<EnemyHealth>();
        GameObject range = GameObject.Find("FireRange");
        // Moving onto the fire range consumes it and places one fire at the range's spot.
        hero.transform.position = new Vector3(-4f, 0f, 0f);
        Engine.Step();
        Assert.False(range.activeSelf);
        Assert.Equal(new Vector3(-4f, 0f, 0f), GameObject.Find("SSFire(Clone)").transform.position);

        while (enemy.currentHealth == 100f && Time.time < 5f) Engine.Step();
        // The extra step lets the whole hit land; the 30-point drop matches the fire's 10 plus the
        // laser's 20.
        Engine.Step();
        Assert.Equal(70f, enemy.currentHealth);
        // The laser protection is still on about 4.5 s later but off 0.6 s after that, and the
        // slow protection is off too.
        Engine.Run(4.5f);
        GameObject laser = hero.transform.Find("ProtectionLaser").gameObject;
        Assert.True(laser.activeSelf);
        Engine.Run(0.6f);
        Assert.False(laser.activeSelf);
        Assert.False(hero.transform.Find("ProtectionSlow").gameObject.activeSelf);

        // Touching the lock pickup destroys it and renames the hero LockPlayer.
        hero.transform.position = new Vector3(-4f, -3f, 0f);
        Engine.Step();
        Assert.Null(GameObject.Find("LockEnemy"));
        Assert.Equal("LockPlayer", hero.name);

        GameObject shot = Engine.Prefab("SurvivalEnemyBullet");
        shot.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
        var bullet = shot.AddComponent<SurvivalEnemyBullet>();
        bullet.speed = 5f;
        bullet.bulletLifeTime = 2f;
        bullet.bulletDestroy = Engine.Prefab("BulletDestroy");
        Object.Instantiate(shot, new Vector3(-6f, -3f, 0f), Quaternion.identity);
        // Two shots start 2 units from the hero: one flies toward him and, at speed 5, hits within
        // 0.5 s, leaving a single destroy effect; the reversed one flies away.
        Object.Instantiate(shot, new Vector3(-6f, -3f, 0f), Quaternion.Euler(0f, 0f, 180f));
        Engine.Run(0.5f);
        Assert.Single(Object.FindObjectsOfType<SurvivalEnemyBullet>());
        Assert.NotNull(GameObject.Find("BulletDestroy(Clone)"));
        // After 2.1 s the reversed shot has outlived its 2 s lifetime and is gone, and still
        // exactly one destroy effect exists.
        Engine.Run(1.6f);
        Assert.Empty(Object.FindObjectsOfType<SurvivalEnemyBullet>());
        Assert.Single(Object.FindObjectsOfType<Transform>(), t => t.name == "BulletDestroy(Clone)");
    }

    static Button ButtonFor(UnityEngine.Events.UnityAction handler)
    {
        // The button is named after the handler's method, and clicking it invokes that handler.
        Button button = Scene.Make<Button>(handler.Method.Name + "Button");
        button.onClick.AddListener(handler);
        return button;
    }
}
