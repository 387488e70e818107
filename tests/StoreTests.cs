// Jobs J16-J24: the store, the characters and their outfits.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Every test starts with Scene.Fresh, so PlayerPrefs keys set in one test never reach another. The
/// static fields below are shared by all tests, and Support.cs turns off parallel runs for the
/// whole assembly.
/// </summary>
public class StoreTests
{
    /// <summary>
    /// Filled by BuildCharacterSelection and read back by CharacterSelection after Scene.Load. Each
    /// build overwrites them, so an earlier load's references are lost unless a caller kept its own
    /// copy.
    /// </summary>
    static CharacterPanel builtPanel;
    static ItemSelection builtItems;
    /// <summary>
    /// Holds the extra build step for the next load, because Scene.Load takes a parameterless
    /// Action. A call without one stores null, and the build's null-conditional call then skips it.
    /// </summary>
    static Action builtMore;

    /// <summary>
    /// The character-selection screen: CharacterPanel with its three panels and ItemSelection on the
    /// object "ItemPanel" (the name MultipleCharacterItems looks for), detail and explain panels
    /// closed; <paramref name="more"/> adds other objects to the same scene. Loading it again
    /// rebuilds it (the scene registered first under the name reads the current build).
    /// </summary>
    static (CharacterPanel panel, ItemSelection items) CharacterSelection(Action more = null)
    {
        // Set before Scene.Load so the build started by this load invokes this call's extra step,
        // not the one from a previous call.
        builtMore = more;
        Scene.Load("CharacterSelection", BuildCharacterSelection);
        // The tuple comes from the static fields. A caller that discards it, as J23 does on its
        // second load, reaches the new customisation screen through a variable its own extra step
        // reassigns.
        return (builtPanel, builtItems);
    }

    static void BuildCharacterSelection()
    {
        // Wire gives CharacterPanel's unset arrays 3 entries and ItemSelection's 14. Each entry is
        // a new active object named after its field and index, for example characterPanels0.
        CharacterPanel panel = builtPanel = Scene.Wire(Scene.Make<CharacterPanel>("CharacterPanel"), 3);
        ItemSelection items = builtItems = Scene.Wire(Scene.Make<ItemSelection>("ItemPanel"), 14);
        // Wire fills only GameObject, Sprite, Button, Text, Image and Slider fields. It therefore
        // gave characterPanel an unrelated new object, which this line replaces, and it left
        // itemSelection unset.
        items.characterPanel = panel.gameObject;
        panel.itemSelection = items;
        // New objects start active. So the four kinds of detail panel and the second and third
        // explain panels are switched off, letting the asserts tell which ones the game code
        // opened.
        Scene.Hide(items.bodyEquipmentPanel.Concat(items.wingEquipmentPanel).Concat(items.armorEquipmentPanel).Concat(items.escortEquipmentPanel)
            .Append(panel.secondCharacterExplainPanel).Append(panel.thirdCharacterExplainPanel));
        // Runs last, so the customisation screen or billing manager it makes joins a scene in
        // which the panel and item selection already exist and are linked.
        builtMore?.Invoke();
    }

    /// <summary>The customisation screen's item lists: every item button, colour marker, lock key and sparkle.</summary>
    static MultipleCharacterItems Customisation()
    {
        // Array fields get 13 entries, so item indexes 0 to 12 exist. J23 reads body slots 0, 2, 3
        // and 10 and wing buttons 2 to 4.
        MultipleCharacterItems screen = Scene.Wire(Scene.Make<MultipleCharacterItems>("MultipleCharacterItems"), 13);
        // The wing, armor and escort buttons are GameObjects, so each one gets a Button the tests
        // can read interactable from.
        foreach (GameObject go in screen.wingButtons.Concat(screen.armorButtons).Concat(screen.escortButtons)) go.AddComponent<Button>();
        return screen;
    }

    /// <summary>The billing manager object under the given name, as the scene holds it.</summary>
    static IOSIAPManager Manager(string name)
    {
        // No fields are wired here. J17 names its first manager IAPManager and its second
        // IOSIAPManager.
        return Scene.Make<IOSIAPManager>(name);
    }

    /// <summary>
    /// Each call makes a new active, interactable button named after the handler's method, for
    /// example PurchaseBody1LovelaceButton. Scene.Click can then reach the handler through the same
    /// pointer path a touch takes.
    /// </summary>
    static Button ButtonFor(UnityEngine.Events.UnityAction handler)
    {
        Button button = Scene.Make<Button>(handler.Method.Name + "Button");
        button.onClick.AddListener(handler);
        return button;
    }

