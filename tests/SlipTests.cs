// The joins and slips of the first commit that a player would see (GAPS.md 2-11), each through the loop.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SlipTests
{
    [Fact]
    public void FreeTurretButtonsFillOneSlotEachAndKeepRoomForMore()
    {
        Scene.Fresh();
        BasePositions bases = null;
        LaserButton laser = null;
        MachineFireButton machine = null;
        FullBoardWatch watch = null;
        Scene.Load("GameScene", () =>
        {
            // The watcher sits on the panel and reads the same BasePositions that the buttons
            // fill.
            watch = Scene.Make<FullBoardWatch>("TurretPanel");
            bases = watch.bases = Scene.Make<BasePositions>("PlayerBases");
            bases.basePosition = new Transform[4];
            for (int i = 0; i < 4; i++)
            {
                bases.basePosition[i] = Scene.Make("Slot" + i).transform;
                bases.basePosition[i].position = new Vector3(i * 3f, 0f, 0f);
            }
            // The occupied flags and object slots are sized to match the four positions.
            bases.baseIsOccupied = new bool[4];
            bases.baseObjects = new GameObject[4];
            laser = Scene.Make<LaserButton>("LaserButton");
            laser.laserBaseObject = Engine.Prefab("LaserBase");
            machine = Scene.Make<MachineFireButton>("MachineFireButton");
            machine.machineFireBaseObject = Engine.Prefab("MachineBase");
        });

        // Each button is pressed after loading, with half a second of frames after it so its base
        // can be placed.
        laser.LaserFireBaseInitiate();
        Engine.Run(0.5f);
        machine.MachineFireBaseInitiate();
        Engine.Run(0.5f);

        Assert.Equal(new Vector3(0f, 0f, 0f), bases.baseObjects[0].transform.position);
        Assert.Equal(new Vector3(3f, 0f, 0f), bases.baseObjects[1].transform.position);
        Assert.Equal(new[] { true, true, false, false }, bases.baseIsOccupied);
        Assert.False(watch.sawFull);
    }

    /// <summary>Reads the full-board flag in its Update, as the turret panel does before it greys its buttons.</summary>
    class FullBoardWatch : MonoBehaviour
    {
        public BasePositions bases;
        public bool sawFull;
        /// <summary>
        /// The OR latches the flag: one frame that reports no space leaves sawFull true for good.
        /// </summary>
        void Update() { sawFull |= bases.noSpaceForBase; }
    }

    [Fact]
    public void EquippingWingOneWritesOne()
    {
        Scene.Fresh();
        // Wing starts at 3, so reading 1 afterwards shows that equipping wing 1 overwrote it.
        PlayerPrefs.SetInt("Wing", 3);
        ItemSelection items = null;
        Scene.Load("CharacterSelection", () =>
        {
            CharacterPanel panel = Scene.Wire(Scene.Make<CharacterPanel>("CharacterPanel"), 3);
            items = Scene.Wire(Scene.Make<ItemSelection>("ItemSelection"), 14);
            items.characterPanel = panel.gameObject;
            // Panel and item selection are linked both ways before the load finishes.
            panel.itemSelection = items;
        });

        items.Wing1Equipment();
        Engine.Step();

        Assert.Equal(1, PlayerPrefs.GetInt("Wing"));
        // Only wing 1's object should be active, not wing 2's.
        Assert.True(items.characterWing[1].activeSelf);
        Assert.False(items.characterWing[2].activeSelf);
    }

    [Fact]
    public void ScoreStarPlaysTheAnimationThatGameOverQueued()
    {
        Scene.Fresh();
        PlayerPrefs.SetInt("TotalScore", 40000);
        // Both animation flags are queued, but the test checks only star 15.
        PlayerPrefs.SetInt("StarsAnimation15", 1);
        PlayerPrefs.SetInt("StarsAnimation17", 1);
        CollectionAchievement collection = null;
        Scene.Load("Collection", () =>
        {
            collection = Scene.Wire(Scene.Make<CollectionAchievement>("Collection"), 23);
            // All 23 animators start disabled, so any that ends up enabled was switched on by the
            // collection.
            collection.starsAnimator = new Animator[23];
            for (int i = 0; i < 23; i++)
            {
                collection.starsAnimator[i] = Scene.Make<Animator>("Stars" + i);
                collection.starsAnimator[i].enabled = false;
            }
        });

        Assert.Equal("36711", collection.ahicevement15CurrentNumberText.text);
        // Star 15 is index 14 in the zero-based array; its animator is enabled and its queued flag
        // is reset to 0.
        Assert.True(collection.starsAnimator[14].enabled);
        Assert.Equal(0, PlayerPrefs.GetInt("StarsAnimation15"));
    }

    /// <summary>
    /// The battle objects that enemies and the hero look up, and the hero (tagged "Player", on
    /// layer 10) wearing the given character slot: 0 the first character, 1 the second.
    /// </summary>
    static PlayerController Battle(string heroName = "Player", int character = 0)
    {
        PlayerController hero = null;
        Scene.Load("GameScene", () =>
        {
            Scene.Make<SpawnController>("SpawnController");
            Scene.Wire(Scene.Make<MonetarySystemController>("MonetarySystemController"));
            Scene.Make("House", tag: "House").transform.position = new Vector3(-50f, 0f, 0f);
            GameObject h = Scene.Make(heroName, tag: "Player");
            h.layer = 10;
            h.AddComponent<Rigidbody2D>();
            h.AddComponent<BoxCollider2D>();
            hero = h.AddComponent<PlayerController>();
            hero.players = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                // The characters are children of the hero, and only the requested slot is left
                // active.
                hero.players[i] = Scene.Make("Character" + i, h);
                hero.players[i].SetActive(i == character);
            }
            hero.speed = new[] { 5f };
            hero.tempSpeed = 5f;
            hero.startingHealth = new[] { 100f };
            hero.currentHealth = new[] { 100f };
            Scene.Wire(hero);
        });
        return hero;
    }

    /// <summary>A standing enemy with 100 health.</summary>
    static EnemyHealth Enemy(float x, float y)
    {
        GameObject go = Scene.Make("Enemy", tag: "Enemy");
        go.transform.position = new Vector3(x, y, 0f);
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<BoxCollider2D>();
        Scene.Make("Sprite", go).AddComponent<SpriteRenderer>();
        var enemy = go.AddComponent<EnemyHealth>();
        enemy.health = 100f;
        // Each enemy walks at speed 1 and uses a distance of 1 to its object.
        enemy.speed = 1f;
        enemy.enemyToObjectDistance = 1f;
        return Scene.Wire(enemy);
    }

    [Fact]
    public void EnemiesAndUnitsChaseTheNearestTargetTheySaw()
    {
        Scene.Fresh();
        Battle();
        EnemyHealth enemy = Enemy(0f, 0f);
        var army = Scene.Make("Army", tag: "Army");
        army.AddComponent<Rigidbody2D>();
        army.AddComponent<BoxCollider2D>();
        Scene.Make("Sprite", army).AddComponent<SpriteRenderer>();
        ArmyHealth unit = Scene.Wire(army.AddComponent<ArmyHealth>());
        unit.startHealth = 100f;
        unit.speed = 1f;
        // The base tagged object is 20 away and the enemy-tagged one 5 away; both lists put the
        // far one first.
        GameObject far = Scene.Make("Far", tag: "Base"), near = Scene.Make("Near", tag: "Enemy");
        far.transform.position = new Vector3(20f, 0f, 0f);
        near.transform.position = new Vector3(0f, 5f, 0f);
        enemy.baseObject.AddRange(new[] { far, near });
        unit.chaseObject.AddRange(new[] { far, near });

        Engine.Run(0.2f);

        // After 0.2 seconds both lists lead with the nearer object, and the enemy's upward
        // velocity shows it moving toward that object at (0, 5).
        Assert.Same(near, enemy.baseObject[0]);
        Assert.Same(near, unit.chaseObject[0]);
        Assert.True(enemy.GetComponent<Rigidbody2D>().velocity.y > 0f);
    }

    [Fact]
    public void KilledEnemiesDropEveryItemOfTheirList()
    {
        Scene.Fresh();
        PlayerPrefs.SetInt("Body", 3);
        PlayerPrefs.SetInt("Wing", 7);
        Battle();
        GameObject[] items = { Engine.Prefab("ItemA"), Engine.Prefab("ItemB") };
        // Sixty enemies, each given both items and killed with 1000 damage against 100 health;
        // each item has to appear at least once.
        for (int i = 0; i < 60; i++)
        {
            // Each enemy is placed at x 30, away from the hero at the origin.
            EnemyHealth enemy = Enemy(30f, 0f);
            enemy.enemyItemDropProbability = true;
            enemy.dropItems = items;
            Engine.Step();
            enemy.HurtEnemy(1000f);
            Engine.Step();
        }

        Assert.NotNull(GameObject.Find("ItemA(Clone)"));
        Assert.NotNull(GameObject.Find("ItemB(Clone)"));
    }

    [Fact]
    public void AngryBossLaserHurtsTheSecondHero()
    {
        Scene.Fresh();
        PlayerController hero = Battle("CH2Player");
        // The boss stands 5 to the left of the hero, with a LineRenderer on a child named "Laser".
        GameObject boss = Scene.Make("AngryBoss", tag: "Boss");
        boss.transform.position = new Vector3(-5f, 0f, 0f);
        Scene.Make("Laser", boss).AddComponent<LineRenderer>();
        AngryBossFire fire = boss.AddComponent<AngryBossFire>();
        fire.damageToGive = 1f;
        fire.cool_down_timer = 1f;

        Engine.Run(0.5f);

        // The hero object is named CH2Player, and half a second of frames must lower its health.
        Assert.True(hero.currentHealth[0] < 100f);
    }

    [Fact]
    public void EscortAimingShotGetsTheBodyBonusOfTheActiveCharacter()
    {
        Scene.Fresh();
        // Only the second character's body level is set, and that character is the active one.
        PlayerPrefs.SetInt("CH2Body", 8);
        Battle(character: 1);
        var shot = Scene.Make<EscortAimingBullet>("EscortAimingBullet");
        shot.damageToGive = 10f;
        shot.bulletLifeTime = 10f;
        shot.vectorToTarget = new Vector3[1];
        // The escort flag is turned on only after one frame.
        Engine.Step();
        shot.bodyEscortAttackIsActivated = true;
        Engine.Run(0.1f);

        // Expects the shot's 10 to become 15 for the active second character.
        Assert.Equal(15f, shot.damageToGive);
    }

    [Fact]
    public void AutoRecoverArmorHealsAtTheActiveCharactersRate()
    {
        Scene.Fresh();
        PlayerPrefs.SetInt("Armor", 5);
        // The two characters have different armor levels, so the result shows that the active
        // second character's level is used.
        PlayerPrefs.SetInt("CH2Armor", 6);
        PlayerController hero = Battle(character: 1);
        Scene.Wire(hero.gameObject.AddComponent<ArmorSelection>(), 9);
        // Health is set to 50 here, before any frame has run.
        hero.currentHealth[0] = 50f;

        Engine.Run(5.2f);

        // Armor 6 raised health to 70 of 140 at Start, then heals 2% of 140.
        Assert.Equal(72.8f, hero.currentHealth[0], 3);
    }

    [Fact]
    public void HiddenStageEndsWhenItsHeroDies()
    {
        Scene.Fresh();
        HiddenScenePlayerController hero = null;
        HiddenSceneGameOver over = null;
        TitleController title = null;
        Scene.Load("HiddenScene", () =>
        {
            GameObject h = Scene.Make("Player", tag: "Player");
            h.AddComponent<Rigidbody2D>();
            hero = Scene.Wire(h.AddComponent<HiddenScenePlayerController>());
            hero.speed = new[] { 4f };
            hero.startingHealth = new[] { 100f };
            hero.currentHealth = new[] { 100f };
            over = Scene.Wire(Scene.Make<HiddenSceneGameOver>("GameOver"));
            over.overCanvas = Scene.Make<Canvas>("OverCanvas");
            over.gameControllCanvas = Scene.Make<Canvas>("ControlCanvas");
            over.gameCanvas = Scene.Make<Canvas>("GameCanvas");
            title = Scene.Wire(Scene.Make<TitleController>("Title"), 25);
        });
        // The title canvas is turned off first; the hero then takes damage equal to his full 100
        // health.
        title.TurnOffCanvas();
        hero.TakeDamage(100f);
        Engine.Run(2f);

        Assert.True(over.overCanvas.enabled);
        Assert.False(over.gameCanvas.enabled);
        // Two seconds after the death the game-over canvas is shown, the game canvas is hidden and
        // the game is paused with a time scale of 0.
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void LoadingScreenShowsEveryLoadingCharacter()
    {
        Scene.Fresh();
        LevelLoader loader = null;
        Scene.Load("StageScene", () =>
        {
            loader = Scene.Wire(Scene.Make<LevelLoader>("LevelLoader"), 2);
            // Every loading character starts inactive, so any that ends up active was switched on
            // by LoadLevel.
            foreach (GameObject character in loader.randomCharacter) character.SetActive(false);
        });

        // Twenty calls give each of the two characters its chance to be shown at least once.
        for (int i = 0; i < 20; i++) loader.LoadLevel(0);

        Assert.True(loader.randomCharacter[0].activeSelf);
        Assert.True(loader.randomCharacter[1].activeSelf);
    }

    [Fact]
    public void EnemyHeroEarnsAndBuysTroops()
    {
        Scene.Fresh();
        EnemyHeroSpawnEnemy spawner = null;
        Scene.Load("GameScene", () =>
        {
            spawner = Scene.Make<EnemyHeroSpawnEnemy>("EnemyHeroSpawner");
            // Six troop prefabs and four spawn points are the spawner's only setup.
            spawner.enemies = new GameObject[6];
            for (int i = 0; i < 6; i++) spawner.enemies[i] = Engine.Prefab("Troop" + i);
            spawner.enemySpawnPoints = new Transform[4];
            for (int i = 0; i < 4; i++) spawner.enemySpawnPoints[i] = Scene.Make("SpawnPoint" + i).transform;
        });

        // After 300 seconds of frames at least one troop copy must exist; copies keep the prefab's
        // "Troop" prefix with "(Clone)" added.
        Engine.Run(300f);

        Assert.Contains(Object.FindObjectsOfType<Transform>(), t => t.name.StartsWith("Troop"));
    }
}
