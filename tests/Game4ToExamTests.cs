// Games 4, 5 and 6, the exam and the in-game buttons (pause, restart, game over, volume, speak), played through the host.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays Games 4, 5 and 6 and the exam through a Session that takes text commands ("tap", "wait",
/// "drag", "set", "show") and returns a text dump of the UI, then checks that dump and PlayerPrefs.
/// Helpers read the dump by name-prefixed lines. Other helpers read the live manager singletons to
/// pick a right or wrong answer, so they work only once the scene that creates that singleton has
/// loaded. Each test enters its game with Open, which goes from the hub through the game menu with
/// a game id, taps a start command and returns the first dump.
/// </summary>
public class Game4ToExamTests
{
    /// <summary>
    /// The waits give each scene time to load after its tap. The result is the dump from the final
    /// "show", taken after the start command has run.
    /// </summary>
    static string Open(Session game, int id, string start)
    {
        return game.Run("tap GameMenu2_OnClick.onClickGame2", "tap GameMenuManager.OnClickGame1 " + id, "wait 0.5", start, "wait 0.6", "show");
    }

    /// <summary>
    /// Puts each argument after the command with one space, then adds the extra commands unchanged.
    /// For example, Each("tap X", {1, 2}, "show") gives "tap X 1", "tap X 2", "show".
    /// </summary>
    static string[] Each(string command, IEnumerable<object> args, params string[] then)
    {
        return args.Select(a => command + " " + a).Concat(then).ToArray();
    }

    /// <summary>
    /// Returns the last dump line that starts with the name and ": ", so a later copy of the line
    /// wins over an earlier one. Last throws if no line matches.
    /// </summary>
    static string Line(string shown, string name)
    {
        // Splitting on '\n' leaves each UI element's line whole, because the dump puts one element
        // on each line.
        return shown.Split('\n').Last(l => l.StartsWith(name + ": "));
    }

    /// <summary>
    /// Takes the last space-separated token of the txtScore line, so "txtScore: Score : 12" gives
    /// 12. int.Parse throws if that token is not a number.
    /// </summary>
    static int Score(string shown)
    {
        return int.Parse(Line(shown, "txtScore").Split(' ').Last());
    }

    /// <summary>
    /// Returns the last vocab word that differs from the word at GamePositionWord, which is the
    /// word the round expects next. Last throws if every word equals that one.
    /// </summary>
    static string WrongWord()
    {
        List<string> words = Game4Manager.Instance.ListVocab;
        return words.Last(w => w != words[Game4Manager.Instance.GamePositionWord]);
    }