    /// <summary>Test code only: the billing stand-in answers paid by raising one of its success events.</summary>
    static void Pay(string successEvent, string productId)
    {
        // Finds the private event field by name on the shared KTInApp controller and invokes it
        // with the product id. The null-conditional call does nothing when no handler is attached.
        FieldInfo field = typeof(KTInApp).GetField(successEvent, BindingFlags.Instance | BindingFlags.NonPublic);
        ((Action<string>)field.GetValue(KTInApp.SharedController()))?.Invoke(productId);
    }

    [Fact]
    public void J16_StoreGreysOutOwnedItems()
    {
        Scene.Fresh();
        PlayerPrefs.SetInt("Lovelace", 1);
        PlayerPrefs.SetInt("Wu", 1);
        // Lovelace and Wu at 1 make body slots 0 and 3 owned. Archimedes at 2 still leaves slot 1
        // open with its dollar sign, so only the value 1 counts as owned here.
        PlayerPrefs.SetInt("Archimedes", 2);
        StoreController store = null;
        GameObject[] items = null;
        Scene.Load("Store", () =>
        {
            // StoreController's arrays get 14 entries. The items array lists the twelve body
            // buttons and then the two character buttons, and the asserts pair items[i] with
            // dollarSign[i].
            store = Scene.Wire(Scene.Make<StoreController>("StoreController"), 14);
            items = new[] { store.body1, store.body2, store.body3, store.body4, store.body5, store.body6, store.body7,
                store.body8, store.body9, store.body10, store.body11, store.body12, store.ch2, store.ch3 };
            foreach (GameObject go in items) go.AddComponent<Button>();
            // Both purchase popups start hidden, so the later assert can see BuyBody2Archimedes
            // show its popup.
            Scene.Hide(new[] { store.body2Archimedes, store.ch2Newton });
        });
        bool Open(int i) { return items[i].GetComponent<Button>().interactable; }

        // Owned bodies are greyed out and lose their dollar sign, while the unowned body 2 stays
        // buyable.
        Assert.False(Open(0) || Open(3));
        Assert.False(store.dollarSign[0].activeSelf || store.dollarSign[3].activeSelf);
        Assert.True(Open(1) && store.dollarSign[1].activeSelf);
        Assert.True(Open(12) && store.dollarSign[12].activeSelf);
        // The third character (index 13) is closed while the second (index 12) is unowned.
        Assert.False(Open(13) || store.dollarSign[13].activeSelf);
        Scene.Click(ButtonFor(store.BuyBody2Archimedes));
        Assert.True(store.body2Archimedes.activeSelf);

        // Ownership is read again after load. One step after Newton is set, the second-character
        // button greys out and the third becomes buyable.
        PlayerPrefs.SetInt("Newton", 1);
        Engine.Step();
        Assert.False(Open(12) || store.dollarSign[12].activeSelf);
        Assert.True(Open(13) && store.dollarSign[13].activeSelf);
    }

