// Jobs J25-J29 and J31-J33: the hero in battle, built as the battle scene holds it.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using ControlFreak2;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Every test follows the same steps. It calls Fresh, builds the scene with Build (the optional
/// callback can adjust it), drives input through CF2Input, advances frames with Engine.Step or
/// Engine.Run, asserts on the result, and finishes with NoErrors so nothing the loop logged goes
/// unnoticed.
/// </summary>
public class HeroTests
{
    /// <summary>What the battle scene holds around the hero, as the tests reach it.</summary>
    class Battle
    {
        /// <summary>
        /// Holds the heroes in the order Player, CH2Player, CH3Player. Build leaves only index 0
        /// active; the other two are backups.
        /// </summary>
        public PlayerController[] heroes;
        /// <summary>
        /// One panel shared by every hero: each hero's FirearmItemController is given this same
        /// instance.
        /// </summary>
        public FirearmSkillButtons panel;
        /// <summary>
        /// The slider, count text and damage image are shared HUD elements, and all three heroes'
        /// controllers are pointed at them.
        /// </summary>
        public Slider health;
        public Text count;
        public Image damage;
        /// <summary>
        /// Sits at (2.5, 0) with 100000 health, so no test can kill it, and each hit shows up as an
        /// exact difference from 100000.
        /// </summary>
        public EnemyHealth enemy;
        /// <summary>
        /// Read back from PlayerMovementBoundary after it is wired, so J25 can check where the
        /// walls ended up.
        /// </summary>
        public GameObject leftWall, rightWall;
        /// <summary>
        /// Always index 0, even after a death hands control to another hero. J32 therefore reaches
        /// the second hero through heroes[1].
        /// </summary>
        public PlayerController Hero { get { return heroes[0]; } }
    }

    /// <summary>
    /// Replaced by every Fresh. Console.SetError redirects the process-wide stream, so NoErrors
    /// only sees what was written since the latest Fresh; in J31 the second NoErrors covers only
    /// the body-11 half.
    /// </summary>
    static StringWriter errors;
    /// <summary>PlayerMovementBoundary looks the hero up by tag every frame and throws while none is alive.</summary>
    const string NoHeroLeft = "at PlayerMovementBoundary.Update()";

    /// <summary>An empty engine; what the loop logs (exceptions included) is kept for NoErrors.</summary>
    static void Fresh()
    {
        // The engine is reset before the writer is swapped, so anything written during the reset
        // goes to the previous writer, not into this test's log.
        Scene.Fresh();
        errors = new StringWriter();
        Console.SetError(errors);
    }

    /// <summary>Fails on anything the loop logged, leaving out the lines that contain one of <paramref name="allowed"/>.</summary>
    static void NoErrors(params string[] allowed)
    {
        // The lookahead split cuts the log at every line that starts with "Error: " or "Exception:
        // " without consuming the marker. Each chunk is therefore one entry plus its continuation
        // lines, such as a stack trace. An exception whose trace contains "at
        // PlayerMovementBoundary.Update()" is dropped whole by NoErrors(NoHeroLeft). With no
        // allowed strings, Any is false and every chunk is kept.
        string log = string.Join("", System.Text.RegularExpressions.Regex.Split(errors.ToString(), "(?m)^(?=Error: |Exception: )").Where(e => !allowed.Any(e.Contains)));
        // The leftover log doubles as the failure message, so a failing test prints exactly what
        // was logged.
        Assert.True(log == "", log);
    }

