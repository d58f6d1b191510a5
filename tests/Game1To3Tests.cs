// Game 1 (archery, ids 1-5) and its helpers, game 2 (spelling, 6-9), game 3 (flappies, 10-14) and practice.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Tests drive the game through Session command strings, such as tapping a handler, waiting
/// seconds, or showing the scene. They check label texts, PlayerPrefs values and the captured
/// output, including the speech and sound lines.
/// </summary>
public class Game1To3Tests
{
    /// <summary>
    /// This command script reaches level 1 of the given game id. The menu tap opens the game list,
    /// OnClickGame1 takes the id, and LevelSelectManager picks level 1. Each half-second wait gives
    /// the scene load time before the next tap.
    /// </summary>
    static string[] Open(int id)
    {
        return new[] { "tap GameMenu2_OnClick.onClickGame2", "tap GameMenuManager.OnClickGame1 " + id, "wait 0.5", "tap LevelSelectManager.OnButtonClick 1", "wait 0.5" };
    }

    static string Shown(string name)
    {
        // It reads the first Text in or under the named object, so button captions held by a child
        // label can be read by the button's name.
        return GameObject.Find(name).GetComponentInChildren<Text>().text;
    }

    static int Pref(string key)
    {
        // A key that was never set reads as 0, so unearned stars and locked levels compare as 0.
        return PlayerPrefs.GetInt(key, 0);
    }

    /// <summary>Taps the game 1 (id 1) choice showing the answer's meaning, or another one.</summary>
    static string Answer(Session game, bool right)
    {
        string mean = GameManager.Instance.AnswerVocab.Mean;
        // This picks the lowest-numbered button whose match with the meaning equals right. For
        // right=false, that is any button not showing the meaning. First throws when no button
        // fits.
        int i = Enumerable.Range(1, 4).First(n => (Shown("btChoice" + n) == mean) == right);
        // It waits 1.6 s after a right answer and 2.6 s after a wrong one before returning the
        // output.
        return game.Run("tap GameManager.btn" + i + "Click", "wait " + (right ? 1.6 : 2.6));
    }

    [Fact]
    public void Game1_QuestionKindsArrowsLivesClearAndGameOver()
    {
        // Ids 1 to 5 are the game 1 question kinds. Each id gets its own Session.
        for (int id = 1; id <= 5; id++)
        {
            using (var game = new Session())
            {
                game.Run(Open(id));
                // The output of the start tap is kept to check whether the answer word was spoken.
                string said = game.Run("tap GameManager.onClickStartGame");
                VocabModel answer = GameManager.Instance.AnswerVocab;
                string[] choices = Enumerable.Range(1, 4).Select(n => Shown("btChoice" + n)).ToArray();
                string question = Shown("txtQuestion");
                // Id 5 shows a word with a gap and offers single characters as choices, so the
                // exact-text checks below do not fit it.
                if (id == 5)
                {
                    Assert.Contains("_", question);
                    Assert.All(choices, c => Assert.Single(c));
                    continue;
                }
                // The expected question is indexed by id - 1. Id 1 shows the word, id 2 the
                // meaning, and ids 3 and 4 fixed prompt texts.
                string[] questions = { answer.Vocab + "?", answer.Mean + "?", "เลือกคำศัพท์ที่ได้ยิน?", "เลือกความหมายของคำศัพท์ที่ได้ยิน?" };
                Assert.Equal(questions[id - 1], question);
                // Ids 2 and 3 offer words as choices. Ids 1 and 4 offer meanings.
                Assert.Contains(id == 2 || id == 3 ? answer.Vocab : answer.Mean, choices);
                // Every id except 2 speaks the answer word at start.
                Assert.Equal(id != 2, said.Contains("[speech] " + answer.Vocab));
                if (id == 2)
                {
                    // No answers: the knights walk through, each costs a life, the third ends the game.
                    game.WaitUntil(() => Shown("txtHearth") == "x2", 90);
                    game.WaitUntil(() => game.All.Contains("[speech] Game Over"), 180);
                    Assert.Equal("x0", Shown("txtHearth"));
                    continue;
                }
                if (id != 1)
                {
                    continue;
                }
                // The score before the answer, so the +5 can be checked.
                int score = GameManager.Instance.score;
                string hit = Answer(game, true);
                Assert.Contains("[sound] soundHit1", hit);
                Assert.Equal("Score : " + (score + 5), Shown("txtCategory"));
                Assert.Equal("1/16", Shown("txtGameStatus"));
                // A wrong answer leaves the progress at 1/16.
                Answer(game, false);
                Assert.Equal("1/16", Shown("txtGameStatus"));
                // Fifteen more right answers make 16 right. With the one wrong answer that is 17
                // answers, which the summary shows as 17/16.
                for (int n = 2; n <= 16; n++)
                {
                    Answer(game, true);
                }
                game.WaitUntil(() => GameObject.Find("txtGameOver") != null);
                Assert.StartsWith("Game Clear!", Shown("txtGameOver"));
                Assert.Equal("17/16", Shown("txtGameOverScoreSummary"));
                // One wrong answer still earns 3 stars (100 - 1 = 99, at least 94), and clearing
                // level 1 raises the max level to 2.
                Assert.Equal(3, Pref("KeyUnlockGame1StarLevel_1_1"));
                Assert.Equal(2, Pref("KeyLevelGameMax1"));
            }
        }
    }

