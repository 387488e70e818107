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
        Scene.Load("GameScene", () =>
        {
            bases = Scene.Make<BasePositions>("PlayerBases");
            bases.basePosition = new Transform[4];
            for (int i = 0; i < 4; i++)
            {
                bases.basePosition[i] = Scene.Make("Slot" + i).transform;
                bases.basePosition[i].position = new Vector3(i * 3f, 0f, 0f);
            }
            bases.baseIsOccupied = new bool[4];
            bases.baseObjects = new GameObject[4];
            laser = Scene.Make<LaserButton>("LaserButton");
            laser.laserBaseObject = Engine.Prefab("LaserBase");
            machine = Scene.Make<MachineFireButton>("MachineFireButton");
            machine.machineFireBaseObject = Engine.Prefab("MachineBase");
        });

        laser.LaserFireBaseInitiate();
        Engine.Run(0.5f);
        machine.MachineFireBaseInitiate();
        Engine.Run(0.5f);

        Assert.Equal(new Vector3(0f, 0f, 0f), bases.baseObjects[0].transform.position);
        Assert.Equal(new Vector3(3f, 0f, 0f), bases.baseObjects[1].transform.position);
        Assert.Equal(new[] { true, true, false, false }, bases.baseIsOccupied);
        Assert.False(bases.noSpaceForBase);
    }

    [Fact]
    public void EquippingWingOneWritesOne()
    {
        Scene.Fresh();
        PlayerPrefs.SetInt("Wing", 3);
        ItemSelection items = null;
        Scene.Load("CharacterSelection", () =>
        {
            CharacterPanel panel = Scene.Wire(Scene.Make<CharacterPanel>("CharacterPanel"), 3);
            items = Scene.Wire(Scene.Make<ItemSelection>("ItemSelection"), 14);
            items.characterPanel = panel.gameObject;
            panel.itemSelection = items;
        });

        items.Wing1Equipment();
        Engine.Step();

        Assert.Equal(1, PlayerPrefs.GetInt("Wing"));
        Assert.True(items.characterWing[1].activeSelf);
        Assert.False(items.characterWing[2].activeSelf);
    }

    [Fact]
    public void ScoreStarPlaysTheAnimationThatGameOverQueued()
    {
        Scene.Fresh();
        PlayerPrefs.SetInt("TotalScore", 40000);
        PlayerPrefs.SetInt("StarsAnimation15", 1);
        PlayerPrefs.SetInt("StarsAnimation17", 1);
        CollectionAchievement collection = null;
        Scene.Load("Collection", () =>
        {
            collection = Scene.Wire(Scene.Make<CollectionAchievement>("Collection"), 23);
            collection.starsAnimator = new Animator[23];
            for (int i = 0; i < 23; i++)
            {
                collection.starsAnimator[i] = Scene.Make<Animator>("Stars" + i);
                collection.starsAnimator[i].enabled = false;
            }
        });

        Assert.Equal("36711", collection.ahicevement15CurrentNumberText.text);
        Assert.True(collection.starsAnimator[14].enabled);
        Assert.Equal(0, PlayerPrefs.GetInt("StarsAnimation15"));
    }
}