    [Fact]
    public void J17_PurchaseAndRestoreFailUnpaidAndUnlockOnlyWhenPaid()
    {
        Scene.Fresh();
        MultipleCharacterItems screen = null;
        IOSIAPManager manager = null;
        // The extra step adds the customisation screen and a manager named IAPManager to the same
        // scene.
        var (panel, _) = CharacterSelection(() => { screen = Customisation(); manager = Manager("IAPManager"); });
        // Purchases are tried only after 1.1 seconds of engine time, by which point the Lovelace
        // id is listed with the shared controller.
        Engine.Run(1.1f);
        Assert.Contains(IOSIAPManager.Lovelace, KTInApp.SharedController().ProductIds);

        // Opened first so the test can see the second-character purchase close it even though the
        // purchase fails.
        panel.secondCharacterExplainPanel.SetActive(true);
        List<string> log = Scene.Logged(() =>
        {
            Scene.Click(ButtonFor(panel.PurchaseBody1Lovelace));
            Scene.Click(ButtonFor(panel.Purchase2ndCharacter));
            Scene.Click(ButtonFor(manager.RestorePurchase));
            Engine.Step();
        });
        // Two purchases and one restore, none paid. Each failure is only logged, and no ownership,
        // PurchasedItem or JustUnlocked key is written.
        Assert.Equal(2, log.Count(l => l.StartsWith("purchase failed")));
        Assert.Single(log, l => l.StartsWith("restore failed"));
        Assert.False(panel.secondCharacterExplainPanel.activeSelf);
        Assert.DoesNotContain(new[] { "Lovelace", "Newton", "CH2Player", "PurchasedItem", "JustUnlockedBody" }, PlayerPrefs.HasKey);
        Assert.True(screen.bodyLockedKey[0].activeSelf && screen.purchaseBodyButton[0].activeSelf);
        Assert.False(screen.equipmentBodyButton[0].interactable);
        Assert.True(panel.secondCharacterLockedImage.activeSelf);

        // A success for an id the game does not list writes no PurchasedItem key.
        Pay("KTPurchaseSuccessful", "an.unknown.product");
        Engine.Step();
        Assert.False(PlayerPrefs.HasKey("PurchasedItem"));

        // A paid Lovelace writes Lovelace, JustUnlockedBody and PurchasedItem as 1. By the next
        // step, body slot 0 unlocks and shows its sparkle.
        Pay("KTPurchaseSuccessful", IOSIAPManager.Lovelace);
        Engine.Step();
        Assert.Equal(1, PlayerPrefs.GetInt("Lovelace"));
        Assert.Equal(1, PlayerPrefs.GetInt("JustUnlockedBody"));
        Assert.Equal(1, PlayerPrefs.GetInt("PurchasedItem"));
        Assert.False(screen.bodyLockedKey[0].activeSelf || screen.purchaseBodyButton[0].activeSelf);
        Assert.True(screen.equipmentBodyButton[0].interactable && screen.bodyParticles[0].activeSelf);

        (panel, _) = CharacterSelection(() => Manager("IOSIAPManager"));
        // After the reload, the same 1.1-second wait comes before the purchase click, and the
        // unpaid purchase again only logs a failure.
        Engine.Run(1.1f);
        log = Scene.Logged(() => Scene.Click(ButtonFor(panel.Purchase2ndCharacter)));
        Assert.Single(log, l => l.StartsWith("purchase failed"));
        Assert.False(PlayerPrefs.HasKey("CH2Player"));
        // The restore event also unlocks: CH2Player becomes 1 and PurchasedItem reads 2, after the
        // 1 left by the Lovelace purchase.
        Pay("KTRestorePurchaseSuccessful", IOSIAPManager.Newton);
        Engine.Step();
        Assert.Equal(1, PlayerPrefs.GetInt("CH2Player"));
        Assert.Equal(2, PlayerPrefs.GetInt("PurchasedItem"));
        Assert.False(panel.secondCharacterLockedImage.activeSelf);
    }

    [Fact]
    public void PurchaseWithoutAReadyManagerReportsNothingAndUnlocksNothing()
    {
        Scene.Fresh();
        // No manager exists in this build. The clicks log nothing, yet the third explain panel
        // still closes.
        var (panel, _) = CharacterSelection();
        panel.thirdCharacterExplainPanel.SetActive(true);
        List<string> log = Scene.Logged(() =>
        {
            Scene.Click(ButtonFor(panel.PurchaseBody12Curie));
            Scene.Click(ButtonFor(panel.Purchase3rdCharacter));
            Engine.Step();
        });
        Assert.Empty(log);
        Assert.False(panel.thirdCharacterExplainPanel.activeSelf);

        (panel, _) = CharacterSelection(() => Manager("IOSIAPManager"));
        // Here the click comes before the 1.1-second wait rather than after it. Nothing is logged
        // or unlocked even once the time has passed.
        log = Scene.Logged(() =>
        {
            Scene.Click(ButtonFor(panel.PurchaseBody12Curie));
            Engine.Run(1.1f);
        });
        Assert.Empty(log);
        Assert.DoesNotContain(new[] { "Curie", "Laplace", "CH3Player", "PurchasedItem" }, PlayerPrefs.HasKey);
    }