    [Fact]
    public void Game4_TapWordsInOrderBuildsThePhrase()
    {
        using (Session game = new Session())
        {
            Assert.Contains("txtVocab: การเล่นเกม!", Open(game, 16, "tap LevelSelectManager.OnButtonClick 1"));
            // The one-second wait lets the round's word buttons appear before the dump is taken.
            string round = game.Run("tap Game4ButtonClick.onBtShowAnswerNext", "wait 1", "show");
            // ToList takes a snapshot, so words keeps this round's phrase even if the manager's
            // list changes in later rounds.
            List<string> words = Game4Manager.Instance.ListVocab.ToList();
            string phrase = string.Join(" ", words);
            Assert.All(words, w => Assert.Contains("btGame4(Clone): " + w, round));
            // The question shows one underscore for each word, joined by spaces. A three-word
            // phrase shows as "_ _ _".
            Assert.Contains("txtQuestion: " + string.Join(" ", words.Select(w => "_")), round);
            // The speak button allows three uses. The counter reads x2 after the first tap and x1
            // after the second, and the button is gone from the dump after the third.
            string first = game.Run("tap Game4ButtonClick.onClickSpeak", "show");
            Assert.Contains("[speech] " + phrase, first);
            Assert.Contains("txtSpeech: x2", first);
            Assert.Contains("txtSpeech: x1", game.Run("tap Game4ButtonClick.onClickSpeak", "show"));
            string third = game.Run("tap Game4ButtonClick.onClickSpeak", "show");
            Assert.Contains("[speech] " + phrase, third);
            Assert.DoesNotContain("BtSpeak", third);
            // A wrong word costs one heart. Hearts start at x3, which the three wrong taps later
            // confirm when they reach x0.
            Assert.Contains("txtHearth: x2", game.Run("tap Game4ButtonClick.onBtComponentClick " + WrongWord(), "show"));
            string shown = game.Run("tap Game4ButtonClick.onBtComponentClick " + words[0], "show");
            Assert.Contains("txtQuestion: " + words[0] + " _", shown);
            // Each correct word adds 5 points, and the phrase fills in from the left.
            Assert.Equal(Score(round) + 5, Score(shown));
            string done = game.Run(Each("tap Game4ButtonClick.onBtComponentClick", words.Skip(1), "show"));
            Assert.Contains("txtVocab: " + phrase, done);
            // The status line counts rounds finished out of 16.
            Assert.Contains("txtStatus: 1/16", done);
            Assert.Equal(Score(round) + 5 * words.Count, Score(done));
            // Plays the other 15 rounds correctly, so all 16 are done and the game clears.
            for (int i = 1; i < 16; i++)
            {
                game.Run("tap Game4ButtonClick.onBtShowAnswerNext", "wait 1");
                game.Run(Each("tap Game4ButtonClick.onBtComponentClick", Game4Manager.Instance.ListVocab.ToList()));
            }
            // The extra 1.1 seconds gives the game-over panel time to appear.
            string clear = game.Run("wait 1.1", "show");
            Assert.Contains("txtGameOver: Game Clear!", clear);
            // This is the percent shown after clearing every round, with the single wrong tap from
            // round one.
            Assert.Contains("txtGameOverPercent: 94", clear);
            // Plays again from the game-over panel: back to level select, level 1, then a new
            // round.
            game.Run("tap ButtonUIManager.OnClickPlayGameOver", "wait 0.5", "tap LevelSelectManager.OnButtonClick 1", "wait 0.6",
                "tap Game4ButtonClick.onBtShowAnswerNext", "wait 1");
            // Uses up all three speaks so the speak button is hidden, letting the reset check
            // below show that it comes back.
            game.Run(Enumerable.Repeat("tap Game4ButtonClick.onClickSpeak", 3).ToArray());
            // WrongWord is computed once and repeated three times. Three wrong taps use up the
            // three hearts and end the game.
            string over = game.Run(Each("tap Game4ButtonClick.onBtComponentClick", Enumerable.Repeat(WrongWord(), 3), "wait 1.1", "show"));
            Assert.Contains("txtHearth: x0", over);
            Assert.Contains("txtGameOverPercent: 0", over);
            // Resetting from game over brings the speak button back.
            Assert.Contains("BtSpeak: ", game.Run("tap ButtonUIManager.OnCLickResetGameOver", "wait 1", "show"));
        }
    }

    /// <summary>
    /// Checks the four answer buttons in order. It returns the first one whose vocab id matches
    /// answerId when right is true, or differs from it when right is false. GameObject.Find needs
    /// the buttons in the active scene, and First throws if none fits.
    /// </summary>
    static string Choice(string answerId, bool right)
    {
        return new[] { "bt1", "bt2", "bt3", "bt4" }.First(b => (GameObject.Find(b).GetComponent<AnimationButton>().Vocab.Id == answerId) == right);
    }

    static string Answer(bool right)
    {
        // Builds the tap command for the current Game 5 question from the manager's answer id.
        return "tap Game5Manager.onBtClick " + Choice(Game5Manager.Instance.GameAnswerID, right);
    }

