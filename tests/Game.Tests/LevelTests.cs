// Jobs 9-12 (play, finish and fail a level, the win panel) through "Main" and the levels "the1" and "the2", and the
// rules they rest on: the tongue's targets, the seesaw's turns, repeat wins, ads removed, leaving the camera's view,
// a locked next level.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Body = frogcontroller0.身体状态;

namespace Game.Tests
{
    public class LevelTests
    {
        /// <summary>
        /// The short wait lets the load take effect; Single fails the test unless exactly one frog
        /// is live.
        /// </summary>
        static frogcontroller0 Load(string level)
        {
            SceneManager.LoadScene(level);
            TestHost.Do("wait 0.05");
            return Engine.Live<frogcontroller0>().Single();
        }

        static string Scene => SceneManager.GetActiveScene().name;
        static float CameraZ => mainc.主C.赋予主摄像机.transform.localPosition.z;
        /// <summary>
        /// Order is the level's best score, the gross score, then the coins.
        /// </summary>
        static (int, int, int) Saved => (PlayerPrefs.GetInt("the1scores"), PlayerPrefs.GetInt("grossScore"), PlayerPrefs.GetInt("MyCoins"));

        [Fact]
        public void TheChosenSkinRunsJumpsEatsFliesSpeedsUpAndTheCameraFollows()
        {
            // nowCommodety 2 is expected to give the gold skin.
            TestHost.Boot("Main", ("nowCommodety", 2));
            frogcontroller0 frog = Load("the1");
            Assert.Equal("frog_gold(Clone)", frog.name);
            Assert.Empty(Engine.Live<thefly>());
            string shown = TestHost.Do("wait 1.4", "show");
            Assert.Equal(Body.行走, frog.当前身体状态);
            Assert.Contains("text hint: Tap JUMP", shown);
            // The distance display may trail the frog's x by up to 9 units.
            Assert.InRange(frog.transform.position.x - int.Parse(Engine.Live<runDistance>().Single().showUI.text), 0, 9);
            TestHost.Do("touch Jump");
            Assert.Equal((1, "frogjump"), (frog.跳跃次数, frog.赋予身体动画状态机.currentState));
            // Three touches in all give a count of 2 and the frogjump1 state: the third touch adds
            // no further jump.
            TestHost.Do("touch Jump", "touch Jump");
            Assert.Equal((2, "frogjump1"), (frog.跳跃次数, frog.赋予身体动画状态机.currentState));

            // At 1.4 + 12.45 = 13.85 s the frog is giant and boosted, and the camera has pulled
            // back beyond z -13.5.
            TestHost.Do("wait 12.45");
            Assert.True(frog.巨大化 && frog.爆速度 && CameraZ < -13.5);
            TestHost.Do("wait 3");
            // Three seconds on, every falling object has come below y 14 and at least one
            // collapsing grid is running.
            Assert.All(Engine.Live<falling>(), f => Assert.True(f.transform.position.y < 14));
            Assert.Contains(Engine.Live<collapsegrids>(), g => g.enabled);
            Assert.Equal(6, Engine.Live<Transform>().Count(t => t.name == "mountain(Clone)" || t.name == "cloud(Clone)"));
            Assert.Equal(7, Engine.Live<ParticleLoopManage>().Single().LoopParticles.Count);
            // The camera stays behind the frog by 0 to 5 units.
            Assert.InRange(frog.transform.position.x - mainc.主C.transform.position.x, 0, 5);
        }

