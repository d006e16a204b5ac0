// Job 15 ("ceshi": the test scripts) through the example's scene, and the rules of the scripts' shared helpers:
// bezier.GetIndex's ranking branches, Config's localize table and GoldOpenCustom's gold through "Main"'s rig.
using System.Linq;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Drives the "ceshi" scene from a fresh boot with clicks and waits, and calls the shared
    /// helpers directly with fixed inputs. GoldOpenCustom is reached as a component on mainc.主C
    /// after booting "Main" with 100 coins. Config.locale is static, so its test restores it in
    /// finally.
    /// </summary>
    public class TestSceneTests
    {
        [Fact]
        public void CeshiTogglesDepthDrawsTheLineAndMovesOnMouseUp()
        {
            TestHost.Boot("ceshi");
            Assert.Contains("text depthText: DepthTrue", TestHost.Do("show"));
            // Pressing depth flips the label to DepthFalse and disables the DepthOfFieldDeprecated
            // effect.
            Assert.Contains("text depthText: DepthFalse", TestHost.Do("press depth", "show"));
            Assert.False(Engine.Live<DepthOfFieldDeprecated>().Single().enabled);

            ceshi4 c4 = Engine.Live<ceshi4>().Single();
            // The line has 30 points and ends at 终点. Point 14 is expected to equal the quadratic
            // bezier midpoint, weighting 起点, 控制点 and 终点 by 0.25, 0.5 and 0.25.
            Assert.Equal(30, c4.渲染线.positionCount);
            Assert.Equal(c4.终点.position, c4.渲染线.GetPosition(29));
            Assert.Equal(0.25f * c4.起点.position + 0.5f * c4.控制点.position + 0.25f * c4.终点.position, c4.渲染线.GetPosition(14));

            Transform mover = Engine.Live<ceshiscene>().Single().transform;
            float z = mover.position.z;
            // One click moves the mover's z by 1/60, compared to 4 decimals, and activates the
            // texiao object.
            TestHost.Do("click 900 500");
            Assert.Equal(z + 1f / 60, mover.position.z, 4);
            Assert.True(Engine.Live<texiaoInvisible>().Single().texiao.activeSelf);
        }

        [Fact]
        public void QingwaJumpsTwiceOnClickAndSwingsFromTheFloorOntoTheCeiling()
        {
            TestHost.Boot("ceshi");
            qingwa frog = Engine.Live<qingwa>().Single();
            TestHost.Do("wait 0.1");
            Assert.Equal(qingwa.身体状态.静态, frog.当前身体状态);
            TestHost.Do("click 900 500");
            Assert.Equal("tiao0", frog.赋予身体动画状态机.currentState);
            // After three clicks spaced 0.6 s apart, 跳跃次数 reads 2 and the body state is 跳落.
            TestHost.Do("wait 0.6", "click 900 500", "wait 0.6", "click 900 500");
            Assert.Equal(2, frog.跳跃次数);
            Assert.Equal(qingwa.身体状态.跳落, frog.当前身体状态);

            // The tongue line is placed at local (0.3, 0.2, 0) before the click with extra
            // argument 1. That click starts 摆动, with the line's first point at its own world
            // position.
            frog.赋予舌头线.transform.localPosition = new Vector3(0.3f, 0.2f, 0);
            TestHost.Do("click 900 500 1");
            Assert.Equal(qingwa.舌头状态.摆动, frog.当前舌头状态);
            Assert.Equal(frog.赋予舌头线.transform.position, frog.赋予舌头线.GetPosition(0));
            Assert.Equal("baidong", frog.赋予身体动画状态机.currentState);
            // After 3 s the tongue is at 静止, the frog is rotated to (0, 180, 180) and it has
            // passed x = 5.
            TestHost.Do("wait 3");
            Assert.Equal(qingwa.舌头状态.静止, frog.当前舌头状态);
            Assert.Equal(new Vector3(0, 180, 180), frog.transform.eulerAngles);
            Assert.True(frog.transform.position.x > 5);
        }

        [Fact]
        public void GetIndexRanksAScoreAmongAscendingBoardScores()
        {
            long[] small = { 10, 20, 30, 40 };
            long[] big = Enumerable.Range(1, 20).Select(i => i * 10L).ToArray();
            long[] bigger = Enumerable.Range(1, 40).Select(i => i * 10L).ToArray();
            // Most cases give one more than the number of board scores above the score. For
            // example, 25 in 10..40 has 30 and 40 above it, giving 3, and 55 in 10..200 has 15
            // above it, giving 16. In the four-score array, equalling the top gives 0 and
            // equalling the lowest gives 5.
            Assert.Equal(5, bezier.GetIndex(10, small));
            Assert.Equal(1, bezier.GetIndex(50, small));
            Assert.Equal(3, bezier.GetIndex(25, small));
            Assert.Equal(2, bezier.GetIndex(35, small));
            Assert.Equal(0, bezier.GetIndex(40, small));
            Assert.Equal(11, bezier.GetIndex(100, big));
            Assert.Equal(16, bezier.GetIndex(55, big));
            Assert.Equal(6, bezier.GetIndex(155, big));
            Assert.Equal(2, bezier.GetIndex(195, big));
            Assert.Equal(40, bezier.GetIndex(15, bigger));
        }

        [Fact]
        public void LocalizeTableGivesTheLocaleTextOrElseTheKey()
        {
            string locale = Config.locale;
            try
            {
                // "en" maps "play" to "Play" and returns an unknown key as it is. "fr" also
                // returns the key, "play".
                Config.locale = "en";
                Assert.Equal("Play", Config.GetLocalize("play"));
                Assert.Equal("no_such_label", Config.GetLocalize("no_such_label"));
                Config.locale = "fr";
                Assert.Equal("play", Config.GetLocalize("play"));
            }
            finally { Config.locale = locale; }
        }

        [Fact]
        public void GoldOpenCustomPaysFirstWinThenATenthRoundedUpAndUnlocksOnlyWhenCovered()
        {
            TestHost.Boot("Main", ("MyCoins", 100));
            GoldOpenCustom gold = mainc.主C.GetComponent<GoldOpenCustom>();
            // The first win on level 1 pays 25 and saves "the2FistWin". The repeat win pays
            // PassCustomsGold 3, which is 25/10 = 2.5 rounded up, so 100 becomes 128.
            gold.OnWin(1);
            Assert.Equal(125, PlayerPrefs.GetInt("MyCoins"));
            Assert.Equal("true", PlayerPrefs.GetString("the2FistWin"));
            gold.OnWin(1);
            Assert.Equal(3, gold.PassCustomsGold);
            Assert.Equal(128, PlayerPrefs.GetInt("MyCoins"));

            // Index 3 fails and changes nothing. Index 2 opens "the3" for 100, leaving 128 − 100 =
            // 28, which matches card 2's ": 100" label.
            Assert.False(gold.OnOpenCustom(3));
            Assert.Equal(128, PlayerPrefs.GetInt("MyCoins"));
            Assert.False(PlayerPrefs.HasKey("the4Open"));
            Assert.True(gold.OnOpenCustom(2));
            Assert.Equal(28, PlayerPrefs.GetInt("MyCoins"));
            Assert.Equal("true", PlayerPrefs.GetString("the3Open"));
        }
    }
}
