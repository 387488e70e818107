// Jobs J50-J52 and J54-J56: the end of a battle, the achievements it earns, the infinity rounds, the
// collection screen, the hidden stage and survival.
using System.Collections.Generic;
using System.Linq;
using ControlFreak2;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using SceneManager = UnityEngine.SceneManagement.SceneManager;

public class EndgameTests
{
    static string Active { get { return SceneManager.GetActiveScene().name; } }

    static void Load(string name)
    {
        SceneManager.LoadScene(name);
        Engine.Step();
    }

    static GameObject At(GameObject go, float x, float y)
    {
        go.transform.position = new Vector3(x, y, 0f);
        return go;
    }

    static void Hide(IEnumerable<GameObject> objects)
    {
        foreach (GameObject go in objects) go.SetActive(false);
    }

    /// <summary>A body with a box collider, as the battle's walls, heroes and enemies have.</summary>
    static GameObject Body(string name, string tag, float x, float y, bool moving)
    {
        GameObject go = At(Scene.Make(name, tag: tag), x, y);
        go.AddComponent<BoxCollider2D>();
        if (moving) go.AddComponent<Rigidbody2D>();
        return go;
    }

    /// <summary>The title card that stops time when a level opens, closed by its button.</summary>
    static Button TitleCard()
    {
        TitleController title = Scene.Wire(Scene.Make<TitleController>("TitleController"), 25);
        Hide(title.titleText);
        Button close = Scene.Make<Button>("TitleCloseButton");
        close.onClick.AddListener(title.TurnOffCanvas);
        return close;
    }

    /// <summary>GameScene: the title card, the hero and his backups, both houses with their walls, and the result screen.</summary>
    static void AddBattle(List<GameOver> result, List<Button> title)
    {
        Engine.AddScene("GameScene", () =>
        {
            result.Clear();
            title.Clear();
            title.Add(TitleCard());
            GameObject hero = Body("Player", "Player", 0f, 0f, true);
            PlayerSwitchController switcher = Scene.Make<PlayerSwitchController>("PlayerSwitchController");
            switcher.players = new[] { hero, Scene.Make("CH2Player"), Scene.Make("CH3Player") };
            Hide(switcher.players.Skip(1));
            Scene.Wire(switcher);
            Scene.Wire(Scene.Make<HouseObjectsController>("HouseObjects")).wallHealth = 100f;
            Body("HouseWall", "Untagged", -10f, 0f, false).AddComponent<HouseWall>();
            Scene.Wire(Scene.Make<EnemyHouseObjects>("EnemyHouseObjects")).enemyWallHealth = 100f;
            Body("EnemyHouseWall", "Untagged", 10f, 0f, false).AddComponent<EnemyHouseWall>();

            GameOver over = Scene.Make<GameOver>("GameOver");
            over.canvas_Animator = over.gameObject.AddComponent<Animator>();
            over.overCanvas = Scene.Make<Canvas>("OverCanvas");
            over.gameControllCanvas = Scene.Make<Canvas>("GameControllCanvas");
            over.gameCanvas = Scene.Make<Canvas>("GameCanvas");
            Scene.Wire(over, 26);
            Hide(over.characterMonologue.Concat(over.characterImage).Concat(new[] { over.achievementText,
                over.tutorialSceneMonologuePanel, over.tutorialSceneImage, over.playerloseMonologuePanel, over.playerloseImage }));
            result.Add(over);
        });
    }

    /// <summary>Loads the battle, closes its title card and fights until the given totals are on the board.</summary>
    static GameOver Fight(List<GameOver> result, List<Button> title, int score, int dead, float seconds)
    {
        Load("GameScene");
        Scene.Click(title[0]);
        Engine.Run(seconds);
        PlayerPrefs.SetInt("Score", score);
        PlayerPrefs.SetInt("DeadEnemy", dead);
        return result[0];
    }

    /// <summary>The hero touches the enemy house's wall; the house falls and the battle is won.</summary>
    static void Win()
    {
        GameObject.Find("Player").transform.position = new Vector3(10f, 0f, 0f);
        Engine.Run(3f);
    }

    /// <summary>An enemy reaches the home wall; the house falls and the battle is lost.</summary>
    static void Lose()
    {
        Body("Enemy", "Enemy", -10f, 0f, true);
        Engine.Run(3f);
    }