    [Fact]
    public void Game5_TimedFourChoiceTestOfEachMode()
    {
        // These are the two listening prompts, expected as the question text for ids 21 and 22.
        string[] listen = { "ฟังเสียงและเลือกคำศัพท์ที่ได้ยิน", "ฟังเสียงและเลือกความหมายที่ได้ยิน" };
        // Ids 19 to 23 are the five question modes. Each mode gets a fresh session so no progress
        // carries over.
        for (int id = 19; id <= 23; id++)
        {
            using (Session game = new Session())
            {
                Open(game, id, "tap LevelSelectManager.OnButtonClick 1");
                string shown = game.Run("tap Game5Manager.onClickNextGame", "wait 0.5", "show");
                Game5Manager g = Game5Manager.Instance;
                // The right button's line reads "btN: text", and Substring(5) drops the
                // five-character "btN: ". Substring(13) drops "txtQuestion: ".
                string right = Line(shown, Choice(g.GameAnswerID, true)).Substring(5);
                string question = Line(shown, "txtQuestion").Substring(13);
                // The tables are indexed by id minus 19 and give the expected question for each
                // mode: 19 the word, 20 the meaning, 21 and 22 the prompts, 23 the word. For 23
                // the question holds a blank, which is filled with the right answer before
                // comparing.
                Assert.Equal(new[] { g.GameVocab, g.GameMean, listen[0], listen[1], g.GameVocab }[id - 19] + "?",
                    id == 23 ? question.Replace("_", right) : question);
                // The last entry is the button text itself, so for mode 23 only the question check
                // above ties the answer to the word.
                Assert.Equal(new[] { g.GameMean, g.GameVocab, g.GameVocab, g.GameMean, right }[id - 19], right);
                // The timer has dropped just below 15 seconds after the half-second wait.
                Assert.Contains("txtTimes: 14.", shown);
                // Every mode but 20 shows a speech button. The word is spoken on its own in every
                // mode except 20 and 23.
                Assert.Equal(id != 20, shown.Contains("btSpeech: "));
                Assert.Equal(id != 20 && id != 23, shown.Contains("[speech] " + g.GameVocab));
                // Only mode 23 is played through to clear and to loss.
                if (id < 23)
                {
                    continue;
                }
                string answered = game.Run(Answer(true), "show");
                Assert.Contains("txtVocab: " + g.GameVocab, answered);
                // A right answer does not change the score at once. The point shows up after the
                // 1.5-second wait in the loop below.
                Assert.Equal(Score(shown), Score(answered));
                // Answers rounds two and three wrongly, which makes two wrong answers in all.
                for (int i = 0; i < 2; i++)
                {
                    game.Run("wait 1.5", "tap Game5Manager.onClickNextGame", "wait 0.1");
                    game.Run(Answer(false));
                }
                // On each pass the score is checked to have risen by one more point: the first
                // right answer, plus one for each right answer before it. The twentieth pass opens
                // a last question and only shows it, leaving the game to clear.
                for (int i = 0; i < 20; i++)
                {
                    Assert.Equal(Score(shown) + i + 1, Score(game.Run("wait 1.5", "show")));
                    game.Run("tap Game5Manager.onClickNextGame", "wait 0.1");
                    game.Run(i < 19 ? Answer(true) : "show");
                }
                string clear = game.Run("wait 1.1", "show");
                Assert.Contains("txtGameOver: Game Clear!", clear);
                Assert.Contains("txtGameOverPercent: 90", clear);
                // Clearing level 1 of game 23 raises the highest open level to 2 and stores 2
                // stars for level 1.
                Assert.Equal(2, PlayerPrefs.GetInt("KeyLevelGameMax23"));
                Assert.Equal(2, PlayerPrefs.GetInt("KeyUnlockGame1StarLevel_23_1"));
                // Replays level 1 so the same game can be lost.
                game.Run("tap ButtonUIManager.OnClickPlayGameOver", "wait 0.5", "tap LevelSelectManager.OnButtonClick 1", "wait 0.6");
                string over = LoseGame5(game);
                Assert.Contains("txtLife: x0", over);
                Assert.Contains("txtGameOverPercent: 0", over);
            }
        }
    }

    /// <summary>
    /// Answers five rounds wrongly, then opens a sixth and waits for the game-over panel. Lives
    /// start at x5, as the restart test checks, so this ends at x0. Returns that dump.
    /// </summary>
    static string LoseGame5(Session game)
    {
        for (int i = 0; i < 5; i++)
        {
            game.Run("tap Game5Manager.onClickNextGame", "wait 0.1");
            game.Run(Answer(false), "wait 0.1");
        }
        return game.Run("tap Game5Manager.onClickNextGame", "wait 1.1", "show");
    }

    /// <summary>
    /// Maps a box number from 1 to 4 to Vocab1 through Vocab4, then finds which of player1 to
    /// player4 holds that vocab and returns its GameObject name. The mapping holds whatever order
    /// the characters were dealt in. First throws if no player holds the vocab.
    /// </summary>
    static string PlayerFor(int box)
    {
        Game6Manager g = Game6Manager.Instance;
        VocabModel vocab = new[] { g.Vocab1, g.Vocab2, g.Vocab3, g.Vocab4 }[box - 1];
        return new[] { g.player1, g.player2, g.player3, g.player4 }.First(p => p.Vocab == vocab).name;
    }