    static void Set(object target, string field, object value)
    {
        // The flags reach private fields too. A missing name makes GetField return null and the
        // call throw, so every type passed to Bullet must declare speed, damageToGive and
        // bulletDestroy.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    /// <summary>
    /// The default of 13 matches the per-body arrays such as startingHealth, which run from index 0
    /// to 12; the tests use body 11.
    /// </summary>
    static float[] Fill(float value, int n = 13) { return Enumerable.Repeat(value, n).ToArray(); }

    /// <summary>A player bullet prefab: tagged "bullet", a body, a box and its control with speed, lifetime and damage.</summary>
    static T Bullet<T>(string name, GameObject impact, bool trigger = false, float speed = 10f, float damage = 10f) where T : Component
    {
        // Each bullet control gets a 0.3 box; laser, thunder and boomerang pass trigger true, the
        // rest get a solid box.
        GameObject go = Engine.Prefab(name);
        go.tag = "bullet";
        go.AddComponent<Rigidbody2D>();
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(0.3f, 0.3f);
        box.isTrigger = trigger;
        go.AddComponent<SpriteRenderer>();
        T control = go.AddComponent<T>();
        Set(control, "speed", speed);
        Set(control, "damageToGive", damage);
        Set(control, "bulletDestroy", impact);
        // GetField without flags finds only public instance fields. The 2 s lifetime is therefore
        // set only on controls that declare it publicly; others keep their own value.
        FieldInfo life = typeof(T).GetField("bulletLifeTime");
        if (life != null) life.SetValue(control, 2f);
        return control;
    }

    static GameObject Point(GameObject hero, string name, float x, float y)
    {
        // Children of the hero at a local offset. Muzzles and fire points sit 0.8 ahead of the
        // hero so shots start in front of it.
        GameObject p = Scene.Make(name, hero);
        p.transform.localPosition = new Vector3(x, y, 0f);
        return p;
    }

    /// <summary>One hero object (Player, CH2Player or CH3Player) with its body, scripts, fire points and outfit.</summary>
    static PlayerController Hero(string name, Battle b, GameObject[] prefabs)
    {
        // The "Player" tag matters: J32 finds the active hero with
        // FindGameObjectWithTag("Player").
        GameObject go = Scene.Make(name, null, "Player");
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<CircleCollider2D>().radius = 0.3f;
        go.AddComponent<Animator>();
        PlayerController pc = go.AddComponent<PlayerController>();
        PlayerFire fire = go.AddComponent<PlayerFire>();
        FirearmItemController items = go.AddComponent<FirearmItemController>();
        PlayerAttackingEffect attack = go.AddComponent<PlayerAttackingEffect>();
        go.AddComponent<PlayerMotorBound>();
        BodySelection body = go.AddComponent<BodySelection>();
        WingSelection wing = go.AddComponent<WingSelection>();
        ArmorSelection armor = go.AddComponent<ArmorSelection>();
        HeadSelection head = go.AddComponent<HeadSelection>();
        EscortSelection escort = go.AddComponent<EscortSelection>();

        // Every body moves at 5. J26 expects a plain velocity of 5, J31 expects a slow to 2.5 and
        // a return to 5.
        pc.speed = Fill(5f);
        pc.tempSpeed = 5f;
        // The heal caps of HealthArea are the heroes' starting healths.
        pc.startingHealth = new float[] { 100, 80, 110, 70, 130, 130, 100, 100, 200, 100, 100, 100, 100 };
        // A copy, so damage only lowers currentHealth and startingHealth stays intact as the cap:
        // in J33 healing stops at 100 for body 0.
        pc.currentHealth = (float[])pc.startingHealth.Clone();
        pc.countText = b.count;
        pc.m_Slider = b.health;
        pc.damageImage = b.damage;
        pc.theFire = fire;
        pc.dashSmoke = prefabs[0];
        pc.playerGetHitDestroy = prefabs[1];
        pc.body11Explode = prefabs[2];
        pc.dashParticle = Scene.Make("DashParticle", go);
        // Six skill objects, all created inactive.
        pc.skill = Enumerable.Range(0, 6).Select(i => { GameObject s = Scene.Make("Skill" + i); s.SetActive(false); return s; }).ToArray();
        pc.dashSound = Scene.Make<AudioSource>("DashSound", go);
        pc.itemSound = Scene.Make<AudioSource>("ItemSound", go);
        pc.deadSound = Scene.Make<AudioSource>("DeadSound", go);
        Scene.Wire(pc);

        // With 0.2 s between shots, J28's 0.6 s of holding H yields three or four bullets.
        fire.timeBetweenShots = 0.2f;
        // One muzzle prefab serves every muzzle animation.
        fire.muzzleAnime = fire.muzzleAnimeLaserFire = fire.muzzleAnimeMachineFire = fire.muzzleAnimeFrozenFire = fire.muzzleAnimeFrontEnd = prefabs[3];
        fire.muzzleTransform = Enumerable.Range(0, 6).Select(i => Point(go, "Muzzle" + i, 0.8f, 0f).transform).ToArray();
        // Collects every public GameObject field of PlayerFire whose name contains "firepoint", in
        // any case.
        FieldInfo[] points = typeof(PlayerFire).GetFields().Where(f => f.FieldType == typeof(GameObject) && f.Name.ToLower().Contains("firepoint")).ToArray();
        // Each fire point gets its own child. The y offset cycles through -0.2, -0.1, 0, 0.1, 0.2
        // as (i % 5 - 2) * 0.1: i = 0 gives -0.2 and i = 6 gives -0.1. Points that share a head's
        // volley are spread apart.
        for (int i = 0; i < points.Length; i++) points[i].SetValue(fire, Point(go, points[i].Name, 0.8f, (i % 5 - 2) * 0.1f));
        // Every public Component-typed field except Transform gets the first prefab that carries
        // that type; a BulletControl field gets NormalBullet, for example. First throws when no
        // prefab matches, so each such field needs a matching prefab in Build's list.
        foreach (FieldInfo f in typeof(PlayerFire).GetFields().Where(f => typeof(Component).IsAssignableFrom(f.FieldType) && f.FieldType != typeof(Transform)))
            f.SetValue(fire, prefabs.Select(p => p.GetComponent(f.FieldType)).First(c => c != null));

        items.firearmSkillPanel = b.panel;
        Scene.Wire(items);
        // Only the array is sized here; the three entries are filled from the named children made
        // below.
        attack.attackSprite = new GameObject[3]; // BodySelection finds the hero's own AttackSprite1-3 by name
        // Three children named AttackSprite1 to AttackSprite3. J27 expects taps to show all three.
        for (int i = 1; i <= 3; i++) Scene.Make("AttackSprite" + i, go);
        Scene.Wire(body, 13);
        // Assigned after Wire, so these 13 zeros replace whatever the wiring left in health.
        body.health = new float[13];
        Scene.Wire(wing, 13);
        Scene.Wire(armor, 11);
        // A recovering stone appears at the hero's own position.
        armor.recovringStoneAppearPoint = go.transform;
        Scene.Wire(head, 11);
        Scene.Wire(escort, 3);
        return pc;
    }

    /// <summary>
    /// The battle scene around the hero: camera, HUD, weapon panel, the three heroes (the backups
    /// inactive), the switcher, the movement walls, an enemy at (2.5, 0) and the bullet prefabs.
    /// </summary>
    static Battle Build(Action<Battle> more = null)
    {
        // The callback fills b. The tests read its fields as soon as Build returns, so they rely
        // on Scene.Load having run the callback by then.
        var b = new Battle();
        Scene.Load("GameScene", () =>
        {
            // The camera sits at z -10 facing the origin; J25 measures the hero's viewport margins
            // through it.
            Scene.Make<Camera>("Main Camera", null, "MainCamera").transform.position = new Vector3(0f, 0f, -10f);
            Scene.Wire(Scene.Make<MonetarySystemController>("MonetarySystemController"));
            Scene.Wire(Scene.Make<SpawnController>("SpawnController"), 25);
            // The house is tagged "House" and placed on the enemy's spot at (2.5, 0).
            Scene.Make("House", null, "House").transform.position = new Vector3(2.5f, 0f, 0f);
            // The reincarnation effect starts hidden. J31 checks that a body-11 revive shows it
            // and then hides it again.
            Scene.Make<SpriteRenderer>("Body11ReincarnatationEffect").enabled = false;
            b.health = Scene.Make<Slider>("HealthSlider");
            b.health.gameObject.AddComponent<PlayerHealthSlider>();
            b.count = Scene.Make<Text>("ProteinCount");
            b.damage = Scene.Make<Image>("DamageImage");

            b.panel = Scene.Wire(Scene.Make<FirearmSkillButtons>("FirearmSkillPanel"), 9);
            // Each slot button gets an Image so the tests can read which sprite the slot shows.
            foreach (Button button in new[] { b.panel.majorButton, b.panel.minorButton, b.panel.skillButton })
                button.gameObject.AddComponent<Image>();
            // The drag handlers point back at the panel, so a drag far enough can empty that
            // panel's slot, as J29 checks.
            b.panel.majorButton.gameObject.AddComponent<MajorDraggableButton>().firearmButtons = b.panel;
            b.panel.minorButton.gameObject.AddComponent<MinorDraggableButton>().firearmButtons = b.panel;

            // One impact prefab is shared by every player bullet.
            GameObject impact = Engine.Prefab("BulletDestroy");
            GameObject bomb = Engine.Prefab("WaterBomb6");
            // Tagged "bullet" like the others, so Named can count the water bomb for head 6.
            bomb.tag = "bullet";
            WaterBombBulletControl water = bomb.AddComponent<WaterBombBulletControl>();
            water.bomb = Scene.Make("Bomb", bomb);
            water.bombExplode = Scene.Make("BombExplode", bomb);
            // The explosion child is a radius-3 trigger whose Bomb component deals 10.
            water.bombExplode.AddComponent<CircleCollider2D>().radius = 3f;
            water.bombExplode.GetComponent<CircleCollider2D>().isTrigger = true;
            water.bombExplode.AddComponent<Bomb>().damageToGive = 10f;
            // The thunder bullet is a trigger moving at 20 and gets four sprites to cycle through.
            ThunderBulletControl thunder = Bullet<ThunderBulletControl>("ThunderBullet8", impact, true, 20f);
            thunder.gameObject.AddComponent<ThunderBulletCode>();
            thunder.thunderSprites = Enumerable.Range(0, 4).Select(i => new Sprite()).ToArray();
            // Hero reads indices 0-3 by position: dash smoke, get-hit, body-11 explosion, muzzle.
            // The bullets are matched by component type, so their order only matters when two
            // prefabs carry the same type. The digit in each bullet name is the head number J27
            // expects.
            var prefabs = new GameObject[]
            {
                Engine.Prefab("DashSmoke"), Engine.Prefab("PlayerGetHit"), Engine.Prefab("Body11Explode"), Engine.Prefab("Muzzle"),
                Bullet<BulletControl>("NormalBullet", impact).gameObject,
                Bullet<AimingBulletControl>("AimingBullet1", impact).gameObject,
                Bullet<TriShootBulletControl>("TriShooBullet2", impact).gameObject,
                Bullet<LaserBulletControl>("LaserBullet3", impact, true).gameObject,
                Bullet<FrontEndBulletControl>("FrontEndBullet4", impact).gameObject,
                Bullet<ExplodeBulletControl>("ExplodeBullet5", impact).gameObject,
                bomb,
                Bullet<SlowBulletControl>("SlowGun7", impact).gameObject,
                thunder.gameObject,
                Bullet<BoomerangBulletControl>("Boomerang9", impact, true, 8f).gameObject,
                Bullet<MachineBulletControl>("MachineGun10", impact).gameObject,
            };

            // All three heroes share the same prefabs and HUD.
            b.heroes = new[] { Hero("Player", b, prefabs), Hero("CH2Player", b, prefabs), Hero("CH3Player", b, prefabs) };
            GameObject[] players = b.heroes.Select(h => h.gameObject).ToArray();
            // Every hero is given the full list, the first hero included.
            foreach (PlayerController h in b.heroes) h.players = players;
            // The backups are deactivated, so only "Player" is active and found by tag or by key
            // and axis input.
            players[1].SetActive(false);
            players[2].SetActive(false);

            PlayerSwitchController switcher = Scene.Make<PlayerSwitchController>("PlayerSwitchController");
            switcher.players = players;
            // J32 expects exactly one CH1DeadExplode clone when the first hero dies.
            switcher.ch1DeadExplode = Engine.Prefab("CH1DeadExplode");
            switcher.ch2DeadPoison = Engine.Prefab("CH2DeadPoison");
            Scene.Wire(switcher);
            // J25 checks these walls at ±16 on x.
            PlayerMovementBoundary bounds = Scene.Wire(Scene.Make<PlayerMovementBoundary>("PlayerMovementBoundary"));
            b.leftWall = bounds.leftWall;
            b.rightWall = bounds.rightWall;

            // Tagged "Enemy" and placed 2.5 units right of the origin, inside the radius-3 blasts
            // of the water bomb and the body-11 burst.
            b.enemy = Scene.Make<EnemyHealth>("Enemy1", null, "Enemy");
            b.enemy.transform.position = new Vector3(2.5f, 0f, 0f);
            b.enemy.gameObject.AddComponent<Rigidbody2D>();
            b.enemy.gameObject.AddComponent<BoxCollider2D>();
            b.enemy.gameObject.AddComponent<SpriteRenderer>();
            b.enemy.health = 100000f;
            Scene.Wire(b.enemy, 2);
            // Runs last, inside the load callback, so it can override anything built above. The
            // tests use it to deactivate the enemy, change its speed, or add parts to the body-11
            // explosion prefab.
            more?.Invoke(b);
        });
        return b;
    }

    /// <summary>
    /// The key is held for exactly one step and released without a further step.
    /// </summary>
    static void Press(KeyCode key) { CF2Input.SetKey(key, true); Engine.Step(); CF2Input.SetKey(key, false); }

    /// <summary>One tap of the fire touch: down for a frame, then up.</summary>
    static void Tap()
    {
        // Held for one step and released for one: each Tap advances two frames.
        CF2Input.SetMouseButton(0, true);
        Engine.Step();
        CF2Input.SetMouseButton(0, false);
        Engine.Step();
    }

    /// <summary>
    /// Counts only objects tagged "bullet" whose name matches exactly; instantiated copies carry
    /// the "(Clone)" suffix.
    /// </summary>
    static int Named(string name) { return GameObject.FindGameObjectsWithTag("bullet").Count(g => g.name == name); }

    [Fact]
    public void J25_AxesMoveTheHeroItFacesWhereItWentAndStaysInView()
    {
        Fresh();
        Battle b = Build();
        Transform hero = b.Hero.transform;

        // At speed 5, half a second moves the hero about 2.5 to the right; the assertion allows
        // 2.2 to 2.8.
        CF2Input.SetAxis("Horizontal", 1f);
        Engine.Run(0.5f);
        Assert.InRange(hero.position.x, 2.2f, 2.8f);
        // Facing right is z 0; after turning to vertical input, facing up is z 90.
        Assert.Equal(0f, hero.eulerAngles.z, 1);

        CF2Input.SetAxis("Horizontal", 0f);
        CF2Input.SetAxis("Vertical", 1f);
        Engine.Run(0.5f);
        Assert.Equal(90f, hero.eulerAngles.z, 1);

        // Held for long, both axes stop at the camera's margins (x 0.94 and y 0.85 of the view).
        CF2Input.SetAxis("Horizontal", 1f);
        // Four seconds at 5 would cover 20 units, far past the margins, so the boundary must stop
        // the hero.
        Engine.Run(4f);
        Vector3 view = Camera.main.WorldToViewportPoint(hero.position);
        Assert.InRange(view.x, 0.9f, 0.941f);
        Assert.InRange(view.y, 0.8f, 0.851f);
        // The walls are checked at local x of 16 and -16.
        Assert.Equal(16f, b.rightWall.transform.localPosition.x);
        Assert.Equal(-16f, b.leftWall.transform.localPosition.x);
        NoErrors();
    }

    [Fact]
    public void J26_KeyEDashesAtTwoAndAHalfTimesForAThirdOfASecond()
    {
        Fresh();
        Battle b = Build();
        Rigidbody2D body = b.Hero.GetComponent<Rigidbody2D>();
        CF2Input.SetAxis("Horizontal", 1f);
        Engine.Run(0.1f);
        // The plain speed of 5 is checked before the dash.
        Assert.Equal(5f, body.velocity.x, 3);

        // Press itself advances one frame.
        Press(KeyCode.E);
        Engine.Run(0.1f);
        // 12.5 is the speed of 5 times 2.5.
        Assert.Equal(12.5f, body.velocity.x, 3);
        Assert.True(b.Hero.dashParticle.activeSelf);
        Assert.True(b.Hero.dashSound.isPlaying);
        Assert.NotNull(GameObject.Find("DashSmoke(Clone)"));
        Press(KeyCode.E); // a second press during the dash does not lengthen it
        // About 0.5 s have passed since the first press, beyond the third of a second the dash
        // lasts, so the speed is back to 5.
        Engine.Run(0.3f);
        Assert.Equal(5f, body.velocity.x, 3);
        Assert.False(b.Hero.dashParticle.activeSelf);
        NoErrors();
    }

    [Fact]
    public void J27_EachHeadFiresItsOwnBulletsThatHurtTheEnemyWithOutfitBonuses()
    {
        Fresh();
        Battle b = Build();
        EnemyHealth enemy = b.enemy;
        // Head -> the bullet it fires and how many of them a volley holds; 6 and 9 fire without a firearm.
        var heads = new (int head, string bullet, int count)[]
        {
            (0, "NormalBullet(Clone)", 1), (1, "AimingBullet1(Clone)", 1), (2, "TriShooBullet2(Clone)", 3),
            (3, "LaserBullet3(Clone)", 2), (4, "FrontEndBullet4(Clone)", 2), (5, "ExplodeBullet5(Clone)", 5),
            (6, "WaterBomb6(Clone)", 1), (7, "SlowGun7(Clone)", 2), (8, "ThunderBullet8(Clone)", 1),
            (9, "Boomerang9(Clone)", 1), (10, "MachineGun10(Clone)", 2),
        };
        // Loops through the heads, one volley each.
        foreach (var (head, bullet, count) in heads)
        {
            PlayerPrefs.SetInt("Head", head);
            // Heads 0, 6 and 9 are tested with Firearm 0; every other head arms its firearm with
            // 1.
            PlayerPrefs.SetInt("Firearm", head == 0 || head == 6 || head == 9 ? 0 : 1);
            // Every magazine is refilled each round, so no head runs dry mid-loop.
            b.Hero.aimingMagazine = b.Hero.trishootMagazine = b.Hero.laserFireMagazine = b.Hero.frontEndFireMagazine = 20;
            b.Hero.explodeFireMagazine = b.Hero.slowFireMagazine = b.Hero.thunderFireMagazine = b.Hero.machineFireMagazine = 20;
            float before = enemy.currentHealth;
            CF2Input.SetMouseButton(0, true);
            Engine.Step();
            // Counted after a single held step, so the count is exactly one volley.
            Assert.True(Named(bullet) == count, "head " + head + " fired " + Named(bullet) + " of " + bullet);
            CF2Input.SetMouseButton(0, false);
            // The 2.5 s let the bullets cover the 2.5 units to the enemy before the next head
            // fires.
            Engine.Run(2.5f);
            Assert.True(enemy.currentHealth < before, "head " + head + " did not hurt the enemy");
        }
        // Head 10 fired last from a full 20. One held frame spent one round, though its volley
        // held two bullets.
        Assert.Equal(19, b.Hero.machineFireMagazine);

        // Body 5 (x1.3) and armor 9 with 10 kills (+20%) raise a plain bullet's 10 to 15.6.
        PlayerPrefs.SetInt("Body", 5);
        PlayerPrefs.SetInt("Armor", 9);
        PlayerPrefs.SetInt("DeadEnemy", 10);
        PlayerPrefs.SetInt("Head", 0);
        PlayerPrefs.SetInt("Firearm", 0);
        // Worked out: 10 × 1.3 = 13, then 13 × 1.2 = 15.6, checked to two decimals.
        float start = enemy.currentHealth;
        Tap();
        Engine.Run(1f);
        Assert.Equal(15.6f, start - enemy.currentHealth, 2);

        // Each tap shows one of the three attack sprites at random.
        var shown = new System.Collections.Generic.HashSet<string>();
        // If each tap picks uniformly, missing one of the three sprites in 30 taps has a chance of
        // about 3 × (2/3)^30, roughly 1.6e-5.
        for (int i = 0; i < 30; i++)
        {
            Tap();
            shown.UnionWith(b.Hero.GetComponent<PlayerAttackingEffect>().attackSprite.Where(s => s.activeSelf).Select(s => s.name));
            Engine.Run(0.3f);
        }
        Assert.Equal(new[] { "AttackSprite1", "AttackSprite2", "AttackSprite3" }, shown.OrderBy(n => n));
        NoErrors();
    }

    [Fact]
    public void J28_HoldingHAutoFiresWithoutTurningTheHero()
    {
        Fresh();
        // With the enemy inactive, no bullet is consumed by a hit, so the count reflects shots
        // fired.
        Battle b = Build(x => x.enemy.gameObject.SetActive(false));
        CF2Input.SetAxis("Horizontal", 1f);
        // Moving right first makes the hero face z 0.
        Engine.Run(0.3f);
        CF2Input.SetAxis("Horizontal", 0f);
        CF2Input.SetAxis("Vertical", 1f);
        CF2Input.SetKey(KeyCode.H, true);
        Engine.Run(0.6f);
        // While H is held, the vertical input does not turn the hero.
        Assert.Equal(0f, b.Hero.transform.eulerAngles.z, 1);
        // 0.6 s at 0.2 s per shot gives 3, plus possibly one shot at the start.
        Assert.InRange(Named("NormalBullet(Clone)"), 3, 4);

        CF2Input.SetKey(KeyCode.H, false);
        Engine.Run(0.2f);
        // Once H is released, the hero turns to the held vertical input.
        Assert.Equal(90f, b.Hero.transform.eulerAngles.z, 1);
        NoErrors();
    }

    static void Drag(MonoBehaviour button, Vector2 to)
    {
        // Calls begin, drag and end in order with the same position and no event system. The
        // button must implement all three handler interfaces, or a cast throws
        // InvalidCastException.
        var e = new PointerEventData(null) { position = to };
        ((IBeginDragHandler)button).OnBeginDrag(e);
        ((IDragHandler)button).OnDrag(e);
        ((IEndDragHandler)button).OnEndDrag(e);
    }

    static void PickUp(Battle b, string weapon)
    {
        // The pickup gets a trigger box and is spawned on the hero; the single step lets the
        // trigger fire.
        GameObject pickup = Engine.Prefab(weapon);
        pickup.AddComponent<BoxCollider2D>().isTrigger = true;
        UnityEngine.Object.Instantiate(pickup, b.Hero.transform.position, Quaternion.identity);
        Engine.Step();
    }

    [Fact]
    public void J29_PickupsFillSlotsButtonsArmThemAmmoRefillsAndADragEmptiesTheSlot()
    {
        Fresh();
        Battle b = Build();
        FirearmSkillButtons panel = b.panel;
        // This is the button's home position, from which J29's drag distances are measured.
        b.panel.majorButton.transform.position = new Vector3(400f, 300f, 0f);

        PickUp(b, "AimingFire");
        PickUp(b, "TriShootFire");
        PickUp(b, "LaserFire"); // both slots full: the third weapon stays on the ground
        Engine.Step();
        Assert.Equal("AimingFire", panel.majorName);
        // The panel names this weapon "TriFire", not after its pickup.
        Assert.Equal("TriFire", panel.minorName);
        // The slot sprite index matches the head number: aiming is head 1 and trishoot is head 2.
        Assert.Same(panel.majorButtonSprite[1], panel.majorButton.GetComponent<Image>().sprite);
        Assert.Same(panel.minorButtonSprite[2], panel.minorButton.GetComponent<Image>().sprite);
        Assert.Null(GameObject.Find("AimingFire(Clone)"));
        Assert.NotNull(GameObject.Find("LaserFire(Clone)"));
        // The magazine maximum is 20 for the aiming gun and 30 for trishoot.
        Assert.Equal(20f, panel.majorSlider.maxValue);
        Assert.Equal(30f, panel.minorSlider.maxValue);

        // Clicking the major slot arms it, setting Head to 1 and Firearm to 1.
        Scene.Click(panel.majorButton);
        Assert.Equal(1, PlayerPrefs.GetInt("Head"));
        Assert.Equal(1, PlayerPrefs.GetInt("Firearm"));
        Assert.True(panel.majorSelectionSprite.activeSelf);
        Tap();
        Tap();
        Engine.Run(0.3f);
        // Two taps spend two rounds: 20 becomes 18.
        Assert.Equal(18f, panel.majorSlider.value);
        Engine.Run(5f);
        // After 5 s the magazine is back to its cap of 20.
        Assert.Equal(20f, panel.majorSlider.value);

        Drag(panel.majorButton.GetComponent<MajorDraggableButton>(), new Vector2(400f, 400f)); // 100 px: snaps back
        Assert.Equal("AimingFire", panel.majorName);
        Assert.Equal(new Vector3(400f, 300f, 0f), panel.majorButton.transform.position);
        // A drag of 160 px from the home position empties the slot; the step lets the panel
        // update.
        Drag(panel.majorButton.GetComponent<MajorDraggableButton>(), new Vector2(400f, 460f)); // 160 px: empties
        Engine.Step();
        Assert.True(panel.majorIsEmpty);
        Assert.Equal("", panel.majorName);
        Assert.Equal(0, PlayerPrefs.GetInt("Head"));
        Assert.Equal(0, PlayerPrefs.GetInt("Firearm"));
        Assert.Same(panel.majorButtonSprite[0], panel.majorButton.GetComponent<Image>().sprite);
        Assert.Equal(0f, panel.majorSlider.maxValue);
        Scene.Click(panel.majorButton); // the emptied slot arms nothing
        Assert.Equal(0, PlayerPrefs.GetInt("Firearm"));
        NoErrors();
    }
    /// <summary>An enemy bullet flying at the hero from one unit to its right.</summary>
    static void Shoot(PlayerController hero, float damage)
    {
        // Tagged "EnemyBullet", one unit right of the hero and turned 180 degrees toward it.
        GameObject go = Scene.Make("EnemyBullet", null, "EnemyBullet");
        go.transform.position = hero.transform.position + new Vector3(1f, 0f, 0f);
        go.transform.rotation = Quaternion.Euler(0f, 0f, 180f);
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.3f);
        Enemy_Bullet bullet = go.AddComponent<Enemy_Bullet>();
        bullet.speed = 5f;
        bullet.bulletLifeTime = 2f;
        bullet.damageToGive = damage;
        bullet.bulletDestroy = Engine.Prefab("EnemyBulletDestroy");
        // Up to 30 frames, stopping early once the bullet is destroyed. Unity's overloaded
        // equality makes a destroyed object compare equal to null.
        for (int i = 0; i < 30 && go != null; i++) Engine.Step();
    }