    [Fact]
    public void J18_CharacterButtonsFollowOwnership()
    {
        Scene.Fresh();
        var (panel, items) = CharacterSelection();
        Button[] choose = panel.characterSelectionButton;
        // Only the first button gets a handler here. Clicks on the other two buttons act through
        // handlers the test does not add.
        choose[0].onClick.AddListener(panel.SelectCharacter1);
        Assert.True(panel.characterPanels[0].activeSelf);
        Assert.True(panel.secondCharacterLockedImage.activeSelf && panel.thirdCharacterLockedImage.activeSelf);

        // With body 1's detail panel open, choosing the locked second character opens its explain
        // panel and closes the detail panel. Choosing the locked third leaves its own explain
        // panel closed, and character 0 stays shown.
        items.Body1Click();
        Scene.Click(choose[1]);
        Scene.Click(choose[2]);
        Assert.True(panel.secondCharacterExplainPanel.activeSelf);
        Assert.False(items.bodyEquipmentPanel[1].activeSelf);
        Assert.False(panel.thirdCharacterExplainPanel.activeSelf);
        Assert.True(panel.characterPanels[0].activeSelf);

        // CH2Player owned with JustUnlockedCH2 at 1 shows the second character's sparkle and hides
        // its lock on the next step. Selecting that character swaps the shown panel and clears the
        // sparkle.
        PlayerPrefs.SetInt("CH2Player", 1);
        PlayerPrefs.SetInt("JustUnlockedCH2", 1);
        Engine.Step();
        Assert.True(panel.secondCharacterParticle.activeSelf);
        Assert.False(panel.secondCharacterLockedImage.activeSelf);
        Scene.Click(choose[1]);
        Engine.Step();
        Assert.Equal(new[] { false, true, false }, panel.characterPanels.Select(p => p.activeSelf));
        Assert.False(panel.secondCharacterParticle.activeSelf);
        // With the second character owned and the third not, choosing the third now opens its
        // explain panel and closes the second's.
        Scene.Click(choose[2]);
        Assert.True(panel.thirdCharacterExplainPanel.activeSelf);
        Assert.False(panel.secondCharacterExplainPanel.activeSelf);

        // Once CH3Player is owned, choosing the third character shows its panel and sets
        // JustUnlockedCH3 to 2, the value the tests treat as seen.
        PlayerPrefs.SetInt("CH3Player", 1);
        Engine.Step();
        Scene.Click(choose[2]);
        Assert.Equal(new[] { false, false, true }, panel.characterPanels.Select(p => p.activeSelf));
        Assert.Equal(2, PlayerPrefs.GetInt("JustUnlockedCH3"));
        Scene.Click(choose[0]);
        Assert.Equal(new[] { true, false, false }, panel.characterPanels.Select(p => p.activeSelf));
    }

    [Fact]
    public void J19_PreviewShowsTheActiveCharactersLoadout()
    {
        Scene.Fresh();
        PlayerPrefs.SetInt("CH2Player", 1);
        // Body, Wing, Armor and Escort hold the first character's item indexes, and CH2Body and
        // CH2Armor hold the second's. CH2Wing is unset and reads 0.
        PlayerPrefs.SetInt("Body", 2);
        PlayerPrefs.SetInt("Wing", 3);
        PlayerPrefs.SetInt("Armor", -1);
        PlayerPrefs.SetInt("Escort", 4);
        PlayerPrefs.SetInt("CH2Body", 5);
        PlayerPrefs.SetInt("CH2Armor", 1);
        var (panel, items) = CharacterSelection();
        // Returns the index of the first active part, or -1 when none is active, which matches the
        // stored Armor of -1.
        int Shown(GameObject[] parts) { return Array.FindIndex(parts, p => p.activeSelf); }

        Assert.Equal(2, Shown(items.characterBody));
        Assert.Equal(3, Shown(items.characterWing));
        Assert.Equal(-1, Shown(items.characterArmor));
        Assert.Equal(4, Shown(items.characterEscort));
        // Every other body is hidden, so only the saved index shows rather than just being added.
        Assert.Single(items.characterBody, p => p.activeSelf);

        // With the second character selected, changing Body to 7 leaves the first preview on index
        // 2 after a step, while the second preview follows CH2Body 5 and CH2Armor 1.
        Scene.Click(panel.characterSelectionButton[1]);
        PlayerPrefs.SetInt("Body", 7);
        Engine.Step();
        Assert.Equal(5, Shown(items.character2Body));
        Assert.Equal(1, Shown(items.character2Armor));
        Assert.Equal(0, Shown(items.character2Wing));
        Assert.Equal(2, Shown(items.characterBody));
    }