    /// <summary>
    /// Builds "drag &lt;character&gt; box&lt;n&gt;", which drops the character that belongs to box
    /// owner onto box n. When owner equals box, the placement is right.
    /// </summary>
    static string Drag(int owner, int box) // dragged in creation order, so a press never picks a character lying under another
    {
        return "drag " + PlayerFor(owner) + " box" + box;
    }

    [Fact]
    public void Game6_DragCharactersOntoTheirMeanings()
    {
        using (Session game = new Session())
        {
            // Game 24 starts from the level-select start button rather than a level button.
            string start = Open(game, 24, "tap LevelSelectManager.onClickButtonGoToExam");
            Game6Manager g = Game6Manager.Instance;
            Assert.Contains("TextQuestion1: " + g.Vocab1.Mean, start);
            Assert.Contains(PlayerFor(1) + ": " + g.Vocab1.Vocab, start);
            // The top clouds and the OK button stay hidden until a round has been placed and
            // scored.
            Assert.DoesNotContain("btTopCloud1:", start);
            Assert.DoesNotContain("btOkAnswer:", start);
            // The three-second wait lets scoring finish. Each right placement adds one point, so
            // four right placements add 4.
            string placed = game.Run(Drag(1, 1), Drag(2, 2), Drag(3, 3), Drag(4, 4), "wait 3", "show");
            Assert.Contains("txtGameAnswerHint: ", placed);
            Assert.Equal(Score(start) + 4, Score(placed));
            // After scoring, each top cloud shows its word dimmed, while the question texts stay
            // undimmed.
            Assert.Contains("btTopCloud1: " + g.Vocab1.Vocab + " [dimmed]", placed);
            Assert.DoesNotContain("[dimmed]\nTextQuestion", placed);
            // Tapping each cloud speaks its word and undims it. Once all four have been tapped,
            // the button reads Next.
            string clouds = game.Run(Each("tap Game6Manager.onClickCloundAnswer", new object[] { 1, 2, 3, 4 }, "show"));
            Assert.Contains("[speech] " + g.Vocab4.Vocab, clouds);
            Assert.Contains("btTopCloud4: " + g.Vocab4.Vocab + "\n", clouds);
            Assert.Contains("btOkAnswer: Next", clouds);
            // Next clears the clouds and starts a new round, with the timer just under 30 seconds.
            string next = game.Run("tap Game6Manager.onClickCheckAnswer", "wait 1", "show");
            Assert.DoesNotContain("btTopCloud1:", next);
            Assert.Contains("txtTimes: 29.", next);
            // Swapping the characters for boxes 1 and 2 leaves two right placements, adding 2 to
            // the earlier 4. Only the misplaced characters are dimmed.
            string wrong = game.Run(Drag(1, 2), Drag(2, 1), Drag(3, 3), Drag(4, 4), "wait 3", "show");
            Assert.Equal(Score(start) + 6, Score(wrong));
            Assert.Contains(PlayerFor(1) + ": " + g.Vocab1.Vocab + " [dimmed]", wrong);
            Assert.Contains(PlayerFor(2) + ": " + g.Vocab2.Vocab + " [dimmed]", wrong);
            Assert.Contains(PlayerFor(3) + ": " + g.Vocab3.Vocab + "\n", wrong);
            // Two check taps, each followed by a wait, are needed before the clouds show again for
            // this round.
            Assert.Contains("btTopCloud1: ", game.Run("tap Game6Manager.onClickCheckAnswer", "wait 1", "tap Game6Manager.onClickCheckAnswer", "wait 1", "show"));
        }
    }

    static string ExamAnswer(bool right)
    {
        // Same as Answer, but for the current exam question.
        return "tap GameExam1Manager.onBtClick " + Choice(GameExam1Manager.Instance.GameAnswerID, right);
    }

