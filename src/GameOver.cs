/*
 * Runs the end-of-match screen for a Unity scene: each frame it accumulates elapsed time and polls
 * the "GameOver" PlayerPrefs value, where 1 selects the win path and 2 the lose path. Either path
 * swaps the in-game canvases for the over canvas, shows the score, the enemy count and the elapsed
 * time, freezes the game, and adds this match's score and kills to persistent totals. The win path
 * then either finishes the tutorial or runs three steps in order: it writes hero-progress keys,
 * activates the story panel for the level named in "LevelLoader", and grants achievements. The
 * lose path only grants the achievements that do not depend on beating an enemy hero. All
 * persistent state is shared through PlayerPrefs keys that other scripts read and write.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Must sit on a GameObject that also has an Animator, because Start and both result screens fetch
/// it with GetComponent&lt;Animator&gt;().
/// </summary>
public class GameOver : MonoBehaviour
{
   // Public
   public Canvas overCanvas = new Canvas();
   public Canvas gameControllCanvas = new Canvas();
   public Canvas gameCanvas = new Canvas();
    public Animator canvas_Animator;
    public Text timingText;
    public Text scoreText;
    public Text enemiesDeadText;
    public GameObject timeScorePanel;
    public GameObject achievementText;
    /// <summary>
    /// Indexed in parallel with characterImage by ShowStory, which uses indices 0 to 25, so both
    /// arrays need at least 26 entries before any level that reaches index 25 is won.
    /// </summary>
    public GameObject[] characterMonologue;
    public GameObject[] characterImage;
    public GameObject backButton;
    public GameObject tutorialSceneMonologuePanel;
    public GameObject tutorialSceneImage;
    public GameObject playerloseMonologuePanel;
    public GameObject playerloseImage;

   // Private
    private double timer;
    private System.TimeSpan time;
    /// <summary>
    /// Latches after the first result is shown, so LateUpdate opens a result screen only once per
    /// scene load even though "GameOver" keeps its value on later frames.
    /// </summary>
    private bool gameOver;
    private GameObject m_playerHouse;
    private GameObject m_enemyHouse;
    private GameObject player;
    /// <summary>
    /// A second once-only guard, checked by both achievement methods so that a scene load grants
    /// achievements at most once.
    /// </summary>
    private bool achievementIsLoaded;

    /// <summary>
    /// Awake runs before Start when the object is loaded, so the unload request is issued before
    /// the match begins.
    /// </summary>
    void Awake()
    {
        // garbage collection
        Resources.UnloadUnusedAssets();
    }
    
    // Use this for initialization
    void Start()
    {
        // Sets the starting layout: the gameplay canvases are visible and the result canvas stays
        // hidden until LateUpdate detects a result.
        gameCanvas.enabled = true;
        gameControllCanvas.enabled = true;
        overCanvas.enabled = false;
        // Kept off until a result is shown, so the over-screen animation cannot play during the
        // match.
        GetComponent<Animator>().enabled = false;
        // get game objects
        player = GameObject.FindGameObjectWithTag("Player");
        // Reset here because AchievementSystem and NonHeroAchievement test this flag and return
        // immediately once it is true.
        achievementIsLoaded = false;
        // Zeroes the per-match counters that the result screen displays and later adds to the
        // totals, so the previous match's values are not counted twice.
        PlayerPrefs.SetInt("DeadEnemy", 0);
        PlayerPrefs.SetInt("Score", 0);
    }

    /// <summary>
    /// Runs after every Update in the frame, so a "GameOver" value written during this frame's
    /// Update is seen in the same frame. Once Time.timeScale is 0, Time.deltaTime is 0, which stops
    /// the timer at the moment the result appears. Values of "GameOver" other than 1 or 2,
    /// including the default 0 for a missing key, leave the match running.
    /// </summary>
    void LateUpdate()
    {
        // increase timer
        timer += Time.deltaTime;

        // show gameover menu
        if (PlayerPrefs.GetInt("GameOver") == 1 && !gameOver)
        {
            // Set before the UI call so that no later frame enters either branch again, because
            // "GameOver" is not cleared here.
            gameOver = true;
            ShowPlayerWinUI();
        }
        else if (PlayerPrefs.GetInt("GameOver") == 2 && !gameOver)
        {
            gameOver = true;
            ShowPlayerLoseUI();
        }
    }

    /// <summary>
    /// The win path. The order of steps matters: totals are updated before the achievement checks
    /// so this match counts toward the thresholds, and UnlockHero runs before AchievementSystem so
    /// the EnemyHero key it writes for this level is already set when the achievements are tested.
    /// </summary>
    void ShowPlayerWinUI()
    {
        // play animation
        overCanvas.enabled = true;
        gameControllCanvas.enabled = false;
        gameCanvas.enabled = false;

        scoreText.text = PlayerPrefs.GetInt("Score").ToString();
        enemiesDeadText.text = PlayerPrefs.GetInt("DeadEnemy").ToString();
        // Converts the accumulated seconds into hours, minutes and seconds. For example, timer =
        // 3725.4 gives 1 h, 2 min, 5 s and is shown as "01:02:05". Hours is only the hour part of
        // the TimeSpan (0 to 23), so full days are not shown.
        time = System.TimeSpan.FromSeconds(timer);
        timingText.text = string.Format("{0:D2}:{1:D2}:{2:D2}", time.Hours, time.Minutes, time.Seconds);
       
        // Freezes the game. Time.deltaTime becomes 0 and scaled-time physics and animation stop.
        // Time.timeScale is a global setting, and nothing in this class sets it back.
        Time.timeScale = 0;
        // Starts the over-screen animation. An Animator in Normal update mode does not advance
        // while timeScale is 0, so whether this animation plays depends on the update mode chosen
        // outside this script.
        GetComponent<Animator>().enabled = true;

        // Adds this match to the running totals. For example, TotalScore 1000 plus Score 250
        // stores 1250; a missing key reads as 0.
        PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + PlayerPrefs.GetInt("Score"));
        PlayerPrefs.SetInt("TotalDeadEnemy", PlayerPrefs.GetInt("DeadEnemy") + PlayerPrefs.GetInt("TotalDeadEnemy"));

        // show monologue and image of tutorial scene after winning battle
        if (SceneManager.GetActiveScene().name == "TutorialScene" && player.GetComponent<PlayerController>().currentHealth[player.GetComponent<PlayerController>().currentCharacterNumber] > 0){
            
            // Unlock the game switch
            if (PlayerPrefs.GetInt("FirstStageScene") != 1){
                // This branch runs only in the scene named "TutorialScene" and only when the
                // active character's health entry in PlayerController is above 0; the scene-name
                // test comes first, so other scenes never dereference player. The check on
                // "FirstStageScene" makes these writes happen only once, so a later tutorial win
                // does not reset "Hero1" back to 1.
                PlayerPrefs.SetInt("FirstStageScene", 1);
                PlayerPrefs.SetInt("Hero1", 1);
            } 
            
            // Shows the tutorial's closing story instead of the level story; the tutorial win path
            // skips UnlockHero, ShowStory and AchievementSystem.
            tutorialSceneMonologuePanel.SetActive(true);
            tutorialSceneImage.SetActive(true);
        }
        else {
            // Reached by every non-tutorial win, and also by a tutorial result where the active
            // character's health is 0 or below. UnlockHero must come before AchievementSystem,
            // because the hero-defeat achievements read the EnemyHero keys that UnlockHero writes.
            UnlockHero();
            ShowStory();
            AchievementSystem();
        }
    }

    /// <summary>
    /// The lose path. It repeats the same display, freeze and totals steps as the win path, so a
    /// lost match still adds its score and kills to TotalScore and TotalDeadEnemy, but it unlocks
    /// no heroes and shows no level story.
    /// </summary>
    void ShowPlayerLoseUI()
    {
        // play animation
        overCanvas.enabled = true;
        gameControllCanvas.enabled = false;
        gameCanvas.enabled = false;

        scoreText.text = PlayerPrefs.GetInt("Score").ToString();
        enemiesDeadText.text = PlayerPrefs.GetInt("DeadEnemy").ToString();
        time = System.TimeSpan.FromSeconds(timer);
        timingText.text = string.Format("{0:D2}:{1:D2}:{2:D2}", time.Hours, time.Minutes, time.Seconds);
        
        Time.timeScale = 0;
        GetComponent<Animator>().enabled = true;

        PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + PlayerPrefs.GetInt("Score"));
        PlayerPrefs.SetInt("TotalDeadEnemy", PlayerPrefs.GetInt("DeadEnemy") + PlayerPrefs.GetInt("TotalDeadEnemy"));
        
        // show monologue and image of lose scene
        playerloseMonologuePanel.SetActive(true);
        playerloseImage.SetActive(true);
        // Called after the totals are updated, so kill and score thresholds can still be crossed
        // by a lost match.
        NonHeroAchievement();
    }

    /// <summary>
    /// Loads the scene by name. Time.timeScale is global and LoadScene does not change it, so it
    /// stays 0 unless something in the loaded scene sets it.
    /// </summary>
    public void BackToCharacterSelection()
    {
        SceneManager.LoadScene("CharacterSelection");
    }

    /// <summary>
    /// Hides both the summary panel and the achievement notice that the achievement methods may
    /// have activated; it changes no stored values.
    /// </summary>
    public void CloseTimeScorePanel()
    {
        timeScorePanel.SetActive(false);
        achievementText.SetActive(false);
    }

    /// <summary>
    /// Maps the "LevelLoader" string to PlayerPrefs writes. Per-hero values move from 1 to 2 to 3
    /// as that hero's levels are cleared. A value that matches no branch, such as "InfinityScene",
    /// writes nothing. Each branch writes fixed values without reading the current ones.
    /// </summary>
    void UnlockHero()
    {
        // 解鎖角色
        if (PlayerPrefs.GetString("LevelLoader") == "Hero1_1"){
            // Pattern for first levels "HeroN_1": sets HeroN to 2, sets HeroN+1 to 1, sets
            // EnemyHeroN to 1 and sets one named key to 1. For example, "Hero3_1" writes Hero3 =
            // 2, Hero4 = 1, EnemyHero3 = 1 and Franklin = 1.
            PlayerPrefs.SetInt("Hero1", 2);
            PlayerPrefs.SetInt("Hero2", 1);
            PlayerPrefs.SetInt("EnemyHero1", 1);
            PlayerPrefs.SetInt("Lovelace", 1);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero1_2"){
            // Pattern for second levels "HeroN_2": only HeroN is raised to 3.
            PlayerPrefs.SetInt("Hero1", 3);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero2_1"){
            PlayerPrefs.SetInt("Hero2", 2);
            PlayerPrefs.SetInt("Hero3", 1);
            PlayerPrefs.SetInt("EnemyHero2", 1);
            PlayerPrefs.SetInt("Archimedes", 1);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero2_2"){
            PlayerPrefs.SetInt("Hero2", 3);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero3_1"){
            PlayerPrefs.SetInt("Hero3", 2);
            PlayerPrefs.SetInt("Hero4", 1);
            PlayerPrefs.SetInt("EnemyHero3", 1);
            PlayerPrefs.SetInt("Franklin", 1);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero3_2"){
            PlayerPrefs.SetInt("Hero3", 3);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero4_1"){
            PlayerPrefs.SetInt("Hero4", 2);
            PlayerPrefs.SetInt("Hero5", 1);
            PlayerPrefs.SetInt("EnemyHero4", 1);
            PlayerPrefs.SetInt("Wu", 1);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero4_2"){
            PlayerPrefs.SetInt("Hero4", 3);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero5_1"){
            PlayerPrefs.SetInt("Hero5", 2);
            PlayerPrefs.SetInt("Hero6", 1);
            PlayerPrefs.SetInt("EnemyHero5", 1);
            PlayerPrefs.SetInt("Germain", 1);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero5_2"){
            PlayerPrefs.SetInt("Hero5", 3);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero6_1"){
            PlayerPrefs.SetInt("Hero6", 2);
            PlayerPrefs.SetInt("Hero7", 1);
            PlayerPrefs.SetInt("EnemyHero6", 1);
            PlayerPrefs.SetInt("Feynman", 1);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero6_2"){
            PlayerPrefs.SetInt("Hero6", 3);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero7_1"){
            PlayerPrefs.SetInt("Hero7", 2);
            PlayerPrefs.SetInt("Hero8", 1);
            PlayerPrefs.SetInt("EnemyHero7", 1);
            PlayerPrefs.SetInt("Maxwell", 1);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero7_2"){
            PlayerPrefs.SetInt("Hero7", 3);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero8_1"){
            PlayerPrefs.SetInt("Hero8", 2);
            PlayerPrefs.SetInt("Hero9", 1);
            PlayerPrefs.SetInt("EnemyHero8", 1);
            PlayerPrefs.SetInt("Einstein", 1);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero8_2"){
            PlayerPrefs.SetInt("Hero8", 3);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero9_1"){
            PlayerPrefs.SetInt("Hero9", 2);
            PlayerPrefs.SetInt("Hero10", 1);
            PlayerPrefs.SetInt("EnemyHero9", 1);
            PlayerPrefs.SetInt("Descartes", 1);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero9_2"){
            PlayerPrefs.SetInt("Hero9", 3);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero10_1"){
            PlayerPrefs.SetInt("Hero10", 2);
            PlayerPrefs.SetInt("Hero11", 1);
            PlayerPrefs.SetInt("EnemyHero10", 1);
            PlayerPrefs.SetInt("Kepler", 1);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero10_2"){
            PlayerPrefs.SetInt("Hero10", 3);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero11_1"){
            PlayerPrefs.SetInt("Hero11", 2);
            PlayerPrefs.SetInt("Hero12", 1);
            PlayerPrefs.SetInt("EnemyHero11", 1);
            PlayerPrefs.SetInt("Planck", 1);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero11_2"){
            PlayerPrefs.SetInt("Hero11", 3);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero12_1"){
            // Differs from the other first levels: it does not write Hero13, which is written only
            // by "Hero12_2" below.
            PlayerPrefs.SetInt("Hero12", 2);
            PlayerPrefs.SetInt("EnemyHero12", 1);
            PlayerPrefs.SetInt("Curie", 1);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero12_2"){
            // The only second level that also writes the next hero's key.
            PlayerPrefs.SetInt("Hero12", 3);
            PlayerPrefs.SetInt("Hero13", 1);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero13"){
            // The final level uses the name "Hero13" with no suffix. It sets Hero13 to 3 directly
            // and writes the two flags "HiddenScene" and "EndingStory", which no other branch
            // sets.
            PlayerPrefs.SetInt("EnemyHero13", 1);
            PlayerPrefs.SetInt("Hero13", 3);
            PlayerPrefs.SetInt("HiddenScene", 1);
            PlayerPrefs.SetInt("EndingStory", 1);
        }
    }

    /// <summary>
    /// Activates one monologue object and one image at the same index, chosen from "LevelLoader". A
    /// value that matches no branch activates nothing.
    /// </summary>
    void ShowStory()
    {
        // Index rule for hero levels: "HeroN_1" uses 2×(N−1) and "HeroN_2" uses 2×(N−1)+1. For
        // example, "Hero7_2" gives 2×6+1 = 13, and "Hero12_2" gives 23.
        if (PlayerPrefs.GetString("LevelLoader") == "Hero1_1"){
            characterMonologue[0].SetActive(true);
            characterImage[0].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero1_2"){
            characterMonologue[1].SetActive(true);
            characterImage[1].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero2_1"){
            characterMonologue[2].SetActive(true);
            characterImage[2].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero2_2"){
            characterMonologue[3].SetActive(true);
            characterImage[3].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero3_1"){
            characterMonologue[4].SetActive(true);
            characterImage[4].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero3_2"){
            characterMonologue[5].SetActive(true);
            characterImage[5].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero4_1"){
            characterMonologue[6].SetActive(true);
            characterImage[6].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero4_2"){
            characterMonologue[7].SetActive(true);
            characterImage[7].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero5_1"){
            characterMonologue[8].SetActive(true);
            characterImage[8].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero5_2"){
            characterMonologue[9].SetActive(true);
            characterImage[9].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero6_1"){
            characterMonologue[10].SetActive(true);
            characterImage[10].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero6_2"){
            characterMonologue[11].SetActive(true);
            characterImage[11].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero7_1"){
            characterMonologue[12].SetActive(true);
            characterImage[12].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero7_2"){
            characterMonologue[13].SetActive(true);
            characterImage[13].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero8_1"){
            characterMonologue[14].SetActive(true);
            characterImage[14].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero8_2"){
            characterMonologue[15].SetActive(true);
            characterImage[15].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero9_1"){
            characterMonologue[16].SetActive(true);
            characterImage[16].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero9_2"){
            characterMonologue[17].SetActive(true);
            characterImage[17].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero10_1"){
            characterMonologue[18].SetActive(true);
            characterImage[18].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero10_2"){
            characterMonologue[19].SetActive(true);
            characterImage[19].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero11_1"){
            characterMonologue[20].SetActive(true);
            characterImage[20].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero11_2"){
            characterMonologue[21].SetActive(true);
            characterImage[21].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero12_1"){
            characterMonologue[22].SetActive(true);
            characterImage[22].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero12_2"){
            characterMonologue[23].SetActive(true);
            characterImage[23].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero13"){
            // "Hero13" continues the sequence at 24.
            characterMonologue[24].SetActive(true);
            characterImage[24].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "InfinityScene"){
            // "InfinityScene" uses the highest index, 25, even though UnlockHero writes nothing
            // for it.
            characterMonologue[25].SetActive(true);
            characterImage[25].SetActive(true);
        }
    }

    /// <summary>
    /// Runs only on a win ("GameOver" == 1). Each check is a separate if, not an else-if, so one
    /// call can grant several achievements at once. Each grant sets AchievementN to 1, which blocks
    /// the same check on later calls, sets StarsAnimationN to 1, sets item-specific JustUnlocked
    /// keys plus a general category key (Wing, Armor, Escort or Body), and shows achievementText.
    /// </summary>
    void AchievementSystem()
    {
        // check the achievement is unlock
        if (achievementIsLoaded == false && PlayerPrefs.GetInt("GameOver") == 1){
            // Set as soon as the guard passes, whether or not any achievement is granted, so a
            // second call in the same scene does nothing.
            achievementIsLoaded = true;
            // Kill thresholds compare against TotalDeadEnemy, which already includes this match.
            // For example, 45 stored plus 7 this match gives 52, which meets 50. The same key is
            // checked against higher thresholds further down, so a single jump past several of
            // them grants each one.
            if (PlayerPrefs.GetInt("TotalDeadEnemy") >= 50 && PlayerPrefs.GetInt("Achievement1") != 1){
                PlayerPrefs.SetInt("Achievement1", 1);
                PlayerPrefs.SetInt("StarsAnimation1", 1);
                PlayerPrefs.SetInt("JustUnlockedWing2", 1);
                PlayerPrefs.SetInt("JustUnlockedArmor1", 1);
                PlayerPrefs.SetInt("JustUnlockedEscort0", 1);
                PlayerPrefs.SetInt("JustUnlockedWing", 1);
                PlayerPrefs.SetInt("JustUnlockedArmor", 1);
                PlayerPrefs.SetInt("JustUnlockedEscort", 1);
                achievementText.SetActive(true);
            }
            // Hero-defeat achievements read the EnemyHeroN key set by UnlockHero. Winning
            // "Hero1_1" writes EnemyHero1 = 1 earlier in the same ShowPlayerWinUI call, so this
            // achievement is granted on that same win.
            if (PlayerPrefs.GetInt("EnemyHero1") == 1 && PlayerPrefs.GetInt("Achievement2") != 1){
                PlayerPrefs.SetInt("Achievement2", 1);
                PlayerPrefs.SetInt("StarsAnimation2", 1);
                // The character-specific "just unlocked" key is written only when the matching
                // JustPurchased key is not 1. The general Body key below is written either way.
                if(PlayerPrefs.GetInt("JustPurchasedLovelace") != 1){
                    PlayerPrefs.SetInt("JustUnlockedLovelace", 1);
                }
                PlayerPrefs.SetInt("JustUnlockedArmor2", 1);
                PlayerPrefs.SetInt("JustUnlockedBody", 1);
                PlayerPrefs.SetInt("JustUnlockedArmor", 1);
                achievementText.SetActive(true);
            }
            // Reads flags that this script never writes ("PauseGame", and "CH2Player" in the next
            // check), so those achievements depend on values set elsewhere.
            if (PlayerPrefs.GetInt("PauseGame") == 1 && PlayerPrefs.GetInt("Achievement3") != 1){
                PlayerPrefs.SetInt("Achievement3", 1);
                PlayerPrefs.SetInt("StarsAnimation3", 1);
                PlayerPrefs.SetInt("JustUnlockedEscort1", 1);
                PlayerPrefs.SetInt("JustUnlockedEscort", 1);
                achievementText.SetActive(true);
            }
            if (PlayerPrefs.GetInt("CH2Player") == 1 && PlayerPrefs.GetInt("Achievement4") != 1){
                PlayerPrefs.SetInt("Achievement4", 1);
                PlayerPrefs.SetInt("StarsAnimation4", 1);
                PlayerPrefs.SetInt("JustUnlockedWing3", 1);
                PlayerPrefs.SetInt("JustUnlockedWing", 1);
                achievementText.SetActive(true);
            }
            // Uses ">= 2", so any stored "PurchasedItem" count of 2 or more qualifies.
            if (PlayerPrefs.GetInt("PurchasedItem") >= 2 && PlayerPrefs.GetInt("Achievement5") != 1){
                PlayerPrefs.SetInt("Achievement5", 1);
                PlayerPrefs.SetInt("StarsAnimation5", 1);
                PlayerPrefs.SetInt("JustUnlockedArmor3", 1);
                PlayerPrefs.SetInt("JustUnlockedArmor", 1);
                achievementText.SetActive(true);
            }
            if (PlayerPrefs.GetInt("EnemyHero2") == 1 && PlayerPrefs.GetInt("Achievement6") != 1){
                PlayerPrefs.SetInt("Achievement6", 1);
                PlayerPrefs.SetInt("StarsAnimation6", 1);
                if(PlayerPrefs.GetInt("JustPurchasedArchimedes") != 1){
                    PlayerPrefs.SetInt("JustUnlockedArchimedes", 1);
                }
                PlayerPrefs.SetInt("JustUnlockedEscort2", 1);
                PlayerPrefs.SetInt("JustUnlockedBody", 1);
                PlayerPrefs.SetInt("JustUnlockedEscort", 1);
                achievementText.SetActive(true);
            }
            if (PlayerPrefs.GetInt("TotalDeadEnemy") >= 369 && PlayerPrefs.GetInt("Achievement7") != 1){
                PlayerPrefs.SetInt("Achievement7", 1);
                PlayerPrefs.SetInt("StarsAnimation7", 1);
                PlayerPrefs.SetInt("JustUnlockedWing4", 1);
                PlayerPrefs.SetInt("JustUnlockedArmor4", 1);
                PlayerPrefs.SetInt("JustUnlockedWing", 1);
                PlayerPrefs.SetInt("JustUnlockedArmor", 1);
                achievementText.SetActive(true);
            }
            if (PlayerPrefs.GetInt("EnemyHero3") == 1 && PlayerPrefs.GetInt("Achievement8") != 1){
                PlayerPrefs.SetInt("Achievement8", 1);
                PlayerPrefs.SetInt("StarsAnimation8", 1);
                if(PlayerPrefs.GetInt("JustPurchasedFranklin") != 1){
                    PlayerPrefs.SetInt("JustUnlockedFranklin", 1);
                }
                PlayerPrefs.SetInt("JustUnlockedArmor5", 1);
                PlayerPrefs.SetInt("JustUnlockedBody", 1);
                PlayerPrefs.SetInt("JustUnlockedArmor", 1);
                achievementText.SetActive(true);
            }
            if (PlayerPrefs.GetInt("EnemyHero4") == 1 && PlayerPrefs.GetInt("Achievement9") != 1){
                PlayerPrefs.SetInt("Achievement9", 1);
                PlayerPrefs.SetInt("StarsAnimation9", 1);
                if(PlayerPrefs.GetInt("JustPurchasedWu") != 1){
                    PlayerPrefs.SetInt("JustUnlockedWu", 1);
                }
                PlayerPrefs.SetInt("JustUnlockedWing5", 1);
                PlayerPrefs.SetInt("JustUnlockedWing", 1);
                PlayerPrefs.SetInt("JustUnlockedBody", 1);
                achievementText.SetActive(true);
            }
            // Score thresholds read TotalScore after this match's Score was added to it in
            // ShowPlayerWinUI.
            if (PlayerPrefs.GetInt("TotalScore") >= 11204 && PlayerPrefs.GetInt("Achievement10") != 1){
                PlayerPrefs.SetInt("Achievement10", 1);
                PlayerPrefs.SetInt("StarsAnimation10", 1);
                PlayerPrefs.SetInt("JustUnlockedWing6", 1);
                PlayerPrefs.SetInt("JustUnlockedEscort3", 1);
                PlayerPrefs.SetInt("JustUnlockedWing", 1);
                PlayerPrefs.SetInt("JustUnlockedEscort", 1);
                achievementText.SetActive(true);
            }
            if (PlayerPrefs.GetInt("EnemyHero5") == 1 && PlayerPrefs.GetInt("Achievement11") != 1){
                PlayerPrefs.SetInt("Achievement11", 1);
                PlayerPrefs.SetInt("StarsAnimation11", 1);
                if(PlayerPrefs.GetInt("JustPurchasedGermain") != 1){
                    PlayerPrefs.SetInt("JustUnlockedGermain", 1);
                }
                PlayerPrefs.SetInt("JustUnlockedEscort4", 1);
                PlayerPrefs.SetInt("JustUnlockedBody", 1);
                PlayerPrefs.SetInt("JustUnlockedEscort", 1);
                achievementText.SetActive(true);
            }
            if (PlayerPrefs.GetInt("EnemyHero6") == 1 && PlayerPrefs.GetInt("Achievement12") != 1){
                PlayerPrefs.SetInt("Achievement12", 1);
                PlayerPrefs.SetInt("StarsAnimation12", 1);
                if(PlayerPrefs.GetInt("JustPurchasedFeynman") != 1){
                    PlayerPrefs.SetInt("JustUnlockedFeynman", 1);
                }
                PlayerPrefs.SetInt("JustUnlockedEscort5", 1);
                PlayerPrefs.SetInt("JustUnlockedBody", 1);
                PlayerPrefs.SetInt("JustUnlockedEscort", 1);
                achievementText.SetActive(true);
            }
            if (PlayerPrefs.GetInt("TotalDeadEnemy") >= 1845 && PlayerPrefs.GetInt("Achievement13") != 1){
                PlayerPrefs.SetInt("Achievement13", 1);
                PlayerPrefs.SetInt("StarsAnimation13", 1);
                PlayerPrefs.SetInt("JustUnlockedWing7", 1);
                PlayerPrefs.SetInt("JustUnlockedArmor6", 1);
                PlayerPrefs.SetInt("JustUnlockedWing", 1);
                PlayerPrefs.SetInt("JustUnlockedArmor", 1);
                achievementText.SetActive(true);
            }
            if (PlayerPrefs.GetInt("EnemyHero7") == 1 && PlayerPrefs.GetInt("Achievement14") != 1){
                PlayerPrefs.SetInt("Achievement14", 1);
                PlayerPrefs.SetInt("StarsAnimation14", 1);
                if(PlayerPrefs.GetInt("JustPurchasedMaxwell") != 1){
                    PlayerPrefs.SetInt("JustUnlockedMaxwell", 1);
                }
                PlayerPrefs.SetInt("JustUnlockedArmor7", 1);
                PlayerPrefs.SetInt("JustUnlockedBody", 1);
                PlayerPrefs.SetInt("JustUnlockedArmor", 1);
                achievementText.SetActive(true);
            }
            if (PlayerPrefs.GetInt("TotalScore") >= 36711 && PlayerPrefs.GetInt("Achievement15") != 1){
                PlayerPrefs.SetInt("Achievement15", 1);
                PlayerPrefs.SetInt("StarsAnimation15", 1);
                PlayerPrefs.SetInt("JustUnlockedWing8", 1);
                PlayerPrefs.SetInt("JustUnlockedEscort6", 1);
                PlayerPrefs.SetInt("JustUnlockedWing", 1);
                PlayerPrefs.SetInt("JustUnlockedEscort", 1);
                achievementText.SetActive(true);
            }
            if (PlayerPrefs.GetInt("EnemyHero8") == 1 && PlayerPrefs.GetInt("Achievement16") != 1){
                PlayerPrefs.SetInt("Achievement16", 1);
                PlayerPrefs.SetInt("StarsAnimation16", 1);
                if(PlayerPrefs.GetInt("JustPurchasedEinstein") != 1){
                    PlayerPrefs.SetInt("JustUnlockedEinstein", 1);
                }
                PlayerPrefs.SetInt("JustUnlockedWing9", 1);
                PlayerPrefs.SetInt("JustUnlockedWing", 1);
                PlayerPrefs.SetInt("JustUnlockedBody", 1);
                achievementText.SetActive(true);
            }
            if (PlayerPrefs.GetInt("EnemyHero9") == 1 && PlayerPrefs.GetInt("Achievement17") != 1){
                PlayerPrefs.SetInt("Achievement17", 1);
                PlayerPrefs.SetInt("StarsAnimation17", 1);
                if(PlayerPrefs.GetInt("JustPurchasedDescartes") != 1){
                    PlayerPrefs.SetInt("JustUnlockedDescartes", 1);
                }
                PlayerPrefs.SetInt("JustUnlockedEscort7", 1);
                PlayerPrefs.SetInt("JustUnlockedBody", 1);
                PlayerPrefs.SetInt("JustUnlockedEscort", 1);
                achievementText.SetActive(true);
            }
            if (PlayerPrefs.GetInt("EnemyHero10") == 1 && PlayerPrefs.GetInt("Achievement18") != 1){
                PlayerPrefs.SetInt("Achievement18", 1);
                PlayerPrefs.SetInt("StarsAnimation18", 1);
                if(PlayerPrefs.GetInt("JustPurchasedKepler") != 1){
                    PlayerPrefs.SetInt("JustUnlockedKepler", 1);
                }
                PlayerPrefs.SetInt("JustUnlockedArmor8", 1);
                PlayerPrefs.SetInt("JustUnlockedBody", 1);
                PlayerPrefs.SetInt("JustUnlockedArmor", 1);
                achievementText.SetActive(true);
            }
            if (PlayerPrefs.GetInt("TotalScore") >= 96030 && PlayerPrefs.GetInt("Achievement19") != 1){
                PlayerPrefs.SetInt("Achievement19", 1);
                PlayerPrefs.SetInt("StarsAnimation19", 1);
                PlayerPrefs.SetInt("JustUnlockedWing10", 1);
                PlayerPrefs.SetInt("JustUnlockedEscort8", 1);
                PlayerPrefs.SetInt("JustUnlockedWing", 1);
                PlayerPrefs.SetInt("JustUnlockedEscort", 1);
                achievementText.SetActive(true);
            }
            if (PlayerPrefs.GetInt("TotalDeadEnemy") >= 5535 && PlayerPrefs.GetInt("Achievement20") != 1){
                PlayerPrefs.SetInt("Achievement20", 1);
                PlayerPrefs.SetInt("StarsAnimation20", 1);
                PlayerPrefs.SetInt("JustUnlockedArmor9", 1);
                PlayerPrefs.SetInt("JustUnlockedEscort9", 1);
                PlayerPrefs.SetInt("JustUnlockedArmor", 1);
                PlayerPrefs.SetInt("JustUnlockedEscort", 1);
                achievementText.SetActive(true);
            }
            if (PlayerPrefs.GetInt("EnemyHero11") == 1 && PlayerPrefs.GetInt("Achievement21") != 1){
                PlayerPrefs.SetInt("Achievement21", 1);
                PlayerPrefs.SetInt("StarsAnimation21", 1);
                if(PlayerPrefs.GetInt("JustPurchasedPlanck") != 1){
                    PlayerPrefs.SetInt("JustUnlockedPlanck", 1);
                }
                PlayerPrefs.SetInt("JustUnlockedWing11", 1);
                PlayerPrefs.SetInt("JustUnlockedWing", 1);
                PlayerPrefs.SetInt("JustUnlockedBody", 1);
                achievementText.SetActive(true);
            }
            if (PlayerPrefs.GetInt("EnemyHero12") == 1 && PlayerPrefs.GetInt("Achievement22") != 1){
                PlayerPrefs.SetInt("Achievement22", 1);
                PlayerPrefs.SetInt("StarsAnimation22", 1);
                if(PlayerPrefs.GetInt("JustPurchasedCurie") != 1){
                    PlayerPrefs.SetInt("JustUnlockedCurie", 1);
                }
                PlayerPrefs.SetInt("JustUnlockedWing12", 1);
                PlayerPrefs.SetInt("JustUnlockedArmor10", 1);
                PlayerPrefs.SetInt("JustUnlockedWing", 1);
                PlayerPrefs.SetInt("JustUnlockedBody", 1);
                PlayerPrefs.SetInt("JustUnlockedArmor", 1);
                achievementText.SetActive(true);
            }
            // The last achievement writes only its own key, its stars key and the notice; it sets
            // no JustUnlocked keys.
            if (PlayerPrefs.GetInt("EnemyHero13") == 1 && PlayerPrefs.GetInt("Achievement23") != 1){
                PlayerPrefs.SetInt("Achievement23", 1);
                PlayerPrefs.SetInt("StarsAnimation23", 1);
                achievementText.SetActive(true);
            }
        }
    }

    /// <summary>
    /// The lose-path version of AchievementSystem, gated on "GameOver" == 2. It repeats the ten
    /// checks that depend only on totals or on flags from outside this script (achievements 1, 3,
    /// 4, 5, 7, 10, 13, 15, 19 and 20), with the same thresholds and writes. It leaves out every
    /// EnemyHero-based achievement.
    /// </summary>
    void NonHeroAchievement()
    {
        // check the achievement is unlock
        if (achievementIsLoaded == false && PlayerPrefs.GetInt("GameOver") == 2){
            // Shares the same once-per-scene flag with AchievementSystem, so only one of the two
            // methods can grant achievements in a scene load.
            achievementIsLoaded = true;
            // The checks here must use the same thresholds and keys as their copies in
            // AchievementSystem. Because each grant is recorded in the same AchievementN key, an
            // achievement earned on a loss is not granted again on a later win.
            if (PlayerPrefs.GetInt("TotalDeadEnemy") >= 50 && PlayerPrefs.GetInt("Achievement1") != 1){
                PlayerPrefs.SetInt("Achievement1", 1);
                PlayerPrefs.SetInt("StarsAnimation1", 1);
                PlayerPrefs.SetInt("JustUnlockedWing2", 1);
                PlayerPrefs.SetInt("JustUnlockedArmor1", 1);
                PlayerPrefs.SetInt("JustUnlockedEscort0", 1);
                PlayerPrefs.SetInt("JustUnlockedWing", 1);
                PlayerPrefs.SetInt("JustUnlockedArmor", 1);
                PlayerPrefs.SetInt("JustUnlockedEscort", 1);
                achievementText.SetActive(true);
            }
            if (PlayerPrefs.GetInt("PauseGame") == 1 && PlayerPrefs.GetInt("Achievement3") != 1){
                PlayerPrefs.SetInt("Achievement3", 1);
                PlayerPrefs.SetInt("StarsAnimation3", 1);
                PlayerPrefs.SetInt("JustUnlockedEscort1", 1);
                PlayerPrefs.SetInt("JustUnlockedEscort", 1);
                achievementText.SetActive(true);
            }
            if (PlayerPrefs.GetInt("CH2Player") == 1 && PlayerPrefs.GetInt("Achievement4") != 1){
                PlayerPrefs.SetInt("Achievement4", 1);
                PlayerPrefs.SetInt("StarsAnimation4", 1);
                PlayerPrefs.SetInt("JustUnlockedWing3", 1);
                PlayerPrefs.SetInt("JustUnlockedWing", 1);
                achievementText.SetActive(true);
            }
            if (PlayerPrefs.GetInt("PurchasedItem") >= 2 && PlayerPrefs.GetInt("Achievement5") != 1){
                PlayerPrefs.SetInt("Achievement5", 1);
                PlayerPrefs.SetInt("StarsAnimation5", 1);
                PlayerPrefs.SetInt("JustUnlockedArmor3", 1);
                PlayerPrefs.SetInt("JustUnlockedArmor", 1);
                achievementText.SetActive(true);
            }
            if (PlayerPrefs.GetInt("TotalDeadEnemy") >= 369 && PlayerPrefs.GetInt("Achievement7") != 1){
                PlayerPrefs.SetInt("Achievement7", 1);
                PlayerPrefs.SetInt("StarsAnimation7", 1);
                PlayerPrefs.SetInt("JustUnlockedWing4", 1);
                PlayerPrefs.SetInt("JustUnlockedArmor4", 1);
                PlayerPrefs.SetInt("JustUnlockedWing", 1);
                PlayerPrefs.SetInt("JustUnlockedArmor", 1);
                achievementText.SetActive(true);
            }
            if (PlayerPrefs.GetInt("TotalScore") >= 11204 && PlayerPrefs.GetInt("Achievement10") != 1){
                PlayerPrefs.SetInt("Achievement10", 1);
                PlayerPrefs.SetInt("StarsAnimation10", 1);
                PlayerPrefs.SetInt("JustUnlockedWing6", 1);
                PlayerPrefs.SetInt("JustUnlockedEscort3", 1);
                PlayerPrefs.SetInt("JustUnlockedWing", 1);
                PlayerPrefs.SetInt("JustUnlockedEscort", 1);
                achievementText.SetActive(true);
            }
            if (PlayerPrefs.GetInt("TotalDeadEnemy") >= 1845 && PlayerPrefs.GetInt("Achievement13") != 1){
                PlayerPrefs.SetInt("Achievement13", 1);
                PlayerPrefs.SetInt("StarsAnimation13", 1);
                PlayerPrefs.SetInt("JustUnlockedWing7", 1);
                PlayerPrefs.SetInt("JustUnlockedArmor6", 1);
                PlayerPrefs.SetInt("JustUnlockedWing", 1);
                PlayerPrefs.SetInt("JustUnlockedArmor", 1);
                achievementText.SetActive(true);
            }
            if (PlayerPrefs.GetInt("TotalScore") >= 36711 && PlayerPrefs.GetInt("Achievement15") != 1){
                PlayerPrefs.SetInt("Achievement15", 1);
                PlayerPrefs.SetInt("StarsAnimation15", 1);
                PlayerPrefs.SetInt("JustUnlockedWing8", 1);
                PlayerPrefs.SetInt("JustUnlockedEscort6", 1);
                PlayerPrefs.SetInt("JustUnlockedWing", 1);
                PlayerPrefs.SetInt("JustUnlockedEscort", 1);
                achievementText.SetActive(true);
            }
            if (PlayerPrefs.GetInt("TotalScore") >= 96030 && PlayerPrefs.GetInt("Achievement19") != 1){
                PlayerPrefs.SetInt("Achievement19", 1);
                PlayerPrefs.SetInt("StarsAnimation19", 1);
                PlayerPrefs.SetInt("JustUnlockedWing10", 1);
                PlayerPrefs.SetInt("JustUnlockedEscort8", 1);
                PlayerPrefs.SetInt("JustUnlockedWing", 1);
                PlayerPrefs.SetInt("JustUnlockedEscort", 1);
                achievementText.SetActive(true);
            }
            if (PlayerPrefs.GetInt("TotalDeadEnemy") >= 5535 && PlayerPrefs.GetInt("Achievement20") != 1){
                PlayerPrefs.SetInt("Achievement20", 1);
                PlayerPrefs.SetInt("StarsAnimation20", 1);
                PlayerPrefs.SetInt("JustUnlockedArmor9", 1);
                PlayerPrefs.SetInt("JustUnlockedEscort9", 1);
                PlayerPrefs.SetInt("JustUnlockedArmor", 1);
                PlayerPrefs.SetInt("JustUnlockedEscort", 1);
                achievementText.SetActive(true);
            }
        }
    }
}