    [Fact]
    public void J20_ItemClickOpensItsDetailPanelAndMarksItSeen()
    {
        Scene.Fresh();
        // Achievement2 together with JustUnlockedLovelace at 1 gives body slot 0 its sparkle on
        // load.
        PlayerPrefs.SetInt("Achievement2", 1);
        PlayerPrefs.SetInt("JustUnlockedLovelace", 1);
        MultipleCharacterItems screen = null;
        var (_, items) = CharacterSelection(() => screen = Customisation());
        Assert.True(screen.bodyParticles[0].activeSelf);

        // Direct calls and button presses behave alike: opening one detail panel closes the one
        // that was open.
        items.Wing2Click();
        Assert.True(items.wingEquipmentPanel[2].activeSelf);
        Scene.Click(ButtonFor(items.Body1Click));
        Assert.True(items.bodyEquipmentPanel[1].activeSelf);
        Assert.False(items.wingEquipmentPanel[2].activeSelf);
        // Body slot 0's sparkle goes out only after a step following Body1Click.
        Engine.Step();
        Assert.False(screen.bodyParticles[0].activeSelf);

        items.Armor3Click();
        items.Escort0Click();
        Assert.True(items.escortEquipmentPanel[0].activeSelf);
        Assert.False(items.armorEquipmentPanel[3].activeSelf || items.bodyEquipmentPanel[1].activeSelf);
        // Every item click sets its JustUnlocked key to 2, including keys that were never set
        // before.
        foreach (string key in new[] { "JustUnlockedWing2", "JustUnlockedLovelace", "JustUnlockedArmor3", "JustUnlockedEscort0" })
            Assert.Equal(2, PlayerPrefs.GetInt(key));
    }

    [Fact]
    public void J21_EquipItemMovesItFromTheOtherCharacter()
    {
        Scene.Fresh();
        // At the start, the second character wears body 3, the third wears wing 2 and the first
        // wears escort 1.
        PlayerPrefs.SetInt("CH2Body", 3);
        PlayerPrefs.SetInt("CH3Wing", 2);
        PlayerPrefs.SetInt("CH2Player", 1);
        PlayerPrefs.SetInt("Escort", 1);
        var (panel, items) = CharacterSelection();
        var body3 = Scene.Make<Button>("Body3");
        body3.onClick.AddListener(items.Body3Click);
        var equip = Scene.Make<Button>("Body3Equip");
        equip.onClick.AddListener(items.Body3Equipment);

        Scene.Click(body3);
        Assert.True(items.bodyEquipmentPanel[3].activeSelf);
        // Equipping body 3 for the first character sets Body to 3 and CH2Body to 0. The first
        // character's preview moves from index 0 to 3, and the detail panel closes.
        Scene.Click(equip);
        Engine.Step();

        Assert.Equal(3, PlayerPrefs.GetInt("Body"));
        Assert.Equal(0, PlayerPrefs.GetInt("CH2Body"));
        Assert.True(items.characterBody[3].activeSelf);
        Assert.False(items.characterBody[0].activeSelf);
        Assert.False(items.bodyEquipmentPanel[3].activeSelf);

        // Wing 2 moves the same way, but the third character falls back to wing 1, not 0.
        items.Wing2Click();
        items.Wing2Equipment();
        Assert.Equal(2, PlayerPrefs.GetInt("Wing"));
        Assert.Equal(1, PlayerPrefs.GetInt("CH3Wing"));

        // With the second character selected, escort 1 moves to CH2Escort and Escort becomes -1.
        // The body 0 and wing 0 clicks leave CH2Body and CH2Wing at 0 and Body at 3.
        Scene.Click(panel.characterSelectionButton[1]);
        items.Escort1Click();
        items.Escort1Equipment();
        Scene.Click(ButtonFor(items.Body0Click));
        Scene.Click(ButtonFor(items.Wing0Click));
        Engine.Step();
        Assert.Equal(1, PlayerPrefs.GetInt("CH2Escort"));
        Assert.Equal(-1, PlayerPrefs.GetInt("Escort"));
        Assert.Equal(0, PlayerPrefs.GetInt("CH2Body"));
        Assert.Equal(0, PlayerPrefs.GetInt("CH2Wing"));
        Assert.True(items.character2Escort[1].activeSelf && items.character2Body[0].activeSelf && items.character2Wing[0].activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("Body"));
    }