    [Fact]
    public void Game1_HelpersCoolDownAndRewardedAd()
    {
        using (var game = new Session())
        {
            game.Run(Open(1));
            game.Run("tap GameManager.onClickStartGame");
            // Buying a reward opens the txtBuyReward panel. Confirming it shows the full-screen ad
            // through the Android call.
            Assert.Contains("txtBuyReward", game.Run("tap ButtonUIManager.onClickBuyRewardGame1", "show"));
            Assert.Contains("[android] onShowFullScreen(", game.Run("tap ButtonUIManager.onClickConfirmBuyReward"));
            // After pause and resume, lives and both helper counts read x8 and the panel is gone.
            game.Run("pause", "resume");
            Assert.Equal(new[] { "x8", "x8", "x8" }, new[] { Shown("txtHearth"), Shown("txtHelp1"), Shown("txtHelp2") });
            Assert.DoesNotContain("txtBuyReward", game.Run("show"));

            GameObject knight = null;
            // This waits up to 90 s for a knight past x = -3. The assignment inside the lambda
            // keeps that knight for the checks below.
            game.WaitUntil(() => (knight = SpawnManager.Instance.listKnight.FirstOrDefault(k => k.transform.position.x < -3f)) != null, 90);
            float x = knight.transform.position.x;
            // The second spawn tap, 0.6 s after the first, meets the cool-down. The helper count
            // drops only once, from x8 to x7, and the button shows dimmed.
            string shown = game.Run("tap ButtonSkillManager.spawnHelp1Player", "wait 0.6", "tap ButtonSkillManager.spawnHelp1Player", "show");
            Assert.Equal("Player", GameObject.Find("PlayerHelp(Clone)").tag);
            Assert.True(knight.transform.position.x > x + 1, "knocked back");
            Assert.Contains("btHelp1Animate: [dimmed]", shown);
            Assert.Equal("x7", Shown("txtHelp1"));
            // Once knocked back, the knight stays still for the next 2 s.
            x = knight.transform.position.x;
            game.Run("wait 2");
            Assert.Equal(x, knight.transform.position.x);
            // The dim lasts past 9.2 s from the first tap (0.6 + 2 + 6.6) and is gone by 10.2 s.
            Assert.Contains("btHelp1Animate: [dimmed]", game.Run("wait 6.6", "show"));
            Assert.DoesNotContain("btHelp1Animate", game.Run("wait 1", "show"));

            // The second helper also drops from x8 to x7. Within 0.5 s it has moved more than 1
            // unit to the right.
            game.Run("tap ButtonSkillManager.spawnHelp2Flappy", "wait 0.2");
            Assert.Equal("x7", Shown("txtHelp2"));
            GameObject flappy = GameObject.Find("FlappyHelp(Clone)");
            x = flappy.transform.position.x;
            game.Run("wait 0.5");
            Assert.True(flappy.transform.position.x > x + 1, "flies right");
            // This checks the whole session output, not only the last command.
            Assert.DoesNotContain("Exception", game.All);
        }

        using (var game = new Session())
        {
            // A knight fells a helper, walks on and meets the next one: its strikes (each restarts
            // its Attack animation) stay attackDelay apart.
            game.Run(Open(1));
            // A helper is spawned at once, so a knight soon meets it and attacks.
            game.Run("tap GameManager.onClickStartGame", "tap ButtonSkillManager.spawnHelp1Player");
            KnightMove knight = null;
            // This takes the first knight found in the attack state, within 40 s.
            game.WaitUntil(() => (knight = SpawnManager.Instance.listKnight.Select(k => k.GetComponent<KnightMove>()).FirstOrDefault(k => k.state == enemyState.stateAttack)) != null, 40);
            Animator anim = knight.GetComponent<Animator>();
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            // It reads the Animator's private state and stateTime fields. The result is the time
            // into the Attack animation, or 9 when another state plays, so leaving Attack never
            // looks like a restart.
            System.Func<float> attackTime = () => (string)typeof(Animator).GetField("state", flags).GetValue(anim) == "Attack" ? (float)typeof(Animator).GetField("stateTime", flags).GetValue(anim) : 9;
            float last = -9, gap = 9, seen = 9;
            // A strike is a drop of the attack time below the last reading, that is, a restarted
            // Attack. The first reading always counts, since seen starts at 9. Because last starts
            // at -9, that first gap is Time.time + 9 and Min discards it. The lambda returns
            // false, so it only samples and never ends a wait.
            System.Func<bool> strikes = () => { if (attackTime() < seen) { gap = System.Math.Min(gap, Time.time - last); last = Time.time; } seen = attackTime(); return false; };
            // Sampling continues until the first helper is gone and the knight has walked past x =
            // -2.4.
            game.WaitUntil(() => strikes() || GameObject.Find("PlayerHelp(Clone)") == null && knight.transform.position.x < -2.4f, 30);
            // This spawns the next helper for the same knight to meet.
            game.Run("tap ButtonSkillManager.spawnHelp1Player");
            // Three more seconds of sampling cover the strikes on the new helper.
            float end = Time.time + 3;
            game.WaitUntil(() => strikes() || Time.time > end);
            Assert.Equal(enemyState.stateAttack, knight.state);
            // Even across the change of target, no two strikes came closer than 2.9 s.
            Assert.True(gap > 2.9f, "strikes " + gap + " s apart");
        }
    }

