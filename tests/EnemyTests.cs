// Jobs J43-J47 and J49: stage setup, enemy waves, enemies, their special bullets and auras, bosses,
// and the grey screen of a hurt hero, each run in a battle scene built in code.
using System;
using System.Linq;
using ControlFreak2;
using UnityEngine;
using UnityEngine.PostProcessing;
using Xunit;

/// <summary>
/// Each test builds a battle scene in code inside Scene.Load's callback, drives time with
/// Engine.Run, Engine.Step or Until, and reads the outcome from tags, object names, component
/// fields and PlayerPrefs keys such as "DeadEnemy" and "Score".
/// </summary>
public class EnemyTests
{
    // ---- what the battle scene holds ----

    static float[] Each(float value) { return Enumerable.Repeat(value, 12).ToArray(); }

    /// <summary>The hero: PlayerController on the "Player" object (layer 10) with its body and UI.</summary>
    static PlayerController Hero(Vector3 at, float health = 100f)
    {
        GameObject go = Scene.Make("Player", null, "Player");
        go.layer = 10;
        go.transform.position = at;
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<BoxCollider2D>();
        var hero = go.AddComponent<PlayerController>();
        hero.speed = Each(6f);
        hero.startingHealth = Each(health);
        hero.currentHealth = Each(health);
        hero.dashSound = go.AddComponent<AudioSource>();
        hero.itemSound = go.AddComponent<AudioSource>();
        hero.deadSound = go.AddComponent<AudioSource>();
        hero.tempSpeed = 6f;
        hero.theFire = go.AddComponent<PlayerFire>();
        Scene.Wire(hero, 3);
        Scene.Hide(hero.skill);
        // The slider's maximum equals the starting health, so J44 can compare the slider value
        // directly with currentHealth[0].
        hero.m_Slider.maxValue = health;
        return hero;
    }

    /// <summary>What every battle holds besides the hero: the house, the money counter and the SpawnController.</summary>
    static (MonetarySystemController money, SpawnController spawns, GameObject house) Stage(params GameObject[] spawners)
    {
        GameObject house = Scene.Make("House", null, "House");
        // The house stands at x -9, left of every spawn point, with a tall 1 by 8 collider;
        // enemies walking to it show a negative x velocity.
        house.transform.position = new Vector3(-9f, 0f, 0f);
        house.AddComponent<BoxCollider2D>().size = new Vector2(1f, 8f);
        var money = Scene.Wire(Scene.Make<MonetarySystemController>("MonetarySystemController"));
        money.countDownTime = 100f;
        var spawns = Scene.Make<SpawnController>("SpawnController");
        // With no spawners given, an empty array is stored, so the SpawnController always has a
        // list.
        spawns.enemySpawnList = spawners.Length > 0 ? spawners : new GameObject[0];
        return (money, spawns, house);
    }

    /// <summary>A short-lived effect prefab (death star, bullet hit) that removes itself as EnemyDeathEffect does.</summary>
    static GameObject Effect(string name)
    {
        GameObject p = Engine.Prefab(name);
        // The EnemyDeathEffect on each copy is why J45 expects every death star gone within 1 s.
        p.AddComponent<EnemyDeathEffect>();
        return p;
    }

