// Menus: hub start (offline and against the ads server), hub and main-menu buttons, level select, word lists, reward unlock, share/rate, screen fit.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Drives the hub, game menu, level select, word-list dropdown, reward unlock, share and rate
/// buttons and camera fit through Session commands. It then checks the text dump, the session log,
/// PlayerPrefs and live GameObjects. Online starts the ads server on a free local port, runs one
/// session pointed at it and stops the server afterwards. Sessions with no server, or with one
/// pointed at a port where nothing listens, are checked against the offline defaults. ToLevelSelect
/// reaches level select from the hub, and BackToLevelSelect reopens it from level select so the
/// scene rebuilds from the current prefs.
/// </summary>
public class MenuTests
{
    /// <summary>
    /// Holds the reward unlock time as a DateTime.ToBinary string. Tests move it back in time to
    /// check the 12-hour expiry: the countdown starts at 11:59, the unlock is kept at 719 minutes
    /// and removed at 721.
    /// </summary>
    const string RewardKey = "KeyDateRewardVocabCategory";

    static string ToLevelSelect(Session game, int id)
    {
        // Taps the hub's game-menu button, then the game with this id, and waits for level select
        // before dumping it.
        return game.Run("tap GameMenu2_OnClick.onClickGame2", "tap GameMenuManager.OnClickGame1 " + id, "wait 0.2", "show");
    }

    static string BackToLevelSelect(Session game, int id)
    {
        // Going back and reopening rebuilds level select, so prefs set by the test in between are
        // read again.
        return game.Run("tap DrowdownCategoryManager.onClickBackButton", "tap GameMenuManager.OnClickGame1 " + id, "wait 0.2", "show");
    }

    static int Options()
    {
        // Counts the dropdown entries: 16 normally, 17 once the reward unlock is active.
        return GameObject.Find("dropdown").GetComponent<Dropdown>().options.Count;
    }

    static string LoadedList()
    {
        // Returns the "filename" field of the first node of the vocab data currently loaded, such
        // as "vocab_NOUN".
        return VocabManager.Instance.DataNode[0]["filename"];
    }