    [Fact]
    public void J50_AWinShowsTheResultAddsTheTotalsAndUnlocksTheNextStageAndALossShowsTheLoseText()
    {
        Scene.Fresh();
        PlayerPrefs.SetString("LevelLoader", "Hero1_1");
        PlayerPrefs.SetInt("Hero1", 1);
        PlayerPrefs.SetInt("TotalScore", 100);
        PlayerPrefs.SetInt("TotalDeadEnemy", 10);
        var result = new List<GameOver>();
        var title = new List<Button>();
        AddBattle(result, title);
        Engine.AddScene("CharacterSelection", () => { });

        GameOver over = Fight(result, title, 1200, 35, 60f);
        Assert.False(over.overCanvas.enabled);
        Win();
        Assert.Equal(1, PlayerPrefs.GetInt("GameOver"));
        Assert.True(over.overCanvas.enabled);
        Assert.False(over.gameCanvas.enabled || over.gameControllCanvas.enabled);
        Assert.Equal("1200", over.scoreText.text);
        Assert.Equal("35", over.enemiesDeadText.text);
        Assert.Equal("00:01:02", over.timingText.text);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(over.GetComponent<Animator>().enabled);
        Assert.Equal(1300, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal(45, PlayerPrefs.GetInt("TotalDeadEnemy"));
        Assert.Equal(2, PlayerPrefs.GetInt("Hero1"));
        Assert.Equal(1, PlayerPrefs.GetInt("Hero2"));
        Assert.Equal(1, PlayerPrefs.GetInt("Lovelace"));
        Assert.True(over.characterMonologue[0].activeSelf && over.characterImage[0].activeSelf);
        Assert.Single(over.characterMonologue, m => m.activeSelf);
        Assert.False(over.playerloseMonologuePanel.activeSelf);

        Engine.Run(1f);
        Assert.Equal(1300, PlayerPrefs.GetInt("TotalScore"));
        Scene.Click(ButtonFor(over.CloseTimeScorePanel));
        Assert.False(over.timeScorePanel.activeSelf);

        over = Fight(result, title, 300, 5, 10f);
        Lose();
        Assert.Equal(2, PlayerPrefs.GetInt("GameOver"));
        Assert.True(over.overCanvas.enabled);
        Assert.Equal("300", over.scoreText.text);
        Assert.True(over.playerloseMonologuePanel.activeSelf && over.playerloseImage.activeSelf);
        Assert.DoesNotContain(over.characterMonologue, m => m.activeSelf);
        Assert.Equal(1600, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal(2, PlayerPrefs.GetInt("Hero1"));
        Scene.Click(ButtonFor(over.BackToCharacterSelection));
        Engine.Step();
        Assert.Equal("CharacterSelection", Active);
    }

    [Fact]
    public void J51_TotalsAtGameOverEarnTheirAchievementsAndQueueTheirStars()
    {
        Scene.Fresh();
        PlayerPrefs.SetString("LevelLoader", "Hero1_1");
        PlayerPrefs.SetInt("TotalDeadEnemy", 40);
        PlayerPrefs.SetInt("TotalScore", 11000);
        PlayerPrefs.SetInt("EnemyHero2", 1);
        var result = new List<GameOver>();
        var title = new List<Button>();
        AddBattle(result, title);

        GameOver over = Fight(result, title, 500, 360, 5f);
        Win();
        foreach (int n in new[] { 1, 2, 6, 7, 10 })
        {
            Assert.Equal(1, PlayerPrefs.GetInt("Achievement" + n));
            Assert.Equal(1, PlayerPrefs.GetInt("StarsAnimation" + n));
        }
        Assert.Equal(0, PlayerPrefs.GetInt("Achievement13"));
        Assert.Equal(1, PlayerPrefs.GetInt("JustUnlockedLovelace"));
        Assert.True(over.achievementText.activeSelf);

        PlayerPrefs.SetInt("StarsAnimation1", 0);
        PlayerPrefs.SetInt("EnemyHero3", 1);
        over = Fight(result, title, 100, 1500, 5f);
        Lose();
        Assert.Equal(1, PlayerPrefs.GetInt("Achievement13"));
        Assert.Equal(1, PlayerPrefs.GetInt("StarsAnimation13"));
        Assert.Equal(0, PlayerPrefs.GetInt("StarsAnimation1"));
        Assert.Equal(0, PlayerPrefs.GetInt("Achievement8"));
        Assert.True(over.achievementText.activeSelf);
    }

    [Fact]
    public void AchievementPanelOpensForTheFirstFiveAndHidesEntriesEarnedBefore()
    {
        Scene.Fresh();
        PlayerPrefs.SetInt("GameOver", 1);
        PlayerPrefs.SetInt("TotalDeadEnemy", 400);
        PlayerPrefs.SetInt("Achievement7", 1);
        PlayerPrefs.SetInt("EnemyHero2", 1);
        AchievementSystem board = null;
        Scene.Load("GameScene", () =>
        {
            board = Scene.Wire(Scene.Make<AchievementSystem>("AchievementSystem"), 24);
            Hide(board.achievements);
        });
        Engine.Step();
        Assert.True(board.achievementPanel.activeSelf);
        Assert.True(board.achievements[1].activeSelf && board.achievements[6].activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("StarsAnimation6"));
        Assert.Equal(0, PlayerPrefs.GetInt("StarsAnimation7"));
        Assert.False(board.achievements[7].activeSelf);

        PlayerPrefs.SetInt("TotalDeadEnemy", 0);
        PlayerPrefs.SetInt("EnemyHero8", 1);
        Load("GameScene");
        Engine.Step();
        Assert.True(board.achievements[16].activeSelf);
        Assert.False(board.achievementPanel.activeSelf);
    }

    /// <summary>An enemy hero of the infinity round, waiting hidden until its round.</summary>
    static GameObject EnemyHero(int round)
    {
        GameObject go = Scene.Make("InfinityHero" + round, tag: "EnemyHero");
        go.AddComponent<EnemyHeroBehavior>();
        Scene.Wire(go.AddComponent<EnemyHeroHealth>()).health = 100f;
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
        PlayerPrefs.SetString("LevelLoader", "InfinityScene");
        GameSceneController rounds = null;
        Scene.Load("GameScene", () =>
        {
            rounds = Scene.Wire(Scene.Make<GameSceneController>("GameSceneController"), 25);
            rounds.enemySpawners = Enumerable.Range(0, 34).Select(i => Scene.Make("EnemySpawner" + i, tag: "EnemySpawnsList")).ToArray();
            Hide(rounds.enemySpawners);
            rounds.infinityHeroeObjects = Enumerable.Range(0, 25).Select(EnemyHero).ToArray();
            rounds.populationCTR = Scene.Wire(Scene.Make<PopulationController>("PopulationController"));
            rounds.populationCTR.armyTotalNumber = new List<GameObject>();
            rounds.populationCTR.enemyTotalNumber = new List<GameObject>();
        });
        GameObject[] heroes = rounds.infinityHeroeObjects;
        GameObject[] spawners = rounds.enemySpawners;
        Assert.True(heroes[0].activeSelf && spawners[0].activeSelf);
        Engine.Run(3f);
        Assert.False(heroes[1].activeSelf);

        Kill(heroes[0]);
        Engine.Run(1.5f);
        Assert.False(heroes[0].activeSelf || heroes[1].activeSelf);
        Engine.Run(0.6f);
        Assert.True(heroes[1].activeSelf && spawners[1].activeSelf);
        Assert.Single(heroes, h => h.activeSelf);

        for (int round = 1; round < 24; round++)
        {
            Kill(heroes[round]);
            Engine.Run(2.1f);
        }
        Assert.True(heroes[24].activeSelf && spawners[24].activeSelf);
        Kill(heroes[24]);
        Engine.Run(2.1f);
        Assert.Equal(25, rounds.infinityRound);
        GameObject[] pair = heroes.Where(h => h.activeSelf).ToArray();
        Assert.Equal(2, pair.Length);
        Assert.Equal(new Vector3(14, 2, 0), pair[0].transform.position);
        Assert.Equal(new Vector3(14, -2, 0), pair[1].transform.position);
        Assert.DoesNotContain(heroes[12], pair);
        GameObject spawner = spawners.Single(s => s.activeSelf);
        Assert.Contains(spawner, spawners.Skip(25));
        Assert.Same(spawner, rounds.populationCTR.enemySpawner);

        Kill(pair[0]);
        Engine.Run(7.1f);
        Assert.Equal(pair[1], heroes.Single(h => h.activeSelf));
        Kill(pair[1]);
        Engine.Run(7.1f);
        Assert.Equal(2, heroes.Count(h => h.activeSelf));
    }

    static Button ButtonFor(UnityEngine.Events.UnityAction handler)
    {
        Button button = Scene.Make<Button>(handler.Method.Name + "Button");
        button.onClick.AddListener(handler);
        return button;
    }
}