    /// <summary>A bullet prefab: a small kinematic body with the given bullet script.</summary>
    static GameObject Bullet<T>(string name, string tag, Action<T> set, bool trigger = false) where T : MonoBehaviour
    {
        GameObject p = Engine.Prefab(name);
        p.tag = tag;
        // The body is kinematic, so only the bullet script moves it.
        p.AddComponent<Rigidbody2D>().isKinematic = true;
        p.AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.2f);
        // Every call here keeps the default false, which gives solid colliders.
        p.GetComponent<BoxCollider2D>().isTrigger = trigger;
        set(p.AddComponent<T>());
        return p;
    }

    static GameObject EnemyShot(float damage, float speed = 10f)
    {
        // Enemy shots are tagged EnemyBullet, last 3 s and move at speed 10 unless told otherwise.
        return Bullet<Enemy_Bullet>("EnemyBullet", "EnemyBullet", b => { b.speed = speed; b.bulletLifeTime = 3f; b.damageToGive = damage; b.bulletDestroy = Effect("BulletDestroy"); });
    }

    /// <summary>
    /// An enemy prefab as the designers set it up: EnemyHealth on a dynamic body (layer 8, tag Enemy)
    /// with its sprite, animator and effect children, a radar child (trigger) that reports what it
    /// sees, and an Enemy_Fire when it shoots.
    /// </summary>
    static GameObject EnemyPrefab(string name, GameObject bullet, float health = 100f, float fireDelay = 1f)
    {
        GameObject p = Engine.Prefab(name);
        p.tag = "Enemy";
        p.layer = 8;
        p.AddComponent<Rigidbody2D>().drag = 5f;
        p.AddComponent<CircleCollider2D>();
        p.AddComponent<SpriteRenderer>();
        p.AddComponent<Animator>();
        var e = p.AddComponent<EnemyHealth>();
        e.health = health;
        e.speed = 10f;
        e.rotationSpeed = 5f;
        // A stopping distance of 3 with a radar radius of 4 is why J44 expects a shooter to stop 2
        // to 3.6 from the hero it sees.
        e.enemyToObjectDistance = 3f;
        e.moneyRewards = 10;
        e.scoring = 100;
        e.EnemyDesWhiteStar = Effect("EnemyDesWhiteStar");
        // These effect children are plain objects under the prefab; the status test expects
        // enemy4HPEffect, toxicEffect and frozenSprite to be switched on and off.
        e.enemy4HPEffect = Scene.Make("HP25Percent", p);
        e.toxicEffect = Scene.Make("ToxicEffect", p);
        e.frozenSprite = Scene.Make("FrozenSprite", p);
        e.zombie = Engine.Prefab("ZombieWing");
        e.armyOrigin = Engine.Prefab("ArmyOrigin");
        e.dropItems = new[] { Engine.Prefab("Item0"), Engine.Prefab("Item1") };
        // A null bullet gives an enemy with no Enemy_Fire, as for the biter and the HP aura enemy.
        if (bullet != null)
        {
            var fire = p.AddComponent<Enemy_Fire>();
            fire.bullet_prefab = bullet;
            fire.fire_delay = fireDelay;
        }
        var radar = Scene.Make<CircleCollider2D>("Radar", p);
        radar.isTrigger = true;
        radar.radius = 4f;
        radar.gameObject.AddComponent<EnemyRadar>().enemyComponent = e;
        return p;
    }

    /// <summary>An enemy spawner of the stage list: WaveSpawner with one wave of five enemies over five points, plus EnemyInstantiateDebug.</summary>
    static GameObject Spawner(int index, params GameObject[] enemies)
    {
        GameObject go = Scene.Make("EnemySpawner" + index);
        go.transform.position = new Vector3(8f, 0f, 0f);
        // Spawners start inactive, and the stage key chooses which one J43 finds switched on.
        go.SetActive(false);
        var waves = go.AddComponent<WaveSpawner>();
        // Five home points at x 8 with y 2, 1, 0, -1 and -2; the wave appears here because no
        // spawn points are listed.
        waves.homeArmyInstPoint = Enumerable.Range(0, 5).Select(i =>
        {
            GameObject point = Scene.Make("Point" + i, go);
            point.transform.position = new Vector3(8f, 2f - i, 0f);
            return point.transform;
        }).ToArray();
        // The empty spawn_points list is why J43 expects the single log line "Error: No Spwan
        // Points".
        waves.spawn_points = new Transform[0];
        waves.waves = new[] { new WaveSpawner.Wave
        {
            name = "Wave", count = 5, rate = 1f, enemy_one = enemies[0].transform, enemy_two = enemies[1].transform,
            enemy_three = enemies[2].transform, enemy_four = enemies[3].transform, enemy_five = enemies[4].transform,
        } };
        // The debug spawner makes extra copies of enemies[0], which is why J43 and J44 count one
        // more enemy than the wave's five.
        go.AddComponent<EnemyInstantiateDebug>().enemy = enemies[0];
        return go;
    }

    /// <summary>An aura child of an enemy prefab: a trigger circle with the aura script.</summary>
    static GameObject Aura<T>(GameObject enemy, float radius) where T : MonoBehaviour
    {
        var circle = Scene.Make<CircleCollider2D>(typeof(T).Name + "Circle", enemy);
        circle.isTrigger = true;
        circle.radius = radius;
        circle.gameObject.AddComponent<T>();
        // Returns the enemy rather than the circle, so the result can go straight to Instantiate
        // or to a further Aura call.
        return enemy;
    }

    /// <summary>A friendly army unit that stands (speed 0) and turns its ArmyFire on at enemies its radar sees.</summary>
    static ArmyHealth ArmyUnit(Vector3 at)
    {
        GameObject go = Scene.Make("Army1", null, "Army");
        go.layer = 9;
        go.transform.position = at;
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<CircleCollider2D>();
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<Animator>();
        var army = go.AddComponent<ArmyHealth>();
        // 1000 health keeps the unit alive through the poison and slow shooters, and its fire
        // delay of 1 is the value the slow raises to 1.5.
        army.startHealth = 1000f;
        army.armyToObjectDistance = 4f;
        army.rotationSpeed = 5f;
        army.frozenSprite = Scene.Make("FrozenSprite", go);
        army.toxicEffect = Scene.Make("ToxicEffect", go);
        army.army4HPEffect = Scene.Make("HP25Percent", go);
        army.armyDeathParticle = Effect("ArmyDeath");
        var fire = go.AddComponent<ArmyFire>();
        fire.bullet_prefab = Engine.Prefab("ArmyBullet");
        fire.fire_delay = 1f;
        var radar = Scene.Make<CircleCollider2D>("Radar", go);
        radar.isTrigger = true;
        radar.radius = 4f;
        radar.gameObject.AddComponent<ArmyRadar>().armyComponent = army;
        // Each call also adds an EnemyHouse at x 20 for the army unit.
        Scene.Make("EnemyHouse", null, "EnemyHouse").transform.position = new Vector3(20f, 0f, 0f);
        return army;
    }

    /// <summary>A boss prefab (tag Boss) with BossHealth and its death star and frozen sprite.</summary>
    static GameObject BossPrefab(string name, float health, int scoring)
    {
        GameObject p = Engine.Prefab(name);
        p.tag = "Boss";
        p.AddComponent<Rigidbody2D>();
        p.AddComponent<CircleCollider2D>();
        var boss = p.AddComponent<BossHealth>();
        boss.health = health;
        boss.scoring = scoring;
        boss.EnemyDesWhiteStar = Effect("EnemyDesWhiteStar");
        boss.frozenSprite = Scene.Make("FrozenSprite", p);
        boss.skillItems = new[] { Engine.Prefab("Skill0"), Engine.Prefab("Skill1"), Engine.Prefab("Skill2") };
        return p;
    }

    static GameObject[] Tagged(string tag) { return GameObject.FindGameObjectsWithTag(tag); }

    /// <summary>Steps the loop until the condition holds; false if it never did within the time.</summary>
    static bool Until(Func<bool> condition, float seconds)
    {
        // Allows 60 steps for each second given and checks after every step, so Until(c, 46f)
        // tries up to 2760 steps.
        for (int i = 0; i < seconds * 60f; i++)
        {
            Engine.Step();
            if (condition()) return true;
        }
        return false;
    }

    /// <summary>What the engine logged as errors (the console's error stream) while the action ran.</summary>
    static string Errors(Action action)
    {
        var errors = new System.IO.StringWriter();
        // The old error writer is restored in finally, so an action that throws still leaves
        // Console.Error as it was before the exception passes on.
        System.IO.TextWriter before = Console.Error;
        Console.SetError(errors);
        try { action(); }
        finally { Console.SetError(before); }
        return errors.ToString();
    }

    // ---- the jobs ----

    [Fact]
    public void J43_StageKeyActivatesItsEnemyHeroAndSpawnerWhoseWavesSpawnEnemies()
    {
        // Each stage key has its own slot for both the hero and the spawner: Hero1_1 uses 0,
        // Hero5_2 uses 9 and Hero13 uses 24.
        foreach (var (key, index) in new[] { ("Hero1_1", 0), ("Hero5_2", 9), ("Hero13", 24) })
        {
            Scene.Fresh();
            PlayerPrefs.SetString("LevelLoader", key);
            GameSceneController game = null;
            string errors = Errors(() => Scene.Load("GameScene", () =>
            {
                Hero(new Vector3(-5f, 0f, 0f));
                GameObject bullet = EnemyShot(5f);
                GameObject[] enemies = Enumerable.Range(1, 5).Select(i => EnemyPrefab("Enemy" + i, bullet)).ToArray();
                // Every spawner of the list carries a wave, and none lists spawn points (the
                // WaveSpawner only logs that and spawns at its home points).
                Stage(Enumerable.Range(0, 25).Select(i => Spawner(i, enemies)).ToArray());
                game = Scene.Make<GameSceneController>("GameSceneController");
                game.heroesObjects = Enumerable.Range(0, 25).Select(i => Scene.Make("EnemyHero" + i, null, "EnemyHero")).ToArray();
                foreach (GameObject h in game.heroesObjects) h.SetActive(false);
            }));
            // Trim drops the line ending, so exactly one error line may be logged during the load.
            Assert.Equal("Error: No Spwan Points", errors.Trim());

            Assert.Equal(new[] { index }, Enumerable.Range(0, 25).Where(i => game.heroesObjects[i].activeSelf));
            // GameObject.Find returns only active objects, so this shows that the key's spawner is
            // the one switched on.
            Assert.Equal(new[] { "EnemySpawner" + index }, Enumerable.Range(0, 25).Select(i => GameObject.Find("EnemySpawner" + i)).Where(s => s != null).Select(s => s.name));
            Assert.Empty(Tagged("Enemy"));

            // The wave comes after 5 s, one enemy then two and two, half a second apart; the
            // debug spawner adds one every 6 s.
            Engine.Run(5.1f);
            // At 5.1 s only the first enemy of the wave has appeared.
            Assert.Single(Tagged("Enemy"));
            Engine.Run(1.2f);
            // By 6.3 s the five wave enemies are out, plus one more Enemy1 from the debug spawner,
            // hence two Enemy1 clones.
            Assert.Equal(new[] { "Enemy1(Clone)", "Enemy1(Clone)", "Enemy2(Clone)", "Enemy3(Clone)", "Enemy4(Clone)", "Enemy5(Clone)" },
                Tagged("Enemy").Select(e => e.name).OrderBy(n => n));
            // Every enemy appears near the spawner at x 8.
            Assert.All(Tagged("Enemy"), e => Assert.True(e.transform.position.x > 5f));
        }
    }

    [Fact]
    public void J44_WaveEnemiesWalkTowardTheHouseStopInRangeAndAttackTheHero()
    {
        Scene.Fresh();
        PlayerPrefs.SetString("LevelLoader", "Hero1_1");
        PlayerController hero = null;
        GameObject house = null;
        Scene.Load("GameScene", () =>
        {
            // 1000 health keeps the hero alive through 22 s of attack.
            hero = Hero(new Vector3(-4f, 0f, 0f), 1000f);
            GameObject bullet = EnemyShot(1f);
            // Three shooters, a biter that attacks on contact, and an egg layer whose eggs hatch biters.
            GameObject[] enemies = Enumerable.Range(1, 5).Select(i => EnemyPrefab("Enemy" + i, i == 2 ? null : bullet)).ToArray();
            // The biter's stopping distance is 0, so it walks into contact, where its attack
            // circle of radius 0.6 reaches.
            enemies[1].GetComponent<EnemyHealth>().enemyToObjectDistance = 0f;
            var bite = Scene.Make<CircleCollider2D>("Attack", enemies[1]);
            bite.isTrigger = true;
            bite.radius = 0.6f;
            var attack = bite.gameObject.AddComponent<EnemyAttack>();
            attack.enemyComponent = enemies[1];
            attack.hurtValue = 2f;
            attack.attackingDelayTime = 1f;
            attack.attackingEffect = Engine.Prefab("AttackEffect");
            attack.attackingEffectPosition = bite.gameObject;
            bite.gameObject.AddComponent<Animator>();
            bite.gameObject.AddComponent<OriginEnemyAnimation>();
            // Enemy3 is the egg layer, and its eggs hatch copies of the biter prefab.
            var egg = enemies[2].AddComponent<EggEnemy>();
            egg.eggPosition = Scene.Make("EggPosition", enemies[2]);
            egg.eggs = Engine.Prefab("Egg");
            egg.eggs.AddComponent<EggEnemyEggs>().furiousEnemy = enemies[1];
            house = Stage(Spawner(0, enemies)).house;
        });

        // At 7 s the wave of five and the debug spawner's Enemy1 are all out.
        Engine.Run(7f);
        GameObject[] wave = Tagged("Enemy");
        Assert.Equal(6, wave.Length);
        // On their way they head for the house, before the hero is in sight.
        Assert.All(wave, e => Assert.True(e.GetComponent<Rigidbody2D>().velocity.x < 0f));
        Assert.Equal(1000f, hero.currentHealth[0]);

        bool biting = false;
        // The condition always returns false, so Until runs the full 15 s, 900 steps, and only
        // records whether any biter ever showed the Attacking flag.
        Until(() =>
        {
            biting |= Tagged("Enemy").Any(e => e.GetComponentInChildren<OriginEnemyAnimation>()?.animator.GetBool("Attacking") == true);
            return false;
        }, 15f);
        // A destroyed GameObject converts to false, so this checks that the house still stands.
        Assert.True(house);
        foreach (GameObject e in wave.Where(e => e.GetComponent<EggEnemy>() == null && e.GetComponent<Enemy_Fire>() != null))
        {
            Assert.InRange(Vector3.Distance(e.transform.position, hero.transform.position), 2f, 3.6f);
            Assert.True(e.GetComponent<Enemy_Fire>().enabled);
        }
        GameObject layer = wave.Single(e => e.GetComponent<EggEnemy>() != null);
        // The egg layer stops farther out than the other shooters, 3.5 to 4.6 to the right of the
        // hero.
        Assert.InRange(layer.transform.position.x - hero.transform.position.x, 3.5f, 4.6f);
        Assert.True(biting);
        Assert.True(GameObject.FindObjectsOfType<Transform>().Count(t => t.name == "AttackEffect(Clone)") >= 2);
        // The eggs laid every 3 s hatch after 5 s into biters.
        Assert.True(Tagged("Enemy").Count(e => e.name == "Enemy2(Clone)") >= 2);
        // The hero has lost more than 20 of its 1000.
        Assert.True(hero.currentHealth[0] < 980f);
        Assert.Equal(hero.currentHealth[0], hero.m_Slider.value);
    }

    [Fact]
    public void J45_KilledEnemiesPayMoneyScoreAndDeadEnemy()
    {
        Scene.Fresh();
        PlayerPrefs.SetInt("Body", 1);
        PlayerController hero = null;
        MonetarySystemController money = null;
        GameObject enemy = null, shot = null;
        Scene.Load("GameScene", () =>
        {
            hero = Hero(new Vector3(-5f, 0f, 0f));
            // Health starts at 50 in every slot, so the heal from kills can be seen.
            hero.currentHealth = Each(50f);
            money = Stage().money;
            // Health 10 against a 10-damage shot means each enemy dies from its first hit.
            enemy = EnemyPrefab("NormalEnemy", EnemyShot(5f), health: 10f);
            shot = Bullet<BulletControl>("Bullet", "bullet", b => { b.speed = 1f; b.bulletLifeTime = 2f; b.damageToGive = 10f; b.bulletDestroy = Effect("BulletDestroy"); });
        });
        // Three enemies at x 3 with y 2, 0 and -2.
        GameObject[] enemies = Enumerable.Range(0, 3).Select(i => UnityEngine.Object.Instantiate(enemy, new Vector3(3f, 2f - 2f * i, 0f), Quaternion.identity)).ToArray();
        // One step lets the new enemies start before the shots arrive.
        Engine.Step();

        // The hero's shots reach the three enemies.
        foreach (GameObject e in enemies) UnityEngine.Object.Instantiate(shot, e.transform.position - new Vector3(0.5f, 0f, 0f), Quaternion.identity);
        Engine.Run(0.1f);

        Assert.All(enemies, e => Assert.False(e));
        Assert.Equal(3, PlayerPrefs.GetInt("DeadEnemy"));
        // Three kills at moneyRewards 10 and scoring 100 each give 30 money and a score of 300.
        Assert.Equal(30, money.money);
        Assert.Equal("30", money.moneyText.text);
        Assert.Equal(300, PlayerPrefs.GetInt("Score"));
        // Body 1 heals the hero 1% of its health for each kill by a shot.
        Assert.Equal(53f, hero.currentHealth[1], 3);
        // One death star per kill, and all are gone one second later.
        Assert.Equal(3, GameObject.FindObjectsOfType<EnemyDeathEffect>().Count(d => d.name == "EnemyDesWhiteStar(Clone)"));
        Engine.Run(1f);
        Assert.Empty(GameObject.FindObjectsOfType<EnemyDeathEffect>());
    }

    [Fact]
    public void J46_SpecialBulletsFreezePoisonAndSlowWhileAurasBoostEnemies()
    {
        Scene.Fresh();
        PlayerController hero = null;
        ArmyHealth army = null;
        GameObject frozen = null, toxic = null, slow = null, addHP = null, fireRate = null;
        Scene.Load("GameScene", () =>
        {
            // The hero at (-6, 3) is the freezer's target, and the army unit at (-6, -3) is the
            // target of the poison and slow shooters.
            hero = Hero(new Vector3(-6f, 3f, 0f));
            army = ArmyUnit(new Vector3(-6f, -3f, 0f));
            Stage();
            frozen = EnemyPrefab("Enemy7FrozenBullet", Bullet<Enemy7FrozenBullet>("FrozenBullet", "EnemyBullet", b => { b.speed = 10f; b.bulletLifeTime = 2f; b.damageToGive = 1f; b.bulletDestroy = Effect("BulletDestroy"); }), fireDelay: 0.25f);
            toxic = EnemyPrefab("Enemy8ToxicBullet", Bullet<Enemy8ToxicBullet>("ToxicBullet", "EnemyBullet", b => { b.speed = 10f; b.bulletLifeTime = 2f; b.damageToGive = 1f; b.bulletDestroy = Effect("BulletDestroy"); }), fireDelay: 0.25f);
            slow = EnemyPrefab("Enemy10DelayFireRate", Bullet<Enemy10DelayFireRateBullet>("DelayBullet", "EnemyBullet", b => { b.speed = 10f; b.bulletLifeTime = 2f; b.damageToGive = 1f; b.bulletDestroy = Effect("BulletDestroy"); }), fireDelay: 0.25f);
            // The aura enemies stand still; the HP one has no Enemy_Fire, which the fire-rate aura skips.
            addHP = Aura<Enemy4AddHP>(EnemyPrefab("Enemy4AddHP", null), 4f);
            fireRate = Aura<Enemy12FireRateIncrease>(EnemyPrefab("Enemy12FireRateIncrease", EnemyShot(1f)), 4f);
            addHP.GetComponent<EnemyHealth>().speed = fireRate.GetComponent<EnemyHealth>().speed = 0f;
        });
        GameObject Place(GameObject prefab, float x, float y) { return UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, 0f), Quaternion.identity); }
        // As placed, the freezer at (-3, 3) is 3 from the hero, and the poisoner at (-3, -3) and
        // the slower at (-6, -6) are each 3 from the army unit.
        frozen = Place(frozen, -3f, 3f);
        toxic = Place(toxic, -3f, -3f);
        slow = Place(slow, -6f, -6f);
        // As placed, the HP aura at (0, 1) with radius 4 reaches the freezer, about 3.6 away, but
        // not the poisoner, 5 away; the fire-rate aura at (0, -2) reaches the poisoner, about 3.2
        // away, but not the freezer, about 5.8 away.
        addHP = Place(addHP, 0f, 1f);
        fireRate = Place(fireRate, 0f, -2f);
        bool heroFrozen = false, armyPoisoned = false, armySlowed = false;
        // Each effect is recorded the moment it is seen, so effects that later wear off still
        // count; the loop stops early once all three have happened.
        string errors = Errors(() => Until(() =>
        {
            heroFrozen |= hero.frozenSprite.activeSelf && hero.speed[0] == 0f;
            armyPoisoned |= army.toxicEffect.activeSelf && army.currentHealth < 990f;
            // The slow bullet raises the army unit's fire delay from 1 to 1.5.
            armySlowed |= army.GetComponent<ArmyFire>().fire_delay == 1.5f;
            return heroFrozen && armyPoisoned && armySlowed;
        }, 10f));

        Assert.True(heroFrozen);
        Assert.True(armyPoisoned);
        Assert.True(armySlowed);
        Assert.True(hero.currentHealth[0] < 100f);
        // The HP aura adds a quarter to the shooter beside it; the fire-rate aura cuts the other's delay by a fifth.
        Assert.Equal(125f, frozen.GetComponent<EnemyHealth>().currentHealth);
        Assert.True(frozen.GetComponent<EnemyHealth>().enemy4HPEffect.activeSelf);
        Assert.False(toxic.GetComponent<EnemyHealth>().enemy4HPEffect.activeSelf);
        // 0.25 cut by a fifth is 0.2, while the freezer, outside that aura, keeps 0.25.
        Assert.Equal(0.2f, toxic.GetComponent<Enemy_Fire>().fire_delay, 4);
        Assert.Equal(0.25f, frozen.GetComponent<Enemy_Fire>().fire_delay, 4);
        // No error may be logged, including while the fire-rate aura passes over the gunless HP
        // enemy.
        Assert.Equal("", errors);
    }

    [Fact]
    public void J47_BossesSpawnFireTheirPatternAndTheSplitBossLeavesTwoHalves()
    {
        Scene.Fresh();
        PlayerController hero = null;
        Scene.Load("GameScene", () =>
        {
            hero = Hero(new Vector3(-5f, 0f, 0f));
            Scene.Arm(hero, 10f);
            Stage();
            // The split boss and each half have 10 health; the boss scores 500 and each half 200,
            // which makes the 900 score checked later.
            GameObject split = BossPrefab("SplitBoss", 10f, 500);
            var halves = split.AddComponent<SplitBossPath>();
            halves.bossSecond = BossPrefab("SplitBoss 1", 10f, 200);
            halves.bossThird = BossPrefab("SplitBoss 2", 10f, 200);
            var fire = split.AddComponent<SplitBossFire>();
            fire.fire_delay = 3f;
            fire.bullet_prefab = EnemyShot(1f, 5f);
            // Three fire points, turned to 90, 180 and 270 degrees.
            fire.firePoint = new[] { 90f, 180f, 270f }.Select(a =>
            {
                GameObject point = Scene.Make("FirePoint", split);
                point.transform.rotation = Quaternion.Euler(0f, 0f, a);
                return point;
            }).ToArray();

            GameObject angry = BossPrefab("AngryBoss", 50f, 500);
            var laser = angry.AddComponent<AngryBossFire>();
            laser.damageToGive = 0.5f;
            laser.fire_delay = laser.cool_down_timer = 1f;
            laser.laserTimer = 2f;
            GameObject beam = Scene.Make("Laser", angry);
            beam.AddComponent<LineRenderer>();
            beam.AddComponent<Animator>();
            beam.AddComponent<LaserAnime>();

            var spawner = Scene.Make<BossSpawner>("BossSpawner");
            GameObject point0 = Scene.Make("BossPoint");
            point0.transform.position = new Vector3(5f, 0f, 0f);
            // The boss appears at (5, 0), turned 180 degrees.
            point0.transform.rotation = Quaternion.Euler(0f, 0f, 180f);
            spawner.spawn_points = new[] { point0.transform };
            spawner.waves = new[]
            {
                new BossSpawner.Wave { name = "Split", enemy = split.transform, count = 1, rate = 1f },
                new BossSpawner.Wave { name = "Angry", enemy = angry.transform, count = 1, rate = 1f },
            };
        });

        // The first boss comes 35 to 44 s in, and fires three bursts from its three points.
        Assert.True(Until(() => Tagged("Boss").Length > 0, 46f));
        // Time.time must lie between 35 and 45.1 s when the first boss is seen.
        Assert.InRange(Time.time, 35f, 45.1f);
        GameObject boss = Tagged("Boss").Single();
        Assert.Equal("SplitBoss(Clone)", boss.name);
        Engine.Run(1f);
        // Three bursts from three points make nine bullets.
        Assert.Equal(9, GameObject.FindObjectsOfType<Enemy_Bullet>().Length);

        // The hero's fire hits it: it leaves its two halves, which his next shots bring down.
        CF2Input.SetMouseButton(0, true);
        Assert.True(Until(() => !boss, 1f));
        Assert.Equal(1, PlayerPrefs.GetInt("SplitBoss"));
        Assert.Equal(new[] { "SplitBoss 1(Clone)", "SplitBoss 2(Clone)" }, Tagged("Boss").Select(b => b.name).OrderBy(n => n));
        // The halves appear 1.5 to either side of the boss's x 5, at 3.5 and 6.5.
        Assert.Equal(new[] { 3.5f, 6.5f }, Tagged("Boss").Select(b => b.transform.position.x).OrderBy(x => x));
        Assert.True(Until(() => Tagged("Boss").Length == 0, 3f));
        CF2Input.SetMouseButton(0, false);
        Assert.Equal(3, PlayerPrefs.GetInt("DeadEnemy"));
        Assert.Equal(3, PlayerPrefs.GetInt("TotalDeadEnemy"));
        // One more step runs before the score of 500 + 200 + 200 = 900 is read.
        Engine.Step();
        Assert.Equal(900, PlayerPrefs.GetInt("Score"));

        // With no boss left the next wave follows: the angry boss's laser burns the hero.
        Assert.True(Until(() => Tagged("Boss").Length > 0, 46f));
        GameObject angryBoss = Tagged("Boss").Single();
        Assert.Equal("AngryBoss(Clone)", angryBoss.name);
        float before = hero.currentHealth[0];
        Engine.Run(0.5f);
        LineRenderer line = angryBoss.GetComponentInChildren<LineRenderer>();
        Assert.True(line.enabled);
        // The beam ends at x -4.5 while the hero stands at x -5.
        Assert.Equal(-4.5f, line.GetPosition(1).x, 3);
        // More than 5 lost in 0.5 s at 0.5 per hit means more than 10 hits.
        Assert.True(hero.currentHealth[0] < before - 5f);
        Assert.Equal("dajiguang6", angryBoss.GetComponentInChildren<Animator>().playing);
    }

    [Fact]
    public void J49_GreyScreenFollowsTheHerosFallingHealth()
    {
        Scene.Fresh();
        PlayerController hero = null;
        GrayScaleLayers layers = null;
        GrayShaderControl grey = null;
        GameObject shot = null;
        Scene.Load("GameScene", () =>
        {
            hero = Hero(Vector3.zero);
            Stage();
            GameObject camera = Scene.Make("Main Camera", null, "MainCamera");
            camera.AddComponent<Camera>();
            camera.AddComponent<PostProcessingBehaviour>();
            layers = camera.AddComponent<GrayScaleLayers>();
            // Three profiles in order of falling health: Normal, Grey and DeepGrey.
            layers.grayScaleProfileSettings = new[] { "Normal", "Grey", "DeepGrey" }.Select(n => new PostProcessingProfile { name = n }).ToArray();
            // No shader is assigned: the effect then copies the frame as it is.
            grey = camera.AddComponent<GrayShaderControl>();
            // The shot prefab carries 0 damage, and each copy gets its own damage below.
            shot = EnemyShot(0f);
        });

        var seen = new System.Collections.Generic.List<(float, string, float)>();
        // Hits of 50, 15, 10 and 15 take the hero from 100 to 50, 35, 25 and 10.
        foreach (float damage in new[] { 50f, 15f, 10f, 15f })
        {
            GameObject bullet = UnityEngine.Object.Instantiate(shot, hero.transform.position - new Vector3(0.5f, 0f, 0f), Quaternion.identity);
            bullet.GetComponent<Enemy_Bullet>().damageToGive = damage;
            Engine.Run(0.1f);
            seen.Add((hero.currentHealth[0], layers.grayScaleProfile.profile.name, (float)Math.Round(grey.grayScaleAmount, 4)));
        }
        // The profile turns Grey at 35 and DeepGrey at 10, while the grey amount is still 0 at 35
        // and reaches 0.6375 at 25 and 0.765 at 10.
        Assert.Equal(new[] { (50f, "Normal", 0f), (35f, "Grey", 0f), (25f, "Grey", 0.6375f), (10f, "DeepGrey", 0.765f) }, seen);
        Assert.True(grey.enabled);
    }

    // ---- the rules the jobs rest on ----

    [Fact]
    public void EnemyStatusRules_SlowFreezePoisonAndAuraExitEachEndAndRestore()
    {
        Scene.Fresh();
        GameObject prefab = null;
        Scene.Load("GameScene", () =>
        {
            // The hero is placed far off at (-20, 20), so the enemy ignores it while the statuses
            // are tested.
            Hero(new Vector3(-20f, 20f, 0f));
            Stage();
            prefab = EnemyPrefab("NormalEnemy", EnemyShot(1f), health: 500f);
            GameObject aura = Aura<Enemy4AddHP>(EnemyPrefab("Enemy4AddHP", null), 2f);
            aura.GetComponent<EnemyHealth>().speed = 0f;
            // The aura enemy and the test enemy start on the same spot, (60, 8), inside the aura
            // of radius 2.
            UnityEngine.Object.Instantiate(aura, new Vector3(60f, 8f, 0f), Quaternion.identity);
        });
        EnemyHealth enemy = UnityEngine.Object.Instantiate(prefab, new Vector3(60f, 8f, 0f), Quaternion.identity).GetComponent<EnemyHealth>();
        Engine.Step();
        Engine.Step();
        // After two steps the aura has added a quarter: 500 becomes 625.
        Assert.Equal(625f, enemy.currentHealth);
        Assert.True(enemy.enemy4HPEffect.activeSelf);

        // Walking out of the aura takes the quarter back.
        Assert.True(Until(() => !enemy.enemy4HPEffect.activeSelf, 3f));
        Assert.Equal(500f, enemy.currentHealth);

        // A slow halves the speed once however often it lands, and ends after 6 s.
        enemy.SlowEnemySpeed();
        enemy.SlowEnemySpeed();
        Engine.Step();
        Assert.Equal(5f, enemy.speed);
        Engine.Run(6.1f);
        Assert.Equal(10f, enemy.speed);

        // A freeze (as a frozen bullet lands) stops it, shows the ice, stops its animation and its
        // shots, and thaws after 3 s.
        enemy.frozenIsActive = true;
        enemy.Defrost();
        Engine.Step();
        Assert.Equal(0f, enemy.speed);
        Assert.True(enemy.frozenSprite.activeSelf);
        // Animator speed is 0 during the freeze and back to 1 afterwards.
        Assert.Equal(0f, enemy.GetComponentInChildren<Animator>().speed);
        Engine.Run(3.1f);
        Assert.Equal(10f, enemy.speed);
        Assert.False(enemy.frozenSprite.activeSelf);
        Assert.Equal(1f, enemy.GetComponentInChildren<Animator>().speed);

        // Poison shows its cloud and drains 0.5 a physics step for 7 s.
        enemy.toxicIsActive = true;
        Engine.Run(0.05f);
        Assert.True(enemy.toxicEffect.activeSelf);
        Engine.Run(7.1f);
        Assert.False(enemy.toxicEffect.activeSelf);
        Assert.InRange(enemy.currentHealth, 324f, 326f);
        Engine.Run(1f);
        // A further second takes nothing: the poison has ended and the enemy still lives.
        Assert.InRange(enemy.currentHealth, 324f, 326f);
        Assert.True(enemy);
    }

    [Fact]
    public void BossFirePatterns_EachBossFiresItsVolleyFromItsPoints()
    {
        Scene.Fresh();
        // For each fire script, the number of fire points it gets and the number of bullets it
        // should have made after 2 s.
        var expected = new (Type script, int points, int bullets)[]
        {
            (typeof(CircularBossFire), 4, 4), (typeof(DoubleFireBossFire), 4, 4), (typeof(DoubleFireBossBullet), 4, 4),
            (typeof(RevengeBossFire), 4, 4), (typeof(SlowDownBossFIre), 4, 4), (typeof(SlowDownBossBullet), 4, 4),
            (typeof(UltimateBossBullet), 4, 4), (typeof(MachineBossFire), 4, 4), (typeof(ShotMachineBossFire), 4, 8),
            (typeof(SplitBossFire), 4, 12), (typeof(UltimateBossFire), 23, 24), (typeof(GreedyBossFire), 1, 4),
        };
        Scene.Load("GameScene", () =>
        {
            Hero(new Vector3(-5f, 0f, 0f));
            Stage();
            foreach (var (script, points, _) in expected)
            {
                GameObject boss = Scene.Make(script.Name, null, "Boss");
                Component fire = boss.AddComponent(script);
                GameObject[] at = Enumerable.Range(0, points).Select(i => Scene.Make("FirePoint" + i, boss)).ToArray();
                GameObject shot = Engine.Prefab(script.Name + "Bullet");
                // Fills the script's public fields by type: every GameObject[] gets the fire
                // points, every GameObject gets the bullet prefab, every Transform gets the first
                // point, and a field named fire_delay gets 3; all other fields keep their
                // defaults.
                foreach (System.Reflection.FieldInfo f in script.GetFields())
                {
                    if (f.FieldType == typeof(GameObject[])) f.SetValue(fire, at);
                    else if (f.FieldType == typeof(GameObject)) f.SetValue(fire, shot);
                    else if (f.FieldType == typeof(Transform)) f.SetValue(fire, at[0].transform);
                    else if (f.Name == "fire_delay") f.SetValue(fire, 3f);
                }
            }
        });

        Engine.Run(2f);
        foreach (var (script, _, bullets) in expected)
            Assert.Equal((script.Name, bullets), (script.Name, GameObject.FindObjectsOfType<Transform>().Count(t => t.name == script.Name + "Bullet(Clone)")));
    }

    [Fact]
    public void EnemyMovers_ChaserBumpsSuicideExplodesHostHatchesPatrolFlipsWatcherTurns()
    {
        Scene.Fresh();
        PlayerController hero = null;
        MonetarySystemController money = null;
        GameObject chaser = null, watcher = null, patrol = null, host = null;
        Scene.Load("GameScene", () =>
        {
            hero = Hero(Vector3.zero, 1000f);
            money = Stage().money;
            chaser = Scene.Make("Chaser", null, "Enemy");
            chaser.transform.position = new Vector3(6f, 0f, 0f);
            chaser.AddComponent<Rigidbody2D>().drag = 2f;
            chaser.AddComponent<CircleCollider2D>();
            // The chaser starts 6 to the right of the hero and hurts it for 7 on each contact.
            chaser.AddComponent<ChasePlayer>().speed = 10f;
            chaser.AddComponent<HurtPlayer>().damageToGive = 7f;
            watcher = Scene.Make("Watcher", null, "Enemy");
            // The watcher stands 5 straight above the hero at the origin.
            watcher.transform.position = new Vector3(0f, 5f, 0f);
            watcher.AddComponent<FacePlayer>();
            patrol = Scene.Make("Patrol");
            patrol.transform.position = new Vector3(12f, 10f, 0f);
            var moving = patrol.AddComponent<EnemeyDistanceMoving>();
            moving.enemy = patrol;
            moving.move_speed = 4f;
            // The checks fit this path: starting at x 12 with points at 10 and 14 and speed 4, the
            // patrol reaches 10 at 0.5 s and is at 12.8 at 1.2 s; it turns at 14 at 1.5 s and is
            // back at 11.2 at 2.2 s.
            moving.points = new[] { 10f, 14f }.Select(x => { GameObject p = Scene.Make("PatrolPoint"); p.transform.position = new Vector3(x, 10f, 0f); return p.transform; }).ToArray();
            GameObject suicide = EnemyPrefab("Enemy16Suicide", null);
            suicide.AddComponent<Enemy16Suicide>();
            Instantiate(suicide, 3f, 3f);
            GameObject hostPrefab = EnemyPrefab("HostEnemy", null);
            hostPrefab.AddComponent<HostEnemy>().normalEnemy = EnemyPrefab("NormalEnemy", EnemyShot(1f));
            host = Instantiate(hostPrefab, -20f, -20f);
        });

        Engine.Run(1.2f);
        // Facing the hero below it gives a z angle of 270.
        Assert.Equal(270f, watcher.transform.eulerAngles.z, 1);
        Assert.InRange(patrol.transform.position.x, 12.6f, 13f);
        // The z angle is 180 while the patrol heads right and 0 while it heads left.
        Assert.Equal(180f, patrol.transform.eulerAngles.z, 1);
        Engine.Run(1f);
        Assert.InRange(patrol.transform.position.x, 11f, 11.4f);
        Assert.Equal(0f, patrol.transform.eulerAngles.z % 360f, 1);

        // The host's animation event swaps it for a normal enemy where it stood.
        Vector3 stood = host.transform.position;
        // The message runs DestroyGameObject at once, so the NormalEnemy copy exists before any
        // step, while the host itself is gone only after the next step.
        host.SendMessage("DestroyGameObject");
        Assert.Equal(stood, GameObject.Find("NormalEnemy(Clone)").transform.position);
        Engine.Step();
        Assert.False(host);
        Engine.Run(1f);

        // The suicide enemy ran into the hero for 100 and died paying its reward; the chaser bumps
        // the hero for 7 each time it runs into it.
        Assert.Null(GameObject.Find("Enemy16Suicide(Clone)"));
        Assert.Equal(1, PlayerPrefs.GetInt("DeadEnemy"));
        Assert.Equal(10, money.money);
        // The suicide hit costs 100 and leaves 900; anything missing beyond that must be a whole
        // number of 7-point bumps, at least one.
        float bumps = (900f - hero.currentHealth[0]) / 7f;
        Assert.True(bumps >= 1f && bumps == Mathf.Round(bumps), "hero health " + hero.currentHealth[0]);
    }

    /// <summary>
    /// Copies a prefab to (x, y) without rotation; the Scene.Load callbacks use it too.
    /// </summary>
    static GameObject Instantiate(GameObject prefab, float x, float y)
    {
        return UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, 0f), Quaternion.identity);
    }

    [Fact]
    public void ZombieWing_ShotKillsSometimesRaiseAZombieThatFiresForFiveSeconds()
    {
        Scene.Fresh();
        PlayerPrefs.SetInt("Wing", 8);
        GameObject enemy = null, shot = null;
        Scene.Load("GameScene", () =>
        {
            Hero(new Vector3(-5f, 0f, 0f));
            Stage();
            enemy = EnemyPrefab("NormalEnemy", EnemyShot(1f), health: 10f);
            var zombie = enemy.GetComponent<EnemyHealth>().zombie.AddComponent<ZombieWing>();
            zombie.bullet_prefab = Engine.Prefab("ZombieBullet");
            shot = Bullet<BulletControl>("Bullet", "bullet", b => { b.speed = 1f; b.bulletLifeTime = 2f; b.damageToGive = 10f; b.bulletDestroy = Effect("BulletDestroy"); });
        });
        // A target for the zombie, out of everyone's way.
        Instantiate(enemy, 40f, 40f).GetComponent<EnemyHealth>().speed = 0f;

        int kills = 0;
        Vector3 spot = Vector3.zero;
        // Each round kills one fresh enemy, until a zombie rises or 60 rounds have passed.
        while (GameObject.Find("ZombieWing(Clone)") == null && kills < 60)
        {
            // Each target is a new 10-health enemy at (3, 5), allowed one step to start and then
            // shot from half a unit to its left.
            GameObject target = Instantiate(enemy, 3f, 5f);
            Engine.Step();
            spot = target.transform.position;
            UnityEngine.Object.Instantiate(shot, spot - new Vector3(0.5f, 0f, 0f), Quaternion.identity);
            Engine.Run(0.05f);
            Assert.False(target);
            kills++;
        }
        GameObject risen = GameObject.Find("ZombieWing(Clone)");
        Assert.NotNull(risen);
        // More than one kill was needed, showing that not every shot kill raises a zombie.
        Assert.True(kills > 1, "every shot kill raised a zombie");
        // The zombie rises within 0.5 of the last kill's spot.
        Assert.True(Vector3.Distance(spot, risen.transform.position) < 0.5f);
        Engine.Run(1.5f);
        // The PlayerPrefs key "ZombieWing" is 1 while the zombie lives and 0 once it is gone after
        // its 5 s.
        Assert.Equal(1, PlayerPrefs.GetInt("ZombieWing"));
        Assert.NotEmpty(GameObject.FindObjectsOfType<Transform>().Where(t => t.name == "ZombieBullet(Clone)"));
        Engine.Run(4f);
        Assert.Null(GameObject.Find("ZombieWing(Clone)"));
        Assert.Equal(0, PlayerPrefs.GetInt("ZombieWing"));
    }

    [Fact]
    public void GreedyBoss_FiresOnlyNearTheHeroUnlessFrozenAndSwallowsAtMostFiveNormalEnemies()
    {
        Scene.Fresh();
        PlayerController hero = null;
        GameObject normal = null;
        BossHealth boss = null;
        Scene.Load("GameScene", () =>
        {
            hero = Hero(new Vector3(-5f, 0f, 0f));
            Stage();
            GameObject greedy = BossPrefab("GreedyBoss", 300f, 500);
            var fire = greedy.AddComponent<GreedyBossFire>();
            fire.greedyBossFirePoint = Scene.Make("FirePoint", greedy).transform;
            fire.bullet_prefab = Engine.Prefab("GreedyBullet");
            greedy.AddComponent<HurtPlayer>().damageToGive = 10f;
            greedy.AddComponent<GreedyBossPath>();
            // The boss at x 5 starts 10 from the hero at x -5.
            boss = Instantiate(greedy, 5f, 0f).GetComponent<BossHealth>();
            normal = EnemyPrefab("NormalEnemy", EnemyShot(1f));
            normal.GetComponent<EnemyHealth>().speed = 0f;
        });
        // Counts the GreedyBullet copies that exist, by name.
        int Shots() { return GameObject.FindObjectsOfType<Transform>().Count(t => t.name == "GreedyBullet(Clone)"); }

        // 10 units from the hero it holds fire; within 7 it fires bursts of four.
        Engine.Run(2f);
        Assert.Equal(0, Shots());
        // Moving the hero to the origin puts it 5 from the boss.
        hero.transform.position = new Vector3(0f, 0f, 0f);
        Engine.Run(2.5f);
        // 2.5 s of bursts of four gives between 4 and 20 bullets.
        Assert.InRange(Shots(), 4, 20);
        boss.frozenIsActive = true;
        Engine.Run(1f);
        int frozenShots = Shots();
        Engine.Run(1f);
        Assert.Equal(frozenShots, Shots());
        Assert.True(boss.frozenSprite.activeSelf);

        // Normal enemies that run into it are swallowed for 100 health and 20 contact damage each, five at most.
        for (int i = 0; i < 6; i++)
        {
            // Six normal enemies are dropped onto the boss one at a time, 0.1 s apart.
            Instantiate(normal, 5f, 0.5f);
            Engine.Run(0.1f);
        }
        // Five are swallowed: 300 + 5 × 100 = 800 health and 10 + 5 × 20 = 110 contact damage, and
        // the sixth enemy is left standing.
        Assert.Equal(800f, boss.currentHealth);
        Assert.Equal(110f, boss.GetComponent<HurtPlayer>().damageToGive);
        Assert.Equal(5, PlayerPrefs.GetInt("DeadEnemy"));
        Assert.Single(GameObject.FindObjectsOfType<EnemyHealth>());
    }
}