    [Fact]
    public void J31_HitsSlowFreezePoisonAndKillTheHeroAndBodyElevenRevivesOnce()
    {
        Fresh();
        Battle b = Build();
        PlayerController hero = b.Hero;
        Shoot(hero, 30f);
        // 100 minus 30 leaves 70.
        Assert.Equal(70f, hero.currentHealth[0]);
        Assert.Equal(hero.flashColor, b.damage.color);
        Engine.Step();
        // The slider maximum is body 0's starting health.
        Assert.Equal(100f, b.health.maxValue);
        Assert.Equal(70f, b.health.value);

        hero.slowIsActive = true; // as an enemy hero's slowing bullet does
        hero.SlowPlayer();
        Engine.Step();
        // Half of 5.
        Assert.Equal(2.5f, hero.speed[0]);
        // 3.1 s is past the slow's duration, so speed returns to 5.
        Engine.Run(3.1f);
        Assert.Equal(5f, hero.speed[0]);

        hero.frozenIsActive = true; // as the freezing bullet does
        CF2Input.SetAxis("Horizontal", 1f);
        Engine.Run(0.5f);
        // Even with the axis held, the frozen hero does not move.
        Assert.True(hero.frozenSprite.activeSelf);
        Assert.Equal(Vector2.zero, hero.GetComponent<Rigidbody2D>().velocity);
        // 3.5 s in total ends the freeze, and the held axis moves the hero at 5 again.
        Engine.Run(3f);
        Assert.False(hero.frozenSprite.activeSelf);
        Assert.Equal(5f, hero.GetComponent<Rigidbody2D>().velocity.x, 3);

        hero.toxicIsActive = true; // as the enemy hero's poison does
        Engine.Run(0.1f);
        Assert.True(hero.toxicEffect.activeSelf);
        // Already down from 70 after 0.1 s of poison.
        Assert.InRange(hero.currentHealth[0], 60f, 66f);

        // The poison alone drains the rest of the health and kills.
        Engine.Run(1.5f);
        Assert.False(hero.gameObject.activeSelf);
        Assert.True(hero.deadSound.isPlaying);
        // Once no hero is alive, the boundary's per-frame lookup throws; that entry is allowed.
        NoErrors(NoHeroLeft);

        // Body 11: the first lethal hit revives the hero a second later at full health, with a
        // burst that hurts enemies nearby; the next lethal hit kills.
        Fresh();
        // Set before Build so the hero starts with body 11.
        PlayerPrefs.SetInt("Body", 11);
        b = Build(x =>
        {
            // These parts go on the prefab before it is used, so the revive burst spawns as a
            // radius-3 trigger dealing 50.
            x.Hero.body11Explode.AddComponent<CircleCollider2D>().radius = 3f;
            x.Hero.body11Explode.GetComponent<CircleCollider2D>().isTrigger = true;
            x.Hero.body11Explode.AddComponent<BodyElevenExplode>().damageToGive = 50f;
        });
        hero = b.Hero;
        Shoot(hero, 500f);
        Assert.True(hero.gameObject.activeSelf);
        Assert.True(GameObject.Find("Body11ReincarnatationEffect").GetComponent<SpriteRenderer>().enabled);
        // The hero cannot move during the revive second.
        Assert.Equal(0f, hero.speed[11]);
        Engine.Run(1.1f);
        // Restored to startingHealth[11], which is 100.
        Assert.Equal(100f, hero.currentHealth[11]);
        Assert.Equal(5f, hero.speed[11]);
        Assert.False(GameObject.Find("Body11ReincarnatationEffect").GetComponent<SpriteRenderer>().enabled);
        // One burst of 50 reached the enemy.
        Assert.Equal(100000f - 50f, b.enemy.currentHealth);
        Shoot(hero, 500f);
        Assert.False(hero.gameObject.activeSelf);
        NoErrors(NoHeroLeft);
    }