    [Fact]
    public void J22_CategoryTabsSwitchPanelsAndClearTheirMarkers()
    {
        Scene.Fresh();
        // JustUnlocked keys for body, wing and escort are set. Marker index 2 matches none of
        // them.
        PlayerPrefs.SetInt("JustUnlockedBody", 1);
        PlayerPrefs.SetInt("JustUnlockedWing", 1);
        PlayerPrefs.SetInt("JustUnlockedEscort", 1);
        ItemTypeSelection tabs = null;
        BarController bars = null;
        Scene.Load("CharacterSelection", () =>
        {
            // ItemTypeSelection's arrays get 4 entries and BarController's get 3, both on the same
            // object.
            tabs = Scene.Wire(Scene.Make<ItemTypeSelection>("ItemTypeSelection"), 4);
            bars = Scene.Wire(tabs.gameObject.AddComponent<BarController>(), 3);
        });
        bool[] Markers() { return tabs.typeParticles.Select(p => p.activeSelf).ToArray(); }

        // On load the first panel is open and the markers follow the keys. The open tab's marker
        // clears after one step.
        Assert.Equal(new[] { true, false, false, false }, tabs.panels.Select(p => p.activeSelf));
        Assert.Equal(new[] { true, true, false, true }, Markers());
        Engine.Step();
        Assert.Equal(new[] { false, true, false, true }, Markers());

        // Opening the wing tab clears marker 1 and gives bar 0 the purple sprite.
        Scene.Click(ButtonFor(tabs.wingClick));
        Engine.Step();
        Assert.Equal(new[] { false, true, false, false }, tabs.panels.Select(p => p.activeSelf));
        Assert.Equal(bars.purpleSprite, bars.barSprite[0].sprite);
        Assert.Equal(new[] { false, false, false, true }, Markers());

        // Opening the escort tab gives bar 2 the red sprite and clears marker 3.
        Scene.Click(ButtonFor(tabs.escortClick));
        Engine.Step();
        Assert.Equal(bars.redSprite, bars.barSprite[2].sprite);
        Assert.Equal(new[] { false, false, false, false }, Markers());
        // Clicking the body tab switches panels without needing a step.
        Scene.Click(ButtonFor(tabs.bodyClick));
        Assert.Equal(new[] { true, false, false, false }, tabs.panels.Select(p => p.activeSelf));
    }

