// Jobs J34-J42: the army, the turrets, the two houses, the house items and the escorts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class ArmyTests
{
    /// <summary>What the battle scene holds for these jobs.</summary>
    class Battle
    {
        public MonetarySystemController money;
        public PopulationController population;
        public ArmySpawnControl spawn;
        public BaseTeamPanel panels;
        /// <summary>
        /// The three summon buttons put on the BaseTeamPanel's house, player and base-and-house
        /// buttons.
        /// </summary>
        public Button houseSummon, playerSummon, baseSummon;
        public PlayerController hero;
        public GameObject[] escorts;
        public HouseObjectsController house;
        public EnemyHouseObjects enemyHouse;
        public BasePositions bases;
        public BaseButtonController turrets;
        /// <summary>
        /// Turret and unit prefabs, kept so tests can instantiate them directly or hand them to
        /// free turret buttons.
        /// </summary>
        public GameObject laserTurret, machineTurret, slowTurret, thunderTurret;
        public GameObject unit1, unit2;
    }

    // ---- building the scene ----

    /// <summary>Scene.Wire, with each new piece put under the component's object, as a prefab keeps its parts.</summary>
    static T Wired<T>(T c, int count = 4) where T : Component
    {
        // Only public instance fields are snapshotted, so only pieces Wire puts in public fields
        // are moved.
        FieldInfo[] fields = c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public);
        object[] before = fields.Select(f => f.GetValue(c)).ToArray();
        Scene.Wire(c, count);
        for (int i = 0; i < fields.Length; i++)
        {
            object now = fields[i].GetValue(c);
            // A field counts as newly wired when its reference changed; fields Wire left as they
            // were are skipped.
            if (ReferenceEquals(now, before[i])) continue;
            // An array is walked element by element, so every GameObject or component in a wired
            // array is moved too; any other value, null included, yields no GameObject and is
            // passed over.
            foreach (object o in now is Array a ? a.Cast<object>() : new[] { now })
            {
                GameObject g = o as GameObject ?? (o as Component)?.gameObject;
                // With worldPositionStays false each piece keeps its local placement, so it ends
                // up at the component's object plus that offset and moves with it afterwards.
                if (g != null) g.transform.SetParent(c.transform, false);
            }
        }
        return c;
    }

    static GameObject Make(string name, Vector3 at, string tag = "Untagged", GameObject parent = null)
    {
        GameObject go = Scene.Make(name, parent, tag);
        // The world position is set after Make, so under a parent it is turned into the matching
        // local position.
        go.transform.position = at;
        return go;
    }

    /// <summary>A body with a square collider of the given size.</summary>
    static BoxCollider2D Body(GameObject go, float size = 1f)
    {
        // Every body gets a Rigidbody2D; callers reach it through the returned collider's
        // attachedRigidbody to set drag, kinematic or body type.
        go.AddComponent<Rigidbody2D>();
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(size, size);
        return box;
    }

    static CircleCollider2D Trigger(GameObject owner, float radius, string name = "Radar")
    {
        // The trigger is a child made at the owner's position; it serves as the units' Radar, the
        // auras' Aura, the melee unit's Attack and the enemy house's WallAttack.
        GameObject zone = Make(name, owner.transform.position, "Untagged", owner);
        CircleCollider2D col = zone.AddComponent<CircleCollider2D>();
        col.radius = radius;
        col.isTrigger = true;
        return col;
    }

    /// <summary>An army unit prefab: ArmyHealth, ArmyFire with an ArmyBullet, and an ArmyRadar.</summary>
    static GameObject UnitPrefab(string name, float health = 100f, float speed = 0f, float range = 3f, GameObject bullet = null)
    {
        GameObject go = Engine.Prefab(name);
        go.tag = "Army";
        Body(go).attachedRigidbody.drag = 5f;
        GameObject sprite = Make("Sprite", Vector3.zero, "Untagged", go);
        sprite.AddComponent<SpriteRenderer>();
        sprite.AddComponent<Animator>();
        ArmyHealth h = Wired(go.AddComponent<ArmyHealth>());
        h.startHealth = health;
        h.speed = speed;
        h.rotationSpeed = 10f;
        // armyToObjectDistance is the range J39 checks: with the default 3, the chasing unit must
        // stop between 2 and 3.01 from its target.
        h.armyToObjectDistance = range;
        ArmyFire fire = go.AddComponent<ArmyFire>();
        // A unit without its own bullet gets a plain ArmyBullet doing 10; the 0.5 s fire delay is
        // the base the aura and Army6 checks compare against (0.4, 0.6 and 0.5).
        fire.bullet_prefab = bullet ?? BulletPrefab<ArmyBullet>("ArmyBullet", 10f);
        fire.fire_delay = 0.5f;
        // The radar is a radius-6 trigger whose ArmyRadar points back at the unit's ArmyHealth.
        Trigger(go, 6f).gameObject.AddComponent<ArmyRadar>().armyComponent = h;
        return go;
    }

    /// <summary>A bullet prefab with the given script: speed 10, a 3 s life and its damage.</summary>
    static GameObject BulletPrefab<T>(string name, float damage, string tag = "Untagged", bool trigger = false) where T : MonoBehaviour
    {
        GameObject go = Engine.Prefab(name);
        go.tag = tag;
        // Bullets have a 0.2 square body; only the laser bullet's collider is a trigger.
        Body(go, 0.2f).isTrigger = trigger;
        T script = Wired(go.AddComponent<T>());
        // The three values go in by field name, and a bullet script lacking one of them simply
        // does not receive it.
        Set(script, ("speed", 10f), ("bulletLifeTime", 3f), ("damageToGive", damage));
        return go;
    }

    /// <summary>Inspector values by name; a field the script lacks is passed over.</summary>
    static void Set(object script, params (string field, object value)[] values)
    {
        // GetField finds public instance fields only, and ?. skips a name the type lacks, so one
        // call can feed several script types that share some field names.
        foreach (var (field, value) in values) script.GetType().GetField(field)?.SetValue(script, value);
    }

    /// <summary>A turret base prefab: the turret script sits on a child, which its death removes with the parent.</summary>
    static GameObject TurretPrefab<T>(string name, GameObject bullet) where T : MonoBehaviour
    {
        // The root carries the Base tag and is what slots hold; the script and its body sit on the
        // "Turret" child, so tests find the turret with GetComponentInChildren.
        GameObject root = Engine.Prefab(name);
        root.tag = "Base";
        GameObject head = Make("Turret", Vector3.zero, "Base", root);
        Body(head).attachedRigidbody.isKinematic = true;
        // Wired with count 5, then 0.3 s fire delay, 720 rotation speed and 50 health;
        // vectorToTarget is the one-element array J38 reads as the turret's aim.
        T turret = Wired(head.AddComponent<T>(), 5);
        Set(turret, ("bulletPrefab", bullet), ("fireDelay", 0.3f), ("rotSpeed", 720f), ("vectorToTarget", new Vector3[1]),
            ("baseHealth", 50f), ("shootingRange", 100));
        // The machine turret's three fire points are moved one unit to its local right.
        if (turret is MachineFireBase m)
            foreach (GameObject point in new[] { m.machineFirepoint1, m.machineFirepoint2, m.machineFirepoint3 }) point.transform.localPosition = Vector3.right;
        return root;
    }

    /// <summary>An enemy with EnemyHealth, standing still, at the given place.</summary>
    static EnemyHealth Enemy(Vector3 at, float health = 30f, float speed = 0f)
    {
        // Enemies carry the Enemy tag and a reward of 10, which J39 checks as the money paid for
        // its kill.
        GameObject go = Make("Enemy", at, "Enemy");
        Body(go).attachedRigidbody.drag = 5f;
        GameObject sprite = Make("Sprite", at, "Untagged", go);
        sprite.AddComponent<SpriteRenderer>();
        sprite.AddComponent<Animator>();
        EnemyHealth e = Wired(go.AddComponent<EnemyHealth>());
        e.health = health;
        e.speed = speed;
        e.rotationSpeed = 10f;
        e.moneyRewards = 10;
        return e;
    }

    /// <summary>The hero: PlayerController on its first character, with its inspector arrays.</summary>
    static PlayerController Hero(Vector3 at)
    {
        // In the battle the hero stands at (0, -5).
        GameObject go = Make("Player", at, "Player");
        Body(go);
        go.AddComponent<Animator>();
        Wired(go.AddComponent<PlayerAttackingEffect>(), 3);
        PlayerController p = Wired(go.AddComponent<PlayerController>(), 3);
        // Three entries each; index 0 is the character the tests hurt and read.
        p.speed = new[] { 5f, 5f, 5f };
        p.tempSpeed = 5f;
        p.startingHealth = new[] { 100f, 100f, 100f };
        p.currentHealth = new[] { 100f, 100f, 100f };
        p.theFire = go.AddComponent<PlayerFire>();
        // Every skill object starts inactive.
        foreach (GameObject skill in p.skill) skill.SetActive(false);
        return p;
    }

    static GameObject PanelPrefab<T>(string name, out T panel) where T : MonoBehaviour
    {
        GameObject go = Engine.Prefab(name);
        go.AddComponent<Animator>();
        // Panel prefabs get an Animator and a wired script; tests find the opened panel as
        // "<name>(Clone)".
        panel = Wired(go.AddComponent<T>());
        return go;
    }

    static Button Summon(GameObject holder, UnityEngine.Events.UnityAction open)
    {
        // The Button goes on the given holder object and calls open when clicked.
        Button b = holder.AddComponent<Button>();
        b.onClick.AddListener(open);
        return b;
    }

    /// <summary>The battle scene: money, population, both houses, the army spawner, the command panels and the hero.</summary>
    static Battle LoadBattle(Action<Battle> more = null)
    {
        var b = new Battle();
        // b is filled by the time Scene.Load returns, since callers use it at once; more runs last
        // in the builder, after every battle object exists.
        Scene.Load("GameScene", () =>
        {
            b.money = Wired(Scene.Make<MonetarySystemController>("MonetarySystemController"));
            // Both countdown values are 1000 s, longer than any of these tests runs.
            b.money.countDownTime = b.money.countDown = 1000f;
            b.money.salaryMaximum = 100;
            Scene.Wire(Scene.Make<SpawnController>("SpawnController"), 25);
            Scene.Make("EnemySpawnsList", null, "EnemySpawnsList");
            b.population = Wired(Scene.Make<PopulationController>("PopulationController"));
            b.population.armyTotalNumber = new List<GameObject>();
            b.population.enemyTotalNumber = new List<GameObject>();
            // The home house at x = -12 and the enemy house at x = 40 are each a static 2 × 2
            // body; the enemy house has a radius-4 WallAttack trigger.
            b.house = Wired(Make("HouseObjects", new Vector3(-12f, 0f, 0f), "House").AddComponent<HouseObjectsController>());
            b.house.wallHealth = 100f;
            Body(b.house.gameObject, 2f).attachedRigidbody.bodyType = RigidbodyType2D.Static;
            b.enemyHouse = Wired(Make("EnemyHouseObjects", new Vector3(40f, 0f, 0f), "EnemyHouse").AddComponent<EnemyHouseObjects>());
            b.enemyHouse.enemyWallHealth = 100f;
            Body(b.enemyHouse.gameObject, 2f).attachedRigidbody.bodyType = RigidbodyType2D.Static;
            Trigger(b.enemyHouse.gameObject, 4f, "WallAttack").gameObject.AddComponent<EnemyHouseWallAttack>();

            GameObject controller = Make("ArmySpawnPoints&Controller", new Vector3(-8f, 0f, 0f));
            b.spawn = controller.AddComponent<ArmySpawnControl>();
            b.spawn.populationController = b.population;
            // Five spawn points under the controller, x = -8 to -4 in steps of 1.
            b.spawn.homeArmyInstPoint = Enumerable.Range(0, 5)
                .Select(i => Make("Point" + i, new Vector3(-8f + i, 0f, 0f), "Untagged", controller).transform).ToArray();
            // Costs and delays J34 and J35 trace: units 1 and 2 cost 100, 7 costs 150, 11 costs
            // 200, 16 costs 300, each with a 2 s cooldown.
            b.spawn.army1Cost = b.spawn.army2Cost = 100;
            b.spawn.army7Cost = 150;
            b.spawn.army11Cost = 200;
            b.spawn.army16Cost = 300;
            b.spawn.army1Delay = b.spawn.army7Delay = b.spawn.army11Delay = b.spawn.army16Delay = 2f;

            b.unit1 = UnitPrefab("Army1Origin");
            b.unit2 = UnitPrefab("Army2Normal");
            GameObject unit7 = UnitPrefab("Army7Frozen");
            GameObject unit11 = UnitPrefab("Army11AttackIncrease");
            GameObject unit16 = UnitPrefab("Army16Suicide");
            GameObject house = PanelPrefab("TeamHouseButtonsPanel", out TeamHouseButton housePanel);
            housePanel.army1_origin = b.unit1;
            housePanel.army2_normal = b.unit2;
            housePanel.army7_frozen = unit7;
            // Listeners are added to the prefab's script; when the panel is instantiated,
            // UnityEventBase.Rebind binds a listener whose target was cloned to the clone, so the
            // clone's buttons act on the clone's script.
            housePanel.army1Button.onClick.AddListener(housePanel.Army1OriginInstantiate);
            housePanel.army2Button.onClick.AddListener(housePanel.Army2NormalInstantiate);
            housePanel.army7Button.onClick.AddListener(housePanel.Army7FrozenInstantiate);
            GameObject player = PanelPrefab("TeamPlayerButtonsPanel", out TeamPlayerButton playerPanel);
            playerPanel.army11_attackIncrease = unit11;
            playerPanel.army16_suicide = unit16;
            playerPanel.army11Button.onClick.AddListener(playerPanel.Army11AttackIncreaseInstantiate);
            playerPanel.army16Button.onClick.AddListener(playerPanel.Army16SuicideInstantiate);
            // The portal prefab is itself an ArmySpawnControl with one spawn point at its own
            // place.
            GameObject portal = Engine.Prefab("Portal");
            ArmySpawnControl portalSpawn = portal.AddComponent<ArmySpawnControl>();
            portalSpawn.homeArmyInstPoint = new[] { Make("Point0", Vector3.zero, "Untagged", portal).transform };
            playerPanel.portal = portal;
            GameObject basePanel = PanelPrefab("BaseButtonsPanel", out BasePanelButton baseButtons);
            // Each turret gets its own bullet; the thunder turret fires machine bullets here.
            baseButtons.laserBaseObject = b.laserTurret = TurretPrefab<LaserFireBase>("LaserFireBase", BulletPrefab<LaserBulletControl>("LaserBullet", 10f, trigger: true));
            baseButtons.machineFireBaseObject = b.machineTurret = TurretPrefab<MachineFireBase>("MachineFireBase", BulletPrefab<MachineBulletControl>("MachineBullet", 10f));
            baseButtons.slowFireBaseObject = b.slowTurret = TurretPrefab<SlowFireBase>("SlowFireBase", BulletPrefab<SlowBulletControl>("SlowBullet", 10f));
            baseButtons.thunderBaseObject = b.thunderTurret = TurretPrefab<ThunderFireBase>("ThunderFireBase", BulletPrefab<MachineBulletControl>("MachineBullet", 10f));
            baseButtons.laserButton.onClick.AddListener(baseButtons.LaserFireBaseInitiate);
            baseButtons.machineButton.onClick.AddListener(baseButtons.MachineFireBaseInitiate);
            baseButtons.slowButton.onClick.AddListener(baseButtons.SlowFireBaseInitiate);
            baseButtons.thunderButton.onClick.AddListener(baseButtons.ThunderFireBaseInitiate);
            GameObject bases = Make("PlayerBases", new Vector3(-6f, 0f, 0f));
            b.bases = bases.AddComponent<BasePositions>();
            // Four slots at x = -6, y = 3i - 4.5, that is -4.5, -1.5, 1.5 and 4.5; slot i matches
            // baseIsOccupied[i] and baseObjects[i].
            b.bases.basePosition = Enumerable.Range(0, 4).Select(i => Make("BasePosition" + i, new Vector3(-6f, 3f * i - 4.5f, 0f), "Untagged", bases).transform).ToArray();
            b.bases.baseIsOccupied = new bool[4];
            b.bases.baseObjects = new GameObject[4];
            b.turrets = Scene.Make<BaseButtonController>("BaseButtonController");
            // Each turret costs 100 with a 1 s cooldown.
            b.turrets.laserCost = b.turrets.machineCost = b.turrets.slowCost = b.turrets.thunderCost = 100;
            b.turrets.laserDelay = b.turrets.machineDelay = b.turrets.slowDelay = b.turrets.thunderDelay = 1f;
            b.bases.baseButtonController = b.turrets;

            Make("CF2-Canvas", Vector3.zero);
            b.panels = Wired(Scene.Make<BaseTeamPanel>("BaseTeamPanel"));
            b.panels.teamHousePanel = house;
            b.panels.teamPlayerPanel = player;
            b.panels.baseButtonPanel = basePanel;
            // These eight pieces get Images so their colour can be read; J36 sees
            // majorSliderFill's alpha at 0 while a panel is open and 1 after it closes.
            foreach (GameObject g in new[] { b.panels.majorSliderFill, b.panels.majorSliderBackground, b.panels.minorSliderFill, b.panels.minorSliderBackground,
                b.panels.majorFirearmButton, b.panels.minorFirearmButton, b.panels.majorFirearmSelectionSprite, b.panels.minorFirearmSelectionSprite })
                g.AddComponent<Image>();
            b.houseSummon = Summon(b.panels.teamHouseButton, b.panels.ActivateTeamHousePanel);
            b.playerSummon = Summon(b.panels.teamPlayerButton, b.panels.ActivateTeamPlayerPanel);
            b.baseSummon = Summon(b.panels.baseAndHouseButton, b.panels.ActivateBasePanel);
            b.hero = Hero(new Vector3(0f, -5f, 0f));
            b.escorts = Escorts(b.hero);
            more?.Invoke(b);
        });
        return b;
    }

    // ---- J34-J36: buying units and the command panels ----

    [Fact]
    public void J34_BuyUnitsAtTheHouseSpendsStartsCooldownAndSpawnsTheGroup()
    {
        Scene.Fresh();
        Battle b = LoadBattle();
        // 300 pays for unit 1 (100) and unit 7 (150), leaving 50.
        b.money.money = 300;
        Scene.Click(b.houseSummon);
        Engine.Step();
        // The panel is the clone the house summon made, found by name after one Step.
        TeamHouseButton panel = GameObject.Find("TeamHouseButtonsPanel(Clone)").GetComponent<TeamHouseButton>();
        Assert.Equal("100", panel.army1CostText.text);
        Assert.True(panel.army1Button.interactable);

        Scene.Click(panel.army1Button);
        Scene.Click(panel.army7Button);
        // After 1.1 s of the 2 s cooldown the unit 1 button is shut and its slider shows, between
        // 0.5 and 1; unit 1 came as five clones and unit 7 as one.
        Engine.Run(1.1f);
        Assert.Equal(50, b.money.money);
        Assert.Equal(2, b.money.salary);
        Assert.Equal(5, Scene.Named("Army1Origin(Clone)").Length);
        Assert.Single(Scene.Named("Army7Frozen(Clone)"));
        Assert.False(panel.army1Button.interactable);
        Assert.True(panel.army1Slider.gameObject.activeSelf);
        Assert.InRange(panel.army1Slider.value, 0.5f, 1f);

        // Unit 2 costs 100 with 50 held: its button stays shut and a touch buys nothing.
        Assert.False(panel.army2Button.interactable);
        // Unit 2 costs 100 and 50 is held, so a click on its shut button spends nothing.
        Scene.Click(panel.army2Button);
        Engine.Run(1f);
        Assert.Equal(50, b.money.money);
        Assert.Empty(Scene.Named("Army2Normal(Clone)"));

        // By 2.6 s in all the cooldown has run out, and with 100 held the button opens and the
        // slider hides; the population shows 6, the five unit 1 clones and one unit 7.
        b.money.money = 100;
        Engine.Run(0.5f);
        Assert.True(panel.army1Button.interactable);
        Assert.False(panel.army1Slider.gameObject.activeSelf);
        Assert.Equal("6", b.population.armyPopulationText.text);
    }

    [Fact]
    public void J35_PortalSummonsUnitsBesideTheHero()
    {
        Scene.Fresh();
        Battle b = LoadBattle();
        // 500 pays exactly for unit 11 (200) and unit 16 (300).
        b.money.money = 500;
        Scene.Click(b.playerSummon);
        Engine.Step();
        TeamPlayerButton panel = GameObject.Find("TeamPlayerButtonsPanel(Clone)").GetComponent<TeamPlayerButton>();
        Assert.Equal("200", panel.army11CostText.text);

        Scene.Click(panel.army11Button);
        Scene.Click(panel.army16Button);
        // Each click opens a portal at once.
        Assert.Equal(2, Scene.Named("Portal(Clone)").Length);
        // Scene.Logged is expected to return nothing for the 3.2 s in which the portals release
        // their units.
        Assert.Empty(Scene.Logged(() => Engine.Run(3.2f)));
        Assert.Equal(0, b.money.money);
        Assert.Equal(5, b.money.salary);
        GameObject[] units = Scene.Named("Army11AttackIncrease(Clone)").Concat(Scene.Named("Army16Suicide(Clone)")).ToArray();
        // Eight units arrive in all, each within 2.5 of the hero, and the portals are gone.
        Assert.Equal(8, units.Length);
        Assert.All(units, u => Assert.True(Vector3.Distance(u.transform.position, b.hero.transform.position) < 2.5f));
        Assert.Empty(Scene.Named("Portal(Clone)"));
        Assert.False(panel.army11Button.interactable);

        // Fifteen units fill the population: then no amount of money makes a summon possible.
        for (int i = 0; i < 7; i++) UnityEngine.Object.Instantiate(b.unit1, new Vector3(-20f, i, 0f), Quaternion.identity);
        // Seven more units plus the eight summoned make fifteen, which is expected to set
        // overpopulation within 2.5 s.
        b.money.money = 1000;
        Engine.Run(2.5f);
        Assert.True(b.population.overpopulation);
        Assert.False(panel.army11Button.interactable);
        Scene.Click(panel.army11Button);
        Engine.Run(2f);
        // Money stays at 1000 and unit 11 stays at three: the click bought nothing.
        Assert.Equal(1000, b.money.money);
        Assert.Equal(3, Scene.Named("Army11AttackIncrease(Clone)").Length);
    }

    [Fact]
    public void J36_OneCommandPanelAtATime()
    {
        Scene.Fresh();
        Battle b = LoadBattle();
        Scene.Click(b.houseSummon);
        // Two clicks on the house button still give one house panel.
        Scene.Click(b.houseSummon);
        Engine.Step();
        Assert.Single(Scene.Named("TeamHouseButtonsPanel(Clone)"));
        Assert.False(b.panels.teamPlayerButton.activeSelf);
        Assert.Equal(0f, b.panels.majorSliderFill.GetComponent<Image>().color.a);
        // While a panel is open PanelIsOpened is 1, the team player button is hidden and the
        // slider fill is transparent.
        Assert.Equal(1, PlayerPrefs.GetInt("PanelIsOpened"));

        // Opening the base panel directly replaces the house panel and becomes activePanel.
        b.panels.ActivateBasePanel();
        Engine.Step();
        Assert.Empty(Scene.Named("TeamHouseButtonsPanel(Clone)"));
        GameObject basePanel = GameObject.Find("BaseButtonsPanel(Clone)");
        Assert.Same(basePanel, b.panels.activePanel);

        // A touch on the battlefield starts the close animation, whose end event removes the panel.
        ControlFreak2.CF2Input.SetMouseButton(0, true);
        // The button is down for one Step and up the next, a single tap on the battlefield.
        Engine.Step();
        ControlFreak2.CF2Input.SetMouseButton(0, false);
        Engine.Step();
        // The tap sets the animator's CloseClicked and clears PanelIsOpened, but the panel stays
        // until DestroyPanel runs.
        Assert.True(basePanel.GetComponent<Animator>().GetBool("CloseClicked"));
        Assert.Equal(0, PlayerPrefs.GetInt("PanelIsOpened"));
        Assert.False(b.panels.teamPlayerButton.activeSelf);
        // SendMessage stands in for the end-of-animation event; two Steps pass before the panel is
        // gone.
        basePanel.SendMessage("DestroyPanel");
        Engine.Step();
        Engine.Step();
        Assert.Null(GameObject.Find("BaseButtonsPanel(Clone)"));
        // Closing brings back the three command buttons and the full slider alpha.
        Assert.True(b.panels.teamPlayerButton.activeSelf && b.panels.teamHouseButton.activeSelf && b.panels.skillButton.activeSelf);
        Assert.Equal(1f, b.panels.majorSliderFill.GetComponent<Image>().color.a);

        Scene.Click(b.playerSummon);
        Engine.Step();
        Assert.Single(Scene.Named("TeamPlayerButtonsPanel(Clone)"));
    }

    // ---- J37-J38: turret bases ----

    static Button FreeButton<T>(string name, Action<T> set, Func<T, UnityEngine.Events.UnityAction> place) where T : MonoBehaviour
    {
        // A scene object with button script T, set up by set, and a Button whose click calls the
        // method place picks.
        T script = Scene.Make<T>(name);
        set(script);
        Button button = script.gameObject.AddComponent<Button>();
        button.onClick.AddListener(place(script));
        return button;
    }

    [Fact]
    public void J37_TurretTakesTheFirstFreeSlot()
    {
        Scene.Fresh();
        Battle b = LoadBattle();
        // 250 buys the laser and machine turrets at 100 each, leaving 50.
        b.money.money = 250;
        Scene.Click(b.baseSummon);
        Engine.Step();
        BasePanelButton panel = GameObject.Find("BaseButtonsPanel(Clone)").GetComponent<BasePanelButton>();
        Assert.Equal("100", panel.laserCostText.text);
        Assert.True(panel.laserButton.interactable);

        Scene.Click(panel.laserButton);
        Engine.Step();
        Scene.Click(panel.machineButton);
        Engine.Step();
        Assert.Equal(50, b.money.money);
        // Turrets take slots in order, 0 for the laser and 1 for the machine, each placed at its
        // slot's position.
        Assert.Equal(new[] { true, true, false, false }, b.bases.baseIsOccupied);
        Assert.Equal("LaserFireBase(Clone)", b.bases.baseObjects[0].name);
        Assert.Equal(b.bases.basePosition[1].position, b.bases.baseObjects[1].transform.position);
        Assert.True(panel.laserSlider.gameObject.activeSelf);
        // The slow turret's 100 exceeds the 50 held, so its button is shut and a click places
        // nothing.
        Assert.False(panel.slowButton.interactable);
        Scene.Click(panel.slowButton);
        Engine.Step();
        Assert.Empty(Scene.Named("SlowFireBase(Clone)"));
        Assert.Equal(50, b.money.money);

        // Two free turrets fill the board; a third finds no free slot and stays unspent.
        Button thunder = FreeButton<ThunderButton>("ThunderButton", t => t.thunderBaseObject = b.thunderTurret, t => t.ThunderFireBaseInitiate);
        Button slow = FreeButton<SlowFIreButton>("SlowFireButton", t => t.slowFireBaseObject = b.slowTurret, t => t.SlowFireBaseInitiate);
        Button laser = FreeButton<LaserButton>("LaserButton", t => t.laserBaseObject = b.laserTurret, t => t.LaserFireBaseInitiate);
        Engine.Step();
        // The free thunder and slow turrets fill slots 2 and 3 without spending; the used thunder
        // script is expected gone from its button.
        Scene.Click(thunder);
        Scene.Click(slow);
        Engine.Step();
        Assert.Null(thunder.gameObject.GetComponent<ThunderButton>());
        Assert.Equal("SlowFireBase(Clone)", b.bases.baseObjects[3].name);
        // With all four slots full, 1000 held after the 1 s cooldown still leaves noSpaceForBase
        // set and the laser button shut; a free laser click does nothing and keeps its script.
        b.money.money = 1000;
        Engine.Run(1.2f);
        Assert.True(b.bases.noSpaceForBase);
        Assert.False(panel.laserButton.interactable);
        Scene.Click(laser);
        Engine.Step();
        Assert.NotNull(laser.gameObject.GetComponent<LaserButton>());
        Assert.Single(Scene.Named("LaserFireBase(Clone)"));

        // A destroyed turret gives its slot back to the next one.
        b.bases.baseObjects[0].GetComponentInChildren<LaserFireBase>().baseHealth = 0f;
        // Two Steps let the dead turret go and free slot 0; then the laser button opens and a free
        // laser takes slot 0 again.
        Engine.Step();
        Engine.Step();
        Assert.False(b.bases.baseIsOccupied[0]);
        Assert.True(panel.laserButton.interactable);
        Scene.Click(laser);
        Engine.Step();
        Assert.Equal("LaserFireBase(Clone)", b.bases.baseObjects[0].name);
        Assert.True(b.bases.baseIsOccupied[0]);
    }

    [Fact]
    public void J38_TurretsShootTheNearestEnemyAndFallToEnemyFire()
    {
        Scene.Fresh();
        EnemyHealth near = null, far = null;
        // Near stands at (-2, -1.5) and far at (2, 4.5), each with 30 health.
        Battle b = LoadBattle(x =>
        {
            near = Enemy(new Vector3(-2f, -1.5f, 0f));
            far = Enemy(new Vector3(2f, 4.5f, 0f));
        });
        // Turrets go to slots 0 to 2 at (-6, -4.5), (-6, -1.5) and (-6, 1.5); their distances to
        // near are 5, 4 and 5, to far about 12.0, 10 and 8.5, so near is closest for every turret.
        GameObject[] turrets = new[] { b.laserTurret, b.machineTurret, b.slowTurret }
            .Select((t, i) => UnityEngine.Object.Instantiate(t, b.bases.basePosition[i].position, Quaternion.identity)).ToArray();
        Engine.Run(0.3f);
        foreach (GameObject t in turrets)
        {
            // The turret script is the one component whose type name ends in FireBase; its
            // vectorToTarget[0] must be the vector from the turret to near.
            MonoBehaviour turret = t.GetComponentsInChildren<MonoBehaviour>().Single(c => c.GetType().Name.EndsWith("FireBase"));
            Assert.Equal(near.transform.position - turret.transform.position, ((Vector3[])turret.GetType().GetField("vectorToTarget").GetValue(turret))[0]);
        }
        // After 0.3 s, one fire delay, near is hurt and far untouched.
        Assert.True(near.currentHealth < 30f);
        Assert.Equal(30f, far.currentHealth);
        Engine.Run(2f);
        Assert.True(near == null && far == null);
        // Both enemies die within 2 more seconds, counted in DeadEnemy, and at least one turret
        // bullet still exists.
        Assert.Equal(2, PlayerPrefs.GetInt("DeadEnemy"));
        Assert.True(Scene.Named("SlowBullet(Clone)").Length + Scene.Named("MachineBullet(Clone)").Length + Scene.Named("LaserBullet(Clone)").Length > 0);

        // An enemy shot and a spaceship shot bring the laser turret down.
        LaserFireBase laser = turrets[0].GetComponentInChildren<LaserFireBase>();
        // A 30-damage enemy bullet takes the laser turret from 50 to 20 and is gone itself after
        // two Steps.
        GameObject shot = UnityEngine.Object.Instantiate(BulletPrefab<Enemy_Bullet>("EnemyBullet", 30f, "EnemyBullet"), laser.transform.position, Quaternion.identity);
        Engine.Step();
        Engine.Step();
        Assert.Equal(20f, laser.baseHealth);
        Assert.True(shot == null);
        // Another 30 from a spaceship bullet takes health below zero: the whole turret root goes
        // and one baseDestroy clone appears.
        GameObject ship = UnityEngine.Object.Instantiate(BulletPrefab<SpaceshipBulletControl>("SpaceshipBullet", 30f, "NanotadpSpaceshipBullet"), laser.transform.position, Quaternion.identity);
        Engine.Step();
        Engine.Step();
        Assert.True(turrets[0] == null);
        Assert.Single(Scene.Named("baseDestroy(Clone)"));
    }

    // ---- J39: army units ----

    static GameObject Spawn(GameObject prefab, Vector3 at)
    {
        return UnityEngine.Object.Instantiate(prefab, at, Quaternion.identity);
    }

    static GameObject Aura<T>(string name, Vector3 at) where T : MonoBehaviour
    {
        // A unit with an extra radius-2 "Aura" trigger carrying script T, spawned at once.
        GameObject unit = UnitPrefab(name);
        Trigger(unit, 2f, "Aura").gameObject.AddComponent<T>();
        return Spawn(unit, at);
    }

    /// <summary>Steps until the condition holds (at most the given seconds); true if it did.</summary>
    static bool RunUntil(Func<bool> done, float seconds)
    {
        // Checks before each Step, up to seconds × 60 Steps (5 s allows 300), and once more after
        // the last, so a condition met on the final Step still counts.
        for (int i = 0; i < seconds * 60f; i++)
        {
            if (done()) return true;
            Engine.Step();
        }
        return done();
    }

    [Fact]
    public void J39_UnitChasesFiresAndKillsWhileAurasAndSpecialBulletsChangeWhatTheyShow()
    {
        Scene.Fresh();
        EnemyHealth target = null, frozen = null, toxic = null, delayed = null;
        Battle b = LoadBattle(x =>
        {
            // Target is 12 from the chaser at the origin, beyond its radius-6 radar; the other
            // enemies stand in rows 10 apart, 2 or 2.5 to the right of their unit, with 10000
            // health so they outlast the test.
            target = Enemy(new Vector3(12f, 0f, 0f));
            frozen = Enemy(new Vector3(2f, 10f, 0f), 10000f);
            toxic = Enemy(new Vector3(2f, 20f, 0f), 10000f);
            delayed = Enemy(new Vector3(2f, 30f, 0f), 10000f);
            Enemy(new Vector3(2.5f, -10f, 0f), 10000f);
            // Only the delayed enemy fires, every 1 s, so the Army10 bullet shows as that delay
            // rising to 1.5.
            Enemy_Fire gun = delayed.gameObject.AddComponent<Enemy_Fire>();
            gun.fire_delay = 1f;
            gun.bullet_prefab = BulletPrefab<Enemy_Bullet>("EnemyBullet", 5f, "EnemyBullet");
        });
        GameObject chaser = Spawn(UnitPrefab("Army2Normal", speed: 20f), Vector3.zero);
        Spawn(UnitPrefab("Army7Frozen", bullet: BulletPrefab<Army7FrozenBullet>("FrozenBullet", 1f)), new Vector3(0f, 10f, 0f));
        Spawn(UnitPrefab("Army8Toxic", bullet: BulletPrefab<Army8ToxicBullet>("ToxicBullet", 1f)), new Vector3(0f, 20f, 0f));
        Spawn(UnitPrefab("Army10DelayFireRate", bullet: BulletPrefab<Army10DelayFireRateBullet>("DelayBullet", 1f)), new Vector3(0f, 30f, 0f));
        GameObject buffed = Spawn(b.unit2, new Vector3(0f, -10f, 0f));
        Aura<Army4AddHP>("Army4HpMax", new Vector3(0f, -10f, 0f));
        Aura<Army11IncreaseAttack>("Army11AttackIncrease", new Vector3(0f, -10f, 0f));
        Aura<Army12FireRateIncrease>("Army12FireRateIncrease", new Vector3(0f, -10f, 0f));

        // The unit walks towards the enemy house, sees the enemy, stops within range and fires until it dies.
        Engine.Step();
        // On the first frame no enemy is in reach, so the unit must walk before ArmyFire turns on.
        Assert.False(chaser.GetComponent<ArmyFire>().enabled);
        Assert.True(RunUntil(() => chaser.GetComponent<ArmyFire>().enabled, 5f));
        Assert.Same(target.gameObject, chaser.GetComponent<ArmyHealth>().chaseObject[0]);
        // It stops between 2 and 3.01 from the target, within its range of 3.
        Assert.InRange(Vector3.Distance(chaser.transform.position, target.transform.position), 2f, 3.01f);
        Assert.True(RunUntil(() => target == null, 5f));
        Assert.Equal(1, PlayerPrefs.GetInt("DeadEnemy"));
        // The kill pays the enemy's 10 and counts one DeadEnemy; one Step later the unit stops
        // firing.
        Assert.Equal(10, b.money.money);
        Engine.Step();
        Assert.False(chaser.GetComponent<ArmyFire>().enabled);

        // The auras: more health shown, harder bullets, quicker fire.
        ArmyHealth health = buffed.GetComponent<ArmyHealth>();
        // The buffed unit at (0, -10) shares its spot with three aura units: its 100 health shows
        // as 125, its 0.5 s delay becomes 0.4, and an ArmyBullet with 12.5 damage instead of 10 is
        // awaited.
        Assert.Equal(125f, health.currentHealth);
        Assert.True(health.army4HPEffect.activeSelf);
        Assert.True(buffed.GetComponent<ArmyFire>().attackIncrease);
        Assert.Equal(0.4f, buffed.GetComponent<ArmyFire>().fire_delay, 4);
        Assert.True(RunUntil(() => UnityEngine.Object.FindObjectsOfType<ArmyBullet>().Any(x => x.name == "Army2Normal(Clone)" && x.damageToGive == 12.5f), 2f));

        // The special bullets: a frozen enemy, a poisoned one, one that fires slower.
        Assert.True(RunUntil(() => frozen.frozenSprite.activeSelf && toxic.toxicEffect.activeSelf && delayed.GetComponent<Enemy_Fire>().fire_delay == 1.5f, 20f));
        // All three bullet effects get 20 s together: frozen sprite, toxic effect and the delay at
        // 1.5; poison then leaves the toxic enemy with less health than the frozen one.
        Assert.True(toxic.currentHealth < frozen.currentHealth);
    }

    // ---- J40: the two houses ----

    [Fact]
    public void J40_EnemyHouseFallingWinsAndHomeHouseFallingLoses()
    {
        Scene.Fresh();
        Battle b = LoadBattle();
        b.enemyHouse.enemyWallHealth = 10f;
        b.hero.currentHealth[0] = 1000f;
        // At x = 36 the hero is inside the radius-4 WallAttack trigger of the house at x = 40; 0.1
        // s there costs between 30 and 200 health, always in whole 30s, and shows the weak wall.
        b.hero.transform.position = new Vector3(36f, 0f, 0f);
        Engine.Run(0.1f);
        Assert.InRange(b.hero.currentHealth[0], 800f, 970f);
        Assert.Equal(0f, (1000f - b.hero.currentHealth[0]) % 30f);
        Assert.True(b.enemyHouse.weakWall.activeSelf && !b.enemyHouse.normalWall.activeSelf);
        b.hero.transform.position = new Vector3(0f, -5f, 0f);
        // With the hero moved away, two fast units attack the house from x = 34.
        Spawn(UnitPrefab("Army2Normal", speed: 20f), new Vector3(34f, 0.5f, 0f));
        Spawn(UnitPrefab("Army2Normal", speed: 20f), new Vector3(34f, -0.5f, 0f));
        // EnemyHouse turns 0 within 3 s, the units are gone and the wall hidden; GameOver stays 0
        // until 3 s later, when explosion and smoke show and it becomes 1.
        Assert.True(RunUntil(() => PlayerPrefs.GetInt("EnemyHouse") == 0, 3f));
        Assert.Empty(Scene.Named("Army2Normal(Clone)"));
        Assert.False(b.enemyHouse.wall.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("GameOver"));
        Engine.Run(3f);
        Assert.True(b.enemyHouse.houseExplosion7.activeSelf && b.enemyHouse.houseSmoke[3].activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("GameOver"));

        // The home house: an enemy knocks 5 off the wall, another reaches the house wall and the game is lost.
        Scene.Fresh();
        EnemyHealth first = null;
        b = LoadBattle(x =>
        {
            // A static HouseWall at (-12, 4), above the house at (-12, 0).
            Body(Make("HouseWall", new Vector3(-12f, 4f, 0f)).AddComponent<HouseWall>().gameObject).attachedRigidbody.bodyType = RigidbodyType2D.Static;
            // The first enemy starts 5 right of the house at speed 20.
            first = Enemy(new Vector3(-7f, 0f, 0f), speed: 20f);
        });
        b.house.wallHealth = 30f;
        Assert.True(RunUntil(() => first == null, 3f));
        // Its end costs the wall 5, 30 to 25, shown on the slider with weak wall and health image,
        // while House stays 1.
        Assert.Equal(25f, b.house.wallHealth);
        Assert.Equal(25f, b.house.houseSlider.value);
        Assert.True(b.house.weakWall.activeSelf && b.house.healthImage.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("House"));
        // A second enemy from (-12, 9) comes down past the HouseWall; House drops to 0 and 3 s
        // later GameOver is 2.
        Enemy(new Vector3(-12f, 9f, 0f), speed: 20f);
        Assert.True(RunUntil(() => PlayerPrefs.GetInt("House") == 0, 3f));
        Engine.Run(3f);
        Assert.True(b.house.houseExplosion7.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("GameOver"));
    }

    // ---- J41: house support items ----

    /// <summary>A pickup prefab whose button prefab, when pressed, places the given object at the house.</summary>
    static GameObject ItemPrefab<TItem, TButton>(string name, GameObject placed, Func<TButton, UnityEngine.Events.UnityAction> press)
        where TItem : MonoBehaviour where TButton : MonoBehaviour
    {
        GameObject button = Engine.Prefab(name + "Button");
        button.AddComponent<Image>();
        TButton script = button.AddComponent<TButton>();
        // The placed object is offered under four field names and the button under four more
        // below; each script takes only the names it has.
        Set(script, ("houseInstantHPObjects", placed), ("houseProtectionObject", placed), ("houseRecoverObject", placed), ("houseExplodeObject", placed));
        button.AddComponent<Button>().onClick.AddListener(press(script));
        GameObject item = Engine.Prefab(name + "Item");
        // The item is a trigger circle picked up by touch.
        item.AddComponent<CircleCollider2D>().isTrigger = true;
        Set(item.AddComponent<TItem>(), ("houseHPinstantButton", button), ("houseProtectionButton", button), ("houseRecoverButton", button), ("houseExplodeButton", button));
        return item;
    }

    static GameObject Placed<T>(string name) where T : MonoBehaviour
    {
        GameObject go = Engine.Prefab(name);
        go.AddComponent<T>();
        return go;
    }

    [Fact]
    public void J41_PickedUpItemsBecomeHouseButtonsThatHealAndProtect()
    {
        Scene.Fresh();
        BaseItemButtons row = null;
        GameObject hp = null, protect = null, recover = null, explode = null;
        Battle b = LoadBattle(x =>
        {
            row = Scene.Make<BaseItemButtons>("BaseItemPanel");
            // Three slots for picked-up buttons.
            row.buttonContainer = new GameObject[3];
            hp = ItemPrefab<HouseHPInstantItem, HouseHPInstantButton>("HouseHPInstant", Placed<HouseHPInstant>("HouseHPInstant"), s => s.InstantiateHouseInstantHPitem);
            GameObject wall = Placed<DefenseWall>("DefenseWall");
            wall.tag = "Walls";
            // The defence wall is a static 3 × 3 body tagged Walls.
            Body(wall, 3f).attachedRigidbody.bodyType = RigidbodyType2D.Static;
            protect = ItemPrefab<HouseProtectionItem, HouseProtectionButton>("HouseProtection", wall, s => s.InstantiateHouseProtectionitem);
            recover = ItemPrefab<HouseRecoverItem, HouseRecoverButton>("HouseRecover", Placed<HouseAutoRecover>("HouseAutoRecover"), s => s.InstantiateHouseRecoverItem);
            explode = ItemPrefab<HouseExplodeItem, HouseExplodeButton>("HouseExplode", Engine.Prefab("HouseExplosion"), s => s.InstantiateHouseExplodeitem);
            ItemSpawn spawner = Scene.Make<ItemSpawn>("ItemSpawn");
            spawner.spawn_points = new[] { x.hero.transform };
            // One wave of one explode item, dropped at the hero's transform.
            spawner.waves = new[] { new ItemSpawn.Wave { name = "Explode", enemy = explode.transform, count = 1, rate = 1f } };
        });
        b.house.wallHealth = 50f;

        // The spawner drops an item on the hero after its first countdown; three more are picked up after it.
        Assert.True(RunUntil(() => row.buttonContainer[0] != null, 3f));
        // The first pickup's button lands in slot 0 and the item is gone.
        Assert.Equal("HouseExplodeButton(Clone)", row.buttonContainer[0].name);
        Assert.Empty(Scene.Named("HouseExplodeItem(Clone)"));
        foreach (GameObject item in new[] { hp, protect, recover })
        {
            // Each item is spawned on the hero and given 0.05 s to be picked up.
            Spawn(item, b.hero.transform.position);
            Engine.Run(0.05f);
        }
        // With three slots, the three later buttons fill them in pickup order and no explode
        // button remains; three buttons are children of the row.
        Assert.Equal(new[] { "HouseHPInstantButton(Clone)", "HouseProtectionButton(Clone)", "HouseRecoverButton(Clone)" }, row.buttonContainer.Select(g => g.name));
        Assert.Equal(3, row.transform.childCount);
        Assert.Empty(Scene.Named("HouseExplodeButton(Clone)"));

        Scene.Click(row.buttonContainer[0].GetComponent<Button>());
        Engine.Step();
        // The instant item raises the wall from 50 to 80, slider included.
        Assert.Equal(80f, b.house.wallHealth);
        Assert.Equal(80f, b.house.houseSlider.value);
        Scene.Click(row.buttonContainer[1].GetComponent<Button>());
        Engine.Step();
        GameObject defence = GameObject.Find("DefenseWall(Clone)");
        // The protection item places the defence wall at the house's position.
        Assert.Equal(b.house.transform.position, defence.transform.position);
        Scene.Click(row.buttonContainer[2].GetComponent<Button>());
        Engine.Step();
        Assert.Empty(Scene.Named("HouseRecoverButton(Clone)").Concat(Scene.Named("HouseHPInstantButton(Clone)")).Concat(Scene.Named("HouseProtectionButton(Clone)")));
        // After all three are used their buttons are gone and the wall reads 90; by 3.1 s it reads
        // 100 and the defence wall is gone, and 2 s on the recover and HP objects have cleared
        // too.
        Assert.Equal(90f, b.house.wallHealth);
        Engine.Run(3.1f);
        Assert.Null(GameObject.Find("DefenseWall(Clone)"));
        Assert.Equal(100f, b.house.wallHealth);
        Engine.Run(2f);
        Assert.Null(GameObject.Find("HouseAutoRecover(Clone)"));
        Assert.Null(GameObject.Find("HouseHPInstant(Clone)"));
    }

    // ---- J42: escorts ----

    /// <summary>The hero's escorts, one per saved choice: 1 an aiming turret, the others fixed guns; 3's shots leave a little escort.</summary>
    static GameObject[] Escorts(PlayerController hero)
    {
        EscortSelection selection = hero.gameObject.AddComponent<EscortSelection>();
        GameObject little = Engine.Prefab("LittleEscort");
        LittleEscort littleScript = little.AddComponent<LittleEscort>();
        // The little escort fires 5-damage bullets every 0.5 s.
        littleScript.bulletPrefab = BulletPrefab<LittleEscortBullet>("LittleEscortBullet", 5f);
        littleScript.fireDelay = 0.5f;
        littleScript.vectorToTarget = new Vector3[1];
        GameObject shot = BulletPrefab<EscortBullet>("EscortBullet", 20f, "EscortBullet");
        // All fixed guns share this 20-damage shot, whose littleEscortObject is the little escort
        // J42 sees left behind.
        shot.GetComponent<EscortBullet>().littleEscortObject = little;
        selection.escorts = new GameObject[9];
        for (int i = 0; i < 9; i++)
        {
            // Each escort is a child of the hero 1.5 above it, so (0, -3.5) with the hero at (0,
            // -5).
            GameObject escort = Make("Escort" + i, hero.transform.position + new Vector3(0f, 1.5f, 0f), "Untagged", hero.gameObject);
            // Escort 1 aims through a radius-6 radar; the other eight fire from a point one unit
            // to their right, every 1 s.
            if (i == 1)
            {
                EscortNormal normal = escort.AddComponent<EscortNormal>();
                normal.bulletPrefab = BulletPrefab<EscortAimingBullet>("EscortAimingBullet", 10f, "EscortBullet");
                normal.bulletPrefab.GetComponent<EscortAimingBullet>().vectorToTarget = new Vector3[1];
                normal.fireDelay = 0.3f;
                normal.vectorToTarget = new Vector3[1];
                Trigger(escort, 6f).gameObject.AddComponent<EscortRadar>().escortNormalObject = normal;
            }
            else
            {
                EscortFixed gun = Wired(escort.AddComponent<EscortFixed>(), 3);
                gun.bulletPoint = Make("BulletPoint", escort.transform.position + Vector3.right, "Untagged", escort).transform;
                gun.bulletPrefab = shot;
                gun.fireDelay = 1f;
            }
            selection.escorts[i] = escort;
        }
        return selection.escorts;
    }

    [Fact]
    public void J42_EscortsFireAtEnemiesFreezeThemAndLeaveLittleEscorts()
    {
        Scene.Fresh();
        // The Escort choice is saved before the load, and only escort 1 ends up active.
        PlayerPrefs.SetInt("Escort", 1);
        EnemyHealth near = null, far = null;
        Battle b = LoadBattle(x =>
        {
            near = Enemy(new Vector3(3f, -3.5f, 0f));
            // Near is 3 right of the escort and far 5 left, both inside radius 6, so the first
            // Step lists two enemies.
            far = Enemy(new Vector3(-5f, -3.5f, 0f), 200f);
        });
        Assert.Equal(new[] { 1 }, Enumerable.Range(0, 9).Where(i => b.escorts[i].activeSelf));
        EscortNormal normal = b.escorts[1].GetComponent<EscortNormal>();
        Engine.Step();
        Assert.Equal(2, normal.enemyList.Count);
        Assert.True(RunUntil(() => near == null, 3f));
        // Far keeps all 200 health until near is dead, and is then the only enemy listed.
        Assert.Equal(200f, far.currentHealth);
        Assert.Equal(far.gameObject, normal.enemyList.Single());

        // A freeze area holds the other enemy for three seconds.
        GameObject area = Engine.Prefab("EscortFrozen");
        area.AddComponent<CircleCollider2D>().isTrigger = true;
        EscortFrozen frozen = area.AddComponent<EscortFrozen>();
        frozen.enemy = new List<GameObject>();
        frozen.boss = new List<GameObject>();
        // The freeze area at far's position freezes it within 0.1 s; 3.1 s later the area is gone
        // and the sprite off, and the escort then kills far within 6 s.
        GameObject placed = Spawn(area, far.transform.position);
        Engine.Run(0.1f);
        Assert.True(far.frozenIsActive && far.frozenSprite.activeSelf);
        Engine.Run(3.1f);
        Assert.True(placed == null);
        Assert.False(far.frozenSprite.activeSelf);
        Assert.True(RunUntil(() => far == null, 6f));

        // Escort 3: a fixed gun that holds fire while no enemy is about; its shot leaves a little escort.
        Scene.Fresh();
        PlayerPrefs.SetInt("Escort", 3);
        b = LoadBattle();
        // Six seconds with no enemy bring no escort bullet.
        Engine.Run(6f);
        Assert.Empty(Scene.Named("EscortBullet(Clone)"));
        // An enemy 4 right at the escort's height: one shot costs 20 (1000 to 980) and leaves one
        // little escort, whose 5-damage bullet brings 975; the little escort is gone 3 s later.
        EnemyHealth target = Enemy(new Vector3(4f, -3.5f, 0f), 1000f);
        Assert.True(RunUntil(() => Scene.Named("LittleEscort(Clone)").Length == 1, 1f));
        Assert.Equal(980f, target.currentHealth);
        GameObject little = Scene.Named("LittleEscort(Clone)")[0];
        Assert.True(RunUntil(() => target.currentHealth < 980f, 0.5f));
        Assert.Equal(975f, target.currentHealth);
        Engine.Run(3f);
        Assert.True(little == null);
    }

    // ---- the unit kinds' own rules ----

    [Fact]
    public void OneShotMeleeAndHealthRateUnitsKeepTheirRules()
    {
        Scene.Fresh();
        EnemyHealth struck = null, slowed = null, beaten = null;
        LoadBattle(x =>
        {
            // Struck is 3 right of the suicide unit, slowed 3 right of the slow-down unit with
            // speed 4, beaten 1.2 right of the melee unit.
            struck = Enemy(new Vector3(3f, 0f, 0f), 400f);
            slowed = Enemy(new Vector3(3f, 10f, 0f), 400f, speed: 4f);
            beaten = Enemy(new Vector3(1.2f, 20f, 0f), 100f);
        });
        GameObject suicide = UnitPrefab("Army16Suicide", speed: 20f);
        suicide.AddComponent<Army16Suicide>();
        GameObject slower = UnitPrefab("Army15SlowDown", speed: 20f);
        slower.AddComponent<Army15SlowDown>();
        // The melee unit's bullet does 0 damage, so beaten loses health only to the Attack
        // trigger's strikes of 10.
        GameObject melee = UnitPrefab("Army3Strong", bullet: BulletPrefab<ArmyBullet>("Blank", 0f));
        ArmyAttack attack = Wired(Trigger(melee, 1f, "Attack").gameObject.AddComponent<ArmyAttack>());
        attack.armyComponent = melee;
        attack.hurtEnemyValue = 10f;
        attack.attackingDelayTime = 1f;
        GameObject rate = UnitPrefab("Army6HPFireRate");
        // The Army6 script points at its own unit.
        rate.AddComponent<Army6HPToFireRate>().army6HPFireRate = rate;
        suicide = Spawn(suicide, Vector3.zero);
        slower = Spawn(slower, new Vector3(0f, 10f, 0f));
        melee = Spawn(melee, new Vector3(0f, 20f, 0f));
        rate = Spawn(rate, new Vector3(0f, -20f, 0f));

        // A melee unit strikes once per attackingDelayTime and is held still while it fights.
        Engine.Run(0.5f);
        // One strike in the first 0.5 s takes 100 to 90 with the body kinematic; a second by 1.2 s
        // makes 80.
        Assert.Equal(90f, beaten.currentHealth);
        Assert.True(melee.GetComponent<Rigidbody2D>().isKinematic);
        Engine.Run(0.7f);
        Assert.Equal(80f, beaten.currentHealth);

        // One-shot units spend themselves on the first enemy they touch.
        Assert.True(RunUntil(() => suicide == null && slower == null, 3f));
        // The suicide takes 300 of struck's 400, the slow-down halves speed 4 to 2, and the two
        // spent units leave two death particles.
        Assert.Equal(100f, struck.currentHealth);
        Assert.True(slowed.slowDownIsActive);
        Assert.Equal(2f, slowed.speed);
        Assert.Equal(2, Scene.Named("armyDeathParticle(Clone)").Length);

        // A wounded Army6 fires faster, down to one shot each half second.
        rate.GetComponent<ArmyHealth>().currentHealth = 60f;
        Engine.Step();
        // At 60 health the delay is 0.6, at 20 it is 0.5, to four decimals.
        Assert.Equal(0.6f, rate.GetComponent<ArmyFire>().fire_delay, 4);
        rate.GetComponent<ArmyHealth>().currentHealth = 20f;
        Engine.Step();
        Assert.Equal(0.5f, rate.GetComponent<ArmyFire>().fire_delay, 4);
    }
}