    [Fact]
    public void J32_TheOwnedSecondHeroTakesOverAndItsDeathLosesTheBattle()
    {
        Fresh();
        // Marks the second hero as owned and gives it body 2, whose starting health of 110 becomes
        // the slider maximum.
        PlayerPrefs.SetInt("CH2Player", 1);
        PlayerPrefs.SetInt("CH2Body", 2);
        Battle b = Build();
        var spawner = Scene.Make<MultiCharacterGameCode>("MultiCharacterGameCode");
        spawner.players = b.heroes.Select(h => h.gameObject).ToArray();
        // J32 checks that the hero taking over appears at this spot.
        b.Hero.transform.position = new Vector3(-2f, 1f, 0f);
        Shoot(b.Hero, 1000f);
        Assert.False(b.Hero.gameObject.activeSelf);
        Engine.Run(2.2f);
        // Exactly one clone carrying the second hero's name is present after the handover.
        Assert.Single(UnityEngine.Object.FindObjectsOfType<Transform>(), t => t.name == b.heroes[1].name + "(Clone)");

        PlayerController second = b.heroes[1];
        Assert.True(second.gameObject.activeSelf);
        Assert.Same(second.gameObject, GameObject.FindGameObjectWithTag("Player"));
        Assert.Equal(new Vector3(-2f, 1f, 0f), second.transform.position);
        Assert.Equal(2, second.currentCharacterNumber);
        Assert.Single(UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.name == "CH1DeadExplode(Clone)"));
        Assert.Equal(110f, b.health.maxValue);
        // GameOver stays 0 while a hero is still left.
        Assert.Equal(0, PlayerPrefs.GetInt("GameOver"));

