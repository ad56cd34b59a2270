/*
 * Runs the story screen one frame at a time as a mode state machine: fades, a walk-in player
 * attack, a special attack, enemy damage to players, text playback, waiting for input and pause.
 * In play mode it reads the current scenario page one character per pass, adds plain characters to
 * the frame text and runs brace commands that set portraits, sound, titles and attack data or
 * switch mode. When a pass sets loop, the do/while repeats the whole body in the same frame, so
 * skipping or a newly chosen mode starts at once. A flagged scripted movement also advances on
 * every pass, and count rises once per frame.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

// ストーリー進行用
public partial class Story : MonoBehaviour
{
  /// <summary>
  /// The mode blocks are separate if statements, not an else-if chain, and they run in a fixed
  /// order. A block that calls SetMode(Mode.play) therefore lets the play block further down run in
  /// the same pass. A mode chosen by the play block sits above it, so it can only run in the next
  /// pass, which is why those commands set loop.
  /// </summary>
  private void Update()
  {
    // Loop開始
    bool loop;
    // loop is cleared at the top of each pass and only play mode sets it again. count is
    // incremented only after this loop, so every repeated pass in one frame sees the same count.
    // patternCount, chapterMovePatternCount and the stage counters advance once per pass, so a
    // frame with several passes moves those animations several steps.
    do
    {
      // そのフレームでのLoopは終了
      loop = false;

      //---------------------------------------
      // FadeIn
      //---------------------------------------
      if (mode == Mode.fadein)
      {
        // The overlay's Image is fetched on every pass. The same component is also recoloured
        // directly by the {f1} command further down.
        Image image = fade.GetComponent<Image>();

        // With count at 0, the overlay is activated, the cursor is hidden and the colour is forced
        // to opaque black. The fade therefore starts from alpha 1 whatever state a {f0} or {f1}
        // command left behind.
        if (count == 0)
        {
          fade.SetActive(true);
          cursor.SetActive(false);
          image.color = new Color(0f, 0f, 0f, 1f);
        }

        // Alpha falls by 1/64 for each sixtieth of a second. deltaTime*60 is 1 at 60 fps and 2 at
        // 30 fps, so the fade lasts about 64/60 ≈ 1.07 seconds at any frame rate.
        image.color -= new Color(0f, 0f, 0f, 1f / 64f) * Time.deltaTime * 60f;

        // Color arithmetic is not clamped, so alpha can step below zero, and the <= test also
        // catches that overshoot. Play resumes in this same pass because the play block comes
        // later.
        if (image.color.a <= 0f)
        {
          SetMode(Mode.play);
          // Only a finished fade-in deactivates the overlay. A finished fade-out leaves it active
          // and black.
          fade.SetActive(false);
        }
      }

      //---------------------------------------
      // FadeOut
      //---------------------------------------
      if (mode == Mode.fadeout)
      {
        Image image = fade.GetComponent<Image>();

        if (count == 0)
        {
          // The mirror of the fade-in setup: when count is 0 the overlay starts fully transparent,
          // so it darkens from alpha 0.
          fade.SetActive(true);
          cursor.SetActive(false);
          image.color = new Color(0f, 0f, 0f, 0f);
        }

        // This adds the same frame-rate-scaled 1/64 step per sixtieth of a second, so darkening
        // also takes about 1.07 seconds.
        image.color += new Color(0f, 0f, 0f, 1f / 64f) * Time.deltaTime * 60f;

        // Reaching alpha 1 returns to play with the overlay still active and opaque. The screen
        // stays black until a later {f0} command or a fade-in.
        if (image.color.a >= 1f)
        {
          SetMode(Mode.play);
        }
      }

      //---------------------------------------
      // Attack
      //---------------------------------------
      if (mode == Mode.attack)
      {
        // pattern selects the phase of the attack: 0 is the walk-in, 1 the effect and damage, 2
        // the walk back, 3 the finish. patternCount counts passes within the phase and is bumped
        // at the end of every attack pass. Both reset only when count reads 0.
        if (count == 0)
        {
          pattern = 0;
          patternCount = 0;
        }

        // 攻撃アクション
        if (pattern == 0)
        {
          // patternCount is 0 only on the first pass of a phase, so chaCount restarts the walk
          // cycle once per walk.
          if (patternCount == 0)
          {
            chaCount = 0;
          }

          // 移動
          Player player = playerList[playerAttack.playerIndex];
          // The attacker moves left a fixed 5 units per pass, not per second. Starting from x 380,
          // for example, it reaches the 300 stop after 16 passes.
          player.speed = new Vector3(-5f, 0f);
          player.position += player.speed;
          player.imageScale = Vector3.one;
          // The x is clamped to exactly 300. Switching to pattern 1 with patternCount 0 lets the
          // effect block, which follows, run its setup in this same pass.
          if (player.position.x <= 300f)
          {
            player.position.x = 300f;
            player.imageNum = 0 + EpiloguePlayerWalkNum();
            pattern = 1;
            patternCount = 0;
          }
          else
          {
            // The walk frame comes from GetWalkNum on the pass counter, plus the offset returned
            // by EpiloguePlayerWalkNum. The same sum is used for every walking player in this
            // method.
            player.imageNum = GetWalkNum(chaCount) + EpiloguePlayerWalkNum();
          }
          chaCount++;
        }

        // エフェクト
        if (pattern == 1)
        {
          // The stage counters use -1 for idle and 0 for due to start. Only the effect stage
          // starts running here. Damage, number and sound stages stay idle until the effect arms
          // them.
          if (patternCount == 0)
          {
            effCount = 0;
            attCount = -1;
            numCount = -1;
            sndCount = -1;
          }

          // エフェクト
          if (effCount >= 0)
          {
            // The slash effect belongs to the attacking player's PlayerObj, chosen by the same
            // playerIndex as the moving Player.
            PlayerObj playerObj = playerObjList[playerAttack.playerIndex];
            if (effCount == 0)
            {
              playerObj.effObj.SetActive(true);
            }
            // eindex picks the sprite, and each battleAttackList entry stays for EFF_INTERVAL
            // passes. With an interval of 4 and three sprites, passes 0–3 show sprite 0, 4–7
            // sprite 1 and 8–11 sprite 2.
            int eindex = effCount / EFF_INTERVAL;
            playerObj.effObj.GetComponent<Image>().sprite = rs.battleAttackList[eindex];
            // During the first sprite, the enemy's hit overlay is kept hidden and loaded with
            // battleZan at native size, ready to appear when sprite 1 starts.
            if (eindex == 0)
            {
              enemyObj.dmgObj.SetActive(false);
              enemyObj.dmgObj.GetComponent<Image>().sprite = rs.battleZan;
              enemyObj.dmgObj.GetComponent<Image>().SetNativeSize();
            }
            else if (eindex == 1)
            {
              // During the second sprite the hit overlay is shown, and the sound is armed by
              // moving sndCount from -1 to 0.
              enemyObj.dmgObj.SetActive(true);
              if (sndCount == -1)
              {
                sndCount = 0;
              }
            }
            else if (eindex == 2)
            {
              // The third sprite hides the hit overlay again. Later sprites do not touch it, so it
              // stays hidden.
              enemyObj.dmgObj.SetActive(false);
            }

            // The index is recomputed after the increment, so the effect ends on the pass that
            // shows the last sprite for the final time. Ending sets attCount and numCount to 0, so
            // the damage and number stages below start in this same pass.
            effCount++;
            eindex = effCount / EFF_INTERVAL;
            if (eindex == rs.battleAttackList.Length)
            {
              effCount = -1;
              attCount = 0;
              numCount = 0;
              playerObj.effObj.SetActive(false);
            }
          }

          // ダメージ反映
          if (attCount == 0)
          {
            // Damage is applied exactly once, because attCount drops back to -1 straight after.
            // Hit points are floored at 0: an enemy with 40 left that takes 58 ends at 0.
            enemy.hitpoint -= this.playerAttack.attackNum;
            if (enemy.hitpoint < 0)
            {
              enemy.hitpoint = 0;
            }
            attCount = -1;
          }

          // サウンド
          if (sndCount == 0)
          {
            // After playing, sndCount goes to -2 rather than -1. The second-sprite branch re-arms
            // any sndCount of -1, so -1 would replay the sound on every remaining pass of that
            // sprite.
            SoundManager.Instance.PlaySE(playerAttack.soundIndex);
            sndCount = -2;
          }

          // ダメージ数値
          if (numCount >= 0)
          {
            // On the first pass, digit images Num0–Num4 are set from attackNum, zero-padded to
            // five characters. Leading zeros stay hidden. The first non-zero digit, or the last
            // digit if all are zero, turns flag on, and every digit after it is shown. For 58 the
            // string is 00058: Num3 and Num4 show 5 and 8, and localNum is 3. For 0, only Num4
            // shows 0.
            if (numCount == 0)
            {
              bool flag = false;
              int localNum = 0;
              int keta = 5;
              for (int i = 0; i < keta; i++)
              {
                // PadLeft never truncates. A value with more than five digits therefore has only
                // its first five characters drawn.
                string num = this.playerAttack.attackNum.ToString().PadLeft(keta, '0').Substring(i, 1);
                if (!flag)
                {
                  if (num != "0")
                  {
                    flag = true;
                    localNum = i;
                  }
                  else if (i == keta - 1)
                  {
                    flag = true;
                    localNum = i;
                  }
                }
                enemyObj.numObj.transform.FindChild("Num" + i + "(Image)").gameObject.SetActive(flag);
                // Each shown or hidden digit image takes its sprite from numAList, indexed by that
                // digit's value from 0 to 9.
                enemyObj.numObj.transform.FindChild("Num" + i + "(Image)").GetComponent<Image>().sprite = rs.numAList[int.Parse(num)];
              }
              enemyObj.numObj.SetActive(true);
              // The group is shifted right by 37.5 units per digit of attackNum: 75 for 58, 112.5
              // for 999.
              enemyObj.numObj.transform.localPosition = new Vector3(37.5f * this.playerAttack.attackNum.ToString().Length, enemyObj.numObj.transform.localPosition.y);
              // StartNum receives the index of the first visible digit. ActionNum below then works
              // from that value.
              enemy.StartNum(localNum);
            }
            int max = 5;
            // On every pass, ActionNum(numCount) updates the enemy's numYList. Each digit image
            // keeps its x and takes its y from that list, which animates the digits vertically.
            enemy.ActionNum(numCount);
            for (int i = 0; i < max; i++)
            {
              Transform obj = enemyObj.numObj.transform.FindChild("Num" + i + "(Image)");
              obj.localPosition = new Vector3(obj.localPosition.x, enemy.numYList[i]);
            }
            numCount++;
            // The number stays for 80 passes, numCount 0 to 79. Then it is hidden, and the walk
            // back begins in this same pass because the pattern 2 block follows.
            if (numCount >= 80)
            {
              numCount = -1;
              enemyObj.numObj.SetActive(false);
              pattern = 2;
              patternCount = 0;
            }
          }
        }

        // 移動戻り
        if (pattern == 2)
        {
          if (patternCount == 0)
          {
            chaCount = 0;
          }

          // 移動
          Player player = playerList[playerAttack.playerIndex];
          // The walk back moves right 5 units per pass. The sprite is mirrored by a negative x
          // scale.
          player.speed = new Vector3(5f, 0f);
          player.position += player.speed;
          player.imageScale = new Vector3(-1f, 1f);
          // The stop at 380 is clamped exactly. The finish phase then runs in this same pass.
          if (player.position.x >= 380f)
          {
            player.position.x = 380f;
            player.imageNum = 0 + EpiloguePlayerWalkNum();
            pattern = 3;
            patternCount = 0;
          }
          else
          {
            player.imageNum = GetWalkNum(chaCount) + EpiloguePlayerWalkNum();
          }
          chaCount++;
        }

        // 終了
        if (pattern == 3)
        {
          Player player = playerList[playerAttack.playerIndex];
          // The mirror is undone. An attacker at 100 hit points or less takes image offset 2, the
          // same pose the pinch move sets. SetMode(Mode.play) then lets the play block run later
          // in this pass.
          player.imageScale = Vector3.one;
          if (player.hitpoint <= 100)
          {
            player.imageNum = 2 + EpiloguePlayerWalkNum();
          }
          SetMode(Mode.play);
        }

        // 次のパターン
        patternCount++;
      }

      //---------------------------------------
      // SpecialAttack
      //---------------------------------------
      if (mode == Mode.specialAttack)
      {
        // The special attack has no walk and no effect: pattern 0 shows damage and numbers, and
        // pattern 1 finishes.
        if (count == 0)
        {
          pattern = 0;
          patternCount = 0;
        }

        // 必殺技攻撃アクション
        if (pattern == 0)
        {
          if (patternCount == 0)
          {
            // All three stages are armed together on the first pass. Damage, sound and the number
            // display all begin immediately.
            attCount = 0;
            numCount = 0;
            sndCount = 0;
          }

          // ダメージ反映
          if (attCount == 0)
          {
            enemy.hitpoint -= this.playerAttack.attackNum;
            if (enemy.hitpoint < 0)
            {
              enemy.hitpoint = 0;
            }
            attCount = -1;
          }

          // サウンド
          if (sndCount == 0)
          {
            SoundManager.Instance.PlaySE(playerAttack.soundIndex);
            // Unlike the normal attack, nothing re-arms the sound in this mode, so -1 is enough to
            // keep it from playing again.
            sndCount = -1;
          }

          // ダメージ数値
          if (numCount >= 0)
          {
            if (numCount == 0)
            {
              // This is the same digit layout as the normal attack. For example, 120 becomes
              // 00120: Num2 to Num4 show 1, 2, 0, and localNum is 2.
              bool flag = false;
              int localNum = 0;
              int keta = 5;
              for (int i = 0; i < keta; i++)
              {
                string num = this.playerAttack.attackNum.ToString().PadLeft(keta, '0').Substring(i, 1);
                if (!flag)
                {
                  if (num != "0")
                  {
                    flag = true;
                    localNum = i;
                  }
                  else if (i == keta - 1)
                  {
                    flag = true;
                    localNum = i;
                  }
                }
                enemyObj.numObj.transform.FindChild("Num" + i + "(Image)").gameObject.SetActive(flag);
                enemyObj.numObj.transform.FindChild("Num" + i + "(Image)").GetComponent<Image>().sprite = rs.numAList[int.Parse(num)];
              }
              enemyObj.numObj.SetActive(true);
              // The shift is 37.5 units per digit, so 120 moves the group to x 112.5.
              enemyObj.numObj.transform.localPosition = new Vector3(37.5f * this.playerAttack.attackNum.ToString().Length, enemyObj.numObj.transform.localPosition.y);
              enemy.StartNum(localNum);
            }
            int max = 5;
            enemy.ActionNum(numCount);
            for (int i = 0; i < max; i++)
            {
              Transform obj = enemyObj.numObj.transform.FindChild("Num" + i + "(Image)");
              obj.localPosition = new Vector3(obj.localPosition.x, enemy.numYList[i]);
            }
            numCount++;
            // Here the digits stay for 100 passes, numCount 0 to 99.
            if (numCount >= 100) // ダメージ数値表示時間
            {
              numCount = -1;
              enemyObj.numObj.SetActive(false);
              // pattern changes without resetting patternCount, which pattern 1 does not read. The
              // finish block below runs in this same pass.
              pattern = 1;
            }
          }
        }

        // 終了
        if (pattern == 1)
        {
          SetMode(Mode.play);
        }

        // 次のパターン
        patternCount++;
      }

      //---------------------------------------
      // Damage
      //---------------------------------------
      if (mode == Mode.damage)
      {
        // The damage mode has two phases. In pattern 0 the enemy's attack plays, then damage,
        // sounds, numbers and the frame shake. Pattern 1 sets poses and returns to play.
        if (count == 0)
        {
          pattern = 0;
          patternCount = 0;
        }

        // 敵の攻撃アクション
        if (pattern == 0)
        {
          if (patternCount == 0)
          {
            // Only the effect stage starts. Damage, numbers, shake and sound all wait at -1 until
            // the effect reports its end.
            effCount = 0;
            attCount = -1;
            numCount = -1;
            shaCount = -1; // フレームシェイク
            sndCount = -1; // サウンド
          }

          // エフェクト
          if (effCount >= 0)
          {
            // ActionAttackEnemy gets the effect frame index and returns false once its animation
            // is over. That pass arms damage, numbers, shake and sound together, and all of them
            // start below in the same pass.
            bool ret = ActionAttackEnemy(effCount);

            if (!ret)
            {
              effCount = -1;
              attCount = 0;
              numCount = 0;
              shaCount = 0;
              sndCount = 0;
            }
            else
            {
              effCount++;
            }
          }

          // ダメージ反映
          if (attCount == 0)
          {
            // Each entry in enemyAttackList is applied once. Entries naming the same playerIndex
            // each subtract their attackNum from that player, and every player is floored at 0.
            for (int i = 0; i < enemyAttackList.Count; i++)
            {
              EnemyAttack enemyAttack = enemyAttackList[i];
              Player player = playerList[enemyAttack.playerIndex];
              player.hitpoint -= enemyAttack.attackNum;
              if (player.hitpoint < 0)
              {
                player.hitpoint = 0;
              }
            }
            attCount = -1;
          }

          // サウンド
          if (sndCount == 0)
          {
            // The sound of every entry is started in the same pass, so several attackers' sounds
            // overlap.
            for (int i = 0; i < enemyAttackList.Count; i++)
            {
              EnemyAttack enemyAttack = enemyAttackList[i];
              SoundManager.Instance.PlaySE(enemyAttack.soundIndex);
            }
            sndCount = -1;
          }

          // ダメージ数値
          if (numCount >= 0)
          {
            if (numCount == 0)
            {
              // Each target gets the same five-digit layout as the enemy, on its own PlayerObj.
              // Two entries with the same playerIndex share one numObj, so the later entry's
              // digits, offset and StartNum replace the earlier ones.
              for (int i = 0; i < enemyAttackList.Count; i++)
              {
                EnemyAttack enemyAttack = enemyAttackList[i];
                Player player = playerList[enemyAttack.playerIndex];
                PlayerObj playerObj = playerObjList[enemyAttack.playerIndex];
                bool flag = false;
                int localNum = 0;
                int keta = 5;
                for (int j = 0; j < keta; j++)
                {
                  string num = enemyAttack.attackNum.ToString().PadLeft(keta, '0').Substring(j, 1);
                  if (!flag)
                  {
                    if (num != "0")
                    {
                      flag = true;
                      localNum = j;
                    }
                    else if (j == keta - 1)
                    {
                      flag = true;
                      localNum = j;
                    }
                  }
                  playerObj.numObj.transform.FindChild("Num" + j + "(Image)").gameObject.SetActive(flag);
                  playerObj.numObj.transform.FindChild("Num" + j + "(Image)").GetComponent<Image>().sprite = rs.numAList[int.Parse(num)];
                }
                playerObj.numObj.SetActive(true);
                // The group shift is 37.5 units per digit of that entry's attackNum.
                playerObj.numObj.transform.localPosition = new Vector3(37.5f * enemyAttack.attackNum.ToString().Length, playerObj.numObj.transform.localPosition.y);
                player.StartNum(localNum);
              }
            }
            // Every target's numYList is advanced with the shared numCount, so all damage numbers
            // animate in step.
            for (int i = 0; i < enemyAttackList.Count; i++)
            {
              int max = 5;
              EnemyAttack enemyAttack = enemyAttackList[i];
              Player player = playerList[enemyAttack.playerIndex];
              player.ActionNum(numCount);
              PlayerObj playerObj = playerObjList[enemyAttack.playerIndex];
              for (int j = 0; j < max; j++)
              {
                Transform obj = playerObj.numObj.transform.FindChild("Num" + j + "(Image)");
                obj.localPosition = new Vector3(obj.localPosition.x, player.numYList[j]);
              }
            }
            numCount++;
            // After 80 passes every targeted number group is hidden, and the finish phase runs in
            // this same pass.
            if (numCount >= 80) // ダメージ数値表示時間
            {
              for (int i = 0; i < enemyAttackList.Count; i++)
              {
                EnemyAttack enemyAttack = enemyAttackList[i];
                PlayerObj playerObj = playerObjList[enemyAttack.playerIndex];
                playerObj.numObj.SetActive(false);
              }
              pattern = 1;
            }
          }

          // フレームシェイク
          if (shaCount >= 0)
          {
            // ActionFrame steps the frame shake and returns false when it is done, which parks
            // shaCount at -1. The shake is only stepped while pattern is 0.
            bool exist = ActionFrame(shaCount);
            if (exist)
            {
              shaCount++;
            }
            else
            {
              shaCount = -1;
            }
          }

          // 次のパターン
          patternCount++;
        }

        // 終了
        if (pattern == 1)
        {
          // Every targeted player at 100 hit points or less shows image offset 2. Other players
          // keep their current image.
          for (int i = 0; i < enemyAttackList.Count; i++)
          {
            EnemyAttack enemyAttack = enemyAttackList[i];
            Player player = playerList[enemyAttack.playerIndex];
            if (player.hitpoint <= 100)
            {
              player.imageNum = 2 + EpiloguePlayerWalkNum();
            }
          }
          // Returning to play here lets the play block continue the page in this same pass.
          SetMode(Mode.play);
        }
      }

      //---------------------------------------
      // Play
      //---------------------------------------
      if (mode == Mode.play)
      {
        // 時間が止まっている場合
        if (stopTime > 0f)
        {
          // stopTime counts down in seconds. It is clamped to exactly 0, so the equality test
          // below can pass.
          stopTime -= Time.deltaTime;
          if (stopTime < 0f)
          {
            stopTime = 0f;
          }
        }

        // 一行読み進む（一文字ずつではない）
        if (stopTime == 0f)
        {
          // Each pass handles at most one character or one command. Once scenarioPage is past the
          // last page, nothing is read.
          if (scenarioPage < scenarioList.Count)
          {
            // 現在のページが最後まで読み進んだ場合
            if (scenarioIndex >= scenarioList[scenarioPage].Length)
            {
              // まだチャプターが移動中ではない
              if (isChapterMove == false)
              {
                // 次のページへ進むメッセージ表示中
                if (nonStopFlag)
                {
                  // 一旦止める
                  nonStopFlag = false;

                  // 次のページへ進む
                  NextPage();
                }
                else
                {
                  // Without a pending {v}, a finished page waits in wait mode, and allFlag is
                  // cleared so skipping ends here. loop is not set in this branch, so the frame's
                  // passes stop.
                  SetMode(Mode.wait);
                  allFlag = false;
                }
              }
              // チャプターが移動中
              else
              {
                // While a scripted move is still running, a finished page neither advances nor
                // waits. This check repeats every pass until isChapterMove is cleared. Skipping is
                // cut here too, and outlineAllFlag is raised when isOutline is set.
                if (allFlag)
                {
                  allFlag = false;

                  if (isOutline)
                  {
                    outlineAllFlag = true;
                  }
                }
              }
            }
            else
            {
              // スキップ中のみ、フラグを記録しサウンドを鳴らさないようにする
              if (allFlag)
              {
                // While allFlag holds, each character read asks for another pass. A page can
                // therefore be read in one frame until its end, a running {t} wait, or a mode
                // change stops the flow.
                loop = true;
              }

              // 一文字読み進み文言を作る
              string letter = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
              scenarioIndex++;

              // デモ機能
              if (letter == "{")
              {
                letter = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                scenarioIndex++;

                // 立ち絵設定
                if (letter == "p")
                {
                  // The sprite name runs to the next closing brace: {pabc} loads Texture/abc. An
                  // empty name, {p}, hides the portrait and clears its sprite.
                  int posIndex = scenarioList[scenarioPage].IndexOf("}", scenarioIndex);
                  letter = scenarioList[scenarioPage].Substring(scenarioIndex, posIndex - scenarioIndex);
                  scenarioIndex = posIndex;
                  if (letter == string.Empty)
                  {
                    pic.SetActive(false);
                    pic.GetComponent<Image>().sprite = null;
                  }
                  else
                  {
                    pic.SetActive(true);
                    pic.GetComponent<Image>().sprite = Resources.Load<Sprite>("Texture/" + letter);
                    // SetNativeSize makes each portrait take its own sprite's pixel size.
                    pic.GetComponent<Image>().SetNativeSize();
                  }
                }

                // フェードアウト
                else if (letter == "f")
                {
                  // {f} takes one digit. 0 hides the overlay and 1 shows it opaque black, both at
                  // once. 2 and 3 start the fades, and other digits do nothing. loop is set for 2
                  // and 3 because the fade blocks sit above this one and can only start in the
                  // next pass.
                  letter = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                  scenarioIndex++;

                  // 非表示
                  if (letter == "0")
                  {
                    fade.SetActive(false);
                  }

                  // 表示
                  else if (letter == "1")
                  {
                    fade.SetActive(true);
                    fade.GetComponent<Image>().color = new Color(0f, 0f, 0f, 1f);
                  }

                  // フェードイン
                  else if (letter == "2")
                  {
                    SetMode(Mode.fadein);
                    loop = true;
                  }

                  // フェードアウト
                  else if (letter == "3")
                  {
                    SetMode(Mode.fadeout);
                    loop = true;
                  }
                }

                // 間を置く
                else if (letter == "t")
                {
                  // {t} takes exactly two digits in tenths of a second: {t15} pauses 1.5 seconds
                  // and {t05} half a second. Reading resumes when stopTime returns to 0.
                  letter = scenarioList[scenarioPage].Substring(scenarioIndex, 2);
                  scenarioIndex += 2;
                  stopTime = float.Parse(letter) / 10f;
                }

                // 名前
                else if (letter == "n")
                {
                  // The speaker name runs to the closing brace. An empty {n} hides the plate and
                  // blanks its text.
                  int posIndex = scenarioList[scenarioPage].IndexOf("}", scenarioIndex);
                  letter = scenarioList[scenarioPage].Substring(scenarioIndex, posIndex - scenarioIndex);
                  scenarioIndex = posIndex;
                  if (letter == string.Empty)
                  {
                    plateBack.SetActive(false);
                    plate.GetComponent<Text>().text = string.Empty;
                  }
                  else
                  {
                    plateBack.SetActive(true);
                    plate.GetComponent<Text>().text = letter;
                  }
                }

                // タイトル
                else if (letter == "q")
                {
                  // {q} takes two digits and 00 hides the title. {q03} shows 3 as the number,
                  // storyTitle[2] as the title and sets UIDetail.chapter to 2. The digits are
                  // 1-based, while the title table and chapter are 0-based.
                  letter = scenarioList[scenarioPage].Substring(scenarioIndex, 2);
                  scenarioIndex += 2;
                  if (letter == "00")
                  {
                    title.SetActive(false);
                  }
                  else
                  {
                    //一桁対応
                    title.SetActive(true);
                    title.transform.FindChild("Num(Text)").GetComponent<Text>().text = int.Parse(letter).ToString();
                    title.transform.FindChild("Title(Text)").GetComponent<Text>().text = SettingData.storyTitle[int.Parse(letter) - 1];
                    UIDetail.chapter = int.Parse(letter) - 1;
                  }
                }

                // 終了時の特殊
                else if (letter == "s")
                {
                  // {s} reads two characters. It shows the share panel, its background and skip,
                  // and sets epiMove so the cursor stays hidden in wait mode. Only the code 05 is
                  // told apart: it selects one of the two fixed captions for Continue(Text), and
                  // any other pair selects the other.
                  letter = scenarioList[scenarioPage].Substring(scenarioIndex, 2);
                  scenarioIndex += 2;
                  share.SetActive(true);
                  shareBack.SetActive(true);
                  skip.SetActive(true);
                  epiMove = EPI_MOVE_LAST; // 1:共有とオプション表示、2:オプション表示、3:オプション表示を非表示、それ以外:なし
                  if (mm.GetMode() == MainManager.Mode.collection) // アルバム画面で閲覧時は共有ボタンなし
                  {
                    shareBack.transform.FindChild("Share(Image)").gameObject.SetActive(false);
                    shareBack.transform.FindChild("Share(Text)").gameObject.SetActive(false);
                  }
                  else
                  {
                    shareBack.transform.FindChild("Share(Image)").gameObject.SetActive(true);
                    shareBack.transform.FindChild("Share(Text)").gameObject.SetActive(true);
                  }
                  if (letter == "05")
                  {
                    shareBack.transform.FindChild("Continue(Text)").GetComponent<Text>().text = "完";
                  }
                  else
                  {
                    shareBack.transform.FindChild("Continue(Text)").GetComponent<Text>().text = "待续・・・";
                  }
                }

                // 文章一括表示（ストーリ説明）
                else if (letter == "c")
                {
                  // The character after c is skipped, then the rest of the page replaces the frame
                  // text in one step, centred at the top. Setting scenarioIndex to Length-1 lets
                  // the shared increment land on Length, so the next pass sees the page as
                  // finished.
                  scenarioIndex++;
                  frame.GetComponent<Text>().alignment = TextAnchor.UpperCenter;
                  frame.GetComponent<Text>().text = scenarioList[scenarioPage].Substring(scenarioIndex);
                  scenarioIndex = scenarioList[scenarioPage].Length - 1; // ページ最後まで飛ばす
                }

                // BGM
                else if (letter == "r")
                {
                  // {r} plays the BGM numbered up to the closing brace, and an empty {r} stops it.
                  // SE number text that is not an integer makes int.Parse throw.
                  int posIndex = scenarioList[scenarioPage].IndexOf("}", scenarioIndex);
                  letter = scenarioList[scenarioPage].Substring(scenarioIndex, posIndex - scenarioIndex);
                  scenarioIndex = posIndex;
                  if (letter == string.Empty)
                  {
                    SoundManager.Instance.StopBGM();
                  }
                  else
                  {
                    SoundManager.Instance.PlayBGM(int.Parse(letter));
                  }
                }

                // SE
                else if (letter == "u")
                {
                  // {u} plays the sound effect with the given number, and an empty {u} stops sound
                  // effects.
                  int posIndex = scenarioList[scenarioPage].IndexOf("}", scenarioIndex);
                  letter = scenarioList[scenarioPage].Substring(scenarioIndex, posIndex - scenarioIndex);
                  scenarioIndex = posIndex;
                  if (letter == string.Empty)
                  {
                    SoundManager.Instance.StopSE();
                  }
                  else
                  {
                    SoundManager.Instance.PlaySE(int.Parse(letter));
                  }
                }

                // 攻撃情報
                else if (letter == "a")
                {
                  // The grammar is {a0[cP,eE,dN,uS]} for a walk-in attack or {a1[dN,uS]} for a
                  // special attack. P and E are single digits; N and S are integers of any length.
                  // Any type digit other than 1 counts as 0. For example, {a0[c1,e2,d58,u3]} sets
                  // playerIndex 1, effectIndex 2, attackNum 58 and soundIndex 3.
                  letter = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                  scenarioIndex++;
                  int attackType = 0;
                  if (letter == "0")
                  {
                    attackType = 0;
                  }
                  else if (letter == "1")
                  {
                    attackType = 1;
                  }

                  // [
                  letter = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                  scenarioIndex++;
                  if (letter == "[")
                  {
                    // Each attack command builds a new PlayerAttack, replacing the one used by the
                    // previous attack.
                    playerAttack = new Story.PlayerAttack();

                    //---------------------------------------
                    // attackTypeが0の時に、以下の項目が入る
                    //---------------------------------------
                    // 0:「c+0~4」プレイヤーのキャラ
                    // 1:「,」
                    // 2:「e+0~5」エフェクト
                    // 3:「,」
                    //---------------------------------------
                    if (attackType == 0)
                    {
                      letter = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                      scenarioIndex++;
                      if (letter == "c")
                      {
                        letter = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                        scenarioIndex++;
                        playerAttack.playerIndex = int.Parse(letter);
                      }
                      else
                      {
                        // A character that does not match is only logged with Debug.LogError.
                        // Reading carries on from the next position without stopping the command.
                        Debug.LogError("Error!!");
                      }

                      letter = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                      scenarioIndex++;
                      if (letter == ",")
                      {
                      }
                      else
                      {
                        Debug.LogError("Error!!");
                      }

                      letter = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                      scenarioIndex++;
                      if (letter == "e")
                      {
                        letter = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                        scenarioIndex++;
                        playerAttack.effectIndex = int.Parse(letter);
                      }
                      else
                      {
                        Debug.LogError("Error!!");
                      }

                      letter = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                      scenarioIndex++;
                      if (letter == ",")
                      {
                      }
                      else
                      {
                        Debug.LogError("Error!!");
                      }
                    }

                    //---------------------------------------
                    // 攻撃共通項目
                    //---------------------------------------
                    // 4:「d+数値」ダメージ量
                    // 5:「,」
                    // 6:「u+数値」音楽番号
                    //---------------------------------------
                    letter = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                    scenarioIndex++;
                    if (letter == "d")
                    {
                      // The damage runs up to the next comma. The index is left on that comma, so
                      // the separator check that follows consumes it.
                      int posIndex = scenarioList[scenarioPage].IndexOf(",", scenarioIndex);
                      letter = scenarioList[scenarioPage].Substring(scenarioIndex, posIndex - scenarioIndex);
                      scenarioIndex = posIndex;

                      playerAttack.attackNum = int.Parse(letter);
                    }
                    else
                    {
                      Debug.LogError("Error!!");
                    }

                    letter = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                    scenarioIndex++;
                    if (letter == ",")
                    {
                    }
                    else
                    {
                      Debug.LogError("Error!!");
                    }

                    letter = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                    scenarioIndex++;
                    if (letter == "u")
                    {
                      // The sound number runs up to ]. The index is left on ], so the closing
                      // check below consumes it.
                      int posIndex = scenarioList[scenarioPage].IndexOf("]", scenarioIndex);
                      letter = scenarioList[scenarioPage].Substring(scenarioIndex, posIndex - scenarioIndex);
                      scenarioIndex = posIndex;

                      playerAttack.soundIndex = int.Parse(letter);
                    }
                    else
                    {
                      Debug.LogError("Error!!");
                    }
                  }
                  else
                  {
                    Debug.LogError("Error!!");
                  }

                  // ]
                  letter = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                  // After ] is consumed, the index sits on the command's closing brace, which the
                  // shared increment skips.
                  scenarioIndex++;
                  if (letter == "]")
                  {
                  }
                  else
                  {
                    Debug.LogError("Error!!");
                  }

                  // 攻撃開始
                  if (attackType == 0)
                  {
                    // The attack and special-attack blocks sit above this one, so loop is needed
                    // to start them in the next pass of this frame.
                    SetMode(Mode.attack);
                    loop = true;
                  }
                  else if (attackType == 1)
                  {
                    SetMode(Mode.specialAttack);
                    loop = true;
                  }
                }

                // ダメージ情報
                else if (letter == "d")
                {
                  // 攻撃するプレイヤーの数だけループ
                  enemyAttackList = new List<EnemyAttack>();
                  // {d} holds one bracketed entry per attacker, with the same fields as {a0}. For
                  // example, {d[c0,e1,d30,u2][c1,e1,d25,u2]} yields two entries. A new list
                  // replaces the previous one each time.
                  bool next;
                  do
                  {
                    next = false;

                    // [
                    letter = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                    scenarioIndex++;
                    if (letter == "[")
                    {
                      EnemyAttack enemyAttack;
                      enemyAttack = new EnemyAttack();
                      //---------------------------------------
                      // 0:「c+0~4」プレイヤーのキャラ
                      // 1:「,」
                      // 2:「e+0~5」エフェクト
                      // 3:「,」
                      //---------------------------------------
                      letter = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                      scenarioIndex++;
                      if (letter == "c")
                      {
                        letter = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                        scenarioIndex++;
                        enemyAttack.playerIndex = int.Parse(letter);
                      }
                      else
                      {
                        Debug.LogError("Error!!");
                      }

                      letter = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                      scenarioIndex++;
                      if (letter == ",")
                      {
                      }
                      else
                      {
                        Debug.LogError("Error!!");
                      }

                      letter = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                      scenarioIndex++;
                      if (letter == "e")
                      {
                        letter = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                        scenarioIndex++;
                        enemyAttack.effectIndex = int.Parse(letter);
                      }
                      else
                      {
                        Debug.LogError("Error!!");
                      }

                      letter = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                      scenarioIndex++;
                      if (letter == ",")
                      {
                      }
                      else
                      {
                        Debug.LogError("Error!!");
                      }

                      //---------------------------------------
                      // 攻撃共通項目
                      //---------------------------------------
                      // 4:「d+数値」ダメージ量
                      // 5:「,」
                      // 6:「u+数値」音楽番号
                      //---------------------------------------
                      letter = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                      scenarioIndex++;
                      if (letter == "d")
                      {
                        // As with {a}, the damage field ends at the next comma, and the sound
                        // field below ends at the next ].
                        int posIndex = scenarioList[scenarioPage].IndexOf(",", scenarioIndex);
                        letter = scenarioList[scenarioPage].Substring(scenarioIndex, posIndex - scenarioIndex);
                        scenarioIndex = posIndex;

                        enemyAttack.attackNum = int.Parse(letter);
                      }
                      else
                      {
                        Debug.LogError("Error!!");
                      }

                      letter = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                      scenarioIndex++;
                      if (letter == ",")
                      {
                      }
                      else
                      {
                        Debug.LogError("Error!!");
                      }

                      letter = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                      scenarioIndex++;
                      if (letter == "u")
                      {
                        int posIndex = scenarioList[scenarioPage].IndexOf("]", scenarioIndex);
                        letter = scenarioList[scenarioPage].Substring(scenarioIndex, posIndex - scenarioIndex);
                        scenarioIndex = posIndex;

                        enemyAttack.soundIndex = int.Parse(letter);
                      }
                      else
                      {
                        Debug.LogError("Error!!");
                      }

                      // ]
                      letter = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                      scenarioIndex++;
                      if (letter == "]")
                      {
                      }
                      else
                      {
                        Debug.LogError("Error!!");
                      }

                      // The character after ] is only peeked, not consumed. Another [ continues
                      // with the next entry. Anything else, normally the closing brace, ends the
                      // loop and is left for the shared increment.
                      letter = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                      if (letter == "[")
                      {
                        next = true;
                      }

                      // An entry is added only after its opening [ is read. If the first character
                      // is not [, the error is logged, the loop ends and the list stays empty.
                      enemyAttackList.Add(enemyAttack);
                    }
                    else
                    {
                      Debug.LogError("Error!!");
                    }
                  } while (next);

                  // 防御アクション開始
                  SetMode(Mode.damage);
                  // The damage block sits above this one, so loop starts it in the next pass of
                  // this frame.
                  loop = true;
                }

                // 次のページへ進む
                else if (letter == "v")
                {
                  // {v} makes the next page end call NextPage instead of waiting. The flag is
                  // cleared when it is used.
                  nonStopFlag = true;
                }

                // バトル
                else if (letter == "b")
                {
                  // {b} takes a type letter (c, s, t or o) and a number up to the closing brace.
                  // For example, {bs12} sets moveType to MOVE_TYPE_CHAPTER and chapterMove to 12.
                  letter = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                  scenarioIndex++;

                  // 横移動
                  if (letter == "c")
                  {
                    moveType = MOVE_TYPE_COMMON;
                    int posIndex = scenarioList[scenarioPage].IndexOf("}", scenarioIndex);
                    letter = scenarioList[scenarioPage].Substring(scenarioIndex, posIndex - scenarioIndex);
                    scenarioIndex = posIndex;
                  }

                  // オカン移動
                  else if (letter == "s")
                  {
                    moveType = MOVE_TYPE_CHAPTER;
                    int posIndex = scenarioList[scenarioPage].IndexOf("}", scenarioIndex);
                    letter = scenarioList[scenarioPage].Substring(scenarioIndex, posIndex - scenarioIndex);
                    scenarioIndex = posIndex;
                  }

                  // チュートリアル
                  else if (letter == "t")
                  {
                    moveType = MOVE_TYPE_TUTORIAL;
                    int posIndex = scenarioList[scenarioPage].IndexOf("}", scenarioIndex);
                    letter = scenarioList[scenarioPage].Substring(scenarioIndex, posIndex - scenarioIndex);
                    scenarioIndex = posIndex;
                  }

                  // ストーリー
                  else if (letter == "o")
                  {
                    moveType = MOVE_TYPE_OUTLINE;
                    int posIndex = scenarioList[scenarioPage].IndexOf("}", scenarioIndex);
                    letter = scenarioList[scenarioPage].Substring(scenarioIndex, posIndex - scenarioIndex);
                    scenarioIndex = posIndex;
                  }

                  else
                  {
                    Debug.LogError("Error!!");
                  }

                  //移動開始
                  isChapterMove = true;
                  // Starting a move resets its phase and pass counter. The move block at the end
                  // of this pass picks it up at once, and page text keeps being read while it
                  // runs.
                  chapterMove = int.Parse(letter);
                  chapterMovePattern = 0;
                  chapterMovePatternCount = 0;
                }

                // 味方表示
                else if (letter == "m")
                {
                  // {m} takes two flag characters: the first shows or hides every player's bar,
                  // the second the enemy's bar. Only "1" shows; any other character hides.
                  bool flag = false;
                  letter = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                  scenarioIndex++;
                  flag = letter == "1";
                  for (int i = 0; i < playerObjList.Length; i++)
                  {
                    playerObjList[i].barObj.SetActive(flag);
                  }
                  letter = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                  scenarioIndex++;
                  flag = letter == "1";
                  enemyObj.barObj.SetActive(flag);
                }

                // デモ機能終了
                scenarioIndex++;
              }

              // 通常の文章
              else
              {
                // 一文字ずつ足していく
                Text text = frame.GetComponent<Text>();
                // A plain character is appended to the frame text, one per pass, which is what
                // makes the text appear letter by letter.
                text.text += letter;
              }
            }
          }
        }
      }

      //---------------------------------------
      // Wait
      //---------------------------------------
      if (mode == Mode.wait)
      {
        // カーソルの点滅
        if (count % 20 == 0)
        {
          // Because count rises once per frame, the cursor toggles every 20 frames: shown for 20,
          // then hidden for 20.
          cursor.SetActive(!cursor.activeSelf);
        }

        // While the ending panel set by {s} is active, the cursor is forced off after the blink
        // step, so it never shows.
        if (epiMove != EPI_MOVE_NONE)
        {
          cursor.SetActive(false);
        }
      }

      //---------------------------------------
      // Pause
      //---------------------------------------
      if (mode == Mode.pause)
      {
      }

      //---------------------------------------
      // ChapterMove
      //---------------------------------------
      if (isChapterMove)
      {
        //---------------------------------------
        // 横移動
        //---------------------------------------
        if (moveType == MOVE_TYPE_COMMON)
        {
          // 回復
          if (chapterMove == CHAPTER_COMMON_BRAVE_NORMAL)
          {
            // The move block runs after the mode blocks in every pass, whatever the mode.
            // chapterMovePattern is the phase and chapterMovePatternCount counts passes in it. A
            // move ends by clearing isChapterMove, which page ends in play mode wait for. The pose
            // moves here both set a pose and the window colour, and finish in one pass.
            playerList[0].imageNum = 0 + EpiloguePlayerWalkNum();
            playerList[1].imageNum = 0 + EpiloguePlayerWalkNum();
            SetWindowColor(false);
            isChapterMove = false;
          }
          // 瀕死
          else if (chapterMove == CHAPTER_COMMON_BRAVE_PINCH)
          {
            // Offset 2 is the pose the attack and damage finish steps also give players at 100 hit
            // points or less.
            playerList[0].imageNum = 2 + EpiloguePlayerWalkNum();
            playerList[1].imageNum = 2 + EpiloguePlayerWalkNum();
            SetWindowColor(true);
            isChapterMove = false;
          }
          // 連れていかれる
          else if (chapterMove == CHAPTER_COMMON_BRAVE_KAERU)
          {
            // Both players walk right 5 units per pass, mirrored. Only player 0's x is tested, and
            // player 1 is snapped to the same x at the end. From x 380 the walk takes 54 passes to
            // reach 650.
            if (chapterMovePattern == 0)
            {
              if (chapterMovePatternCount == 0)
              {
                playerList[0].speed = new Vector3(5f, 0f);
                playerList[1].speed = new Vector3(5f, 0f);
                playerList[0].imageScale = new Vector3(-1f, 1f);
                playerList[1].imageScale = new Vector3(-1f, 1f);
                chaCount = 0;
              }

              playerList[0].position += playerList[0].speed;
              playerList[1].position += playerList[1].speed;
              if (playerList[0].position.x >= 650f)
              {
                playerList[0].position.x = 650f;
                playerList[1].position.x = 650f;
                playerList[0].imageNum = 0 + EpiloguePlayerWalkNum();
                playerList[1].imageNum = 0 + EpiloguePlayerWalkNum();
                isChapterMove = false;
              }
              else
              {
                playerList[0].imageNum = GetWalkNum(chaCount) + EpiloguePlayerWalkNum();
                playerList[1].imageNum = GetWalkNum(chaCount) + EpiloguePlayerWalkNum();
              }
              chaCount++;
            }
          }
          // 連れ戻される
          else if (chapterMove == CHAPTER_COMMON_BRAVE_ARAWARERU)
          {
            if (chapterMovePattern == 0)
            {
              if (chapterMovePatternCount == 0)
              {
                // The reverse walk goes left to 380 with normal scale. From 650 it also takes 54
                // passes.
                playerList[0].speed = new Vector3(-5f, 0f);
                playerList[1].speed = new Vector3(-5f, 0f);
                playerList[0].imageScale = Vector3.one;
                playerList[1].imageScale = Vector3.one;
                chaCount = 0;
              }

              playerList[0].position += playerList[0].speed;
              playerList[1].position += playerList[1].speed;
              if (playerList[0].position.x <= 380f)
              {
                playerList[0].position.x = 380f;
                playerList[1].position.x = 380f;
                playerList[0].imageNum = 0 + EpiloguePlayerWalkNum();
                playerList[1].imageNum = 0 + EpiloguePlayerWalkNum();
                isChapterMove = false;
              }
              else
              {
                playerList[0].imageNum = GetWalkNum(chaCount) + EpiloguePlayerWalkNum();
                playerList[1].imageNum = GetWalkNum(chaCount) + EpiloguePlayerWalkNum();
              }
              chaCount++;
            }
          }
          // 敵が倒れる
          else if (chapterMove == CHAPTER_COMMON_ENEMY_DEFEAT)
          {
            if (chapterMovePattern == 0)
            {
              // ActionDefeatEnemy is given the pass counter and returns false when its animation
              // has finished.
              bool exist = ActionDefeatEnemy(chapterMovePatternCount);
              if (!exist)
              {
                isChapterMove = false;
              }
            }
          }
        }

        //---------------------------------------
        // オカン移動
        //---------------------------------------
        else if (moveType == MOVE_TYPE_CHAPTER)
        {
          // 王国
          if (chapter == 0)
          {
            // 援軍
            if (chapterMove == CHAPTER0_KING_TIKAZUKU)
            {
              if (chapterMovePattern == 0)
              {
                if (chapterMovePatternCount == 0)
                {
                  // The king moves 2 right and 5 down per pass, and only x is tested. From x 100
                  // he stops after 50 passes, 250 lower than he started.
                  king.speed = new Vector3(2f, -5f);
                }
                king.position += king.speed;
                if (king.position.x >= 200f)
                {
                  king.position.x = 200f;
                  king.imageNum = King.IMAGE_TALK_TATE;
                  isChapterMove = false;
                }
                else
                {
                  // The king's walk frame comes from GetKingWalkTateNum on the move's own pass
                  // counter, not on chaCount.
                  king.imageNum = GetKingWalkTateNum(chapterMovePatternCount);
                }
              }
            }
            // ボスが走ってくる
            else if (chapterMove == CHAPTER0_ENEMY_TIKAZUKU)
            {
              if (chapterMovePattern == 0)
              {
                if (chapterMovePatternCount == 0)
                {
                  // The enemy runs right 5 units per pass to x 200. Pattern 1 then starts in this
                  // same pass, because its block follows and the counter was reset.
                  enemy.speed = new Vector3(5f, 0f);
                }
                enemy.position += enemy.speed;
                if (enemy.position.x >= 200f)
                {
                  enemy.position.x = 200f;
                  chapterMovePattern = 1;
                  chapterMovePatternCount = 0;
                }
              }
              if (chapterMovePattern == 1)
              {
                // The trap sprite changes on the first pass of pattern 1. Ten passes later the
                // enemy is hidden and the move ends.
                if (chapterMovePatternCount == 0)
                {
                  trap.GetComponent<Image>().sprite = rs.battleTrap1;
                }
                else if (chapterMovePatternCount == 10)
                {
                  enemy.visible = false;
                  isChapterMove = false;
                }
              }
            }
            // 楓が地面から出る
            else if (chapterMove == CHAPTER0_BRAVE_YOROKOBU)
            {
              if (chapterMovePattern == 0)
              {
                if (chapterMovePatternCount == 0)
                {
                  playerList[0].speed = new Vector3(-5f, 0f);
                  playerList[1].speed = new Vector3(-5f, 0f);
                  playerList[0].imageScale = Vector3.one;
                  playerList[1].imageScale = Vector3.one;
                  // Both players walk left to 380 with dokkiri shown, then switch to jumping in
                  // the same pass.
                  dokkiri.SetActive(true);
                  chaCount = 0;
                }
                playerList[0].position += playerList[0].speed;
                playerList[1].position += playerList[1].speed;
                if (playerList[0].position.x <= 380f)
                {
                  playerList[0].position.x = 380f;
                  playerList[1].position.x = 380f;
                  playerList[0].imageNum = 0 + EpiloguePlayerWalkNum();
                  playerList[1].imageNum = 0 + EpiloguePlayerWalkNum();
                  chapterMovePattern = 1;
                  chapterMovePatternCount = 0;
                }
                else
                {
                  playerList[0].imageNum = GetWalkNum(chaCount) + EpiloguePlayerWalkNum();
                  playerList[1].imageNum = GetWalkNum(chaCount) + EpiloguePlayerWalkNum();
                }
                chaCount++;
              }
              if (chapterMovePattern == 1)
              {
                if (chapterMovePatternCount == 0)
                {
                  playerList[0].StartJump();
                  playerList[1].StartJump();
                }
                // Only player 0's jump end is tested, and both players restart together. The pair
                // keeps hopping until the first landing at or after pass 50 of this phase.
                bool end1 = !playerList[0].ActionJump();
                playerList[1].ActionJump();
                if (end1)
                {
                  if (chapterMovePatternCount >= 50)
                  {
                    isChapterMove = false;
                  }
                  else
                  {
                    playerList[0].StartJump();
                    playerList[1].StartJump();
                  }
                }
              }
            }
            // 楓が地面に沈む
            else if (chapterMove == CHAPTER0_HERO_KAKUNIN)
            {
              if (chapterMovePattern == 0)
              {
                if (chapterMovePatternCount == 0)
                {
                  // Player 0 moves straight down 5 units per pass until clamped at y -80,
                  // animating the walk cycle on the way.
                  playerList[0].speed = new Vector3(0f, -5f);
                  chaCount = 0;
                }
                playerList[0].position += playerList[0].speed;
                if (playerList[0].position.y <= -80f)
                {
                  playerList[0].position.y = -80f;
                  playerList[0].imageNum = 0 + EpiloguePlayerWalkNum();
                  isChapterMove = false;
                }
                else
                {
                  playerList[0].imageNum = GetWalkNum(chaCount) + EpiloguePlayerWalkNum();
                }
                chaCount++;
              }
            }
            // トラップ撤去
            else if (chapterMove == CHAPTER0_DOKKIRI_SHIMAU)
            {
              if (chapterMovePattern == 0)
              {
                // This move only hides dokkiri and finishes in one pass.
                dokkiri.SetActive(false);
                isChapterMove = false;
              }
            }
            // ミニ帰還
            else if (chapterMove == CHAPTER0_HEROINE_JUMP)
            {
              if (chapterMovePattern == 0)
              {
                if (chapterMovePatternCount == 0)
                {
                  // A single jump by player 1. The move ends when ActionJump reports the jump has
                  // finished.
                  playerList[1].StartJump();
                }
                if (!playerList[1].ActionJump())
                {
                  isChapterMove = false;
                }
              }
            }
          }
          else if (chapter == 1)
          {
            // 影が出る
            if (chapterMove == CHAPTER1_ENEMY_HUKKATU)
            {
              if (chapterMovePattern == 0)
              {
                if (chapterMovePatternCount == 0)
                {
                  // On the first pass the enemy's hit points are restored to maxHitpoint and its
                  // sprite is activated.
                  enemy.hitpoint = enemy.maxHitpoint;
                  enemyObj.chaObj.SetActive(true);
                }

                // Alpha rises 0.01 per pass from its current value, with RGB forced to white. From
                // 0 it takes about 100 passes to reach 1.
                float alpha = enemyObj.chaObj.GetComponent<Image>().color.a;
                alpha += 0.01f;
                enemyObj.chaObj.GetComponent<Image>().color = new Color(1f, 1f, 1f, alpha);
                if (alpha >= 1f)
                {
                  isChapterMove = false;
                }
              }
            }
            // アナウンスジャンプ
            else if (chapterMove == CHAPTER1_ENEMY_JUMP)
            {
              if (chapterMovePattern == 0)
              {
                if (chapterMovePatternCount == 0)
                {
                  // A single enemy jump. The move ends when ActionJump returns false.
                  enemy.StartJump();
                }
                if (!enemy.ActionJump())
                {
                  isChapterMove = false;
                }
              }
            }
            // コアが入る
            else if (chapterMove == CHAPTER1_CORE_OTIRU)
            {
              if (chapterMovePattern == 0)
              {
                // SetParent keeps the world position by default, so the core stays in place on
                // screen. From then on its localPosition is relative to the enemy object.
                core.transform.SetParent(enemyObj.obj.transform);
                chapterMovePattern = 1;
              }
              if (chapterMovePattern == 1)
              {
                // The core drops 5 units per pass to local y -116. Pattern 2 then runs in the same
                // pass and slides it right 3 units per pass to local x 80.
                Vector3 local = core.transform.localPosition;
                local = local + new Vector3(0f, -5f);
                if (local.y <= -116f)
                {
                  local.y = -116f;
                  chapterMovePattern = 2;
                }
                core.transform.localPosition = local;
              }
              if (chapterMovePattern == 2)
              {
                Vector3 local = core.transform.localPosition;
                local = local + new Vector3(3f, 0f);
                if (local.x >= 80f)
                {
                  local.x = 80f;
                  isChapterMove = false;
                }
                core.transform.localPosition = local;
              }
            }
            // 爆発
            else if (chapterMove == CHAPTER1_CORE_EXPLOSION)
            {
              if (chapterMovePattern == 0)
              {
                if (chapterMovePatternCount == 0)
                {
                  // The explosion takes blow's position. CORE_KUDAKERU sets that position from the
                  // core, so the explosion appears where the core broke when that move ran first.
                  explosion.transform.localPosition = blow.transform.localPosition;
                  blow.SetActive(false);
                }

                bool exist = ActionExplosion(chapterMovePatternCount);

                if (!exist)
                {
                  isChapterMove = false;
                }
              }
            }
            // ボス逃げてから王様起き上がる
            else if (chapterMove == CHAPTER1_ENEMY_KING_JUMP)
            {
              if (chapterMovePattern == 0)
              {
                if (chapterMovePatternCount == 0)
                {
                  enemy.StartJump();
                  king.StartJump();
                }
                // The enemy and the king jump together, but only the enemy's jump end is tested.
                bool end1 = !enemy.ActionJump();
                king.ActionJump();
                if (end1)
                {
                  isChapterMove = false;
                }
              }
            }
            // バリア破壊
            else if (chapterMove == CHAPTER1_CORE_KUDAKERU)
            {
              if (chapterMovePattern == 0)
              {
                if (chapterMovePatternCount == 0)
                {
                  // 爆発セット
                  blow.transform.localPosition = core.transform.localPosition;

                  blow.SetActive(true);
                  core.SetActive(false);

                  SoundManager.Instance.PlaySE(SoundManager.se.SE_BATTLE_SHATTER);
                  isChapterMove = false;
                }
              }
            }
          }
          else if (chapter == 2)
          {
            // バリア的な何かが消える
            if (chapterMove == CHAPTER2_ENEMY_BARRIER)
            {
              if (chapterMovePattern == 0)
              {
                // ActionBarrier is given the pass counter and ends the move when it returns false.
                bool exist = ActionBarrier(chapterMovePatternCount);
                if (!exist)
                {
                  isChapterMove = false;
                }
              }
            }

            // 空変化
            else if (chapterMove == CHAPTER2_METEO_ARAWARERU)
            {
              if (chapterMovePattern == 0)
              {
                // ActionChangeSkyColor takes no counter. The star sound plays only once, on the
                // pass where it reports completion.
                bool exist = ActionChangeSkyColor();
                if (!exist)
                {
                  SoundManager.Instance.PlaySE(SoundManager.se.SE_BATTLE_STAR);
                  isChapterMove = false;
                }
              }
            }

            // 隕石落下
            else if (chapterMove == CHAPTER2_METEO_TIKAZUKU)
            {
              if (chapterMovePattern == 0)
              {
                if (chapterMovePatternCount == 0)
                {
                  // The meteor is shown at unit scale with a star sound. Its position is not reset
                  // here, so it moves on from wherever it already is.
                  meteo.SetActive(true);
                  meteo.transform.localScale = Vector3.one;
                  SoundManager.Instance.PlaySE(SoundManager.se.SE_BATTLE_STAR);
                }

                // The meteor moves 5 left and 7 down per pass until its local y reaches 50 or
                // lower. From y 400 that takes 50 passes. The meteor and barrier are then hidden,
                // with an explosion sound.
                meteo.transform.localPosition += new Vector3(-5f, -7f);

                if (meteo.transform.localPosition.y <= 50f)
                {
                  meteo.SetActive(false);
                  barrier.SetActive(false);
                  SoundManager.Instance.PlaySE(SoundManager.se.SE_BATTLE_EXPLOSION);
                  isChapterMove = false;
                }
              }
            }

            // 楓が地面から出る
            else if (chapterMove == CHAPTER2_HEROINE_TIKAZUKU)
            {
              if (chapterMovePattern == 0)
              {
                if (chapterMovePatternCount == 0)
                {
                  // Player 1 rises 5 units per pass until clamped at y 80, animating the walk
                  // cycle.
                  playerList[1].speed = new Vector3(0f, 5f);
                  chaCount = 0;
                }
                playerList[1].position += playerList[1].speed;
                if (playerList[1].position.y >= 80f)
                {
                  playerList[1].position.y = 80f;
                  playerList[1].imageNum = 0 + EpiloguePlayerWalkNum();
                  isChapterMove = false;
                }
                else
                {
                  playerList[1].imageNum = GetWalkNum(chaCount) + EpiloguePlayerWalkNum();
                }
                chaCount++;
              }
            }

            // 地鳴り
            else if (chapterMove == CHAPTER2_METEO_EXPLOSION)
            {
              if (chapterMovePattern == 0)
              {
                // The explosion and the ground shake share the pass counter. Only the explosion's
                // result ends the move.
                bool exist = ActionExplosion(chapterMovePatternCount);
                ActionShakeGround(chapterMovePatternCount);

                if (!exist)
                {
                  isChapterMove = false;
                }
              }
            }

            // オカン吹っ飛ぶ
            else if (chapterMove == CHAPTER2_HERO_USOMETEO)
            {
              if (chapterMovePattern == 0)
              {
                if (chapterMovePatternCount == 0)
                {
                  // Player 0 walks left 5 units per pass to x 300 with normal scale.
                  playerList[0].speed = new Vector3(-5f, 0f);
                  playerList[0].imageScale = Vector3.one;
                  chaCount = 0;
                }
                playerList[0].position += playerList[0].speed;
                if (playerList[0].position.x <= 300f)
                {
                  playerList[0].position.x = 300f;
                  playerList[0].imageNum = 0 + EpiloguePlayerWalkNum();
                  isChapterMove = false;
                }
                else
                {
                  playerList[0].imageNum = GetWalkNum(chaCount) + EpiloguePlayerWalkNum();
                }
                chaCount++;
              }
            }

            // オカン庇う
            else if (chapterMove == CHAPTER2_HERO_MODORU)
            {
              if (chapterMovePattern == 0)
              {
                if (chapterMovePatternCount == 0)
                {
                  // Player 0 walks right, mirrored, to x 380. Scale is restored on arrival, so the
                  // player faces left again.
                  playerList[0].speed = new Vector3(5f, 0f);
                  playerList[0].imageScale = new Vector3(-1f, 1f);
                  chaCount = 0;
                }
                playerList[0].position += playerList[0].speed;
                if (playerList[0].position.x >= 380f)
                {
                  playerList[0].position.x = 380f;
                  playerList[0].imageScale = Vector3.one;
                  playerList[0].imageNum = 0 + EpiloguePlayerWalkNum();
                  isChapterMove = false;
                }
                else
                {
                  playerList[0].imageNum = GetWalkNum(chaCount) + EpiloguePlayerWalkNum();
                }
                chaCount++;
              }
            }

            //通常
            else if (chapterMove == CHAPTER2_BRAVE_TATU)
            {
              if (chapterMovePattern == 0)
              {
                if (chapterMovePatternCount == 0)
                {
                  // Both players return to the standing pose and the move ends in one pass.
                  playerList[0].imageNum = 0 + EpiloguePlayerWalkNum();
                  playerList[1].imageNum = 0 + EpiloguePlayerWalkNum();
                  isChapterMove = false;
                }
              }
            }
            // おっけー召喚終了
            else if (chapterMove == CHAPTER2_WINDOW_MODORU)
            {
              if (chapterMovePattern == 0)
              {
                if (chapterMovePatternCount == 0)
                {
                  playerList[0].imageNum = 0 + EpiloguePlayerWalkNum();
                  playerList[1].imageNum = 0 + EpiloguePlayerWalkNum();
                  // The window colour and the background tint are both reset to normal here,
                  // undoing the grey set by tutorial page 2 or any earlier tint.
                  SetWindowColor(false);
                  background.GetComponent<Image>().color = Color.white;
                  isChapterMove = false;
                }
              }
            }
          }
          else if (chapter == 3)
          {
            // オカン帰還
            if (chapterMove == CHAPTER3_HERO_JUMP)
            {
              if (chapterMovePattern == 0)
              {
                if (chapterMovePatternCount == 0)
                {
                  // Single jumps for player 0, player 1 and the king. Each ends when that
                  // character's ActionJump returns false.
                  playerList[0].StartJump();
                }
                if (!playerList[0].ActionJump())
                {
                  isChapterMove = false;
                }
              }
            }
            // 楓帰還
            else if (chapterMove == CHAPTER3_HEROINE_JUMP)
            {
              if (chapterMovePattern == 0)
              {
                if (chapterMovePatternCount == 0)
                {
                  playerList[1].StartJump();
                }
                if (!playerList[1].ActionJump())
                {
                  isChapterMove = false;
                }
              }
            }
            // 王様帰還
            else if (chapterMove == CHAPTER3_KING_JUMP)
            {
              if (chapterMovePattern == 0)
              {
                if (chapterMovePatternCount == 0)
                {
                  king.StartJump();
                }
                if (!king.ActionJump())
                {
                  isChapterMove = false;
                }
              }
            }
            // チャクムとの戦闘
            else if (chapterMove == CHAPTER3_OKAN_ARAWARERU)
            {
              if (chapterMovePattern == 0)
              {
                if (chapterMovePatternCount == 0)
                {
                  // okan is made visible and walks left 5 units per pass to x 380. Its sprite is
                  // written here from battleOkanList on every pass, using GetWalkNum alone with no
                  // epilogue offset.
                  okan.speed = new Vector3(-5f, 0f);
                  okan.visible = true;
                  chaCount = 0;
                }
                okan.position += okan.speed;
                if (okan.position.x <= 380f)
                {
                  okan.position.x = 380f;
                  okan.imageNum = 0;
                  okanObj.chaObj.GetComponent<Image>().sprite = rs.battleOkanList[okan.imageNum];
                  isChapterMove = false;
                }
                else
                {
                  okan.imageNum = GetWalkNum(chaCount);
                  okanObj.chaObj.GetComponent<Image>().sprite = rs.battleOkanList[okan.imageNum];
                }
                chaCount++;
              }
            }
            // チャクムが王国へ帰る
            else if (chapterMove == CHAPTER3_OKAN_TIKAZUKU)
            {
              if (chapterMovePattern == 0)
              {
                if (chapterMovePatternCount == 0)
                {
                  // The same walk as above continues left until x -200.
                  okan.speed = new Vector3(-5f, 0f);
                  chaCount = 0;
                }
                okan.position += okan.speed;
                if (okan.position.x <= -200f)
                {
                  okan.position.x = -200f;
                  okan.imageNum = 0;
                  okanObj.chaObj.GetComponent<Image>().sprite = rs.battleOkanList[okan.imageNum];
                  isChapterMove = false;
                }
                else
                {
                  okan.imageNum = GetWalkNum(chaCount);
                  okanObj.chaObj.GetComponent<Image>().sprite = rs.battleOkanList[okan.imageNum];
                }
                chaCount++;
              }
            }
            // エフェクト表示
            else if (chapterMove == CHAPTER3_OKAN_ATTACK)
            {
              if (chapterMovePattern == 0)
              {
                // The punch effect follows fixed pass counts: sprite 0 at pass 10, sprite 1 at
                // pass 20, then hidden at pass 30, which ends the move.
                if (chapterMovePatternCount == 10)
                {
                  okanObj.effObj.SetActive(true);
                  okanObj.effObj.GetComponent<Image>().sprite = rs.battlePunchList[0];
                }
                else if (chapterMovePatternCount == 20)
                {
                  okanObj.effObj.GetComponent<Image>().sprite = rs.battlePunchList[1];
                }
                else if (chapterMovePatternCount == 30)
                {
                  okanObj.effObj.SetActive(false);
                  isChapterMove = false;
                }
              }
            }
            // チャクムが戻る
            else if (chapterMove == CHAPTER3_OKAN_KAERU)
            {
              if (chapterMovePattern == 0)
              {
                if (chapterMovePatternCount == 0)
                {
                  // okan walks right, mirrored, to x 650 and is hidden on arrival.
                  okan.speed = new Vector3(5f, 0f);
                  okan.imageScale = new Vector3(-1f, 1f);
                  chaCount = 0;
                }
                okan.position += okan.speed;
                if (okan.position.x >= 650f)
                {
                  okan.position.x = 650f;
                  okan.visible = false;
                  okan.imageNum = 0;
                  okanObj.chaObj.GetComponent<Image>().sprite = rs.battleOkanList[okan.imageNum];
                  isChapterMove = false;
                }
                else
                {
                  okan.imageNum = GetWalkNum(chaCount);
                  okanObj.chaObj.GetComponent<Image>().sprite = rs.battleOkanList[okan.imageNum];
                }
                chaCount++;
              }
            }
          }
          else if (chapter == 4)
          {
            // ボスとの戦闘
            if (chapterMove == CHAPTER4_KING_ATTACK)
            {
              if (chapterMovePattern == 0)
              {
                // The king's attack has five phases: the enemy's attack animation, the king's
                // descent, the attack pose, the damage number, and the effect sequence. Each phase
                // switch resets the counter, so the next phase's block runs in the same pass.
                bool exist = ActionAttackEnemy(chapterMovePatternCount);
                if (!exist)
                {
                  chapterMovePattern = 1;
                  chapterMovePatternCount = 0;
                }
              }
              if (chapterMovePattern == 1)
              {
                if (chapterMovePatternCount == 0)
                {
                  // The king moves 1 right and 6 down per pass until clamped at y 0.
                  king.speed = new Vector3(1f, -6f);
                }
                king.position += king.speed;
                if (king.position.y <= 0f)
                {
                  king.position.y = 0f;
                  chapterMovePattern = 2;
                  chapterMovePatternCount = 0;
                }
                else
                {
                  king.imageNum = GetKingWalkTateNum(chapterMovePatternCount);
                }
              }
              if (chapterMovePattern == 2)
              {
                if (chapterMovePatternCount == 0)
                {
                  // The attack pose and the first effect sprite are set on the first pass. Thirty
                  // passes later the number phase starts.
                  king.imageNum = King.IMAGE_ATTACK;
                  kingObj.effObj.SetActive(true);
                  kingObj.effObj.GetComponent<Image>().sprite = rs.battleKingAttack0;
                  kingObj.effObj.GetComponent<Image>().SetNativeSize();
                }
                else if (chapterMovePatternCount == 30)
                {
                  chapterMovePattern = 3;
                  chapterMovePatternCount = 0;
                }
              }
              if (chapterMovePattern == 3)
              {
                if (chapterMovePatternCount == 0)
                {
                  bool flag = false;
                  int localNum = 0;
                  int keta = 5;
                  // A fixed 58 is only displayed; no hit points change here. 00058 shows Num3 and
                  // Num4, localNum is 3, and the group shifts to x 75.
                  int damage = 58;
                  for (int i = 0; i < keta; i++)
                  {
                    string num = damage.ToString().PadLeft(keta, '0').Substring(i, 1);
                    if (!flag)
                    {
                      if (num != "0")
                      {
                        flag = true;
                        localNum = i;
                      }
                      else if (i == keta - 1)
                      {
                        flag = true;
                        localNum = i;
                      }
                    }
                    kingObj.numObj.transform.FindChild("Num" + i + "(Image)").gameObject.SetActive(flag);
                    kingObj.numObj.transform.FindChild("Num" + i + "(Image)").GetComponent<Image>().sprite = rs.numAList[int.Parse(num)];
                  }
                  kingObj.numObj.SetActive(true);
                  kingObj.numObj.transform.localPosition = new Vector3(37.5f * damage.ToString().Length, kingObj.numObj.transform.localPosition.y);
                  king.StartNum(localNum);
                  SoundManager.Instance.PlaySE(SoundManager.se.SE_BATTLE_HIT);
                }
                int max = 5;
                king.ActionNum(chapterMovePatternCount);
                for (int i = 0; i < max; i++)
                {
                  Transform obj = kingObj.numObj.transform.FindChild("Num" + i + "(Image)");
                  obj.localPosition = new Vector3(obj.localPosition.x, king.numYList[i]);
                }
                // The test is greater than 80, so the digits stay for 82 passes, counter values 0
                // to 81.
                if (chapterMovePatternCount > 80)
                {
                  kingObj.numObj.SetActive(false);
                  chapterMovePattern = 4;
                  chapterMovePatternCount = 0;
                }
              }
              if (chapterMovePattern == 4)
              {
                // The effect swaps to battleKingAttack1 at pass 10 and battleKingAttack2 at pass
                // 20. The move ends at pass 30 with that sprite still shown until a later move
                // hides it.
                if (chapterMovePatternCount == 10)
                {
                  kingObj.effObj.GetComponent<Image>().sprite = rs.battleKingAttack1;
                  kingObj.effObj.GetComponent<Image>().SetNativeSize();
                }
                else if (chapterMovePatternCount == 20)
                {
                  kingObj.effObj.GetComponent<Image>().sprite = rs.battleKingAttack2;
                  kingObj.effObj.GetComponent<Image>().SetNativeSize();
                }
                else if (chapterMovePatternCount == 30)
                {
                  isChapterMove = false;
                }
              }
            }
            // 角で負け
            else if (chapterMove == CHAPTER4_KING_WARENIKAERU)
            {
              if (chapterMovePattern == 0)
              {
                if (chapterMovePatternCount == 0)
                {
                  // The king is mirrored with the side-talk image and his effect is hidden, in one
                  // pass.
                  king.imageScale = new Vector3(-1f, 1f);
                  king.imageNum = King.IMAGE_TALK_YOKO;
                  kingObj.effObj.SetActive(false);
                  isChapterMove = false;
                }
              }
            }
            // らーめん
            else if (chapterMove == CHAPTER4_KING_NUGU)
            {
              if (chapterMovePattern == 0)
              {
                if (chapterMovePatternCount == 0)
                {
                  // The king is unmirrored and shows IMAGE_OTHER, in one pass.
                  king.imageScale = Vector3.one;
                  king.imageNum = King.IMAGE_OTHER;
                  isChapterMove = false;
                }
              }
            }
            // オカンに戻る
            else if (chapterMove == CHAPTER4_KING_KIRU)
            {
              if (chapterMovePattern == 0)
              {
                if (chapterMovePatternCount == 0)
                {
                  // The king is unmirrored and returns to the side-talk image, in one pass.
                  king.imageScale = Vector3.one;
                  king.imageNum = King.IMAGE_TALK_YOKO;
                  isChapterMove = false;
                }
              }
            }
            // オカンに戻る
            else if (chapterMove == CHAPTER4_KING_KAERU)
            {
              if (chapterMovePattern == 0)
              {
                if (chapterMovePatternCount == 0)
                {
                  // The king walks right 5 units per pass to x 650. His frames come from
                  // GetKingWalkYokoNum on the pass counter.
                  king.speed = new Vector3(5f, 0f);
                }
                king.position += king.speed;
                if (king.position.x >= 650f)
                {
                  king.position.x = 650f;
                  king.imageNum = King.IMAGE_TALK_YOKO;
                  isChapterMove = false;
                }
                else
                {
                  king.imageNum = GetKingWalkYokoNum(chapterMovePatternCount);
                }
              }
            }
            // 楓が地面から出る
            else if (chapterMove == CHAPTER4_HEROINE_TIKAYORU)
            {
              if (chapterMovePattern == 0)
              {
                if (chapterMovePatternCount == 0)
                {
                  // Player 1 rises to y 80, as in the chapter 2 version.
                  playerList[1].speed = new Vector3(0f, 5f);
                  chaCount = 0;
                }
                playerList[1].position += playerList[1].speed;
                if (playerList[1].position.y >= 80f)
                {
                  playerList[1].position.y = 80f;
                  playerList[1].imageNum = 0 + EpiloguePlayerWalkNum();
                  isChapterMove = false;
                }
                else
                {
                  playerList[1].imageNum = GetWalkNum(chaCount) + EpiloguePlayerWalkNum();
                }
                chaCount++;
              }
            }
            // オカン吹っ飛ぶ
            else if (chapterMove == CHAPTER4_HERO_KAERU)
            {
              if (chapterMovePattern == 0)
              {
                if (chapterMovePatternCount == 0)
                {
                  // Player 0, then player 1 in the next move, walk right mirrored to x 650 at 5
                  // units per pass.
                  playerList[0].speed = new Vector3(5f, 0f);
                  playerList[0].imageScale = new Vector3(-1f, 1f);
                  chaCount = 0;
                }
                playerList[0].position += playerList[0].speed;
                if (playerList[0].position.x >= 650f)
                {
                  playerList[0].position.x = 650f;
                  playerList[0].imageNum = 0 + EpiloguePlayerWalkNum();
                  isChapterMove = false;
                }
                else
                {
                  playerList[0].imageNum = GetWalkNum(chaCount) + EpiloguePlayerWalkNum();
                }
                chaCount++;
              }
            }
            // 連れていかれる
            else if (chapterMove == CHAPTER4_HEROINE_KAERU)
            {
              if (chapterMovePattern == 0)
              {
                if (chapterMovePatternCount == 0)
                {
                  playerList[1].speed = new Vector3(5f, 0f);
                  playerList[1].imageScale = new Vector3(-1f, 1f);
                  chaCount = 0;
                }
                playerList[1].position += playerList[1].speed;
                if (playerList[1].position.x >= 650f)
                {
                  playerList[1].position.x = 650f;
                  playerList[1].imageNum = 0 + EpiloguePlayerWalkNum();
                  isChapterMove = false;
                }
                else
                {
                  playerList[1].imageNum = GetWalkNum(chaCount) + EpiloguePlayerWalkNum();
                }
                chaCount++;
              }
            }
          }
        }

        //---------------------------------------
        // チュートリアル移動
        //---------------------------------------
        else if (moveType == MOVE_TYPE_TUTORIAL)
        {
          // (最初)
          if (chapterMove == TUTORIAL_PAGE_0)
          {
            if (chapterMovePattern == 0)
            {
              if (chapterMovePatternCount == 0)
              {
                // The tutorial branches finish in their first pass, so each effectively runs once
                // per {bt} command.
                ResetTutorial();
                isChapterMove = false;
              }
            }
          }

          // チュートリアル概要（A）
          else if (chapterMove == TUTORIAL_PAGE_1)
          {
            if (chapterMovePattern == 0)
            {
              // The conveyor sprite is loaded by path. iTween then moves Skip(Text) to y -120 over
              // 0.5 seconds, linearly, back and forth without end.
              tutorial.transform.FindChild("Conveyor(Image)").GetComponent<Image>().sprite = Resources.Load<Sprite>("Texture/tutorialSS");
              skip.gameObject.SetActive(true);
              skip.transform.FindChild("Skip(Text)").gameObject.SetActive(true);
              iTween.MoveTo(skip.transform.FindChild("Skip(Text)").gameObject,
                iTween.Hash("y", -120, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
              isChapterMove = false;
            }
          }

          // チュートリアル概要（B）
          else if (chapterMove == TUTORIAL_PAGE_2)
          {
            if (chapterMovePattern == 0)
            {
              tutorial.SetActive(true);
              // The tutorial layer is shown and the background is tinted mid-grey, 128 on each
              // colour channel.
              background.GetComponent<Image>().color = new Color32(128, 128, 128, 255);
              ResetTutorial();
              isChapterMove = false;
            }
          }

          // 魔法陣指指し
          else if (chapterMove == TUTORIAL_PAGE_4)
          {
            if (chapterMovePattern == 0)
            {
              // The magic circle image is shown and its animation is switched on from frame 0. The
              // animation itself runs after the pass loop, before the arrow is placed.
              ResetTutorial();
              tutorial.transform.FindChild("Magicalroad(Image)").gameObject.SetActive(true);
              isMagicalroad = true;
              magicalroadCount = 0;
              isChapterMove = false;
              SetTutorialArrow(new Vector3(0f, 250f));
            }
          }

          // 魔法陣指指し終了
          else if (chapterMove == TUTORIAL_PAGE_6)
          {
            if (chapterMovePattern == 0)
            {
              ResetTutorial();
              isMagicalroad = false;
              // The animation stops and the circle's sprite is cleared. SetTutorialArrow2 is used
              // here instead of a fixed position.
              tutorial.transform.FindChild("Magicalroad(Image)").GetComponent<Image>().sprite = null;
              isChapterMove = false;
              SetTutorialArrow2();
            }
          }

          // 名前指指し
          else if (chapterMove == TUTORIAL_PAGE_10)
          {
            if (chapterMovePattern == 0)
            {
              ResetTutorial();
              isChapterMove = false;
              // Each pointer page resets the tutorial overlay first, then places the arrow at a
              // fixed position.
              SetTutorialArrow(new Vector3(0f, -80f));
            }
          }

          // 名前指指し終了
          else if (chapterMove == TUTORIAL_PAGE_13)
          {
            if (chapterMovePattern == 0)
            {
              ResetTutorial();
              isChapterMove = false;
              SetTutorialArrow(new Vector3(170f, -40f));
            }
          }

          // レベル指指し終了
          else if (chapterMove == TUTORIAL_PAGE_14)
          {
            if (chapterMovePattern == 0)
            {
              ResetTutorial();
              isChapterMove = false;
              SetTutorialArrow(new Vector3(230f, 650f));
            }
          }

          // HP指指し
          else if (chapterMove == TUTORIAL_PAGE_15)
          {
            if (chapterMovePattern == 0)
            {
              ResetTutorial();
              isChapterMove = false;
              SetTutorialArrow(new Vector3(0f, 600f));
            }
          }
        }

        //---------------------------------------
        // ストーリー移動
        //---------------------------------------
        else if (moveType == MOVE_TYPE_OUTLINE)
        {
          // アウトライン画面出現
          if (chapterMove == OUTLINE_IMAGE)
          {
            if (chapterMovePattern == 0)
            {
              outline.SetActive(true);
              // The outline panel is shown with the prologue sprite loaded by path.
              outline.transform.FindChild("Outline(Image)").GetComponent<Image>().sprite = Resources.Load<Sprite>("Texture/prologue");
              isChapterMove = false;
            }
          }

          // プロローグ章
          else if (chapterMove == OUTLINE_TEXT_1)
          {
            if (chapterMovePattern == 0)
            {
              if (chapterMovePatternCount == 0)
              {
                // On the first pass, an outline text is written into a text child, then
                // ActionOutline animates it from the pass counter. OUTLINE_TEXT_3 writes
                // scenarioOutlineList[2] into child 0 again, replacing the prologue text.
                outlineTextIndex = 0;
                outlineTextChildList[outlineTextIndex].GetComponent<Text>().text = scenarioOutlineList[0];
              }
              bool exist = ActionOutline(chapterMovePatternCount);
              if (!exist)
              {
                isChapterMove = false;
              }
            }
          }

          // 1章
          else if (chapterMove == OUTLINE_TEXT_2)
          {
            if (chapterMovePattern == 0)
            {
              if (chapterMovePatternCount == 0)
              {
                outlineTextIndex = 1;
                outlineTextChildList[outlineTextIndex].GetComponent<Text>().text = scenarioOutlineList[1];
              }
              bool exist = ActionOutline(chapterMovePatternCount);
              if (!exist)
              {
                isChapterMove = false;
              }
            }
          }

          // 2章
          else if (chapterMove == OUTLINE_TEXT_3)
          {
            if (chapterMovePattern == 0)
            {
              if (chapterMovePatternCount == 0)
              {
                outlineTextIndex = 0;
                outlineTextChildList[outlineTextIndex].GetComponent<Text>().text = scenarioOutlineList[2];
              }
              bool exist = ActionOutline(chapterMovePatternCount);
              if (!exist)
              {
                isChapterMove = false;
              }
            }
          }

          // あらすじ隠蔽
          else if (chapterMove == OUTLINE_COVER)
          {
            // The cover move has no pattern check, so it runs on every pass until
            // ActionOutlineCover returns false.
            bool exist = ActionOutlineCover(chapterMovePatternCount);
            if (!exist)
            {
              isChapterMove = false;
            }
          }

          // アウトライン画面終わり
          else if (chapterMove == OUTLINE_OUT)
          {
            if (chapterMovePattern == 0)
            {
              outline.SetActive(false);
              // The sprite reference is dropped before Resources.UnloadUnusedAssets, so the
              // prologue texture is no longer referenced by this Image and can be unloaded.
              outline.transform.FindChild("Outline(Image)").GetComponent<Image>().sprite = null;
              isChapterMove = false;
              System.GC.Collect();
              Resources.UnloadUnusedAssets();
            }
          }
        }
        // The counter rises on every pass while a move runs, including the pass that ends it. A
        // new {b} command resets it.
        chapterMovePatternCount++;
      }
    } while (loop);

    //---------------------------------------
    // パーティクル演出
    //---------------------------------------

    // 魔法陣
    if (isMagicalroad)
    {
      // This runs once per frame, after the pass loop. Every 10 frames the next of four sprites,
      // magicalroad0 to magicalroad3, is loaded: frame 0 shows 0, frame 10 shows 1, frame 30 shows
      // 3, and frame 40 wraps back to 0.
      if (magicalroadCount % 10 == 0)
      {
        int index = (magicalroadCount / 10) % 4;
        tutorial.transform.FindChild("Magicalroad(Image)").GetComponent<Image>().sprite = Resources.Load<Sprite>("Texture/magicalroad" + index);
        tutorial.transform.FindChild("Magicalroad(Image)").GetComponent<Image>().SetNativeSize();
      }
      // The counter restarts from 0 only when tutorial page 4 starts the animation again.
      magicalroadCount++;
    }

    // フレーム更新
    count++;
  }
}
