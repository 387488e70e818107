// The start: plays the engine's part for one battle, and no more. It registers the scenes the
// scripts load, builds in code what the battle scene (GameScene, build index 2) holds for stage
// Hero1_1, loads it, holds the touch controls (move toward the enemy house, fire), runs the loop
// and prints what the game shows. Every number it prints is computed by the scripts in src/.
// Usage: dotnet run --project play [game seconds, default 120]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using ControlFreak2;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

float limit = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 120f;
PlayerController hero = null;
MonetarySystemController bank = null;
GameOver result = null;

Engine.Reset();
foreach (string name in new[] { "MainScene", "CharacterSelection", "GameScene", "StageScene", "AchievementMenu", "TutorialScene", "HiddenScene" })
    Engine.AddScene(name, name == "GameScene" ? Battle : () => { });
PlayerPrefs.SetString("LevelLoader", "Hero1_1"); // written by the stage screen before it loads the battle
SceneManager.LoadScene("GameScene");
CF2Input.SetAxis("Horizontal", 1f);
CF2Input.SetMouseButton(0, true);

int shown = -1;
while (PlayerPrefs.GetInt("GameOver") == 0 && Time.time < limit)
{
    Engine.Step();
    if (shown < 0) Console.WriteLine("Loaded " + SceneManager.GetActiveScene().name + " (build index " + SceneManager.GetActiveScene().buildIndex + "), stage " + PlayerPrefs.GetString("LevelLoader"));
    if ((int)Time.time <= shown) continue;
    shown = (int)Time.time;
    Console.WriteLine($"{shown,4} s  health {hero.currentHealth[hero.currentCharacterNumber],5}  money {bank.money,4}  score {PlayerPrefs.GetInt("Score"),4}  DeadEnemy {PlayerPrefs.GetInt("DeadEnemy"),3}");
}
Console.WriteLine($"GameOver {PlayerPrefs.GetInt("GameOver")}  time {result.timingText.text}  score {result.scoreText.text}  enemies dead {result.enemiesDeadText.text}");
Console.WriteLine($"Hero1 {PlayerPrefs.GetInt("Hero1")}  Hero2 {PlayerPrefs.GetInt("Hero2")}");

