/*
 * Equips the saved body on the player and applies that body's passive effects each physics step.
 * Start picks the first active character among players 0, 1 and 2, then shows only the body whose
 * index is stored under that character's PlayerPrefs key. Start also caches the PlayerController
 * and MonetarySystemController that FixedUpdate and the recovery coroutine use. FixedUpdate checks
 * the same character-and-key pair for each body number. Depending on the body, it raises salary,
 * flags live bullets or escort bullets for their attack bonus, or starts a timed heal. The
 * autoRecover flag, shared between FixedUpdate and the coroutine, allows only one heal cycle to
 * run at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BodySelection : MonoBehaviour
{
   /// <summary>
   /// Body objects indexed by the saved body number; Start leaves exactly one of them active when
   /// the stored index is in range.
   /// </summary>
   public GameObject[] bodies;
   /// <summary>
   /// Start overwrites entries 0 to 12, so Inspector values at those indices are replaced, and the
   /// array needs at least 13 elements or SetValue throws IndexOutOfRangeException.
   /// </summary>
   public float[] health;
   public int currentBodyNumber;
   private int currentScore;
   private int preScore;
   /// <summary>
   /// Cached in Start; FixedUpdate reads secondLIfe from it and the coroutine edits its
   /// currentHealth array.
   /// </summary>
   private PlayerController player;
   private MonetarySystemController moneySystem;
   /// <summary>
   /// Salary value recorded right after the last 1.5x scaling; any later difference from
   /// moneySystem.salary triggers another scaling.
   /// </summary>
   private int tempSalary;

   /// <summary>
   /// Scratch array refilled by the body 5, 8 and 11 blocks; each block overwrites what the
   /// previous one stored.
   /// </summary>
   public GameObject[] bulletActive;
   public bool bulletAttackAdded;
   /// <summary>
   /// True from the moment the recovery coroutine starts until it finishes, so FixedUpdate cannot
   /// stack a second coroutine.
   /// </summary>
   private bool autoRecover;

   private GameObject maxProteinSkill;

   // Start is called before the first frame update
   void Start()
   {


      //Ch1
      health.SetValue(300f, 0);
      health.SetValue(300f, 1);
      health.SetValue(300f, 2);

      //Ch2
      health.SetValue(400f, 3);
      health.SetValue(400f, 4);
      health.SetValue(400f, 5);

      //Ch3
      health.SetValue(500f, 6);
      health.SetValue(400f, 7);
      health.SetValue(400f, 8);

      //Ch4
      health.SetValue(400f, 9);
      health.SetValue(400f, 10);
      health.SetValue(600f, 11);

      //Ch5
      health.SetValue(800f, 12);

      preScore = 0;

      // Lookup order matters: the characters are tested 0, 1, 2 and only the first active one
      // chooses the body.
      player = gameObject.GetComponent<PlayerController>();

      //Ch1
      if (GetComponent<PlayerController>().players[0].activeSelf == true)
      {
         // PlayerPrefs.GetInt returns 0 for a missing key, so a new save shows body 0. A stored
         // index outside the array hides every body, and if no character is active no body is
         // touched.
         for (int i = 0; i < bodies.Length; i++)
         {
            if (i == PlayerPrefs.GetInt("Body"))
            {
               bodies[i].SetActive(true);
            }
            else
            {
               bodies[i].SetActive(false);
            }
         }
      }
      // Ch2
      else if (GetComponent<PlayerController>().players[1].activeSelf == true)
      {
         for (int i = 0; i < bodies.Length; i++)
         {
            if (i == PlayerPrefs.GetInt("CH2Body"))
            {
               bodies[i].SetActive(true);
            }
            else
            {
               bodies[i].SetActive(false);
            }
         }
      }
      // Ch3
      else if (GetComponent<PlayerController>().players[2].activeSelf == true)
      {
         for (int i = 0; i < bodies.Length; i++)
         {
            if (i == PlayerPrefs.GetInt("CH3Body"))
            {
               bodies[i].SetActive(true);
            }
            else
            {
               bodies[i].SetActive(false);
            }
         }
      }
      bulletAttackAdded = false;

      // Found by object name; if no object has that name, GetComponent is called on null and Start
      // throws.
      moneySystem = GameObject.Find("MonetarySystemController").GetComponent<MonetarySystemController>();

      // GameObject.Find returns only active objects, so the three sprites must be found before
      // they are deactivated below; once hidden, later Find calls would no longer return them.
      GetComponent<PlayerAttackingEffect>().attackSprite[0] = GameObject.Find("AttackSprite1");
      GetComponent<PlayerAttackingEffect>().attackSprite[1] = GameObject.Find("AttackSprite2");
      GetComponent<PlayerAttackingEffect>().attackSprite[2] = GameObject.Find("AttackSprite3");

      GetComponent<PlayerAttackingEffect>().attackSprite[0].SetActive(false);
      GetComponent<PlayerAttackingEffect>().attackSprite[1].SetActive(false);
      GetComponent<PlayerAttackingEffect>().attackSprite[2].SetActive(false);

   }

   /// <summary>
   /// In each condition below, &amp;&amp; binds tighter than ||, so each clause reads "character k
   /// is active and that character's saved body equals n". The body checks are independent ifs,
   /// except the body 6/12 pair, which is an else-if chain.
   /// </summary>
   void FixedUpdate()
   {

      // Body--BreakerBoy

      if (GetComponent<PlayerController>().players[0].activeSelf == true && PlayerPrefs.GetInt("Body") == 2 || GetComponent<PlayerController>().players[1].activeSelf == true && PlayerPrefs.GetInt("CH2Body") == 2 || GetComponent<PlayerController>().players[2].activeSelf == true && PlayerPrefs.GetInt("CH3Body") == 2)
      {

         // The cap is rewritten every physics step while body 2 is worn.
         moneySystem.salaryMaximum = 75;
         if (tempSalary != moneySystem.salary)
         {
            // Example: a salary of 40 becomes 60 and tempSalary becomes 60. When other code later
            // changes salary to 45, the values differ again and it becomes (int)67.5 = 67, because
            // the cast truncates.
            moneySystem.salary = (int)(moneySystem.salary * 1.5f);
            moneySystem.moneyText.text = moneySystem.money.ToString();
            tempSalary = moneySystem.salary;
         }
      }

      // Body-- Bullet Conjunction

      if (GetComponent<PlayerController>().players[0].activeSelf == true && PlayerPrefs.GetInt("Body") == 5 || GetComponent<PlayerController>().players[1].activeSelf == true && PlayerPrefs.GetInt("CH2Body") == 5 || GetComponent<PlayerController>().players[2].activeSelf == true && PlayerPrefs.GetInt("CH3Body") == 5)
      {
         // The single-object search serves as a quick emptiness test before the full array is
         // fetched.
         if (GameObject.FindGameObjectWithTag("bullet") != null)
         {
            bulletActive = GameObject.FindGameObjectsWithTag("bullet");
            for (int i = 0; i < bulletActive.Length; i++)
            {
               // attackFirstLevel
               if (bulletActive[i].name == "NormalBullet(Clone)")
               {
                  // Unity names instantiated prefabs with a "(Clone)" suffix, so matching is exact
                  // by prefab name; bullets whose names are not listed are left alone. The flag is
                  // set again every step, so bullets spawned later are picked up on the next step.
                  bulletActive[i].GetComponent<BulletControl>().bodyAttackIsActivated = true;
               }

               // attackSecondLevel
               else if (bulletActive[i].name == "AimingBullet1(Clone)")
               {
                  bulletActive[i].GetComponent<AimingBulletControl>().bodyAttackIsActivated = true;
               }

               // attackThirdLevel
               else if (bulletActive[i].name == "TriShooBullet2(Clone)")
               {
                  bulletActive[i].GetComponent<TriShootBulletControl>().bodyAttackIsActivated = true;
               }

               // attackFourthLevel
               else if (bulletActive[i].name == "LaserBullet3(Clone)")
               {
                  bulletActive[i].GetComponent<LaserBulletControl>().bodyAttackIsActivated = true;
               }

               // attackFifthLevel
               else if (bulletActive[i].name == "FrontEndBullet4(Clone)")
               {
                  bulletActive[i].GetComponent<FrontEndBulletControl>().bodyAttackIsActivated = true;
               }

               // attackSixthLevel
               else if (bulletActive[i].name == "ExplodeBullet5(Clone)")
               {
                  bulletActive[i].GetComponent<ExplodeBulletControl>().bodyAttackIsActivated = true;
               }

               // attackSeventhLevel
               else if (bulletActive[i].name == "WaterBomb6(Clone)")
               {
                  bulletActive[i].GetComponent<WaterBombBulletControl>().bodyAttackIsActivated = true;
               }

               // attackEightLevel
               else if (bulletActive[i].name == "SlowGun7(Clone)")
               {
                  bulletActive[i].GetComponent<SlowBulletControl>().bodyAttackIsActivated = true;
               }

               // attackNintLevel
               else if (bulletActive[i].name == "ThunderBullet8(Clone)")
               {
                  bulletActive[i].GetComponent<ThunderBulletControl>().bodyAttackIsActivated = true;
               }

               // attackTengthLevel
               else if (bulletActive[i].name == "MachineGun10(Clone)")
               {
                  bulletActive[i].GetComponent<MachineBulletControl>().bodyAttackIsActivated = true;
               }
            }
         }
      }

      // Body--SmartMan
      if (GetComponent<PlayerController>().players[0].activeSelf == true && PlayerPrefs.GetInt("Body") == 6 && autoRecover == false || GetComponent<PlayerController>().players[1].activeSelf == true && PlayerPrefs.GetInt("CH2Body") == 6 && autoRecover == false || GetComponent<PlayerController>().players[2].activeSelf == true && PlayerPrefs.GetInt("CH3Body") == 6 && autoRecover == false)
      {
         // Bodies 6 and 12 share one coroutine; the autoRecover test in each condition means a new
         // cycle starts only after the previous one has cleared the flag.
         StartCoroutine(AutoRecoverBodySixAndTwelves());
      }

      // Body--Max Protein
      else if (GetComponent<PlayerController>().players[0].activeSelf == true && PlayerPrefs.GetInt("Body") == 12 && autoRecover == false || GetComponent<PlayerController>().players[1].activeSelf == true && PlayerPrefs.GetInt("CH2Body") == 12 && autoRecover == false || GetComponent<PlayerController>().players[2].activeSelf == true && PlayerPrefs.GetInt("CH3Body") == 12 && autoRecover == false)
      {
         StartCoroutine(AutoRecoverBodySixAndTwelves());
      }

      // Body--Little Escort
      if (GetComponent<PlayerController>().players[0].activeSelf == true && PlayerPrefs.GetInt("Body") == 8 || GetComponent<PlayerController>().players[1].activeSelf == true && PlayerPrefs.GetInt("CH2Body") == 8 || GetComponent<PlayerController>().players[2].activeSelf == true && PlayerPrefs.GetInt("CH3Body") == 8)
      {
         // Escort bullets carry their own tag and script, so they are flagged separately from the
         // "bullet" tagged shots above.
         if (GameObject.FindGameObjectWithTag("EscortBullet") != null)
         {
            bulletActive = GameObject.FindGameObjectsWithTag("EscortBullet");
            // 这个是每有一个clone, 就遍历一次.
            for (int i = 0; i < bulletActive.Length; i++)
            {
               // 只要Body8 (Escort Man的婴儿版本) 存在 (active), 每个Escort Bullet的脚本就会更改变量设置
               if (bulletActive[i] != null)
               {
                  // With Head set to 1 the aiming escort script is preferred; otherwise the plain
                  // escort script is used if the object has one, and objects with neither are
                  // skipped.
                  if (PlayerPrefs.GetInt("Head") == 1 && bulletActive[i].GetComponent<EscortAimingBullet>() != null)
                  {
                     bulletActive[i].GetComponent<EscortAimingBullet>().bodyEscortAttackIsActivated = true;
                  }
                  else if (bulletActive[i].GetComponent<EscortBullet>() != null)
                  {
                     bulletActive[i].GetComponent<EscortBullet>().bodyEscortAttackIsActivated = true;
                  }
               }
            }
         }
      }

      // Body--Hyper Man
      if (GetComponent<PlayerController>().players[0].activeSelf == true && PlayerPrefs.GetInt("Body") == 11 && player.secondLIfe == true || GetComponent<PlayerController>().players[1].activeSelf == true && PlayerPrefs.GetInt("CH2Body") == 11 && player.secondLIfe == true || GetComponent<PlayerController>().players[2].activeSelf == true && PlayerPrefs.GetInt("CH3Body") == 11 && player.secondLIfe == true)
      {
         // Same bullet flagging as body 5, but only while the player's secondLIfe is true.
         if (GameObject.FindGameObjectWithTag("bullet") != null)
         {
            bulletActive = GameObject.FindGameObjectsWithTag("bullet");
            for (int i = 0; i < bulletActive.Length; i++)
            {
               // attackFirstLevel
               if (bulletActive[i].name == "NormalBullet(Clone)")
               {
                  bulletActive[i].GetComponent<BulletControl>().bodyAttackIsActivated = true;
               }

               // attackSecondLevel
               else if (bulletActive[i].name == "AimingBullet1(Clone)")
               {
                  bulletActive[i].GetComponent<AimingBulletControl>().bodyAttackIsActivated = true;
               }

               // attackThirdLevel
               else if (bulletActive[i].name == "TriShooBullet2(Clone)")
               {
                  bulletActive[i].GetComponent<TriShootBulletControl>().bodyAttackIsActivated = true;
               }

               // attackFourthLevel
               else if (bulletActive[i].name == "LaserBullet3(Clone)")
               {
                  bulletActive[i].GetComponent<LaserBulletControl>().bodyAttackIsActivated = true;
               }

               // attackFifthLevel
               else if (bulletActive[i].name == "FrontEndBullet4(Clone)")
               {
                  bulletActive[i].GetComponent<FrontEndBulletControl>().bodyAttackIsActivated = true;
               }

               // attackSixthLevel
               else if (bulletActive[i].name == "ExplodeBullet5(Clone)")
               {
                  bulletActive[i].GetComponent<ExplodeBulletControl>().bodyAttackIsActivated = true;
               }

               // attackSeventhLevel
               else if (bulletActive[i].name == "WaterBomb6(Clone)")
               {
                  bulletActive[i].GetComponent<WaterBombBulletControl>().bodyAttackIsActivated = true;
               }

               // attackEightLevel
               else if (bulletActive[i].name == "SlowGun7(Clone)")
               {
                  bulletActive[i].GetComponent<SlowBulletControl>().bodyAttackIsActivated = true;
               }

               // attackNintLevel
               else if (bulletActive[i].name == "ThunderBullet8(Clone)")
               {
                  bulletActive[i].GetComponent<ThunderBulletControl>().bodyAttackIsActivated = true;
               }

               // attackTengthLevel
               else if (bulletActive[i].name == "MachineGun10(Clone)")
               {
                  bulletActive[i].GetComponent<MachineBulletControl>().bodyAttackIsActivated = true;
               }
            }
         }
      }

      maxProteinSkill = GameObject.Find("MaxProteinSkill(Clone)");

   }

   /// <summary>
   /// Waits first and heals afterwards, so the first heal lands six seconds after the body is
   /// detected. The body and missing-health conditions are re-evaluated after the wait, so
   /// switching body or reaching full health during the wait skips the heal.
   /// </summary>
   private IEnumerator AutoRecoverBodySixAndTwelves()
   {
      autoRecover = true;
      yield return new WaitForSeconds(6f);

      //Body--SmallTotoCharacter恢复3%
      if ((player.currentHealth[player.currentCharacterNumber] < player.startingHealth[player.currentCharacterNumber] && GetComponent<PlayerController>().players[0].activeSelf == true && PlayerPrefs.GetInt("Body") == 6) || player.currentHealth[player.currentCharacterNumber] < player.startingHealth[player.currentCharacterNumber] && GetComponent<PlayerController>().players[1].activeSelf == true && PlayerPrefs.GetInt("CH2Body") == 6 || player.currentHealth[player.currentCharacterNumber] < player.startingHealth[player.currentCharacterNumber] && GetComponent<PlayerController>().players[2].activeSelf == true && PlayerPrefs.GetInt("CH3Body") == 6)
      {
         // Heals 3% of maximum health for the current character. Example: starting 300, current
         // 250 gives 250 + 9 = 259.
         player.currentHealth[player.currentCharacterNumber] += player.startingHealth[player.currentCharacterNumber] * 0.03f;

         // Caps overshoot: at 295, adding 9 gives 304, which is clamped back to 300.
         if (player.currentHealth[player.currentCharacterNumber] >= player.startingHealth[player.currentCharacterNumber])
         {
            player.currentHealth[player.currentCharacterNumber] = player.startingHealth[player.currentCharacterNumber];
         }
      }

      //Body--SmallTotoCharacter恢复0%
      else if ((player.currentHealth[player.currentCharacterNumber] < player.startingHealth[player.currentCharacterNumber] && GetComponent<PlayerController>().players[0].activeSelf == true && PlayerPrefs.GetInt("Body") == 12) || (player.currentHealth[player.currentCharacterNumber] < player.startingHealth[player.currentCharacterNumber] && GetComponent<PlayerController>().players[1].activeSelf == true && PlayerPrefs.GetInt("CH2Body") == 12 || player.currentHealth[player.currentCharacterNumber] < player.startingHealth[player.currentCharacterNumber] && GetComponent<PlayerController>().players[2].activeSelf == true && PlayerPrefs.GetInt("CH3Body") == 12))
      {
         player.currentHealth[player.currentCharacterNumber] += player.startingHealth[player.currentCharacterNumber] * 0.00f;

         if (player.currentHealth[player.currentCharacterNumber] >= player.startingHealth[player.currentCharacterNumber])
         {
            player.currentHealth[player.currentCharacterNumber] = player.startingHealth[player.currentCharacterNumber];
         }
      }

      // Clearing the flag lets the next FixedUpdate start a new cycle, so healing repeats roughly
      // every six seconds while the body stays equipped.
      autoRecover = false;
   }

}