    [Fact]
    public void J23_CustomisationScreenUnlocksByAchievementOrPurchaseAndMarksWornItems()
    {
        Scene.Fresh();
        // Achievement8 and Planck at 1 leave body slots 2 and 10 open while 0 and 3 stay locked.
        // JustUnlockedPlanck at 1 lights slot 10's sparkle.
        PlayerPrefs.SetInt("Achievement8", 1);
        PlayerPrefs.SetInt("Planck", 1);
        PlayerPrefs.SetInt("JustUnlockedPlanck", 1);
        MultipleCharacterItems screen = null;
        CharacterAchievement achievements = null;
        Action build = () =>
        {
            screen = Customisation();
            // CharacterAchievement's item arrays get 13 entries, each with a Button added so
            // interactable can be read.
            achievements = Scene.Wire(Scene.Make<CharacterAchievement>("CharacterAchievement"), 13);
            foreach (GameObject go in achievements.bodyItem.Concat(achievements.headItem).Concat(achievements.wingItem)
                .Concat(achievements.armorItem).Concat(achievements.escortItem)) go.AddComponent<Button>();
        };
        var (panel, _) = CharacterSelection(build);

        // Loading writes defaults for unset keys: the first character gets body 0, wing 1 and
        // armor and escort -1, and the third gets body 0, wing 1 and escort -1.
        Assert.Equal(new[] { 0, 1, -1, -1 }, new[] { "Body", "Wing", "Armor", "Escort" }.Select(k => PlayerPrefs.GetInt(k)));
        Assert.Equal(new[] { 0, 1, -1 }, new[] { "CH3Body", "CH3Wing", "CH3Escort" }.Select(k => PlayerPrefs.GetInt(k)));
        foreach (int slot in new[] { 2, 10 })
        {
            Assert.True(screen.equipmentBodyButton[slot].interactable);
            Assert.False(screen.bodyLockedKey[slot].activeSelf || screen.purchaseBodyButton[slot].activeSelf);
        }
        foreach (int slot in new[] { 0, 3 })
        {
            Assert.False(screen.equipmentBodyButton[slot].interactable);
            Assert.True(screen.bodyLockedKey[slot].activeSelf && screen.purchaseBodyButton[slot].activeSelf);
        }
        Assert.True(screen.bodyParticles[10].activeSelf);
        Assert.DoesNotContain(screen.wingButtons.Skip(2).Take(3), w => w.GetComponent<Button>().interactable);
        Assert.True(achievements.armorItem[3].GetComponent<Button>().interactable);
        Assert.False(achievements.bodyItem[0].GetComponent<Button>().interactable || achievements.bodyItem[1].GetComponent<Button>().interactable);
        // Achievement23 opens armor item 8 one step later, so achievements are re-read during
        // play.
        PlayerPrefs.SetInt("Achievement23", 1);
        Engine.Step();
        Assert.True(achievements.armorItem[8].GetComponent<Button>().interactable);

        // Traced: Body 3 marks bodyRed[2], CH2Body 11 marks bodyBlue[10] and CH3Escort 0 marks
        // escortGreen[0] once the second character is unlocked.
        PlayerPrefs.SetInt("Body", 3);
        PlayerPrefs.SetInt("CH2Body", 11);
        PlayerPrefs.SetInt("CH3Escort", 0);
        Scene.Click(ButtonFor(screen.Unlock2ndCharacter));
        Engine.Step();
        Assert.True(screen.bodyRed[2].activeSelf && screen.bodyBlue[10].activeSelf && screen.escortGreen[0].activeSelf);
        Assert.False(screen.bodyBlue[2].activeSelf || screen.bodyRed[10].activeSelf || screen.escortRed[0].activeSelf);
        Assert.False(panel.secondCharacterLockedImage.activeSelf);

        // The reload keeps Body at 3 rather than resetting it to 0. The build lambda reassigns
        // screen, so the new screen is checked.
        CharacterSelection(build);
        Assert.Equal(3, PlayerPrefs.GetInt("Body"));
        Assert.True(screen.bodyRed[2].activeSelf);
        // Unlock3rdCharacter writes CH3Player without needing a step.
        Scene.Click(ButtonFor(screen.Unlock3rdCharacter));
        Assert.Equal(1, PlayerPrefs.GetInt("CH3Player"));
    }

    /// <summary>
    /// A battle hero with the outfit scripts, whose character <paramref name="character"/> (0-2) is
    /// out, base speed 4 and health 400 for every body; the money counter it finds by name; the
    /// attack sprites BodySelection finds by name.
    /// </summary>
    static (PlayerController hero, MonetarySystemController money) Hero(int character)
    {
        PlayerController hero = null;
        MonetarySystemController money = null;
        Scene.Load("GameScene", () =>
        {
            money = Scene.Wire(Scene.Make<MonetarySystemController>("MonetarySystemController"));
            // J24 expects these base values to grow by half: salary 20 becomes 30 and the maximum
            // 50 becomes 75.
            money.salary = 20;
            money.salaryMaximum = 50;
            money.countDownTime = 1f;
            money.countDown = 1f;
            for (int i = 1; i <= 3; i++) Scene.Make("AttackSprite" + i);

            GameObject go = Scene.Make("Player", tag: "Player");
            // Gravity is off, so velocity.x comes only from movement input.
            go.AddComponent<Rigidbody2D>().gravityScale = 0f;
            go.AddComponent<PlayerAttackingEffect>().attackSprite = new GameObject[3];
            hero = Scene.Wire(go.AddComponent<PlayerController>(), 3);
            // Only the chosen character object stays active before the first frame.
            for (int i = 0; i < 3; i++) hero.players[i].SetActive(i == character);
            hero.skill[0].SetActive(false);
            // Thirteen entries, one per body index, all starting equal, so any difference J24 sees
            // comes from the perks.
            hero.speed = Enumerable.Repeat(4f, 13).ToArray();
            hero.startingHealth = Enumerable.Repeat(400f, 13).ToArray();
            hero.currentHealth = Enumerable.Repeat(400f, 13).ToArray();
            // BodySelection's health array starts as 13 zeros.
            Scene.Wire(go.AddComponent<BodySelection>(), 13).health = new float[13];
            Scene.Wire(go.AddComponent<WingSelection>(), 13);
            // 11 armor slots means indexes 0 to 10, so armor 10 in J24 is the last one.
            Scene.Wire(go.AddComponent<ArmorSelection>(), 11).recovringStoneAppearPoint = go.transform;
            Scene.Wire(go.AddComponent<HeadSelection>(), 11);
            Scene.Wire(go.AddComponent<EscortSelection>(), 10);
        });
        return (hero, money);
    }