// What GameScene holds for stage Hero1_1; x grows from the home house (left) to the enemy house.
void Battle()
{
    GameObject effect = Engine.Prefab("HitEffect");
    GameObject death = Engine.Prefab("EnemyDesWhiteStar");
    death.AddComponent<EnemyDeathEffect>();

    GameObject shot = Engine.Prefab("NormalBullet");
    shot.tag = "bullet";
    shot.AddComponent<CircleCollider2D>().radius = 0.2f;
    var bullet = shot.AddComponent<BulletControl>();
    bullet.speed = 12f; bullet.bulletLifeTime = 1.5f; bullet.damageToGive = 10f; bullet.bulletDestroy = effect;

    GameObject enemyShot = Engine.Prefab("EnemyBullet");
    enemyShot.tag = "EnemyBullet";
    enemyShot.AddComponent<CircleCollider2D>().radius = 0.15f;
    var enemyBullet = enemyShot.AddComponent<Enemy_Bullet>();
    enemyBullet.speed = 8f; enemyBullet.bulletLifeTime = 1.5f; enemyBullet.damageToGive = 5f; enemyBullet.bulletDestroy = effect;

    GameObject enemy = Engine.Prefab("Enemy1");
    enemy.tag = "Enemy";
    enemy.AddComponent<SpriteRenderer>();
    enemy.AddComponent<Rigidbody2D>().drag = 4f;
    enemy.AddComponent<BoxCollider2D>();
    var enemyHealth = enemy.AddComponent<EnemyHealth>();
    enemyHealth.health = 30f; enemyHealth.speed = 6f; enemyHealth.rotationSpeed = 5f; enemyHealth.enemyToObjectDistance = 3f;
    enemyHealth.scoring = 10; enemyHealth.moneyRewards = 5; enemyHealth.EnemyDesWhiteStar = death;
    Wire(enemyHealth);
    var enemyFire = enemy.AddComponent<Enemy_Fire>();
    enemyFire.bullet_prefab = enemyShot; enemyFire.fire_delay = 1.5f;
    var radar = Make("Radar", enemy).AddComponent<CircleCollider2D>();
    radar.isTrigger = true; radar.radius = 6f;
    radar.gameObject.AddComponent<EnemyRadar>().enemyComponent = enemyHealth;

    // The hero and its two backup characters, which this stage leaves unused.
    GameObject player = Make("Player", null, "Player", -13f);
    GameObject ch2 = Make("CH2Player", null, "Player"), ch3 = Make("CH3Player", null, "Player");
    ch2.SetActive(false); ch3.SetActive(false);
    player.AddComponent<Rigidbody2D>();
    player.AddComponent<BoxCollider2D>();
    hero = player.AddComponent<PlayerController>();
    var fire = player.AddComponent<PlayerFire>();
    fire.timeBetweenShots = 0.25f; fire.normalBullet = bullet;
    Wire(fire);
    hero.theFire = fire;
    hero.players = new[] { player, ch2, ch3 };
    hero.speed = new[] { 1.2f }; hero.tempSpeed = 1.2f;
    hero.startingHealth = new[] { 300f }; hero.currentHealth = new[] { 300f };
    hero.deadSound = hero.dashSound = hero.itemSound = player.AddComponent<AudioSource>();
    GameObject healthBar = Make("PlayerHealthSlider");
    hero.m_Slider = healthBar.AddComponent<Slider>();
    healthBar.AddComponent<PlayerHealthSlider>();
    Wire(hero);
    Wire(player.AddComponent<FirearmItemController>());
    Wire(player.AddComponent<PlayerAttackingEffect>());
    for (int i = 1; i <= 3; i++) Make("AttackSprite" + i, player);
    Wire(player.AddComponent<BodySelection>()).health = new float[13];
    Wire(player.AddComponent<WingSelection>());
    Wire(player.AddComponent<ArmorSelection>());
    Wire(player.AddComponent<HeadSelection>());
    Wire(player.AddComponent<EscortSelection>());
    var switcher = Make("PlayerSwitchController").AddComponent<PlayerSwitchController>();
    switcher.players = hero.players;
    Wire(switcher);

    // The home house, and the wall behind it that falls when an enemy gets there.
    GameObject home = Make("HouseObjects", null, "House", -16f);
    home.AddComponent<BoxCollider2D>().size = new Vector2(2f, 8f);
    Wire(home.AddComponent<HouseObjectsController>()).wallHealth = 100f;
    GameObject homeWall = Make("HouseWall", null, "Untagged", -18f);
    homeWall.AddComponent<BoxCollider2D>().size = new Vector2(1f, 8f);
    homeWall.AddComponent<HouseWall>();

    // The enemy house, and its wall that the hero reaches first.
    GameObject enemyHouse = Make("EnemyHouseObjects", null, "EnemyHouse", 17f);
    enemyHouse.AddComponent<BoxCollider2D>().size = new Vector2(2f, 8f);
    Wire(enemyHouse.AddComponent<EnemyHouseObjects>()).enemyWallHealth = 100f;
    GameObject enemyWall = Make("EnemyHouseWall", null, "Untagged", 15.5f);
    enemyWall.AddComponent<BoxCollider2D>().size = new Vector2(1f, 8f);
    enemyWall.AddComponent<EnemyHouseWall>();

    // The stage's enemy spawner, switched on by SpawnController for Hero1_1.
    GameObject spawnList = Make("EnemySpawner1_1", null, "EnemySpawnsList");
    spawnList.SetActive(false);
    var waves = spawnList.AddComponent<WaveSpawner>();
    Transform e = enemy.transform;
    waves.waves = new[] { new WaveSpawner.Wave { name = "Wave1", enemy_one = e, enemy_two = e, enemy_three = e, enemy_four = e, enemy_five = e, count = 5, rate = 1f } };
    waves.homeArmyInstPoint = new Transform[5];
    for (int i = 0; i < 5; i++) waves.homeArmyInstPoint[i] = Make("EnemyPoint" + i, spawnList, "Untagged", 13f, (i + 1) / 2 * (i % 2 == 0 ? 0.6f : -0.6f)).transform;
    Wire(waves);
    var spawn = Make("SpawnController").AddComponent<SpawnController>();
    spawn.enemySpawnList = new[] { spawnList };
    Wire(spawn);

    bank = Make("MonetarySystemController").AddComponent<MonetarySystemController>();
    bank.salary = 10; bank.salaryMaximum = 100; bank.countDownTime = 2f;
    Wire(bank);
    var population = Wire(Make("PopulationController").AddComponent<PopulationController>());
    population.armyTotalNumber = new List<GameObject>();
    population.enemyTotalNumber = new List<GameObject>();
    Wire(Make("GameSceneController").AddComponent<GameSceneController>()).populationCTR = population;

    GameObject over = Make("GameOver");
    over.AddComponent<Animator>();
    result = over.AddComponent<GameOver>();
    result.overCanvas = Make("OverCanvas").AddComponent<Canvas>();
    result.gameControllCanvas = Make("GameControllCanvas").AddComponent<Canvas>();
    result.gameCanvas = Make("GameCanvas").AddComponent<Canvas>();
    Wire(result);
}

GameObject Make(string name, GameObject parent = null, string tag = "Untagged", float x = 0f, float y = 0f)
{
    var go = new GameObject(name) { tag = tag };
    if (parent != null) go.transform.SetParent(parent.transform);
    go.transform.localPosition = new Vector3(x, y, 0f);
    return go;
}

// Gives each unset reference of a script (objects, points, UI texts, images and sliders) its own
// hidden child, as the designer fills the inspector; arrays get four entries.
T Wire<T>(T script) where T : Component
{
    foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
    {
        Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
        object value = f.GetValue(script);
        if (Array.IndexOf(new[] { typeof(GameObject), typeof(Transform), typeof(Text), typeof(Image), typeof(Slider) }, t) < 0
            || (value is Array a ? a.Length > 0 : (UnityEngine.Object)value != null)) continue;
        Array pieces = Array.CreateInstance(t, f.FieldType.IsArray ? 4 : 1);
        for (int i = 0; i < pieces.Length; i++)
        {
            GameObject piece = Make(f.Name + i, script.gameObject);
            piece.SetActive(false);
            pieces.SetValue(t == typeof(GameObject) ? piece : t == typeof(Transform) ? piece.transform : (object)piece.AddComponent(t), i);
        }
        f.SetValue(script, f.FieldType.IsArray ? pieces : pieces.GetValue(0));
    }
    return script;
}