        Shoot(second, 1000f);
        Engine.Run(1.2f);
        // The third hero is not owned and stays inactive.
        Assert.False(b.heroes[2].gameObject.activeSelf);
        // With the owned heroes gone, the battle is lost and GameOver becomes 2.
        Assert.Equal(2, PlayerPrefs.GetInt("GameOver"));
        NoErrors(NoHeroLeft);
    }

    [Fact]
    public void J33_PoisonProteinHealthAreaWaterBombAndSlowArea()
    {
        Fresh();
        // The enemy's speed of 4 is set so the slow area's halving can be seen.
        Battle b = Build(x => x.enemy.speed = 4f);
        PlayerController hero = b.Hero;

        GameObject protein = Scene.Make("PoisonProtein");
        protein.AddComponent<BoxCollider2D>().isTrigger = true;
        protein.AddComponent<PoisonProtein>();
        Engine.Run(0.1f);
        // The protein costs 20 health, going from 100 to 80.
        Assert.Equal(80f, hero.currentHealth[0]);
        Assert.Equal("5", b.count.text);
        Assert.True(hero.itemSound.isPlaying);
        // Consumed on pickup.
        Assert.Null(GameObject.Find("PoisonProtein"));

        HealthArea area = Scene.Wire(Scene.Make<HealthArea>("HealthArea"));
        area.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
        Engine.Run(2.5f);
        // 2.5 s in the area heal 15, from 80 to 95.
        Assert.Equal(95f, hero.currentHealth[0]);
        Assert.True(area.hp_animation.activeSelf);
        Engine.Run(2.5f);
        // Healing stops at the starting health of 100.
        Assert.Equal(100f, hero.currentHealth[0]);
        // Leaving the area turns its animation off.
        hero.transform.position = new Vector3(-5f, 0f, 0f);
        Engine.Run(0.1f);
        Assert.False(area.hp_animation.activeSelf);

        GameObject slow = Scene.Make("SlowDownArea");
        slow.transform.position = b.enemy.transform.position;
        slow.AddComponent<BoxCollider2D>().isTrigger = true;
        SlowDownArea slowArea = slow.AddComponent<SlowDownArea>();
        // Both lists start empty.
        slowArea.enemy = new System.Collections.Generic.List<GameObject>();
        slowArea.boss = new System.Collections.Generic.List<GameObject>();
        Engine.Run(1f);
        // The enemy's speed is halved from 4 to 2.
        Assert.Equal(2f, b.enemy.speed);
        Engine.Run(2.5f);
        Assert.Null(GameObject.Find("SlowDownArea"));
        // After 3.5 s the area is gone and the enemy is back to 4.
        Assert.Equal(4f, b.enemy.speed);

        GameObject explode = Scene.Make("BombExplode");
        explode.transform.position = b.enemy.transform.position;
        explode.AddComponent<CircleCollider2D>().isTrigger = true;
        explode.AddComponent<Bomb>().damageToGive = 40f;
        // Starts inactive; the water bomb turns it on.
        explode.SetActive(false);
        GameObject bomb = Scene.Make("WaterBomb");
        bomb.transform.position = new Vector3(1f, 0f, 0f);
        // The bomb flies right at 5 from x = 1 toward the enemy at 2.5.
        bomb.AddComponent<Rigidbody2D>().velocity = new Vector2(5f, 0f);
        bomb.AddComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.3f);
        bomb.AddComponent<WaterBomb>().bombExplode = explode;
        Engine.Run(0.5f);
        Assert.Null(GameObject.Find("WaterBomb"));
        Assert.True(explode.activeSelf);
        // One 40-damage hit.
        Assert.Equal(100000f - 40f, b.enemy.currentHealth);
        NoErrors();
    }

    [Fact]
    public void AnOpenPanelOrABoomerangInFlightHoldsTheFireBack()
    {
        Fresh();
        Battle b = Build(x => x.enemy.gameObject.SetActive(false));
        // The open panel swallows the first tap and is cleared back to 0.
        PlayerPrefs.SetInt("PanelIsOpened", 1);
        Tap();
        Assert.Equal(0, Named("NormalBullet(Clone)"));
        Assert.Equal(0, PlayerPrefs.GetInt("PanelIsOpened"));
        Tap();
        Assert.Equal(1, Named("NormalBullet(Clone)"));

        // Head 9 fires the boomerang; only one can be in flight, so the second tap fires nothing.
        PlayerPrefs.SetInt("Head", 9);
        Tap();
        Tap();
        Assert.Equal(1, Named("Boomerang9(Clone)"));
        Engine.Run(2f); // it turns back and the hero catches it
        Assert.Equal(0, Named("Boomerang9(Clone)"));
        // Once it is caught, the flag clears and the next tap fires again.
        Assert.False(b.Hero.theFire.boomerangIsShooted);
        Tap();
        Assert.Equal(1, Named("Boomerang9(Clone)"));
        NoErrors();
    }

    [Fact]
    public void AnEmptyMagazineUnequipsAndBodySevenCarriesMore()
    {
        Fresh();
        PlayerPrefs.SetInt("Body", 7);
        Battle b = Build(x => x.enemy.gameObject.SetActive(false));
        PickUp(b, "TriShootFire");
        Engine.Step();
        // Body 7 raises the trishoot magazine from 30 to 45.
        Assert.Equal(45f, b.panel.majorSlider.maxValue);
        Assert.Equal(45, b.Hero.trishootMagazine);

        Scene.Click(b.panel.majorButton);
        // One round left: the next tap fires the last volley of three.
        b.Hero.trishootMagazine = 1;
        Tap();
        Assert.Equal(3, Named("TriShooBullet2(Clone)"));
        Tap(); // empty: the weapon is put away and nothing is fired
        Assert.Equal(0, PlayerPrefs.GetInt("Firearm"));
        Assert.Equal(0, PlayerPrefs.GetInt("Head"));
        Assert.Equal(3, Named("TriShooBullet2(Clone)"));
        Tap(); // the plain gun again
        Assert.Equal(1, Named("NormalBullet(Clone)"));
        Engine.Run(5.2f); // the slot still refills, and its button arms it again
        // 5.2 s have refilled the emptied slot by 5 rounds.
        Assert.Equal(5f, b.panel.majorSlider.value);
        Scene.Click(b.panel.majorButton);
        // Clicking the slot arms trishoot again, setting Head to 2.
        Assert.Equal(2, PlayerPrefs.GetInt("Head"));
        NoErrors();
    }

    [Fact]
    public void AFrozenHeroNeitherDashesNorFiresAndTheReviveSecondAbsorbsHits()
    {
        Fresh();
        PlayerPrefs.SetInt("Body", 11);
        Battle b = Build(x => x.enemy.gameObject.SetActive(false));
        PlayerController hero = b.Hero;
        // With the enemy inactive, nothing else can hit the hero.
        hero.frozenIsActive = true;
        Engine.Step();
        Press(KeyCode.E);
        Tap();
        Assert.False(hero.dash);
        Assert.Equal(0, Named("NormalBullet(Clone)"));
        // 3.1 s is past the freeze, so the next press dashes.
        Engine.Run(3.1f);
        Press(KeyCode.E);
        Assert.True(hero.dash);

        // A lethal hit on body 11 starts the revive instead of killing.
        hero.TakeDamage(500f);
        Engine.Run(0.5f);
        hero.TakeDamage(500f); // inside the revive second: absorbed
        Assert.True(hero.gameObject.activeSelf);
        Engine.Run(0.6f);
        // After the revive second, health is back to the full 100.
        Assert.Equal(100f, hero.currentHealth[11]);
        NoErrors();
    }
}