    static int FreePort()
    {
        // Binding to port 0 lets the OS pick a free port. The listener is stopped straight away so
        // the port can be used by the caller.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    /// <summary>Starts the stand-in ads server on a free port and plays one session against it.</summary>
    static void Online(Action<Session> play)
    {
        // The session gets the server's address through --service.
        int port = FreePort();
        var server = AdsServer.Serve("http://127.0.0.1:" + port + "/", Path.Combine(AppContext.BaseDirectory, "ads_state.json"));
        try
        {
            using (var game = new Session("--service", "http://127.0.0.1:" + port))
            {
                // Waits until setupAds has been logged, so the server's config is in place before
                // play starts.
                game.WaitUntil(() => game.All.Contains("[android] setupAds("));
                play(game);
            }
        }
        finally
        {
            // Stopping the server in finally means a failed assertion still shuts it down.
            server.Stop();
        }
    }

    [Fact]
    public void HubStart_OfflineDefaultsOrServerConfig()
    {
        using (var game = new Session())
        {
            string shown = game.Run("wait 0.2", "show");
            // With no server, setupAds gets 3, empty ids and 10, and the extra-games button is not
            // shown.
            Assert.Contains("[android] setupAds(3, , , , , , 10)", game.All);
            Assert.Contains("[android] onHideBanner(เก่งศัพท์อังกฤษ with game Lite)", game.All);
            Assert.DoesNotContain("เกมคำศัพท์อื่นๆ", shown);
        }
        // Pointing the session at a port where nothing listens gives the same defaults.
        using (var game = new Session("--service", "http://127.0.0.1:" + FreePort()))
        {
            game.Run("wait 0.2");
            Assert.Contains("[android] setupAds(3, , , , , , 10)", game.All);
        }
        Online(game =>
        {
            // With the server running, setupAds gets the server's values and the extra-games
            // button appears.
            Assert.Contains("[android] setupAds(1, banner-66, full-66, analytic-66, fban-banner-66, fban-full-66, 5)", game.All);
            Assert.Contains("btGameVocabMore(Clone): เกมคำศัพท์อื่นๆ", game.Run("show"));
        });
    }

    [Fact]
    public void HubButtons_OpenScenesOldGameUrlsAndAbout()
    {
        using (var game = new Session())
        {
            string about = game.Run("tap GameMenu2_OnClick.onClickAbout", "show");
            Assert.Contains("txtMessageGo: ให้คะแนน", about);
            // The developer message appears on the about panel only when the server supplies it.
            Assert.DoesNotContain("txtDevMsg", about);
            Assert.DoesNotContain("txtMessageGo", game.Run("tap GameMenu2_OnClick.onClickBackPanelAbout", "show"));
            // Help opens a default store link offline and the server's URL online.
            Assert.Contains("[url] https://play.google.com/store/apps/details?id=com.example.vocabgame", game.Run("tap GameMenu2_OnClick.onClickHelp"));
            Assert.Contains("[android] onStartGameOld(CallGameOld)", game.Run("tap GameMenu2_OnClick.onClickGame3"));
            Assert.Contains("[url] https://example.com/page", game.Run("tap GameMenu2_OnClick.onClickOpenURL https://example.com/page"));
            Assert.Contains("[scene] GamePractice1_SelectCategory", game.Run("tap GameMenu2_OnClick.onClickGame1", "wait 0.2"));
            game.Run("tap SelectVocabCategoryManager.onClickBack", "wait 0.2");
            Assert.Contains("[scene] GameMenu", game.Run("tap GameMenu2_OnClick.onClickGame2", "wait 0.1"));
        }
        Online(game =>
        {
            string about = game.Run("tap GameMenu2_OnClick.onClickAbout", "show");
            Assert.Contains("txtDevMsg: ขอบคุณที่เล่นเกมของเรา", about);
            Assert.Contains("[url] https://example.com/help", game.Run("tap GameMenu2_OnClick.onClickHelp"));
        });
    }

    [Fact]
    public void MainMenu_SubMenusEtcUrlGameChoiceBackAndExit()
    {
        using (var game = new Session())
        {
            game.Run("tap GameMenu2_OnClick.onClickGame2", "wait 0.1");
            // Each of the five submenus lists games starting at the id shown. The fifth submenu's
            // first entry is followed by "-" instead of a space.
            string[] firstIds = { "1 ", "6 ", "10 ", "15 ", "19-" };
            for (int i = 1; i <= 5; i++)
            {
                string open = game.Run("tap GameMenuManager.onClickMenuGame" + i, "show");
                Assert.Matches("txtGames: [^:]+: " + firstIds[i - 1], open);
                // The ETC button is hidden while a submenu is open and comes back once it closes.
                Assert.DoesNotContain("btETC", open);
                string closed = game.Run("tap GameMenuManager.onCLikckCloseSubMenu" + i, "show");
                Assert.DoesNotContain("txtGames", closed);
                Assert.Contains("btETC: อื่นๆ", closed);
            }
            string etc = game.Run("tap GameMenuManager.onClickMenuETC", "show");
            Assert.Contains("txtEtc: ", etc);
            Assert.DoesNotContain("txtTitle", etc);
            string menu = game.Run("tap GameMenuManager.onCLickHideMenuEtc", "show");
            Assert.DoesNotContain("txtEtc", menu);
            Assert.Contains("txtTitle: เลือกเกม", menu);
            Assert.Contains("[url] https://example.com/x", game.Run("tap GameMenuManager.onClickOpenURL https://example.com/x"));

            // Choosing a game opens level select and stores its id under KeyCurrentSelectGame.
            Assert.Contains("[scene] GameLevelSelect", game.Run("tap GameMenuManager.OnClickGame1 7", "wait 0.1"));
            Assert.Equal(7, PlayerPrefs.GetInt("KeyCurrentSelectGame"));
            game.Run("tap DrowdownCategoryManager.onClickBackButton", "wait 0.1");
            Assert.Contains("[scene] Game2Menu", game.Run("tap GameMenuManager.onClickBackToMainMenu", "wait 0.1"));
            game.Run("tap GameMenu2_OnClick.onClickGame2", "wait 0.1");
            // Host.Run returns true while the app keeps running and false once the exit button has
            // ended it.
            Assert.True(game.Host.Run("wait 0.1"));
            Assert.False(game.Host.Run("tap GameMenuManager.onCLickExitApp"));
        }
    }

    [Fact]
    public void LevelSelect_ProgressButtonsUnlockedLoadsStartButtonPanelTop()
    {
        using (var game = new Session())
        {
            string shown = ToLevelSelect(game, 17);
            // Game 17 shows 15 level buttons, with no word-list dropdown and no reward button.
            Assert.Equal(15, shown.Split('\n').Count(l => l.StartsWith("btLevel")));
            Assert.DoesNotContain("dropdown:", shown);
            Assert.DoesNotContain("BtReward", shown);

            // The exam (111) and game 24 show a single start button with their own caption in
            // place of level buttons.
            foreach (string[] start in new[] { new[] { "111", "เริ่มสอบ!" }, new[] { "24", "เริ่มเกม!" } })
            {
                shown = BackToLevelSelect(game, int.Parse(start[0]));
                Assert.Contains("btExam: " + start[1], shown);
                Assert.DoesNotContain("btLevel", shown);
            }

            // With the highest level at 2 and 3 stars on level 1, level 2 is open and the rest are
            // locked. Tapping locked level 3 loads nothing, while level 2 loads Game1 and stores
            // KeyCurrentLevel.
            PlayerPrefs.SetInt("KeyLevelGameMax1", 2);
            PlayerPrefs.SetInt("KeyUnlockGame1StarLevel_1_1", 3);
            shown = BackToLevelSelect(game, 1);
            Assert.Contains("btLevel1: 1 (star3)", shown);
            Assert.Contains("btLevel2: 2 (starUnlock)", shown);
            Assert.Contains("btLevel15: 15 (starLock)", shown);
            Assert.DoesNotContain("[scene]", game.Run("tap LevelSelectManager.OnButtonClick 3", "wait 0.1"));
            Assert.Contains("[scene] Game1", game.Run("tap LevelSelectManager.OnButtonClick 2", "wait 0.1"));
            Assert.Equal(2, PlayerPrefs.GetInt("KeyCurrentLevel"));
        }
    }

    [Fact]
    public void WordLists_ChoiceLoadsBehindPanelAndIsKeptIdiomsAtOnce()
    {
        using (var game = new Session())
        {
            Assert.Contains("dropdown: คำกริยา 600 คำใช้บ่อย (Verb600)", ToLevelSelect(game, 1));
            Assert.Equal(16, Options());
            bool loadingShown = false;
            // The listener runs when the value changes and records whether the loading text is up
            // while the level buttons are hidden.
            GameObject.Find("dropdown").GetComponent<Dropdown>().onValueChanged.AddListener(
                v => loadingShown = GameObject.Find("txtLoad") != null && GameObject.Find("ParentButton") == null);
            game.Run("set dropdown 2");
            // Waits for loading to finish, when the text is gone and the buttons are back.
            game.WaitUntil(() => GameObject.Find("txtLoad") == null && GameObject.Find("ParentButton") != null);
            Assert.True(loadingShown);
            Assert.Equal("vocab_NOUN", LoadedList());
            // The choice is saved under KeyVocabGame1Select, and reopening level select shows it
            // again.
            Assert.Equal(2, PlayerPrefs.GetInt("KeyVocabGame1Select"));
            Assert.Contains("dropdown: คำนาม (NOUN)", BackToLevelSelect(game, 1));

            game.Run("tap DrowdownCategoryManager.onClickBackButton", "tap GameMenuManager.OnClickGame1 15");
            // Waits until the finish-load line is logged after game 15's load line, so the idiom
            // list has loaded before it is checked.
            game.WaitUntil(() => game.All.IndexOf("Load Game 4 with gameidSelect : 15") >= 0
                && game.All.LastIndexOf("finish load vocab update ui here") > game.All.IndexOf("Load Game 4"));
            Assert.Equal("vocab_Idiom", LoadedList());
            // After that, game 1's dropdown shows the idiom list.
            Assert.Contains("dropdown: สำนวน (Idiom)", BackToLevelSelect(game, 1));
        }
    }

    [Fact]
    public void RewardUnlock_AllListsWithCountdownExpiredRemoved()
    {
        using (var game = new Session())
        {
            ToLevelSelect(game, 1);
            Assert.Contains("txtReward: ดูโฆษณาเพื่อปลดล็อก", game.Run("tap LevelSelectManager.onCLickBuyReward", "show"));
            // Sending rewardSuccess stands for the ad's reward callback.
            game.Run("tap LevelSelectManager.onOkBuyReward", "send LevelSelectManager rewardSuccess", "wait 0.2");
            string shown = game.Run("show");
            // The unlock shows an 11:59 countdown, hides the reward button and adds a seventeenth
            // list, which is chosen at index 15.
            Assert.Contains("txtRewardTimeLeft: 11:59", shown);
            Assert.DoesNotContain("BtReward", shown);
            Assert.Equal(17, Options());
            Assert.Contains("dropdown: คำกริยา 4257 คำ (Verb)", game.Run("set dropdown 15", "show"));

            // Moving the unlock time back 721 minutes makes it expire when level select reopens.
            // The key is removed, the reward button returns and the choice drops back to the first
            // list.
            PlayerPrefs.SetString(RewardKey, DateTime.Now.AddMinutes(-721).ToBinary().ToString());
            shown = BackToLevelSelect(game, 1);
            Assert.False(PlayerPrefs.HasKey(RewardKey));
            Assert.Contains("BtReward: ปลดล็อกหมวดคำศัพท์ทั้งหมด", shown);
            Assert.Contains("dropdown: คำกริยา 600 คำใช้บ่อย (Verb600)", shown);
            Assert.Equal(16, Options());
        }
    }

    [Fact]
    public void ShareAndRate_AndroidIntentUrlAndAchievements()
    {
        using (var game = new Session())
        {
            // Sharing builds an Android send intent, starts it and reports the share achievement
            // at 100.
            string share = game.Run("tap ShareAndRate.OnAndroidTextSharingClick", "wait 0.1");
            Assert.Contains("[android] setAction(ACTION_SEND)", share);
            Assert.Contains("[android] putExtra(EXTRA_TEXT, เกมความรู้ ทายศัพท์อังกฤษ", share);
            Assert.Contains("[android] startActivity(android.content.Intent)", share);
            Assert.Contains("[social] ReportProgress(ACHIEVEMENT_SHARE_ID, 100)", share);
            // Rating opens the market link and reports the rate achievement at 100.
            string rate = game.Run("tap ShareAndRate.RateUs");
            Assert.Contains("[url] market://details?id=com.example.vocabgame", rate);
            Assert.Contains("[social] ReportProgress(ACHIEVEMENT_RATE_ID, 100)", rate);
        }
    }

    [Fact]
    public void ScreenFit_NarrowScreenWidensCameraWideKeepsIt()
    {
        using (var game = new Session("--screen", "1440x1080"))
        {
            // A 1440x1080 screen widens the camera size to 6.67, while a 1920x1080 screen keeps it
            // at 5.
            Assert.Contains("camera: 6.67\n", game.Run("show"));
        }
        using (var game = new Session("--screen", "1920x1080"))
        {
            Assert.Contains("camera: 5\n", game.Run("show"));
        }
    }

    [Fact]
    public void LevelButtons_SavedStarsBelowMaxOpenAtMaxLockedAbove()
    {
        using (var game = new Session())
        {
            // Highest level is 5. Level 3's saved 0 still shows one star, and level 4 has a key
            // only for game 1 yet shows one star. Level 5's saved 3 stars are ignored because it
            // is the open level, and level 6 stays locked despite its saved stars.
            PlayerPrefs.SetInt("KeyLevelGameMax2", 5);
            PlayerPrefs.SetInt("KeyUnlockGame1StarLevel_2_1", 2);
            PlayerPrefs.SetInt("KeyUnlockGame1StarLevel_2_2", 3);
            PlayerPrefs.SetInt("KeyUnlockGame1StarLevel_2_3", 0);
            PlayerPrefs.SetInt("KeyUnlockGame1StarLevel_1_4", 3);
            PlayerPrefs.SetInt("KeyUnlockGame1StarLevel_2_5", 3);
            PlayerPrefs.SetInt("KeyUnlockGame1StarLevel_2_6", 3);
            string shown = ToLevelSelect(game, 2);
            Assert.Contains("btLevel1: 1 (star2)", shown);
            Assert.Contains("btLevel2: 2 (star3)", shown);
            Assert.Contains("btLevel3: 3 (star1)", shown);
            Assert.Contains("btLevel4: 4 (star1)", shown);
            Assert.Contains("btLevel5: 5 (starUnlock)", shown);
            Assert.Contains("btLevel6: 6 (starLock)", shown);
        }
    }

    [Fact]
    public void RewardExpiry_KeptAt719MinutesRemovedAt721()
    {
        using (var game = new Session())
        {
            ToLevelSelect(game, 1);
            // At 719 minutes the unlock is kept, with the countdown at 00:00 and 17 lists.
            PlayerPrefs.SetString(RewardKey, DateTime.Now.AddMinutes(-719).ToBinary().ToString());
            string shown = BackToLevelSelect(game, 1);
            Assert.True(PlayerPrefs.HasKey(RewardKey));
            Assert.Contains("txtRewardTimeLeft: 00:00", shown);
            Assert.Equal(17, Options());

            // At 721 minutes the key is removed, the countdown disappears and the lists drop back
            // to 16.
            PlayerPrefs.SetString(RewardKey, DateTime.Now.AddMinutes(-721).ToBinary().ToString());
            shown = BackToLevelSelect(game, 1);
            Assert.False(PlayerPrefs.HasKey(RewardKey));
            Assert.DoesNotContain("txtRewardTimeLeft", shown);
            Assert.Equal(16, Options());
        }
    }
}
