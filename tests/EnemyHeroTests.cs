// Job J48: the enemy hero (EnemyHeroBehavior with EnemyHeroHealth, EnemyHeroRadar, the AI zones,
// EnemyHeroBullet and the ENHero* skills).
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EnemyHeroTests
{
    /// <summary>A battle field: the hero's own house at x 30 and the player's House at x -30.</summary>
    static GameObject Field()
    {
        // The player's House is far left at x -30 and the hero's own house far right at x 30, so
        // in these tests a chasing hero shows as x falling and a hero going home shows as x
        // rising.
        Scene.Wire(Scene.Make<SpawnController>("SpawnController"), 1);
        Scene.Make("House", null, "House").transform.position = new Vector3(-30, 0, 0);
        GameObject enemyHouse = Scene.Make("EnemyHouse", null, "EnemyHouse");
        enemyHouse.transform.position = new Vector3(30, 0, 0);
        return enemyHouse;
    }

    /// <summary>The player's hero with 100 health, standing at x.</summary>
    static PlayerController Player(float x)
    {
        GameObject go = Scene.Make("Player", null, "Player");
        go.transform.position = new Vector3(x, 0, 0);
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<CircleCollider2D>();
        // Speed and health are one-slot arrays, so every check reads slot 0; tempSpeed is set to
        // match speed.
        PlayerController player = Scene.Wire(go.AddComponent<PlayerController>(), 3);
        player.speed = new float[] { 5 };
        player.tempSpeed = 5;
        player.startingHealth = new float[] { 100 };
        player.currentHealth = new float[] { 100 };
        return player;
    }

    /// <summary>An "[EN]AimShoot" bullet prefab.</summary>
    static GameObject AimShoot(float damage)
    {
        GameObject prefab = Engine.Prefab("[EN]AimShoot");
        prefab.AddComponent<CircleCollider2D>().radius = 0.2f;
        EnemyHeroBullet bullet = prefab.AddComponent<EnemyHeroBullet>();
        bullet.speed = 8;
        bullet.bulletLifeTime = 3;
        bullet.damageToGive = damage;
        bullet.bulletDestroy = Engine.Prefab("BulletDestroy");
        bullet.vectorToTarget = new Vector3[1];
        return prefab;
    }

    /// <summary>The enemy hero at x with health 100 and its radar of radius 12.</summary>
    static EnemyHeroBehavior Hero(float x, GameObject enemyHouse, float damage = 10)
    {
        GameObject go = Scene.Make("EnemyHero1", null, "EnemyHero");
        go.transform.position = new Vector3(x, 0, 0);
        go.AddComponent<Rigidbody2D>().drag = 2;
        go.AddComponent<CircleCollider2D>();
        // The hero starts with 100 health, and enemyHouse is the home the safety-zone test expects
        // it to reach, ending within 7 of it.
        EnemyHeroHealth health = Scene.Wire(go.AddComponent<EnemyHeroHealth>());
        health.health = 100;
        health.enemyHouse = enemyHouse;
        EnemyHeroBehavior hero = go.AddComponent<EnemyHeroBehavior>();
        hero.speed = 10;
        hero.rotationSpeed = 10;
        // heroToObjectDistance 4 is the gap J48 expects the hero to close to: after the chase it
        // stands at most 4 from the player.
        hero.heroToObjectDistance = 4;
        hero.bulletPrefab = AimShoot(damage);
        // fireDelay 1 with bullet damage 10 gives J48's numbers: no hit by 1 s, and at least one
        // 10-point hit, 100 to 90, by 3 s.
        hero.fireDelay = 1;
        GameObject radar = Scene.Make("Radar", go);
        radar.transform.localPosition = Vector3.zero;
        CircleCollider2D sight = radar.AddComponent<CircleCollider2D>();
        sight.isTrigger = true;
        // A radius of 12 around the hero at x 10 reaches the player at x 0, which is 10 away, and
        // both turrets of the targeting test, about 5.4 and 8.2 away.
        sight.radius = 12;
        radar.AddComponent<EnemyHeroRadar>().heroComponent = hero;
        return hero;
    }

    /// <summary>A trigger zone of the given size at x with the component T.</summary>
    static T Zone<T>(float x, float size) where T : Component
    {
        // The zone object is named after T and gets a square trigger box centred on x, so
        // Zone<AIHitAndRunTrigger1>(10, 4) spans x 8 to 12.
        GameObject go = Scene.Make(typeof(T).Name);
        go.transform.position = new Vector3(x, 0, 0);
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.isTrigger = true;
        box.size = new Vector2(size, size);
        return go.AddComponent<T>();
    }

    static float X(Component c)
    {
        return c.transform.position.x;
    }

    [Fact]
    public void J48_StageHeroChasesTheSeenPlayerAndShootsIt()
    {
        Scene.Fresh();
        // With the key "Hero1_1" the controller switches on heroesObjects[0], and the list here
        // holds only the one hero.
        PlayerPrefs.SetString("LevelLoader", "Hero1_1");
        PlayerController player = null;
        EnemyHeroBehavior hero = null;
        Scene.Load("GameScene", () =>
        {
            GameObject enemyHouse = Field();
            player = Player(0);
            hero = Hero(10, enemyHouse);
            // The hero starts inactive, so the first check shows that the GameSceneController
            // switched it on.
            hero.gameObject.SetActive(false);
            Scene.Make<GameSceneController>("GameSceneController").heroesObjects = new[] { hero.gameObject };
        });
        Engine.Run(0.1f);
        Assert.True(hero.gameObject.activeSelf);
        Assert.Equal(player.gameObject, hero.baseObject[0]);

        Engine.Run(0.9f);
        // One second in, the hero has moved left past x 8 toward the player but has not yet hit
        // it.
        Assert.True(X(hero) < 8f);
        Assert.Equal(100f, player.currentHealth[0]);

        Engine.Run(2f);
        Assert.True(Vector3.Distance(hero.transform.position, player.transform.position) <= 4f);
        Assert.True(player.currentHealth[0] <= 90f);
    }

    [Fact]
    public void HeroChasesTheSeenPlayerFirstThenTheNearestTarget()
    {
        Scene.Fresh();
        EnemyHeroBehavior hero = null;
        Scene.Load("GameScene", () =>
        {
            GameObject enemyHouse = Field();
            Player(0);
            // Two Base-tagged turrets at x 8: seen from the hero at (10, 0), LaserBase at y 5 is
            // about 5.4 away and FarBase at y -8 about 8.2 away, while the player is 10 away.
            foreach (var (name, y) in new[] { ("FarBase", -8), ("LaserBase", 5) })
            {
                GameObject turret = Scene.Make(name, null, "Base");
                turret.transform.position = new Vector3(8, y, 0);
                turret.AddComponent<BoxCollider2D>();
            }
            hero = Hero(10, enemyHouse);
        });
        Engine.Run(1f);
        // The player comes first although it is the farthest target; the turrets follow nearest
        // first, LaserBase before FarBase.
        Assert.Equal(new[] { "Player", "LaserBase", "FarBase" }, hero.baseObject.ConvertAll(o => o.name));
        // The hero keeps y near 0, so it heads for the player rather than for the nearer turret.
        Assert.True(hero.transform.position.x < 8f && Mathf.Abs(hero.transform.position.y) < 1f);
    }

    [Fact]
    public void FrozenSkillStopsTheHeroForThreeSeconds()
    {
        Scene.Fresh();
        EnemyHeroBehavior hero = null;
        Scene.Load("GameScene", () =>
        {
            hero = Hero(10, Field());
            GameObject ice = Scene.Make("FrozenSkill");
            ice.transform.position = new Vector3(10, 0, 0);
            CircleCollider2D circle = ice.AddComponent<CircleCollider2D>();
            circle.isTrigger = true;
            circle.enabled = false;
            FrozenSkill frozen = ice.AddComponent<FrozenSkill>();
            frozen.damageToGive = 5;
            frozen.enemy = new List<GameObject>();
            frozen.boss = new List<GameObject>();
        });
        // Within 0.1 s the ice has frozen the hero and taken 5 health, leaving 95 of 100.
        Engine.Run(0.1f);
        Assert.True(hero.frozenIsActive);
        Assert.Equal(95f, hero.GetComponent<EnemyHeroHealth>().currentHealth);
        float x = X(hero);

        // At 2.6 s the hero still stands where it was frozen; at 4.1 s, past the 3 s freeze, it
        // has moved left again.
        Engine.Run(2.5f);
        Assert.Equal(x, X(hero));

        Engine.Run(1.5f);
        Assert.False(hero.frozenIsActive);
        Assert.True(X(hero) < x - 1f);
    }

    [Fact]
    public void SlowBulletHalvesTheHeroSpeedOnceForSixSeconds()
    {
        Scene.Fresh();
        EnemyHeroBehavior hero = null;
        GameObject slow = Engine.Prefab("SlowBullet");
        slow.AddComponent<BoxCollider2D>();
        slow.AddComponent<SlowBulletControl>().bulletLifeTime = 5;
        slow.GetComponent<SlowBulletControl>().damageToGive = 1;
        slow.GetComponent<SlowBulletControl>().bulletDestroy = Engine.Prefab("BulletDestroy");
        Scene.Load("GameScene", () => hero = Hero(10, Field()));

        // The slow bullet is spawned on the hero and halves its speed from 10 to 5.
        Object.Instantiate(slow, hero.transform.position, Quaternion.identity);
        Engine.Run(1f);
        Assert.Equal(5f, hero.speed);
        // A second hit within the 6 s keeps the speed at 5 rather than halving it to 2.5, yet both
        // hits deal damage: 100 minus 1 minus 1 is 98.
        Object.Instantiate(slow, hero.transform.position, Quaternion.identity);
        Engine.Run(1f);
        Assert.Equal(5f, hero.speed);
        Assert.Equal(98f, hero.GetComponent<EnemyHeroHealth>().currentHealth);

        // At 6.5 s after the first hit the slow has ended and speed is back to 10.
        Engine.Run(4.5f);
        Assert.Equal(10f, hero.speed);
    }

    [Fact]
    public void SafetyZoneSendsTheHurtHeroHomeToHeal()
    {
        Scene.Fresh();
        EnemyHeroBehavior hero = null;
        Scene.Load("GameScene", () =>
        {
            hero = Hero(15, Field());
            // The safety zone of side 6 is centred on the hero at x 15, so the hero stands inside
            // it from the first step.
            Zone<AISafetyTrigger1>(15, 6);
        });
        EnemyHeroHealth health = hero.GetComponent<EnemyHeroHealth>();
        // One 10-point hit takes the hero to 90 before any step runs.
        health.HurtEnemy(10);
        Engine.Run(0.1f);
        Assert.True(hero.onSafetyColumn1);

        Engine.Run(4f);
        // After 4 s the hero has travelled from x 15 to within 7 of its house at x 30 and has
        // begun to heal above 90.
        Assert.True(Vector3.Distance(hero.transform.position, health.enemyHouse.transform.position) <= 7f);
        Assert.True(hero.healthIsRecovering);
        Assert.True(health.currentHealth > 90f);

        Engine.Run(4f);
        // By 8.1 s it is back at 100 and has left the safety state; in the next 2 s it moves more
        // than 1 unit left.
        Assert.Equal(100f, health.currentHealth);
        Assert.False(hero.onSafetyColumn1);
        float x = X(hero);
        Engine.Run(2f);
        Assert.True(X(hero) < x - 1f);
    }

    [Fact]
    public void HitInsideHitAndRunZoneMakesTheHeroBreakOffUntilOutOfIt()
    {
        Scene.Fresh();
        EnemyHeroBehavior hero = null;
        Scene.Load("GameScene", () =>
        {
            GameObject enemyHouse = Field();
            Player(0);
            hero = Hero(10, enemyHouse);
            // The zone of side 4 is centred on the hero at x 10 and covers x 8 to 12.
            Zone<AIHitAndRunTrigger1>(10, 4);
        });
        Engine.Run(0.2f);
        float x = X(hero);
        Assert.True(hero.hitAndRunTrigger1IsActive);

        // A 1-point hit inside the zone makes the hero move right, away from the player at x 0.
        hero.GetComponent<EnemyHeroHealth>().HurtEnemy(1);
        Engine.Run(1f);
        Assert.True(X(hero) > x);

        // The loop runs at most 120 steps, stopping once the hero leaves the zone state, so a hero
        // that never leaves fails the next check instead of looping forever.
        for (int i = 0; i < 120 && hero.hitAndRunTrigger1IsActive; i++) Engine.Step();
        Engine.Run(0.05f);
        Assert.False(hero.hitAndRunTrigger1IsActive);
        // Leaving the zone also resets the hit count to 0, and the hero then turns back to the
        // left.
        Assert.Equal(0, hero.heroIsAttackedNum);
        x = X(hero);
        Engine.Run(2f);
        Assert.True(X(hero) < x - 1f);
    }

    [Fact]
    public void HeroSkillsHurtThePlayerInRange()
    {
        // A blast prefab is placed where the hero stands.
        Scene.Fresh();
        PlayerController player = null;
        Scene.Load("GameScene", () =>
        {
            GameObject enemyHouse = Field();
            player = Player(0);
            // Bullet damage 0 means only the skill can hurt the player; the hero at x 3 has the
            // player at x 0 inside the blast radius of 4, and one 30-point blast leaves 70.
            EnemyHeroBehavior hero = Hero(3, enemyHouse, 0);
            GameObject explode = Engine.Prefab("ENHeroExplodeSkill");
            CircleCollider2D blast = explode.AddComponent<CircleCollider2D>();
            blast.isTrigger = true;
            blast.radius = 4;
            explode.AddComponent<ENHeroExplodeSkill>().damageToGive = 30;
            hero.skill = explode;
            hero.skillDelay = 10;
        });
        Engine.Run(1f);
        Assert.Equal(70f, player.currentHealth[0]);
        Assert.NotNull(GameObject.Find("ENHeroExplodeSkill(Clone)"));

        // The laser is the hero's own child: switched on, it switches itself off after 5 s.
        Scene.Fresh();
        GameObject laser = null;
        Scene.Load("GameScene", () =>
        {
            GameObject enemyHouse = Field();
            player = Player(0);
            EnemyHeroBehavior hero = Hero(-3, enemyHouse, 0);
            laser = Scene.Make("ENHeroLaser", hero.gameObject);
            laser.AddComponent<LineRenderer>();
            ENHeroLaser beam = Scene.Wire(laser.AddComponent<ENHeroLaser>());
            beam.damageToGive = 0.2f;
            laser.SetActive(false);
            hero.skill = laser;
            // skillDelay 8 is why the laser, off again at 6 s, is back on by 8.5 s.
            hero.skillDelay = 8;
        });
        Engine.Run(1f);
        Assert.True(laser.activeSelf);
        // Within 1 s the beam, at 0.2 per hit, has taken more than 10 health.
        Assert.True(player.currentHealth[0] < 90f);
        Engine.Run(5f);
        Assert.False(laser.activeSelf);
        float health = player.currentHealth[0];
        Engine.Run(2.5f);
        Assert.True(laser.activeSelf);
        Assert.True(player.currentHealth[0] < health);
    }
}
