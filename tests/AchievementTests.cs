// Job J53: the achievement menu (AchievementManager, Achievement, AchievementButton, AchievementRun,
// StarMapToAchievement).
using System.Linq;
using ControlFreak2;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class AchievementTests
{
    /// <summary>
    /// The four list names: each becomes a child of the AchievementMenu object with a
    /// "&lt;name&gt;Button" category button, and Entry searches the lists in this order.
    /// </summary>
    static readonly string[] Lists = { "rite", "cum_laude", "magna_cum_laude", "summa_cum_laude" };

    /// <summary>Registers the "AchievementMenu" scene: the manager, its four lists with their category buttons, the popup canvas.</summary>
    static void AddMenu()
    {
        // Only registers the builder; the objects appear once the scene loads, through
        // SceneManager.LoadScene in OpenMenu or through the StarMap button in the first test.
        Engine.AddScene("AchievementMenu", () =>
        {
            new GameObject("EventSystem").AddComponent<EventSystem>();
            Scene.Make("EarnCanvas");
            GameObject menu = Scene.Make("AchievementMenu");
            var manager = Scene.Make<AchievementManager>("AchievementManager");
            foreach (string name in Lists)
            {
                // Each list carries the AchievementList tag and sits directly under the menu
                // object, which is how both Find("AchievementMenu/rite") and
                // manager.achievement_menu.transform.Find(name) reach it.
                var list = new GameObject(name, typeof(RectTransform)) { tag = "AchievementList" };
                list.transform.SetParent(menu.transform);
                Image image = Scene.Make<Image>(name + "Button", menu);
                var button = Scene.Wire(image.gameObject.AddComponent<AchievementButton>());
                button.achievement_list = list;
                // The category button starts on the neutral sprite, read from the
                // AchievementButton after Scene.Wire has run on it.
                image.sprite = button.neutral;
                // A click calls ChangeCategory with the button's own object; the category test
                // clicks cum_laudeButton through this listener.
                image.gameObject.AddComponent<Button>().onClick.AddListener(() => manager.ChangeCategory(image.gameObject));
            }
            manager.achievement_pref = EntryPrefab("Achievement");
            manager.visual_achievement = EntryPrefab("EarnAchievement");
            // Only the popup prefab gets a CanvasGroup; the list entry prefab has none.
            manager.visual_achievement.AddComponent<CanvasGroup>();
            manager.achievement_menu = menu;
            manager.scroll_rect = Scene.Make<ScrollRect>("ScrollView");
            Scene.Wire(manager);
            // Two objects that earn on ClickOn: the test expects SurvivalUI to earn Survival at
            // once and MazeUI to advance the five-step Maze Five achievement.
            Scene.Make<AchievementRun>("SurvivalUI").achievement_name = "Survival";
            Scene.Make<AchievementRun>("MazeUI").achievement_name = "Maze Five";
        });
    }

    /// <summary>A list entry or popup prefab: a background image over title, description, points and icon.</summary>
    static GameObject EntryPrefab(string name)
    {
        GameObject entry = Engine.Prefab(name);
        entry.AddComponent<Image>();
        // Title is made first, so it is child 0: Popups, Entry and the progress test read
        // GetChild(0) as the title and would read another Text if this order changed. The Image on
        // the entry's own object is what ShowsEarned checks.
        Scene.Make<Text>("Title", entry);
        Scene.Make<Text>("Description", entry);
        Scene.Make<Text>("Points", entry);
        Scene.Make<Image>("Icon", entry);
        return entry;
    }

    static AchievementManager OpenMenu()
    {
        AddMenu();
        // The scene loads on the next frame, so one Step is needed before
        // AchievementManager.Instance is read.
        UnityEngine.SceneManagement.SceneManager.LoadScene("AchievementMenu");
        Engine.Step();
        return AchievementManager.Instance;
    }

    static void Press(KeyCode key)
    {
        // The key is down for one Step and up for the next, so each call gives exactly one frame
        // with it held.
        CF2Input.SetKey(key, true);
        Engine.Step();
        CF2Input.SetKey(key, false);
        Engine.Step();
    }

    /// <summary>The engine's OnMouseDown on a clicked collider.</summary>
    static void ClickOn(string name)
    {
        // Calls OnMouseDown by message on the named object; no collider or raycast takes part.
        GameObject.Find(name).SendMessage("OnMouseDown");
    }

    /// <summary>The titles of the popups now shown.</summary>
    static string[] Popups()
    {
        Transform canvas = GameObject.Find("EarnCanvas").transform;
        // One title per child of EarnCanvas, read from child 0 of each popup; an empty array means
        // no popup is left.
        return Enumerable.Range(0, canvas.childCount).Select(i => canvas.GetChild(i).GetChild(0).GetComponent<Text>().text).ToArray();
    }

    /// <summary>The list entry whose title text starts with the title.</summary>
    static GameObject Entry(AchievementManager manager, string title)
    {
        // Searches the lists in Lists order for the first entry whose title starts with the text,
        // so "Maze Five" also matches the progress title "Maze Five 3/5"; First throws when none
        // matches.
        return Lists.Select(name => manager.achievement_menu.transform.Find(name))
            .SelectMany(list => Enumerable.Range(0, list.childCount).Select(i => list.GetChild(i).gameObject))
            .First(entry => entry.transform.GetChild(0).GetComponent<Text>().text.StartsWith(title));
    }

    static bool ShowsEarned(AchievementManager manager, string title)
    {
        // An entry counts as earned when its background Image shows the manager's unlocked_sprite.
        return Entry(manager, title).GetComponent<Image>().sprite == manager.unlocked_sprite;
    }

    [Fact]
    public void J53_StarMapOpensTheMenuWhereAKeyOrAClickEarnsAnAchievement()
    {
        Scene.Fresh();
        Button open = null;
        Scene.Load("StarMap", () =>
        {
            open = Scene.Make<Button>("AchievementButton");
            // StarMapToAchievement is added to the button's object and its OpenAchievement becomes
            // the click listener; AddMenu below registers the scene it opens.
            open.onClick.AddListener(open.gameObject.AddComponent<StarMapToAchievement>().OpenAchievement);
        });
        AddMenu();

        Scene.Click(open);
        // One Step lets the requested scene load before the active scene is checked.
        Engine.Step();
        Assert.Equal("AchievementMenu", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        AchievementManager manager = AchievementManager.Instance;
        Assert.False(manager.achievement_menu.activeSelf);

        Press(KeyCode.W);
        // W earns "Press W": one popup, 5 on the points label and the "Press W" key set to 1.
        Assert.Equal(new[] { "Press W" }, Popups());
        Assert.Equal("Points: 5", manager.text_points.text);
        Assert.Equal(1, PlayerPrefs.GetInt("Press W"));
        Press(KeyCode.I);
        Assert.True(manager.achievement_menu.activeSelf);
        Assert.True(ShowsEarned(manager, "Press W"));
        Assert.False(ShowsEarned(manager, "Press A"));

        // Survival brings 10 on top of the 5 held: 5 + 10 = 15, and its popup joins the first.
        ClickOn("SurvivalUI");
        Assert.Equal(new[] { "Press W", "Survival" }, Popups());
        Assert.Equal(15, PlayerPrefs.GetInt("Points"));
        // After 3 s of game time both popups are gone.
        Engine.Run(3f);
        Assert.Empty(Popups());

        // Opening the menu again keeps what was earned.
        manager = OpenMenu();
        // Points and the earned sprite survive the reload, since PlayerPrefs keeps its values in
        // memory across scene loads.
        Assert.Equal(15, PlayerPrefs.GetInt("Points"));
        Assert.True(ShowsEarned(manager, "Press W"));
    }

    [Fact]
    public void TheFourKeysEachEarnOnceAndTogetherEarnAllKeys()
    {
        Scene.Fresh();
        AchievementManager manager = OpenMenu();

        int points = 0;
        // Each of W, A and S adds 5 and becomes the newest popup; after S the total is 15 and All
        // Keys is still unearned.
        foreach (KeyCode key in new[] { KeyCode.W, KeyCode.A, KeyCode.S })
        {
            Press(key);
            points += 5;
            Assert.Equal("Press " + key, Popups().Last());
            Assert.Equal(points, PlayerPrefs.GetInt("Points"));
        }
        Assert.False(ShowsEarned(manager, "All Keys"));

        // D completes the set: All Keys appears before Press D in the popups, and the total is 4 ×
        // 5 + 10 = 30.
        Press(KeyCode.D);
        Assert.Equal(new[] { "Press W", "Press A", "Press S", "All Keys", "Press D" }, Popups());
        Assert.Equal(30, PlayerPrefs.GetInt("Points"));
        Assert.Equal("Points: 30", manager.text_points.text);
        Assert.True(ShowsEarned(manager, "All Keys"));

        // Once the popups clear, a second W press and direct EarnAchievement calls return false,
        // add no popup and leave 30 points.
        Engine.Run(3f);
        Press(KeyCode.W);
        Assert.False(manager.achievements["Press W"].EarnAchievement());
        Assert.False(manager.achievements["All Keys"].EarnAchievement());
        Assert.Empty(Popups());
        Assert.Equal(30, PlayerPrefs.GetInt("Points"));
    }

    [Fact]
    public void AProgressAchievementEarnsOnItsLastStepOnly()
    {
        Scene.Fresh();
        AchievementManager manager = OpenMenu();
        // The title shows progress as count/5, starting at 0/5.
        Assert.Equal("Maze Five 0/5", Entry(manager, "Maze Five").transform.GetChild(0).GetComponent<Text>().text);

        // Four steps raise the count to 4/5 without any popup or points.
        for (int step = 1; step <= 4; step++)
        {
            ClickOn("MazeUI");
            Assert.Equal("Maze Five " + step + "/5", Entry(manager, "Maze Five").transform.GetChild(0).GetComponent<Text>().text);
        }
        Assert.Empty(Popups());
        Assert.Equal(0, PlayerPrefs.GetInt("Points"));

        // The fifth step earns: one popup, 10 points and the unlocked sprite; a sixth click
        // changes neither the points nor the popup count.
        ClickOn("MazeUI");
        Assert.Equal(new[] { "Maze Five" }, Popups());
        Assert.Equal(10, PlayerPrefs.GetInt("Points"));
        Assert.True(ShowsEarned(manager, "Maze Five"));
        ClickOn("MazeUI");
        Assert.Equal(10, PlayerPrefs.GetInt("Points"));
        Assert.Single(Popups());
    }

    [Fact]
    public void ACategoryButtonShowsItsListAndHidesTheOther()
    {
        Scene.Fresh();
        AchievementManager manager = OpenMenu();
        Press(KeyCode.I);
        GameObject rite = GameObject.Find("AchievementMenu/rite");
        Assert.True(rite.activeSelf);
        Transform lists = manager.achievement_menu.transform;
        Assert.False(lists.Find("cum_laude").gameObject.activeSelf);

        Scene.Click(GameObject.Find("cum_laudeButton").GetComponent<Button>());
        Assert.True(lists.Find("cum_laude").gameObject.activeSelf);
        Assert.False(rite.activeSelf);
        // The chosen list's RectTransform becomes the scroll view's content.
        Assert.Same(lists.Find("cum_laude").GetComponent<RectTransform>(), manager.scroll_rect.content);

        // Clicking the category already shown keeps it shown rather than hiding it.
        Scene.Click(GameObject.Find("cum_laudeButton").GetComponent<Button>());
        Assert.True(lists.Find("cum_laude").gameObject.activeSelf);
        Assert.False(rite.activeSelf);
    }
}