    static string Key(string letter)
    {
        // The letter goes to the handler as its argument.
        return "tap ButtonAlphabet.OnClickButton " + letter;
    }

    [Fact]
    public void Game2_SpellFloatingWordsModesLivesTimerClearAndGameOver()
    {
        // Ids 6 to 9 are the spelling modes, each in its own Session.
        for (int id = 6; id <= 9; id++)
        {
            using (var game = new Session())
            {
                game.Run(Open(id));
                // Time spent on the countdown panel is not charged to the first word.
                string shown = game.Run("wait 5", "tap Game2Manager.onClickStartGame", "wait 0.1", "show");
                // The timer label is parsed as a number. It must read above 121.5 after 0.1 s of
                // play.
                Assert.True(double.Parse(Shown("txtTimes")) > 121.5, Shown("txtTimes"));
                EnemyButtonScript word = Game2Manager.Instance.ListBtEnemy[0];
                // The word starts fully hidden, with one underscore per letter, joined by spaces.
                // For example, a three-letter word shows "_ _ _".
                Assert.Contains("txtUp: " + string.Join(" ", word.Vocab.Select(c => "_")), shown);
                // Ids 6 and 7 speak the word. Ids 6 and 8 show its meaning.
                Assert.Equal(id <= 7, shown.Contains("[speech] " + word.Vocab));
                Assert.Equal(id % 2 == 0, shown.Contains("txtDown: " + word.Mean));
                // Except keeps distinct characters, so these are the first seven letters, in
                // alphabet order, that the word lacks, each as a key command.
                string[] wrong = "ABCDEFGHIJKLMNOPQRSTUVWXYZ".Except(word.Vocab.ToUpper()).Take(7).Select(c => Key(c.ToString())).ToArray();
                if (id == 9)
                {
                    // In id 9, six wrong keys leave the lives at x: 3, and only the seventh takes
                    // one.
                    game.Run(wrong.Take(6).SelectMany(k => new[] { k, "wait 0.15" }).ToArray());
                    Assert.Equal("x: 3", Shown("txtHearth"));
                    game.Run(wrong[6], "wait 0.15");
                    Assert.Equal("x: 2", Shown("txtHearth"));
                    // With no keys pressed, the next life goes within 125 s.
                    game.WaitUntil(() => Shown("txtHearth") == "x: 1", 125);
                    // Seven more wrong keys, then 1.2 s, take the last life and end the game with
                    // a score of 0.
                    game.Run(wrong.SelectMany(k => new[] { k, "wait 0.15" }).ToArray());
                    game.Run("wait 1.2");
                    Assert.Equal("x: 0", Shown("txtHearth"));
                    Assert.Equal("0", Shown("txtGameOverTotalScore"));
                    Assert.Equal("Game Over", Shown("txtGameOver"));
                }
                if (id == 8)
                {
                    // More words (start tapped again): a letter only a later word holds scores at that
                    // word, and a solved word takes no more letters.
                    var words = Game2Manager.Instance.ListBtEnemy;
                    EnemyButtonScript later;
                    // More rounds are started until some word after the first has at least two
                    // letters that the first lacks.
                    while ((later = words.Skip(1).FirstOrDefault(w => w.Vocab.ToUpper().Except(word.Vocab.ToUpper()).Count() >= 2)) == null)
                    {
                        game.Run("tap Game2Manager.onClickStartGame", "wait 0.1");
                    }
                    // This letter is in that later word but not in the first.
                    char letter = later.Vocab.ToUpper().Except(word.Vocab.ToUpper()).First();
                    game.Run(Key(letter.ToString()), "wait 0.15");
                    // The holder is the first word in list order that contains the letter, and the
                    // score popup must move in to its local position.
                    Vector3 holder = words.First(w => w.Vocab.ToUpper().Contains(letter)).transform.localPosition;
                    Assert.Equal(holder, GameObject.Find("txtScoreSpacial(Clone)").GetComponent<GUIAnimFREE>().m_MoveIn.Position);
                    // Each distinct letter of the first word is pressed once, which solves it.
                    game.Run(word.Vocab.ToUpper().Distinct().SelectMany(c => new[] { Key(c.ToString()), "wait 0.15" }).ToArray());
                    // This is a letter that no word on screen holds.
                    string none = "ABCDEFGHIJKLMNOPQRSTUVWXYZ".Except(string.Concat(words.Select(w => w.Vocab.ToUpper()))).First().ToString();
                    game.Run(Key(none), "wait 0.15");
                    // Progress must equal the number of words with no underscore left, over 10. So
                    // neither the letter for the solved word nor the unheld letter moved it.
                    Assert.Equal(words.Count(w => !w.TxtUp.text.Contains("_")) + "/10", Shown("txtGameStatus"));
                }
                if (id != 6)
                {
                    continue;
                }
                string first = word.Vocab.Substring(0, 1).ToUpper();
                // The +10 popup appears at once, and the first letter is revealed in the word.
                Assert.Contains("txtScoreSpacial(Clone): +10", game.Run(Key(first), "wait 0.5", "show"));
                Assert.StartsWith(first, word.TxtUp.text);
                // The score label lags the popup. It still reads 0 after 0.5 s and reads 10 after
                // another 0.7 s.
                Assert.Equal("Score : 0", Shown("txtScore"));
                game.Run("wait 0.7");
                Assert.Equal("Score : 10", Shown("txtScore"));
                // Ten words are solved, each by its distinct letters. Each wait of 2.5 s gives
                // time for the next word.
                for (int n = 1; n <= 10; n++)
                {
                    word = Game2Manager.Instance.ListBtEnemy[0];
                    game.Run(word.Vocab.ToUpper().Distinct().SelectMany(c => new[] { Key(c.ToString()), "wait 0.15" }).ToArray());
                    Assert.Equal(n + "/10", Shown("txtGameStatus"));
                    game.Run("wait 2.5");
                }
                Assert.StartsWith("Game Clear!", Shown("txtGameOver"));
                Assert.Equal(3, Pref("KeyUnlockGame1StarLevel_6_1"));
                Assert.Equal(2, Pref("KeyLevelGameMax6"));
                // Replay after the win: no word before start, and waiting on the countdown costs no life.
                game.Run("tap ButtonUIManager.OnCLickResetGameOver", "wait 125");
                // The list is still empty 125 s after the reset, with lives at x: 3.
                Assert.Empty(Game2Manager.Instance.ListBtEnemy);
                Assert.Equal("x: 3", Shown("txtHearth"));
            }
        }
    }