    /// <summary>
    /// Returns -1 when no part is active.
    /// </summary>
    static int Shown(GameObject[] parts) { return Array.FindIndex(parts, p => p.activeSelf); }

    [Fact]
    public void J24_OutfitPerksChangeSpeedHealthSalaryAndBulletDamage()
    {
        Scene.Fresh();
        PlayerPrefs.SetInt("Body", 2);
        PlayerPrefs.SetInt("Wing", 3);
        PlayerPrefs.SetInt("Armor", 4);
        PlayerPrefs.SetInt("Escort", 1);
        PlayerPrefs.SetInt("CH2Body", 5);
        PlayerPrefs.SetInt("CH2Wing", 1);
        PlayerPrefs.SetInt("CH2Armor", -1);
        var (hero, money) = Hero(0);
        GameObject go = hero.gameObject;

        Assert.Equal(2, Shown(go.GetComponent<BodySelection>().bodies));
        Assert.Equal(3, Shown(go.GetComponent<WingSelection>().wings));
        Assert.Equal(4, Shown(go.GetComponent<ArmorSelection>().armors));
        Assert.Equal(0, Shown(go.GetComponent<HeadSelection>().heads));
        Assert.Equal(1, Shown(go.GetComponent<EscortSelection>().escorts));
        // Body 2 doubles starting and current health, from 400 to 800.
        Assert.Equal(800f, hero.startingHealth[2]);
        Assert.Equal(800f, hero.currentHealth[2]);
        Assert.Equal(4f, hero.dashCoolDown, 3);
        // Full right input for 1.1 seconds turns base speed 4 into a velocity of 5.
        ControlFreak2.CF2Input.SetAxis("Horizontal", 1f);
        Engine.Run(1.1f);
        Assert.Equal(5f, hero.rigidBody.velocity.x, 3);
        Assert.Equal(75, money.salaryMaximum);
        Assert.Equal(30, money.salary);
        Assert.Equal("30", money.moneyText.text);

        // For character 1, body 5 keeps 400 health and speed 4 becomes 4.8, and with CH2Armor -1
        // no armor shows.
        Scene.Fresh();
        PlayerPrefs.SetInt("CH2Body", 5);
        PlayerPrefs.SetInt("CH2Wing", 1);
        PlayerPrefs.SetInt("CH2Armor", -1);
        PlayerPrefs.SetInt("Armor", 4);
        (hero, _) = Hero(1);
        GameObject prefab = Engine.Prefab("NormalBullet");
        prefab.tag = "bullet";
        // The damage of 10 is set on the prefab before copying. After 0.2 seconds the copy reads
        // 13.
        prefab.AddComponent<BulletControl>().damageToGive = 10f;
        prefab.GetComponent<BulletControl>().bulletLifeTime = 5f;
        BulletControl bullet = UnityEngine.Object.Instantiate(prefab).GetComponent<BulletControl>();
        Engine.Run(0.2f);
        Assert.Equal(13f, bullet.damageToGive, 3);
        Assert.Equal(-1, Shown(hero.GetComponent<ArmorSelection>().armors));
        Assert.Equal(400f, hero.startingHealth[5]);
        Assert.Equal(4.8f, hero.speed[5], 3);

        // Armor 10 may let off steam on any hit, also one that leaves more health than an earlier low.
        Scene.Fresh();
        PlayerPrefs.SetInt("Armor", 10);
        (hero, _) = Hero(0);
        // The steam count is taken after these two calls, so only clones from the forty 1-point
        // hits can raise it.
        hero.TakeDamage(100f);
        Engine.Step();
        hero.TakeDamage(-100f);
        Engine.Step();
        // Instantiated copies carry the prefab's name with (Clone) appended, so this counts steam
        // clones only.
        int steam = Scene.Named("steam(Clone)").Length;
        // Forty hits, each followed by a step, give the steam many chances. The assert needs just
        // one clone more than before.
        for (int i = 0; i < 40; i++)
        {
            hero.TakeDamage(1f);
            Engine.Step();
        }
        Assert.True(Scene.Named("steam(Clone)").Length > steam);
    }
}