        [Fact]
        public void TheTongueSwingsFromGroundAndFromTheSeesawAndEatsAFly()
        {
            // Each part reboots "Main", so the three runs share no state.
            TestHost.Boot("Main");
            frogcontroller0 frog = Load("the1");
            TestHost.Do("wait 1.4", "touch Jump", "wait 0.45", "touch Tongue", "wait 0.2");
            Assert.Equal(Body.摆动, frog.当前身体状态);
            Assert.True(CameraZ < -13);
            TestHost.Do("wait 2.5");
            Assert.Equal(Body.行走, frog.当前身体状态);

            TestHost.Boot("Main");
            frog = Load("the1");
            // At 3.65 s the tongue reaches the fly, which logs its line, counts one eaten fly and
            // turns on the fifth effect.
            Assert.Contains("frog will eat me!", TestHost.Do("wait 3.65", "touch Tongue", "wait 0.1"));
            Assert.Equal(1, Engine.Live<startgame>().Single().alreadyeatthefly);
            Assert.True(frog.GetComponent<fragtexiao>().texiaos[4].activeSelf);
            startgame game = Engine.Live<startgame>().Single();
            // Copies the second check time into the first, then calls OnEatTheFly again on the
            // same fly, and expects no exception in the log.
            game.checkDistTime[0] = game.checkDistTime[1];
            TestHost.Do("wait 0.01");
            game.OnEatTheFly(game.theflys[0]);
            Assert.DoesNotContain("Exception", TestHost.Do("wait 0.1"));

            TestHost.Boot("Main");
            frog = Load("the1");
            // At 18.2 s a jump and then the tongue catch the seesaw's left side, which tilts it.
            TestHost.Do("wait 18.2", "touch Jump", "wait 0.6", "touch Tongue", "wait 0.1");
            qiaoqiaoban seesaw = Engine.Live<qiaoqiaoban>().Single();
            Assert.True(frog.当前身体状态 == Body.摆动 && frog.舌头碰撞左侧 && seesaw.left);
            Assert.NotEqual(0, seesaw.transform.eulerAngles.z);
            TestHost.Do("touch Tongue", "wait 0.1");
            // A second tongue touch breaks the swing and lets go of the seesaw.
            Assert.True(frog.当前身体状态 == Body.摆动断 && !seesaw.enter);
        }

        [Fact]
        public void TheSeesawTurnsAndStopsOnEveryHitWhateverAngleItStartsFrom()
        {
            TestHost.Boot("Main");
            frogcontroller0 frog = Load("the1");
            qiaoqiaoban seesaw = Engine.Live<qiaoqiaoban>().Single();
            float Hit(float side)
            {
                float before = seesaw.transform.eulerAngles.z;
                // The side is the hit point's offset along x from the seesaw's centre: negative
                // for the left, positive for the right.
                frog.hitpoit = seesaw.transform.position + new Vector3(side, 0, 0);
                seesaw.OnTongueHit(frog);
                seesaw.OnLeave();
                TestHost.Do("wait 2");
                Assert.False(seesaw.enabled);
                // Adding 360 before the modulo keeps the turn in 0..360: from 350 to 100 gives
                // (100 - 350 + 360) % 360 = 110.
                return (seesaw.transform.eulerAngles.z - before + 360) % 360;
            }
            // Left hits turn it anticlockwise by over a quarter, past 360 by the third; a right hit turns it back.
            for (int i = 0; i < 3; i++) Assert.InRange(Hit(-2), 90, 180);
            // 180 to 270 equals -180 to -90, a clockwise turn back.
            Assert.InRange(Hit(2), 180, 270);
        }

        [Fact]
        public void FinishingTheFirstLevelSavesTheScorePaysFirstWinGoldAndShowsTheWinPanel()
        {
            TestHost.Boot("Main", ("MyCoins", 5));
            Load("the1");
            string run = TestHost.Do("wait 21.5", "show");
            // The run of 360 becomes both the best and the gross score, and 5 coins grow to 25, a
            // first win's 20.
            Assert.Equal((360, 360, 25), Saved);
            Assert.DoesNotContain("panel WinPanel", run);
            // The win panel shows only some seconds after the score is saved, not at 21.5 s.
            string shown = TestHost.Do("wait 3", "show");
            Assert.Contains("panel WinPanel", shown);
            Assert.Contains("text WinGold: + 20", shown);
            Assert.Contains("[Analytics] onSubEnd 1", shown);
            Assert.DoesNotContain("统计关卡失败", run + shown);
            Assert.All(Engine.Live<WinParticle>().Single().MyParticles, p => Assert.True(p.isPlaying));
        }