    /// <summary>The game 3 buttons (1-4) showing the answer's meaning (id 10), or the others.</summary>
    static int[] Buttons(bool right)
    {
        string mean = Game3Manager.Instance.AnswerVocab.Mean;
        return Enumerable.Range(1, 4).Where(n => (Shown("bt" + n) == mean) == right).ToArray();
    }

    [Fact]
    public void Game3_FlappiesAskQuestionsRightKillsWrongOrCrossingCostsALife()
    {
        // Ids 10 to 14 are the flappy question kinds, each in its own Session.
        for (int id = 10; id <= 14; id++)
        {
            using (var game = new Session())
            {
                game.Run(Open(id));
                // Before the flappy is tapped, the question label holds a fixed prompt text.
                Assert.Equal("กดที่นก Flappy เพื่อเริ่มเล่น!", Shown("txtQuestion"));
                string said = game.Run("tap FlappyGame3.onCLickFlappy");
                VocabModel answer = Game3Manager.Instance.AnswerVocab;
                string[] choices = Enumerable.Range(1, 4).Select(n => Shown("bt" + n)).ToArray();
                string question = Shown("txtQuestion");
                // Like game 1's id 5, id 14 shows a gapped word with single-character choices.
                if (id == 14)
                {
                    Assert.Contains("_", question);
                    Assert.All(choices, c => Assert.Single(c));
                    continue;
                }
                // The expected question is indexed by id - 10, in the same order as game 1.
                string[] questions = { answer.Vocab + "?", answer.Mean + "?", "เลือกคำศัพท์ที่ได้ยินให้ถูกต้อง!?", "เลือกความหมายจากคำศัพท์ที่ได้ยิน!?" };
                Assert.Equal(questions[id - 10], question);
                Assert.Contains(id == 11 || id == 12 ? answer.Vocab : answer.Mean, choices);
                Assert.Equal(id != 11, said.Contains("[speech] " + answer.Vocab));
                if (id == 11)
                {
                    // In id 11, with no answer, the lives are still x5 after 116.5 s. The flappy's
                    // crossing then takes one within 2 s.
                    game.Run("wait 116.5");
                    Assert.Equal("x5", Shown("txtLife"));
                    game.WaitUntil(() => Shown("txtLife") == "x4", 2);
                }
                if (id != 10)
                {
                    continue;
                }
                // The flappy is kept so its removal by the right answer can be checked.
                FlappyGame3 flappy = Session.Find<FlappyGame3>();
                // Substring(8) skips the 8 characters of "Score : ".
                int score = int.Parse(Shown("txtScore").Substring(8));
                Assert.Contains("animTxtScoreSpacial(Clone): +10", game.Run("tap Game3Manager.onClickBt" + Buttons(true)[0], "wait 0.5", "show"));
                Assert.True(flappy == null, "killed");
                Assert.Equal("1/14", Shown("txtGameStatus"));
                // As in game 2, the score label catches up with the +10 only after a further 0.6
                // s.
                Assert.Equal("Score : " + score, Shown("txtScore"));
                game.Run("wait 0.6");
                Assert.Equal("Score : " + (score + 10), Shown("txtScore"));
                game.Run("tap FlappyGame3.onCLickFlappy");
                // These are the wrong buttons for the new flappy's question: every button not
                // showing the meaning.
                int[] wrong = Buttons(false);
                // A faded wrong button tapped again costs nothing more.
                game.Run("tap Game3Manager.onClickBt" + wrong[0], "tap Game3Manager.onClickBt" + wrong[0]);
                Assert.Equal("x4", Shown("txtLife"));
                // Tapping every wrong button, the faded one included, leaves x2. With three wrong
                // buttons, that is x4 less one for each of the two not yet tapped.
                game.Run(wrong.Select(n => "tap Game3Manager.onClickBt" + n).ToArray());
                Assert.Equal("x2", Shown("txtLife"));
                game.Run("tap FlappyGame3.onCLickFlappy");
                // Two wrong answers on a fresh flappy take the last two lives, and the result
                // percent is 0.
                game.Run(Buttons(false).Take(2).Select(n => "tap Game3Manager.onClickBt" + n).ToArray());
                game.Run("wait 1.2");
                Assert.Equal("x0", Shown("txtLife"));
                Assert.Equal("0", Shown("txtGameOverPercent"));
                // Replay and clear with one wrong answer: 13 of 14 is 92 percent, two stars.
                game.Run("tap ButtonUIManager.OnCLickResetGameOver", "wait 1.5", "tap FlappyGame3.onCLickFlappy");
                // The single wrong answer comes before the 14 right ones. 13 / 14 is 92.86
                // percent, which shows as 92, so the percent is cut, not rounded.
                game.Run("tap Game3Manager.onClickBt" + Buttons(false)[0]);
                for (int n = 1; n <= 14; n++)
                {
                    game.Run("tap FlappyGame3.onCLickFlappy");
                    game.Run("tap Game3Manager.onClickBt" + Buttons(true)[0], "wait 0.1");
                }
                game.WaitUntil(() => GameObject.Find("txtGameOver") != null);
                Assert.Equal("92", Shown("txtGameOverPercent"));
                Assert.Equal(2, Pref("KeyUnlockGame1StarLevel_10_1"));
                Assert.DoesNotContain("Exception", game.All);
            }
        }
    }