    [Fact]
    public void Exam_FourTimedPartsScoredByHeartsBestKept()
    {
        using (Session game = new Session())
        {
            Assert.Contains("txtTitle: บททดสอบภาษาอังกฤษ", Open(game, 111, "tap LevelSelectManager.onClickButtonGoToExam"));
            // The exam score starts at 0.
            Assert.Contains("txtScore: Score : 0", game.Run("tap GameExam1Manager.onClickNextGame", "wait 0.5", "show"));
            // After a wrong answer the test waits 2.5 seconds before the next answer, against 1.1
            // seconds after a right one. Two right answers make the score 2.
            game.Run(ExamAnswer(false), "wait 2.5");
            game.Run(ExamAnswer(true), "wait 1.1");
            Assert.Contains("txtScore: Score : 2", game.Run(ExamAnswer(true), "wait 1.1", "show"));
            // Each part is timed, and waiting 61.5 seconds runs out part i. The summary for part i
            // shows i+1 points: 2 from part one, plus one right answer in each later part. The
            // reset button appears only on the fourth summary.
            for (int i = 1; i <= 4; i++)
            {
                string summary = game.Run("wait 61.5", "show");
                Assert.Contains("txtTitle: สรุปคะแนน " + i + "/4", summary);
                Assert.Contains("ได้ " + (i + 1) + " คะแนน", summary);
                Assert.Equal(i == 4, summary.Contains("btReset: "));
                game.Run("tap GameExam1Manager.onClickNextGame", "wait 0.1");
                game.Run(i < 4 ? ExamAnswer(true) : "show", "wait 1.1");
            }
            // Resetting starts a second run, in which one right answer gives a score of 1.
            game.Run("tap ButtonUIManager.OnCLickResetGameOver", "wait 0.6", "tap GameExam1Manager.onClickNextGame", "wait 0.1");
            Assert.Contains("txtScore: Score : 1", game.Run(ExamAnswer(true), "wait 1.1", "show"));
            // Runs most of the part's clock down, then answers wrongly close to its end before
            // tapping next and answering again.
            game.Run("wait 58.2");
            game.Run(ExamAnswer(false), "wait 2.3", "tap GameExam1Manager.onClickNextGame");
            Assert.Contains("txtQuestion: " + GameExam1Manager.Instance.GameVocab + " คือ ", game.Run(ExamAnswer(true), "wait 0.5", "show"));
            // The stored exam score stays 5, the first run's total, rather than dropping to the
            // lower score of the second run.
            Assert.Equal(5, PlayerPrefs.GetInt("KeyScoreExam1"));
        }
    }

    [Fact]
    public void InGameButtons_PauseResumeRestartGameOverHomeVolumeSpeak()
    {
        using (Session game = new Session())
        {
            Open(game, 19, "tap LevelSelectManager.OnButtonClick 1");
            game.Run("tap Game5Manager.onClickNextGame", "wait 0.5");
            // While paused the timer is frozen: its line is the same after another second.
            string paused = game.Run("tap ButtonUIManager.OnClickPause", "wait 1", "show");
            Assert.Contains("txtPause: ", paused);
            // Moving the volume slider writes KeyMusicVolume straight to the prefs file.
            Assert.Contains(Line(paused, "txtTimes"), game.Run("wait 1", "set sliderSound 0.3", "show"));
            Assert.Contains("\"KeyMusicVolume\": 0.3", File.ReadAllText(game.PrefsFile));
            // The menu button opens a confirm dialog, and No closes it without leaving the game.
            Assert.Contains("txtDialog: ", game.Run("tap ButtonUIManager.OnClickMenuPause", "wait 0.5", "show"));
            Assert.DoesNotContain("txtDialog: ", game.Run("tap ButtonUIManager.OnClickDialogNo", "wait 0.5", "show"));
            // Resuming starts the timer again, so its line changes.
            string resumed = game.Run("tap ButtonUIManager.OnClickPlayPause", "wait 1.5", "show");
            Assert.DoesNotContain("txtPause: ", resumed);
            Assert.DoesNotContain(Line(paused, "txtTimes"), resumed);
            // A wrong answer followed by a restart brings lives back to x5.
            string restarted = game.Run(Answer(false), "tap ButtonUIManager.OnClickResetPause", "wait 1", "show");
            Assert.Contains("txtTitle: เกมทายศัพท์", restarted);
            Assert.Contains("txtLife: x5", restarted);
            LoseGame5(game);
            // Play again from game over goes back to level select. The volume saved earlier is
            // logged again when the next level starts.
            Assert.Contains("[scene] GameLevelSelect", game.Run("tap ButtonUIManager.OnClickPlayGameOver", "wait 0.5"));
            Assert.Contains("volumeMusic : 0.3", game.Run("tap LevelSelectManager.OnButtonClick 1", "wait 0.6"));
            LoseGame5(game);
            // Menu from game over, confirmed with Yes, leaves for the game menu scene.
            Assert.Contains("[scene] GameMenu", game.Run("tap ButtonUIManager.OnClickMenuGameOver", "tap ButtonUIManager.OnClickDialogYes", "wait 0.2"));
            // Opens game 1, level 1 and its start button, which switches to the GameManager scene
            // for the speak and slider checks.
            game.Run("tap GameMenuManager.OnClickGame1 1", "wait 0.5", "tap LevelSelectManager.OnButtonClick 1", "wait 0.6",
                "tap GameManager.onClickStartGame", "wait 0.5");
            Assert.Contains("[speech] " + GameManager.Instance.AnswerVocab.Vocab, game.Run("tap ButtonUIManager.OnClickSpeak"));
            game.Run("tap ButtonUIManager.OnClickPause");
            // Reopening pause shows the slider at the saved 0.3, compared to three decimal places.
            Assert.Equal(0.3f, GameObject.Find("sliderSound").GetComponent<UnityEngine.UI.Slider>().value, 3);
        }
    }

