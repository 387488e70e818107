// Job J30: a skill item that a boss drops is picked up by the hero and cast from the skill button
// (LaserSkill, ExplodeSkill, FrozenSkill, ShadowSkill/ShadowNinja, EscortSkill, MaxProteinSkill).
using ControlFreak2;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class SkillTests
{
    /// <summary>
    /// Set by Battle inside the scene-load callback and used by every test afterwards.
    /// </summary>
    PlayerController hero;
    /// <summary>
    /// The skill panel built by Battle; Press clicks its skill button.
    /// </summary>
    FirearmSkillButtons panel;

    /// <summary>
    /// A battle: the skill panel, and the hero at the origin with his pickups and six skills as his
    /// inspector lists them (0 the laser and 2 the escort are his hidden children; 1, 3, 4 and 5 are
    /// prefabs cast at him).
    /// </summary>
    void Battle()
    {
        // The four cast skills are prefabs made before the scene loads; the hero's skill array
        // refers to them directly.
        GameObject maxProtein = Engine.Prefab("MaxProteinSkill");
        maxProtein.AddComponent<MaxProteinSkill>();
        GameObject explode = Engine.Prefab("ExplodeSkill");
        explode.AddComponent<CircleCollider2D>().isTrigger = true;
        // With damage 10, the explode test expects the enemy the bomb meets to drop from 100 to
        // 90.
        explode.AddComponent<ExplodeSkill>().damageToGive = 10;
        explode.AddComponent<SkillExplodeMovement>().skillMovementSpeed = 3;
        explode.AddComponent<ExplodeSkillDestroy>();
        GameObject frozen = Engine.Prefab("FrozenSkill");
        var frozenArea = frozen.AddComponent<CircleCollider2D>();
        frozenArea.isTrigger = true;
        // Radius 2 sets the freeze reach: in the freeze test the enemies at distance 1.5 are
        // inside it and the one at distance 5 is not.
        frozenArea.radius = 2;
        frozenArea.enabled = false;
        // With damage 5, the freeze tests expect a newly frozen enemy to fall from 100 to 95.
        frozen.AddComponent<FrozenSkill>().damageToGive = 5;
        GameObject shadow = Engine.Prefab("ShadowSkill");
        GameObject ninja = Engine.Prefab("ShadowNinja");
        ninja.AddComponent<Rigidbody2D>();
        ninja.AddComponent<ShadowNinja>();
        // The shadow skill holds the ninja prefab; the shadow test expects exactly one ShadowNinja
        // after a cast.
        shadow.AddComponent<ShadowSkill>().shadowCharacter = ninja;
        GameObject bullet = Engine.Prefab("AimingBullet");
        var aiming = bullet.AddComponent<AimingBulletControl>();
        // The escort test expects its shots to carry 20, which is this 10 with the escort's
        // body12PercentageIncrease of 2.
        aiming.damageToGive = 10;
        // A long lifetime keeps fired shots alive through the escort test's later runs, so an
        // unchanged shot count there means nothing new was fired.
        aiming.bulletLifeTime = 100;

        // Scene objects are built inside the load callback, and one Engine.Step follows once it
        // returns.
        Scene.Load("GameScene", () =>
        {
            Scene.Make<SpawnController>("SpawnController");
            Scene.Wire(Scene.Make<MonetarySystemController>("MonetarySystemController"));
            Scene.Make("House", tag: "House").transform.position = new Vector3(-50, 0, 0);

            panel = Scene.Make<FirearmSkillButtons>("FirearmSkillPanel");
            panel.majorButton = UIButton("MajorButton");
            panel.minorButton = UIButton("MinorButton");
            panel.skillButton = UIButton("SkillButton");
            // The click goes straight to TriggerSkill, so Press and Scene.Click reach the skill
            // through this listener.
            panel.skillButton.onClick.AddListener(panel.TriggerSkill);
            // All three names start empty; after a pickup J30 expects skillName to be
            // "LaserSkill".
            panel.majorName = panel.minorName = panel.skillName = "";
            Scene.Wire(panel, 9);

            GameObject h = Scene.Make("Player", tag: "Player");
            h.AddComponent<Rigidbody2D>();
            h.AddComponent<BoxCollider2D>();
            hero = h.AddComponent<PlayerController>();
            // The hero's own object is character 0; the other two characters are made and
            // deactivated at once.
            hero.players = new[] { h, Hidden(Scene.Make("CH2Player")), Hidden(Scene.Make("CH3Player")) };
            hero.speed = new[] { 5f };
            hero.tempSpeed = 5f;
            hero.startingHealth = new[] { 100f };
            hero.currentHealth = new[] { 100f };

            GameObject laser = Scene.Make("LaserSkill", h);
            laser.AddComponent<LineRenderer>();
            var beam = laser.AddComponent<LaserSkill>();
            beam.damageToGive = 1;
            beam.body12PercentageIncrease = 2;
            beam.laserAnime = Scene.Make("LaserAnime", laser);
            beam.laserAnime.AddComponent<Animator>();
            beam.laserHitParticle = Scene.Make("LaserHit");
            GameObject escort = Scene.Make("EscortSkill", h);
            var escortSkill = escort.AddComponent<EscortSkill>();
            escortSkill.bullet_prefab = bullet;
            escortSkill.body12PercentageIncrease = 2;
            // Positions matter: the held skill is read by index, so the laser is 0, the escort 2,
            // the explode 3 and the frozen 4, which is why the held-skill test expects skillNumber
            // 4 after taking the frozen item and 3 after the explode item.
            hero.skill = new[] { Hidden(laser), maxProtein, Hidden(escort), explode, frozen, shadow };
            hero.theFire = h.AddComponent<PlayerFire>();
            Scene.Arm(hero, 25);
            Scene.Wire(hero);
            var pickups = h.AddComponent<FirearmItemController>();
            pickups.firearmSkillPanel = panel;
            Scene.Wire(pickups);
        });
        Engine.Step();
    }

    /// <summary>
    /// An Image is added because the tests compare the Image's sprite with the panel's
    /// skillButtonSprite entries.
    /// </summary>
    static Button UIButton(string name)
    {
        var button = Scene.Make<Button>(name);
        button.gameObject.AddComponent<Image>();
        return button;
    }

    /// <summary>
    /// Returns the object it was given, so it can wrap a Scene.Make call inline.
    /// </summary>
    static GameObject Hidden(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    /// <summary>A boss at the spot whose three drops are all the given item.</summary>
    static BossHealth Boss(Vector3 at, GameObject item)
    {
        var boss = Scene.Wire(Scene.Make<BossHealth>("RevengeBoss", tag: "Boss"));
        boss.gameObject.AddComponent<Rigidbody2D>();
        boss.gameObject.AddComponent<CircleCollider2D>();
        boss.transform.position = at;
        boss.health = 50;
        // Set to true; J30 then expects the item to be lying on the field once the boss is gone.
        boss.enemyItemDropProbability = true;
        // With all three entries the same item, any drop the boss picks is that item.
        boss.skillItems = new[] { item, item, item };
        return boss;
    }

    /// <summary>A skill item as a boss drops it: a trigger named after the skill it holds.</summary>
    static GameObject Item(string skill)
    {
        // Instances of this prefab take Unity's "(Clone)" suffix, which the tests use to find
        // them, for example "LaserSkillItem(Clone)".
        GameObject item = Engine.Prefab(skill + "Item");
        // A trigger, so the hero takes the item by moving into it.
        item.AddComponent<BoxCollider2D>().isTrigger = true;
        return item;
    }

    /// <summary>A standing enemy with 100 health.</summary>
    static EnemyHealth Enemy(float x, float y)
    {
        GameObject go = Scene.Make("Enemy", tag: "Enemy");
        go.transform.position = new Vector3(x, y, 0);
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<BoxCollider2D>();
        // The child sprite carries a SpriteRenderer and an Animator alongside the enemy's body.
        GameObject sprite = Scene.Make("Sprite", go);
        sprite.AddComponent<SpriteRenderer>();
        sprite.AddComponent<Animator>();
        var enemy = go.AddComponent<EnemyHealth>();
        enemy.health = 100;
        return Scene.Wire(enemy);
    }

    /// <summary>The hero walks the given way for the given seconds, then stops.</summary>
    static void Walk(float horizontal, float seconds)
    {
        CF2Input.SetAxis("Horizontal", horizontal);
        Engine.Run(seconds);
        // The axis is reset and one more frame stepped, so the hero has stopped before the caller
        // checks anything.
        CF2Input.SetAxis("Horizontal", 0);
        Engine.Step();
    }

    /// <summary>Touches the skill button as a finger would: a disabled button doesn't answer.</summary>
    void Press()
    {
        // Goes through Scene.Click rather than calling TriggerSkill, so a disabled button really
        // ignores the press.
        Scene.Click(panel.skillButton);
        Engine.Step();
    }

    /// <summary>A skill item falls where the hero stands; he takes it and touches the skill button.</summary>
    void Cast(string skill)
    {
        // The item appears on the hero's spot, so the next step picks it up without any walking.
        Object.Instantiate(Item(skill), hero.transform.position, Quaternion.identity);
        Engine.Step();
        Press();
    }

    [Fact]
    public void J30_BossDropsASkillThatTheHeroPicksUpAndCasts()
    {
        Scene.Fresh();
        Battle();
        BossHealth boss = Boss(new Vector3(3, 0, 0), Item("LaserSkill"));
        // With the hero at the origin, the enemy at (8, 0) is on the laser's line and the one at
        // (8, 4) is not.
        EnemyHealth inLine = Enemy(8, 0), aside = Enemy(8, 4);
        Engine.Step();
        // No skill is held yet, so the button starts disabled.
        Assert.False(panel.skillButton.enabled);

        // Two shots of the hero's gun bring the boss down.
        for (int i = 0; i < 2; i++)
        {
            // Each shot is one frame of the mouse button held down, then half a second for the
            // bullet to land.
            CF2Input.SetMouseButton(0, true);
            Engine.Step();
            CF2Input.SetMouseButton(0, false);
            Engine.Run(0.5f);
        }
        // Unity's equality makes a destroyed object compare equal to null, which is how the boss's
        // death shows here.
        Assert.True(boss == null);
        Assert.NotNull(GameObject.Find("LaserSkillItem(Clone)"));
        // Walking right takes the hero to the dropped item so he can pick it up.
        Walk(1, 1f);

        Assert.Null(GameObject.Find("LaserSkillItem(Clone)"));
        Assert.True(hero.skillIsObtained);
        Assert.Equal("LaserSkill", panel.skillName);
        Assert.True(panel.skillButton.enabled);
        // Sprite 1 is what the button shows while a skill is held; once the skill is cast it goes
        // back to sprite 0.
        Assert.Same(panel.skillButtonSprite[1], panel.skillButton.GetComponent<Image>().sprite);

        Press();
        Engine.Run(1f);
        Assert.True(hero.skill[0].activeSelf);
        Assert.True(inLine.currentHealth < 100);
        Assert.Equal(100, aside.currentHealth);
        // Casting uses the skill up, so the flag clears and the button disables again.
        Assert.False(hero.skillIsObtained);
        Assert.False(panel.skillButton.enabled);
        Assert.Same(panel.skillButtonSprite[0], panel.skillButton.GetComponent<Image>().sprite);
        Engine.Run(6f);
        // After six more seconds the laser child has been switched off again.
        Assert.False(hero.skill[0].activeSelf);
    }

    [Fact]
    public void HeldSkillWaitsOutAFreezeAndLeavesTheNextItemLying()
    {
        Scene.Fresh();
        Battle();
        EnemyHealth enemy = Enemy(6, 1.5f);
        Object.Instantiate(Item("FrozenSkill"), new Vector3(2, 0, 0), Quaternion.identity);
        Object.Instantiate(Item("ExplodeSkill"), new Vector3(4, 0, 0), Quaternion.identity);
        // At speed 5, walking right for 1.2 seconds carries the hero over the frozen item at x 2
        // and then the explode item at x 4; he keeps the first skill and leaves the second item
        // lying.
        Walk(1, 1.2f);
        Assert.Equal(4, hero.skillNumber);
        Assert.NotNull(GameObject.Find("ExplodeSkillItem(Clone)"));

        GameObject enemyHeroFreeze = Engine.Prefab("ENHeroFrozenSkill");
        enemyHeroFreeze.AddComponent<CircleCollider2D>().isTrigger = true;
        enemyHeroFreeze.AddComponent<ENHeroFrozenSkill>();
        // The enemy's freeze appears on the hero, and two frames pass before the frozen flag is
        // checked.
        Object.Instantiate(enemyHeroFreeze, hero.transform.position, Quaternion.identity);
        Engine.Step();
        Engine.Step();
        Assert.True(hero.frozenIsActive);
        // A press while frozen casts nothing, so no FrozenSkill clone appears and the skill is
        // still held.
        Press();
        Assert.Null(GameObject.Find("FrozenSkill(Clone)"));
        Assert.True(hero.skillIsObtained);
        Assert.True(panel.skillButton.enabled);

        // Three seconds thaw the hero; the same press then casts the held freeze.
        Engine.Run(3f);
        Assert.False(hero.frozenIsActive);
        Press();
        Engine.Step();
        Assert.True(enemy.frozenIsActive);
        // The enemy at (6, 1.5) is within the freeze radius of 2 around the hero and loses the
        // skill's 5 damage.
        Assert.Equal(95, enemy.currentHealth);
        // Walking back left reaches the explode item at x 4, and with the freeze now used he takes
        // it.
        Walk(-1, 1f);
        Assert.Equal(3, hero.skillNumber);
        Assert.Null(GameObject.Find("ExplodeSkillItem(Clone)"));
    }

    [Fact]
    public void FrozenSkillFreezesEachEnemyInReachOnceThenThawsAndGoes()
    {
        Scene.Fresh();
        Battle();
        EnemyHealth near = Enemy(1.5f, 0), frozenBefore = Enemy(0, 1.5f), far = Enemy(5, 0);
        near.speed = 2;
        // The enemies get one frame before the hand-set frozen flag is applied.
        Engine.Step();
        // This enemy already counts as frozen, so the skill should neither damage it nor freeze it
        // again.
        frozenBefore.frozenIsActive = true;
        Cast("FrozenSkill");
        Engine.Run(0.1f);
        Assert.True(near.frozenIsActive);
        // Freezing drops speed to 0, and after the thaw it must come back to the 2 set above.
        Assert.Equal(0, near.speed);
        Assert.True(near.frozenSprite.activeSelf);
        Assert.Equal(95, near.currentHealth);
        Assert.Equal(100, frozenBefore.currentHealth);
        Assert.False(far.frozenIsActive);

        // A further 3.1 seconds is enough for the thaw and for the skill object to remove itself.
        Engine.Run(3.1f);
        Assert.False(near.frozenIsActive);
        Assert.Equal(2, near.speed);
        Assert.False(near.frozenSprite.activeSelf);
        Assert.Null(GameObject.Find("FrozenSkill(Clone)"));
    }

    [Fact]
    public void ExplodeSkillRisesHurtingWhatItMeetsAndGoes()
    {
        Scene.Fresh();
        Battle();
        // The bomb rises from the hero's spot, so the enemy 2.5 above is in its path and the one 3
        // to the side is not.
        EnemyHealth above = Enemy(0, 2.5f), aside = Enemy(3, 0);
        Cast("ExplodeSkill");
        GameObject bomb = GameObject.Find("ExplodeSkill(Clone)");
        Engine.Run(1f);
        // At a movement speed of 3 the bomb should be above y 2 after one second.
        Assert.True(bomb.transform.position.y > 2);
        Assert.Equal(90, above.currentHealth);
        Assert.Equal(100, aside.currentHealth);
        // By 1.7 seconds in all, the bomb has removed itself.
        Engine.Run(0.7f);
        Assert.Null(GameObject.Find("ExplodeSkill(Clone)"));
    }

    [Fact]
    public void MaxProteinSkillShowsMaxForFiveSecondsThenGivesTheCountBack()
    {
        Scene.Fresh();
        // The protein count is stored before Battle, so it is in place when the hero is built.
        PlayerPrefs.SetInt("TempProtein", 10);
        Battle();
        Cast("MaxProteinSkill");
        Assert.Equal("MAX", hero.countText.text);
        Assert.Equal(999999, hero.proteinMagazine);

        Engine.Run(5.1f);
        Assert.Equal("10", hero.countText.text);
        Assert.Equal(10, hero.proteinMagazine);
        Assert.Null(GameObject.Find("MaxProteinSkill(Clone)"));
        // The 999999 shown during the skill must not be left stored under MaxProtein.
        Assert.NotEqual(999999, PlayerPrefs.GetInt("MaxProtein"));
    }

    [Fact]
    public void ShadowSkillLeavesOneNinjaThatDrawsTheEnemiesForSixSeconds()
    {
        Scene.Fresh();
        Battle();
        EnemyHealth enemy = Enemy(0, 5);
        // A fast enemy, so within half a second it has clearly turned toward the ninja at the
        // origin.
        enemy.speed = 10;
        Cast("ShadowSkill");
        Engine.Step();
        Assert.Single(Object.FindObjectsOfType<ShadowNinja>());
        Engine.Run(0.5f);
        Assert.True(enemy.transform.position.y < 4);
        // The enemy heads down toward the origin rather than sideways, so x stays near 0 while y
        // falls below 4.
        Assert.True(Mathf.Abs(enemy.transform.position.x) < 0.5f);

        Engine.Run(6f);
        // Six more seconds and the ninja is gone.
        Assert.Empty(Object.FindObjectsOfType<ShadowNinja>());
    }

    [Fact]
    public void EscortSkillFiresAtEnemiesWithItsBonusForFiveSeconds()
    {
        Scene.Fresh();
        Battle();
        Enemy(5, 0);
        Cast("EscortSkill");
        // The escort is the hero's hidden child at skill index 2, and casting switches it on.
        Assert.True(hero.skill[2].activeSelf);
        Engine.Run(1.1f);
        AimingBulletControl[] shots = Object.FindObjectsOfType<AimingBulletControl>();
        Assert.Single(shots);
        // Expects the shot's base 10 times the escort's body12PercentageIncrease of 2.
        Assert.Equal(20, shots[0].damageToGive);

        Engine.Run(4f);
        Assert.False(hero.skill[2].activeSelf);
        // The count taken once the escort is off must stay the same for two more seconds, showing
        // that firing stopped.
        int fired = Object.FindObjectsOfType<AimingBulletControl>().Length;
        Engine.Run(2f);
        Assert.Equal(fired, Object.FindObjectsOfType<AimingBulletControl>().Length);
    }
}