    static string[] Practice(int type)
    {
        // This picks the vocab_NOUN category and the given question type, then waits for the game
        // scene.
        return new[] { "tap SelectVocabCategoryManager.onClickSelectVocab vocab_NOUN", "tap SelectVocabCategoryManager.onClickSelectGameQuestionType " + type, "wait 0.5" };
    }

    /// <summary>Taps the practice choice that is (or is not) the answer once the game takes answers.</summary>
    static string Choose(Session game, bool right)
    {
        // This waits until the game takes answers or has ended before tapping.
        game.WaitUntil(() => ViewModelGame2_1.Instance.IsCanClick || ViewModelGame2_1.Instance.IsGameOver);
        // StrIsAnswerChoice1 == "1" marks choice 1 as the answer. Comparing that with right picks
        // choice 1 or 2. For example, if the answer is choice 1 and right is false, choice 2 is
        // tapped.
        return game.Run("tap ViewControllerGame2_1.onClickBtChoice" + ((ViewModelGame2_1.Instance.StrIsAnswerChoice1 == "1") == right ? 1 : 2), "wait 0.1");
    }

    [Fact]
    public void Practice_TypeReachesTheGameMummyLivesClearGameOverAndReplay()
    {
        using (var game = new Session())
        {
            Assert.Contains("[scene] GamePractice1_SelectCategory", game.Run("tap GameMenu2_OnClick.onClickGame1", "wait 0.3"));
            game.Run(Practice(2));
            ViewModelGame2_1 model = ViewModelGame2_1.Instance;
            // Type 2 shows the meaning and offers words.
            Assert.Equal(model.StrAnswerMean, Shown("txtQuestion"));
            Assert.Contains(model.StrAnswerVocab, new[] { Shown("btChoice1"), Shown("btChoice2") });
            Choose(game, false);
            Assert.Equal("Life : 3", Shown("txtLife"));
            for (int n = 1; n <= 15; n++)
            {
                // Split gives one piece more than the number of hit sounds so far. The wait then
                // needs a new hit sound within 2 s of the right choice.
                int hits = game.All.Split("[sound] soundHit2").Length;
                Choose(game, true);
                game.WaitUntil(() => game.All.Split("[sound] soundHit2").Length > hits, 2);
            }
            game.WaitUntil(() => GameObject.Find("txtGameOver") != null);
            Assert.Equal("Game Clear", Shown("txtGameOver"));

            Assert.Contains("[scene] GamePractice1_SelectCategory", game.Run("tap ButtonUIManager.OnClickPlayGameOver", "wait 0.3"));
            game.Run(Practice(1));
            // Type 1 shows the word followed by "?".
            Assert.Equal(ViewModelGame2_1.Instance.StrAnswerVocab + "?", Shown("txtQuestion"));
            for (int n = 1; n <= 4; n++)
            {
                Choose(game, false);
            }
            game.WaitUntil(() => GameObject.Find("txtGameOver") != null);
            Assert.Equal("Game Over", Shown("txtGameOver"));
            // Four wrong answers end the game with the summary at 4/15.
            Assert.Equal("4/15", Shown("txtGameOverSummary"));

            // No answers: the mummy walks into the Finish.
            game.Run("tap ButtonUIManager.OnClickPlayGameOver", "wait 0.3");
            game.Run(Practice(3));
            Assert.Equal("เลือกคำศัพท์ที่ได้ยิน", Shown("txtQuestion"));
            game.WaitUntil(() => GameObject.Find("txtGameOver") != null, 60);
            Assert.Equal("Game Over", Shown("txtGameOver"));
            // No answer was wrong, so the lives read 4 although the mummy ended the game.
            Assert.Equal("Life : 4", Shown("txtLife"));
        }
    }

