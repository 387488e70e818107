// Jobs J16-J24: the store, the characters and their outfits.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreTests
{
    /// <summary>The character-selection screen: CharacterPanel with its three panels, and ItemSelection.</summary>
    static (CharacterPanel panel, ItemSelection items) CharacterSelection()
    {
        CharacterPanel panel = null;
        ItemSelection items = null;
        Scene.Load("CharacterSelection", () =>
        {
            panel = Scene.Wire(Scene.Make<CharacterPanel>("CharacterPanel"), 3);
            items = Scene.Wire(Scene.Make<ItemSelection>("ItemSelection"), 14);
            items.characterPanel = panel.gameObject;
            panel.itemSelection = items;
        });
        return (panel, items);
    }

    [Fact]
    public void J21_EquipItemMovesItFromTheOtherCharacter()
    {
        Scene.Fresh();
        PlayerPrefs.SetInt("CH2Body", 3);
        var (panel, items) = CharacterSelection();
        var body3 = Scene.Make<Button>("Body3");
        body3.onClick.AddListener(items.Body3Click);
        var equip = Scene.Make<Button>("Body3Equip");
        equip.onClick.AddListener(items.Body3Equipment);

        Scene.Click(body3);
        Assert.True(items.bodyEquipmentPanel[3].activeSelf);
        Scene.Click(equip);
        Engine.Step();

        Assert.Equal(3, PlayerPrefs.GetInt("Body"));
        Assert.Equal(0, PlayerPrefs.GetInt("CH2Body"));
        Assert.True(items.characterBody[3].activeSelf);
        Assert.False(items.characterBody[0].activeSelf);
    }
}