    [Fact]
    public void Game5Timer_RunningOutCostsALifeAnAnswerStopsIt()
    {
        using (Session game = new Session())
        {
            Open(game, 19, "tap LevelSelectManager.OnButtonClick 1");
            game.Run("tap Game5Manager.onClickNextGame");
            // At 14 seconds and again at 14.9, the question has not timed out. At 15.1 the timer
            // reads 0:00, a life is lost and the answer word is shown.
            string running = game.Run("wait 14", "show");
            Assert.Contains("txtLife: x5", running);
            Assert.DoesNotContain("txtVocab: ", running);
            Assert.Contains("txtLife: x5", game.Run("wait 0.9", "show"));
            string timedOut = game.Run("wait 0.2", "show");
            Assert.Contains("txtTimes: 0:00", timedOut);
            Assert.Contains("txtLife: x4", timedOut);
            Assert.Contains("txtVocab: " + Game5Manager.Instance.GameVocab, timedOut);
            game.Run("tap Game5Manager.onClickNextGame", "wait 0.1");
            // A right answer stops the timer, so 16 seconds later no time-out has happened and the
            // lives are unchanged.
            string right = game.Run(Answer(true), "wait 16", "show");
            Assert.Contains("txtLife: x4", right);
            Assert.DoesNotContain("txtTimes: 0:00", right);
            game.Run("tap Game5Manager.onClickNextGame", "wait 0.1");
            // A wrong answer costs one life. The timer takes no second life afterwards, so lives
            // go from x4 to x3.
            Assert.Contains("txtLife: x3", game.Run(Answer(false), "wait 16", "show"));
        }
    }

    [Fact]
    public void Tweens_LeavingGame6MidFlightKillsItsHeartsAndLaterHeartsStillScore()
    {
        using (Session game = new Session())
        {
            Open(game, 24, "tap LevelSelectManager.onClickButtonGoToExam");
            // Leaves Game 6 through the pause menu 0.85 seconds after the placements, while the
            // three-second scoring is still running.
            game.Run(Drag(1, 1), Drag(2, 2), Drag(3, 3), Drag(4, 4), "wait 0.85", "tap ButtonUIManager.OnClickMenuPause", "tap ButtonUIManager.OnClickDialogYes", "wait 0.5");
            game.Run("tap GameMenuManager.OnClickGame1 19", "wait 0.5", "tap LevelSelectManager.OnButtonClick 1", "wait 0.6");
            int score = Score(game.Run("tap Game5Manager.onClickNextGame", "wait 0.1", "show"));
            // A later Game 5 answer still scores, and the full log must contain no exception.
            Assert.Equal(score + 1, Score(game.Run(Answer(true), "wait 1.5", "show")));
            Assert.DoesNotContain("Exception", game.All);
        }
    }

    [Fact]
    public void Stars_FromTheWrongCountOnClear()
    {
        using (Session game = new Session())
        {
            Open(game, 19, "tap LevelSelectManager.OnButtonClick 1");
            int[] wrong = { 6, 7, 15, 16 };
            int[] stars = { 3, 2, 2, 1 };
            for (int i = 0; i < wrong.Length; i++)
            {
                // With the other arguments held at 100, the wrong count alone sets the stars: 6
                // gives 3 stars, 7 and 15 give 2, and 16 gives 1.
                Game5TextUIManager.Instance.updateGameOverText(true, 100, wrong[i], 100);
                Assert.Equal(stars[i], PlayerPrefs.GetInt("KeyUnlockGame1StarLevel_19_1"));
            }
        }
    }
}