        [Fact]
        public void ARepeatWinPaysATenthAndAddsOnlyTheImprovementToTheGrossScore()
        {
            // Best 300, gross 500 and the first win already marked, so this run is a repeat.
            TestHost.Boot("Main", ("the1scores", 300), ("grossScore", 500), ("MyCoins", 7));
            PlayerPrefs.SetString("the1FistWin", "true");
            Load("the1");
            Assert.Contains("text WinGold: + 2", TestHost.Do("wait 24.5", "show"));
            // Only the 60-point improvement reaches the gross score (500 + 60 = 560), and a tenth
            // of 20 makes 7 + 2 = 9 coins.
            Assert.Equal((360, 560, 9), Saved);
        }

        [Fact]
        public void FallingIntoThePitKillsShowsTheFailPanelWithAnAdAndRetryOrBackFollow()
        {
            TestHost.Boot("Main");
            Load("the2");
            // By 2.5 s the frog is gone and the fail ad has been logged, but the fail panel
            // follows a second later.
            string death = TestHost.Do("wait 2.5", "show");
            Assert.Empty(Engine.Live<frogcontroller0>());
            Assert.Contains("失败全屏广告", death);
            Assert.DoesNotContain("panel FailPanel", death);
            Assert.Contains("panel FailPanel", TestHost.Do("wait 1", "show"));
            TestHost.Do("press Retry", "wait 0.1");
            Assert.Equal("the2", Scene);
            Assert.Single(Engine.Live<frogcontroller0>());
            TestHost.Do("wait 3.5", "press FailBack", "wait 0.1");
            Assert.Equal("scenemanage", Scene);
        }

        [Fact]
        public void WithAdsRemovedLeavingTheCameraViewKillsWithoutAnAd()
        {
            // Commodity6 set to 1 stands for ads removed.
            TestHost.Boot("Main", ("Commodity6", 1));
            frogcontroller0 frog = Load("the2");
            TestHost.Do("wait 1", "touch Jump", "wait 3");
            // Unity's Object truth test: a destroyed frog converts to false, so these lines check
            // it is still alive and then gone.
            Assert.True(frog);
            string death = TestHost.Do("wait 2.5");
            Assert.False(frog);
            Assert.Contains("统计关卡失败", death);
            Assert.DoesNotContain("失败全屏广告", death);
        }

        [Fact]
        public void TheWinPanelDoublesGoldByAdOncePer120SecondsAndNextLoadsTheOpenLevel()
        {
            TestHost.Boot("Main");
            PlayerPrefs.SetString("the2Open", "true");
            Load("the1");
            // The first WinAd press changes the shown gold to + 4.
            Assert.Contains("text WinGold: + 4", TestHost.Do("wait 24.5", "press WinAd", "show"));
            TestHost.Do("press WinAd");
            // The second press, inside the 120-second wait, adds nothing: the total stays at 24.
            Assert.Equal(24, PlayerPrefs.GetInt("MyCoins"));
            // About 55 s after the first ad, 120 - 55 = 65 s remain, shown as 01:05.
            Assert.Contains("text WinAdTime: 01:05", TestHost.Do("wait 54.5", "show"));
            TestHost.Do("press Next", "wait 0.1");
            Assert.Equal("the2", Scene);
        }

        [Fact]
        public void NextOffersToUnlockALockedLevelAndBackGoesToTheLevelSelect()
        {
            TestHost.Boot("Main");
            Load("the1");
            // "the2" is not open in this run, so Next offers an unlock for 50 instead of loading
            // it.
            string shown = TestHost.Do("wait 24.5", "press Next", "show");
            Assert.Contains("panel NextUnlockPanel", shown);
            Assert.Contains("text NextUnlockCost: 50", shown);
            TestHost.Do("press NextUnlockNo", "press WinBack", "wait 0.1");
            Assert.Equal("scenemanage", Scene);
        }
    }
}
