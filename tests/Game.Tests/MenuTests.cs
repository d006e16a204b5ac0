// Jobs 1-8 through the example's menu scenes, from "Main" on, and their branches.
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Drives the menu scenes through TestHost's typed commands, then checks scene names, live
    /// engine objects and saved PlayerPrefs. Each test starts from a wiped prefs file that holds
    /// only the ints it passes. Menu boots "Main", and Levels goes on from there to the level
    /// carousel. Do returns the console text printed by its commands, and the One and Scene helpers
    /// read the engine's state after those commands have run.
    /// </summary>
    public class MenuTests
    {
        /// <summary>
        /// Reads the active scene's name at call time, so it reflects whatever load the preceding
        /// Do commands finished.
        /// </summary>
        static string Scene => SceneManager.GetActiveScene().name;
        /// <summary>
        /// Single throws unless exactly one live instance exists, so every use also asserts that
        /// the object is neither duplicated nor missing.
        /// </summary>
        static T One<T>() => Engine.Live<T>().Single();
        /// <summary>
        /// Returns only the text printed by these commands, so Contains checks never match output
        /// from earlier calls.
        /// </summary>
        static string Do(params string[] c) => TestHost.Do(c);

        /// <summary>
        /// Boot wipes PlayerPrefs and saves only the given ints before loading "Main". The 0.2 s
        /// wait lets the scene start before the test acts.
        /// </summary>
        static void Menu(params (string, int)[] prefs)
        {
            TestHost.Boot("Main", prefs);
            Do("wait 0.2");
        }

        /// <summary>
        /// Goes from the main menu through Play to LevelMode, with a short wait between the two
        /// presses.
        /// </summary>
        static void Levels(params (string, int)[] prefs)
        {
            Menu(prefs);
            Do("press Play", "wait 0.1", "press LevelMode");
        }

        [Fact]
        public void BootKeepsOneOfEachWhenMainLoadsAgain()
        {
            Menu();
            // The instance is kept before leaving so that Assert.Same can show that loading the
            // menu again did not replace it.
            mainc rig = mainc.主C;
            Do("press Shop", "press BackToMain", "wait 0.2");
            // Leaving the shop lands on the scene named "start", which is the same check the shop
            // tests make.
            Assert.Equal("start", Scene);
            Assert.Same(rig, One<mainc>());
            Assert.Single(Engine.Live<MyCommodity>());
            Assert.Single(Engine.Live<AudioManager>());
        }

        [Fact]
        public void MainMenuShowsSkinTitleFrogLabelsAndSounds()
        {
            // Saved skin index 1 makes the menu show "show_frog_red(Clone)" as the first child.
            // Choosing skin 1 in ShopBuysAndChoosesASkin gives the same child.
            Menu(("nowCommodety", 1));
            Assert.Equal("show_frog_red(Clone)", One<startCommodety>().transform.GetChild(0).name);
            // After 8 s the FPS label reads 60.00 and uses the highFPS colour.
            string shown = Do("wait 8", "show");
            Assert.Contains("text FPS: 60.00 FPS\ntext PlayLabel: Play", shown);
            Assert.Equal(One<HUDFPS>().highFPS, One<HUDFPS>().GetComponent<Text>().color);
            Assert.Equal(105, One<FrogShow>().grounds[2].position.x);
            Assert.Equal("主界面声音", mainc.主C.GetComponent<AudioSource>().clip.name);
            // BgMusic on leaves a playing "bg" source, and pressing Settings adds one holding
            // "StartButtonClick". The ?. lets the scan pass over sources that have no clip.
            Do("set BgMusic on", "press Settings");
            Assert.Contains(Engine.Live<AudioSource>(), s => s.isPlaying && s.clip.name == "bg");
            Assert.Contains(Engine.Live<AudioSource>(), s => s.clip?.name == "StartButtonClick");
        }

        [Fact]
        public void SettingsAreAppliedSavedAndRestored()
        {
            Menu();
            Do("press Settings", "set Music 0.2", "set Sound 0.7", "set CCC off", "set DOFD on");
            // The toggles act on the components at once, before anything is saved.
            Assert.Equal((false, true), (mainc.主C.赋予CCC.enabled, mainc.主C.赋予DOFD.enabled));
            // The shop round trip reloads the menu, so the checks below show the values came back
            // from prefs. The Sound slider is stored under key "Source", and the toggles are
            // stored as the ints 0 and 1.
            Do("press SettingsClose", "press Shop", "press Back", "wait 0.1");
            Assert.Equal((0.2f, 0.7f, 0, 1), (PlayerPrefs.GetFloat("Music"), PlayerPrefs.GetFloat("Source"), PlayerPrefs.GetInt("CCC"), PlayerPrefs.GetInt("DOFD")));
            manageUI ui = One<manageUI>();
            Assert.Equal((0.2f, 0.7f, false, true), (ui.musicUI.value, ui.sourceUI.value, ui.toggleCCC.isOn, ui.toggleDOFD.isOn));
            Assert.Equal(0.2f, mainc.主C.GetComponent<AudioSource>().volume);
        }

        [Fact]
        public void RemoveAdsIsDeclinedUnlessTheStorePays()
        {
            Menu();
            // Without a paying store, confirming prints PaymentDeclined, and the offer stays open
            // until No is pressed. Commodity6 is never written.
            Assert.Contains("PaymentDeclined", Do("press RemoveAds", "press RemoveAdsYes"));
            Assert.Contains("panel RemoveAdsOffer", Do("show"));
            Assert.DoesNotContain("panel RemoveAdsOffer", Do("press RemoveAdsNo", "show"));
            Assert.False(PlayerPrefs.HasKey("Commodity6"));
            // The next purchase succeeds, which saves the string "true" under Commodity6. The
            // RemoveAds button then stays gone, even after the shop reload.
            StoreStandIn.PayNextPurchase = true;
            Do("press RemoveAds", "press RemoveAdsYes");
            Assert.Equal("true", PlayerPrefs.GetString("Commodity6"));
            Assert.DoesNotContain("RemoveAds", Do("show"));
            Assert.DoesNotContain("button RemoveAds", Do("press Shop", "press Back", "wait 0.1", "show"));
        }

        [Fact]
        public void LeaderboardButtonShowsTheBoardsAndQuitEnds()
        {
            Menu();
            // Seeds the "levels" board, which Leaderboard then prints on one line as name and
            // score pairs.
            Do("scores levels Ann:300 Bob:120");
            Assert.Contains("[Game Center] leaderboard levels: Ann 300, Bob 120", Do("press Leaderboard"));
            Do("press Quit");
            Assert.True(Application.quitRequested);
        }

        [Fact]
        public void LevelSelectMovesAndLoadsTheCentreLevel()
        {
            // With level 1 scored 42 and the2Open saved, card 0 shows "42" and is open. Card 2 has
            // no Open key, so it is locked and its gold label shows the cost ": 100".
            Levels(("the1scores", 42), ("the2Open", 1));
            var cards = One<myscenemanage>().thecustomss;
            Assert.Equal(30, cards.Count);
            Assert.Equal(("42", true, false), (cards[0].showname.text, cards[0].openCustoms, cards[0].goldImage.enabled));
            Assert.Equal((false, ": 100"), (cards[2].openCustoms, cards[2].goldText.text));
            // A right tap moves one card along and a left tap moves back, leaving nowcustoms at 0.
            Do("tap 1000 500", "wait 0.2", "tap 50 500", "wait 0.2");
            Assert.Equal(0, One<myscenemanage>().nowcustoms);
            // A right-to-left swipe centres card 1, and tapping the centre loads "the2" with
            // nowcustom 1. Card index n maps to scene the(n+1).
            Do("swipe 900 500 400 500", "wait 0.2", "tap 540 500", "wait 0.3");
            Assert.Equal(("the2", 1), (Scene, mainc.主C.nowcustom));
        }

        [Fact]
        public void LevelSelectLayoutForPhoneOrTabletAndEndlessButton()
        {
            Menu();
            Do("press Play", "wait 0.1");
            var s = One<scenemanageUIscale>();
            Assert.Equal(new[] { new Vector2(360, -384), new Vector2(360, 192), new Vector2(216, 0), new Vector2(216, -840) },
                new[] { s.类型选择关卡, s.类型选择无尽, s.无尽选择递增, s.无尽选择随机 }.Select(r => r.anchoredPosition));
            // The platform is set before Back and Play, because the level button's position is
            // checked after reopening, where it reads (360, -480) instead of (360, -384).
            mainc.主C.当前平台 = mainc.平台.ipad;
            Do("press Back", "wait 0.3", "press Play", "wait 0.1");
            Assert.Equal(new Vector2(360, -480), One<scenemanageUIscale>().类型选择关卡.anchoredPosition);
            Do("press EndlessMode", "press Endless2", "wait 0.3");
            Assert.Equal("endless2", Scene);
        }

        [Fact]
        public void UnlockingALockedCardPaysAndOpensIt()
        {
            Levels(("MyCoins", 60));
            // Card 1 has no the2Open, so the centre tap shows UnlockCost 50 instead of loading the
            // level.
            Do("tap 1000 500", "wait 0.2", "tap 540 500");
            Assert.Contains("text UnlockCost: 50", Do("show"));
            Do("press UnlockYes");
            // 60 − 50 leaves 10 coins, the2Open is saved and the card opens, so the next tap loads
            // "the2".
            Assert.Equal((10, true), (PlayerPrefs.GetInt("MyCoins"), PlayerPrefs.HasKey("the2Open")));
            Assert.True(One<myscenemanage>().thecustomss[1].openCustoms);
            Do("tap 540 500", "wait 0.3");
            Assert.Equal("the2", Scene);
        }

        [Fact]
        public void TooFewCoinsShowTheNoticeAndNoFreesTheCarousel()
        {
            Levels(("MyCoins", 40));
            // 40 coins is below the 50 cost, so the notice appears and no coins are taken. After
            // UnlockNo the carousel responds to taps again.
            Do("tap 1000 500", "wait 0.2", "tap 540 500", "press UnlockYes");
            Assert.Contains("panel UnlockNotEnough", Do("show"));
            Assert.Equal(40, PlayerPrefs.GetInt("MyCoins"));
            Do("press UnlockNo", "tap 50 500", "wait 0.2");
            Assert.Equal(0, One<myscenemanage>().nowcustoms);
        }

        [Fact]
        public void WinPanelNextOffersTheUnlockAndGoesOn()
        {
            Menu(("MyCoins", 60));
            // Calls On通关 with 25 directly to reach the win panel without playing. Next then offers
            // the2's unlock, and 60 − 50 leaves 10 coins.
            mainc.主C.赋予控制组件.On通关(25);
            Do("press Next", "press NextUnlockYes", "wait 0.1");
            Assert.Equal(("the2", 10), (Scene, PlayerPrefs.GetInt("MyCoins")));
        }

        [Fact]
        public void ShopBuysAndChoosesASkin()
        {
            Menu(("MyCoins", 150));
            // The swipe reaches skin 1 at price 100, and buying it leaves 150 − 100 = 50 coins
            // with Commodity1 set to "true".
            Do("press Shop", "swipe 1900 600 100 600", "wait 0.2");
            Assert.Contains("text Price: :100", Do("show"));
            Do("press Buy");
            Assert.Equal((50, "true"), (PlayerPrefs.GetInt("MyCoins"), PlayerPrefs.GetString("Commodity1")));
            Do("press Choose", "wait 0.1");
            Assert.Equal(("start", 1, 1), (Scene, PlayerPrefs.GetInt("nowCommodety"), MyCommodity.MyInstance.NowCommodityIndex));
            Assert.Equal("show_frog_red(Clone)", One<startCommodety>().transform.GetChild(0).name);

            // Tapping left returns to skin 0. After swiping away from it, skin 0's object is
            // checked at half scale.
            Assert.Contains("text SkinName: " + MyCommodity.MyInstance.MyCommoditysName[0], Do("press Shop", "tap 300 600", "wait 0.3", "show"));
            Do("swipe 1900 600 100 600", "wait 0.3");
            Assert.Equal(new Vector3(0.5f, 0.5f, 0.5f), One<myshoppingmanage>().ShoppingObjects[0].transform.localScale);
        }

        [Fact]
        public void ShopNoticeRestoreAndBack()
        {
            Menu(("MyCoins", 150));
            // Two taps move two skins along, to one that 150 coins can't buy. The GoldNotEnough
            // notice is shown at 1.9 s and gone by 2.1 s, and the coins are unchanged.
            Do("press Shop", "tap 1500 600", "wait 0.2", "tap 1500 600", "wait 0.2", "press Buy");
            Assert.Contains("panel GoldNotEnough", Do("wait 1.9", "show"));
            Assert.DoesNotContain("panel GoldNotEnough", Do("wait 0.2", "show"));
            Assert.Equal(150, PlayerPrefs.GetInt("MyCoins"));
            Assert.Contains("恢复购买结果: True", Do("press Restore"));
            Do("press Back", "wait 0.1");
            Assert.Equal("start", Scene);
        }
    }
}
