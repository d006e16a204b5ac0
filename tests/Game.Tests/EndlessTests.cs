// Jobs 13 and 14, the endless modes, through the example's "endless" and "endless2" reached from "Main": countdown,
// the course ahead and behind, tiles (zhonglei, gridsManage, grids), leaderboard markers, death pay and panels by
// ranking type, and revive by ad.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    public class EndlessTests
    {
        /// <summary>
        /// Read through the main controller on every use, so after a second Enter it names the new
        /// run's frog rather than a destroyed one.
        /// </summary>
        static frogcontroller0 Frog => mainc.主C.获取青蛙控制;

        /// <summary>
        /// Each call reboots "Main" with 5 coins, so the coin totals asserted below are all counted
        /// from 5; the board string is the board's name followed by user:score pairs.
        /// </summary>
        static void Enter(string scene, string board, float seconds)
        {
            TestHost.Boot("Main", ("MyCoins", 5));
            TestHost.Do("scores " + board, "wait 0.1");
            SceneManager.LoadScene(scene);
            TestHost.Do("wait " + seconds);
        }

        // The frog leaves the camera's view at x and dies there; returns the screen a second later.
        static string DieAt(float x)
        {
            // Only x is chosen: y and z are set to 0, so the frog is lifted off the course as well
            // as moved along it.
            Frog.transform.position = new Vector3(x, 0, 0);
            return TestHost.Do("wait 1.1", "show");
        }

        [Fact]
        public void Endless1CountsDownRunsPaysACoinPer100UnitsAndRevivesAtASavedPoint()
        {
            // Entering only 0.1 s in lands inside the countdown, before any frog exists.
            Enter("endless", "EndLess01", 0.1f);
            Assert.Contains("text CountdownText: 3", TestHost.Do("show"));
            Assert.Null(mainc.主C.实例化青蛙);
            // 0.1 + 4.4 = 4.5 s from the load, by which time the countdown panel has gone and the
            // frog walks.
            TestHost.Do("wait 4.4");
            Assert.DoesNotContain("panel Countdown", TestHost.Do("show"));
            Assert.Equal(frogcontroller0.身体状态.行走, Frog.当前身体状态);
            // Precision 0 compares after rounding to whole units, so the particles only have to be
            // on the frog's x to within about half a unit.
            Assert.Equal(Frog.transform.position.x, Engine.Live<manageendless>().Single().赋予FollowParticles.position.x, 0);
            // Taken before the death, because the revive is expected to return the frog to this
            // last saved point.
            Vector3 saved = Frog.allendlessPos.Last();
            string shown = DieAt(1234);
            Assert.Contains("panel FailPanel", shown);
            // 1234 units at a coin per 100 gives 12, the remainder of 34 being dropped; 5 + 12 =
            // 17 coins.
            Assert.Contains("text FailGoldText: +12", shown);
            Assert.Equal(17, PlayerPrefs.GetInt("MyCoins"));
            TestHost.Do("press Revive");
            Assert.Equal(saved.x, Frog.transform.position.x, 0);
            // The frog comes back one unit above the saved point rather than on it.
            Assert.Equal(saved.y + 1, Frog.transform.position.y, 0);
        }

        [Fact]
        public void Endless2LaysItsCourseTo1000BeforeTheRunAndPaysPerLife()
        {
            Enter("endless2", "EndLess02", 0.05f);
            Transform course = Engine.Live<manageendless2>().Single().赋予场景;
            // Only 0.05 s after the load, while the countdown is still running, the course already
            // reaches at least 1000 units from the origin.
            Assert.True(course.GetComponentsInChildren<zhonglei>().Max(z => z.transform.position.magnitude) >= 1000);
            TestHost.Do("wait 4.4");
            // 550 units pays 5 coins.
            Assert.Contains("text FailGoldText: +5", DieAt(550));
            TestHost.Do("press Revive");
            // After the revive the second death at 880 pays 3, which is (880 - 550) / 100 rounded
            // down, so each life pays only for its own distance; 5 + 5 + 3 = 13.
            Assert.Contains("text FailGoldText: +3", DieAt(880));
            Assert.Equal(13, PlayerPrefs.GetInt("MyCoins"));
        }

        [Fact]
        public void TheBoardSetsTheRankingTypePanelAndIndexByBezierGetIndex()
        {
            Enter("endless", "EndLess01 a:100 b:200 c:300", 4.5f);
            EndLessDeathCanvas canvas = mainc.主C.赋予控制组件.赋予无尽死亡UI;
            Assert.Contains("panel EndLessDeathCanvas", DieAt(250));
            // The expected index comes from the same bezier.GetIndex the game is expected to use,
            // so the test fixes only the link to it and not any particular rank.
            Assert.Equal(bezier.GetIndex(250, new long[] { 100, 200, 300 }).ToString(), canvas.IndexText.text);
            Assert.Equal("+2", canvas.GoldText.text);
            // 250 beats some of the board's scores, and the test expects the rise sprite for it.
            Assert.Equal(canvas.MainRiseSprite, canvas.MainImage.sprite);
            TestHost.Do("press EndlessRevive");
            // After EndlessRevive a death at 50 shows no death canvas and pays nothing: 5 + 2 + 0
            // = 7 coins.
            string shown = DieAt(50);
            Assert.DoesNotContain("panel EndLessDeathCanvas", shown);
            Assert.Contains("text FailGoldText: +0", shown);
            Assert.Equal(7, PlayerPrefs.GetInt("MyCoins"));

            // "local" is the local player's id, so here the player's own best of 400 is above the
            // 300 reached and the lower sprite is expected.
            Enter("endless", "EndLess01 a:100 local:400", 4.5f);
            canvas = mainc.主C.赋予控制组件.赋予无尽死亡UI;
            DieAt(300);
            Assert.Equal(canvas.MainLowerSprite, canvas.MainImage.sprite);
            Assert.Equal(bezier.GetIndex(300, new long[] { 100, 400 }).ToString(), canvas.IndexText.text);
        }

        [Fact]
        public void LeaderboardMarkersStandOnTheCourseAtTheirScores()
        {
            // Range(8, 40) gives p8 to p47 with scores 40, 45 up to 235, spread along the early
            // part of the course.
            Enter("endless", "EndLess01 " + string.Join(" ", Enumerable.Range(8, 40).Select(i => "p" + i + ":" + i * 5)), 0.1f);
            var markers = Engine.Live<PlayerShowEndLessUI>().ToList();
            Assert.NotEmpty(markers);
            foreach (PlayerShowEndLessUI m in markers)
            {
                // Each marker stands at x equal to its score, and its name is recovered from that
                // x: x 120 gives p24.
                Assert.Equal(m.transform.position.x.ToString(), m.scoreText.text);
                Assert.Equal("p" + (int)m.transform.position.x / 5, m.showText.text);
                Assert.True(Physics.Raycast(m.transform.position, Vector3.down, out RaycastHit hit, 1f));
                // The ground lies 0.3 below each marker, within the 1-unit ray.
                Assert.Equal(0.3f, hit.distance, 3);
            }
        }

        [Fact]
        public void TheCourseGrowsAheadOfTheFrogAndIsRecycledBehindIt()
        {
            Enter("endless", "EndLess01", 4.5f);
            manageendless m = Engine.Live<manageendless>().Single();
            for (int i = 0; i < 6; i++)
            {
                // Picks a ground piece (MyType 0) more than 100 units ahead and sets the frog and
                // the main camera one unit above its top, half its height above its centre; six
                // such jumps cover over 600 units.
                Transform p = m.当前场景物体.First(z => z.MyType == 0 && z.transform.position.x > Frog.transform.position.x + 100).transform;
                Frog.transform.position = mainc.主C.transform.position = p.position + Vector3.up * (p.localScale.y / 2 + 1);
                TestHost.Do("wait 1.2");
            }
            // The course is expected to stretch more than 200 units past the frog after the jumps.
            Assert.True(Vector3.Distance(Frog.transform.position, m.当前场景物体.Last().transform.position) > 200);
            // The first live piece now lies beyond x 300, so pieces that fell behind have been
            // taken off the course.
            Assert.True(m.当前场景物体[0].transform.position.x > 300);
            Assert.True(m.当前难度 > 2);
            // Each of the five idle pools holds only pieces of its own kind.
            for (int kind = 0; kind < 5; kind++) Assert.All(m.当前空闲集合[kind], z => Assert.Equal(kind, z.MyType));
            // Every live piece is either on the course or idle in a pool, so recycling neither
            // leaks nor duplicates pieces.
            Assert.Equal(Engine.Live<zhonglei>().Count(), m.当前场景物体.Count + m.当前空闲集合.Sum(l => l.Count));
        }

        [Fact]
        public void AGroundPieceOfScale12GetsTwelveTilesAlongItsTopAndGivesThemBack()
        {
            // This piece is added by the test on top of the course the scene lays, so only the
            // tiles at y 50.5 are its own.
            Enter("endless", "EndLess01", 0.1f);
            zhonglei piece = Object.Instantiate(Engine.Live<manageendless>().Single().物体种类[0]);
            piece.transform.localScale = new Vector3(12, 1, 2.5f);
            piece.transform.position = new Vector3(0, 50, 0);
            piece.OnWaitCreateSubGrids();
            // The tiles are checked only after 6 s, which leaves time for any tiles laid after the
            // call.
            TestHost.Do("wait 6");
            // The piece is 1 high at y 50, so its top is at 50 + 0.5 = 50.5.
            var tiles = Engine.Live<grids>().Where(g => g.transform.position.y == 50.5f).OrderBy(g => g.transform.position.x).ToList();
            // Twelve one-unit tiles centred on x 0 stand at i - 5.5 for i from 0 to 11, that is
            // -5.5 to 5.5.
            Assert.Equal(Enumerable.Range(0, 12).Select(i => i - 5.5f), tiles.Select(t => t.transform.position.x));
            Assert.All(tiles, t => Assert.Equal(t.DepthMaterial, t.MyMR.material));
            piece.OnRemoveGrids();
            // After the tiles are removed each of them is expected to be back in the waiting list,
            // ready for reuse.
            Assert.Subset(gridsManage.instance.WaitGridsList.ToHashSet(), tiles.ToHashSet());
        }

        [Fact]
        public void TheTileUnderTheFrogLightsUpAndBouncesThenRestoresAndSettles()
        {
            Enter("endless", "EndLess01", 4.5f);
            // The lit tile is the one nearest the frog along x that shows the high material.
            grids lit = Engine.Live<grids>().Where(g => g.MyMR.material == g.HighMaterial)
                .OrderBy(g => Mathf.Abs(g.transform.position.x - Frog.transform.position.x)).First();
            Assert.Contains(Engine.Live<ParticlePlayer>(), p => p.MyPS1.isPlaying);
            TestHost.Do("wait 0.15");
            // 0.15 s after landing the tile's moving part has sunk more than 0.3 below its rest.
            Assert.True(lit.赋予运动物体.localPosition.y < -0.3f);
            TestHost.Do("wait 2");
            Assert.Equal(lit.DepthMaterial, lit.MyMR.material);
            // Two seconds later it is back at exactly 0 and shows the depth material again.
            Assert.Equal(0f, lit.赋予运动物体.localPosition.y);
        }
    }
}