    [Fact]
    public void Game1Clear_StarsFollowTheWrongCountAndOnlyTheHighestLevelUnlocksTheNext()
    {
        using (var game = new Session())
        {
            game.Run(Open(1));
            // wrong count -> stars: 100 - wrong >= 94 gives 3, 85..93 gives 2, below gives 1.
            int[,] cases = { { 6, 3 }, { 7, 2 }, { 15, 2 }, { 16, 1 } };
            for (int c = 0; c < cases.GetLength(0); c++)
            {
                game.Run("tap GameManager.onClickStartGame");
                for (int n = 1; n <= 16; n++)
                {
                    // The count is set before every answer, so it holds the case's value when the
                    // level clears.
                    GameManager.Instance.countWrong = cases[c, 0];
                    Answer(game, true);
                }
                game.WaitUntil(() => GameObject.Find("txtGameOver") != null);
                // The total score is 100 minus the wrong count.
                Assert.Equal("" + (100 - cases[c, 0]), Shown("txtGameOverTotalScore"));
                // The star value follows each clear, going 3, 2, 2, 1, so it holds the latest
                // result rather than the best.
                Assert.Equal(cases[c, 1], Pref("KeyUnlockGame1StarLevel_1_1"));
                // Clearing the highest unlocked level opens the next; replaying level 1 with 3 open keeps 3.
                Assert.Equal(c == 0 ? "Game Clear!\n\nLevel 2 Has Been Unlocked!" : "Game Clear!", Shown("txtGameOver"));
                Assert.Equal(c == 0 ? 2 : 3, Pref("KeyLevelGameMax1"));
                // Raising the max to 3 means level 1 is no longer the highest unlocked level for
                // the remaining cases.
                PlayerPrefs.SetInt("KeyLevelGameMax1", 3);
                game.Run("tap ButtonUIManager.OnCLickResetGameOver", "wait 1");
            }
        }
    }
}
