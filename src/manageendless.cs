/*
 * Builds and recycles an endless course of platforms ahead of the frog and places leaderboard
 * markers along it. Before play, OnCreateGround seeds one pooled copy per piece type and lays
 * pieces until the last one is 创建距离 from the origin. Once OnReadyStart sets GameState, Update
 * checks about once a second whether the frog is within that distance of the last piece; if so, it
 * builds the next pattern from the shuffled queue 生成关卡, which OnPromoteDifficulty refills as
 * difficulty rises. Pieces left behind go back to per-type pools in 当前空闲集合 for On组建材料 to reuse.
 * Leaderboard scores loaded through Social are treated as x positions and drawn as markers on
 * platforms. On death, OnReturGoldAndUIType converts the distance run into coins and compares the
 * score with the loaded leaderboard.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using Example;

public class manageendless : MonoBehaviour
{
    //----------------------
    public Transform 赋予场景, 赋予空闲集合, 赋予死亡障碍, 赋予FollowParticles;
    public PlayerShowEndLessUI 赋予showEndlessUIType;
    //控制创建物体
    public List<List<zhonglei>> 当前空闲集合 = new List<List<zhonglei>>();
    /// <summary>
    /// Live pieces in creation order, from left to right. The last entry is the anchor that new
    /// patterns are placed after and that distance checks use. The first two entries are the ones
    /// tested for recycling.
    /// </summary>
    public List<zhonglei> 当前场景物体 = new List<zhonglei> { };

    [HideInInspector]
    public bool cancontinueLoad = true;//开场延缓读取排行榜启动
    /// <summary>
    /// Retry budget for an empty score result; it is spent one per retry and is never refilled.
    /// </summary>
    private int loadcount = 3;//排行榜加载时，读取错误后再次读取次数

    public int 当前难度 = 1;
    private int 难度上限 = 10;
    public int 难度提升数量 = 4;
    /// <summary>
    /// Number of pieces left before the next difficulty step. Because it starts at 0, the very
    /// first OnPromoteDifficulty call raises the difficulty and fills 生成关卡.
    /// </summary>
    public int 提升难度倒计 = 0;
    public List<zhonglei> 物体种类;
    /// <summary>
    /// Scratch list filled by On组建材料 and emptied at the end of each pattern method. Its order
    /// follows the order of the On组建材料 calls.
    /// </summary>
    private List<zhonglei> moves = new List<zhonglei>();
    /// <summary>
    /// Distance from the frog (or from the origin during setup) to the last piece below which
    /// another pattern is built.
    /// </summary>
    public int 创建距离 = 233;
    /// <summary>
    /// Seconds accumulated since the last distance check that found the course long enough.
    /// </summary>
    private float checktime = 0;

    private float dis = 0;
    private bool setnull = false;
    private bool openBackAmbient = true;
    /// <summary>
    /// Queue of pattern numbers 1 to 10. On创建 consumes it from the front.
    /// </summary>
    public List<int> 生成关卡 = new List<int> { };
    IScore[] endless01IScores;//先查询的排名详细信息
    /// <summary>
    /// Score values copied from the loaded leaderboard. OnCreatEndLessLeaderboard uses each one as
    /// a world x position.
    /// </summary>
    long[] endless01IScoresvalue;//排名组
    string[] usernames = null;//排名组的用户信息
    /// <summary>
    /// Index of the next score that still needs a marker; it only moves forward.
    /// </summary>
    int scoresIndex;//

    bool canshow = false;//能否开始显示UI
    bool canCreatShowUI = false;//排行榜分数加载后，查找排行显示是否查找完毕
    private Vector3 ThedeathPos = Vector3.zero;//本次死亡位置

    //GameCenter
    bool isNetworkOpen = false;//当前开启的网络
    string theusername = null;//玩家名字
    string theuserid = null;//玩家id
    bool inRanking = false;//玩家在排行榜上
    bool RankHaveNotLength = false;//排行榜没有分数
    int myRankingIndex = 0;//玩家在排行榜中的序列

    //控制跑酷过场
    bool GameState = false;//是否进入游戏

    private void Awake()
    {
        // Runs before Start, so the frog position, sign-in and the score request are all started
        // before the ground is built.
        On初始化();
    }

    void Start()
    {
        Debug.Log("统计无尽开始");
        Tianti.AppLogger.onSubStart("8888");
        // Builds the starting course synchronously before any frame updates.
        OnCreateGround();

        GuanGao.LoadExpressBannerAd();
        GuanGao.LoadFullScreenVideoAd();
        GuanGao.LoadExpressRewardAd();
        GuanGao.ShowExpressBannerAd();
    }


    void Update()
    {
        // Nothing is generated or recycled until OnReadyStart has set GameState.
        if (GameState)
        {
            On检测();
            OnMoveFollowParticles();
        }

    }



    void On初始化()
    {
        //玩家初始位置
        mainc.主C.OnEndLess01ResettingPosx(this);
        //登录游戏中心
        Social.localUser.Authenticate(HandleAuthenticated);
        //获取排行榜分数

        OnLoadScores();

    }

    void OnMoveFollowParticles()
    {
        // Skips the frame while the frog instance is absent.
        if (mainc.主C != null && mainc.主C.实例化青蛙 != null)
        {
            赋予FollowParticles.transform.position = mainc.主C.实例化青蛙.transform.position;
        }
    }

    #region 创建场景

    void OnCreateGround()
    {


        // The first pass through the loop sees an empty list, which makes On初始创建 seed the pools
        // and the start platform. Later passes add patterns until the last piece is 创建距离 from the
        // origin.
        do
        {
            On初始创建();
            dis = Vector3.Distance(Vector3.zero, 当前场景物体[当前场景物体.Count - 1].transform.position);
        }
        while (dis < 创建距离);//第一次创建    
    }

    public void OnReadyStart()
    {
        // Clearing cancontinueLoad here ends score retries. After this, a later empty result is
        // recorded as an empty leaderboard instead of being retried.
        cancontinueLoad = false;
        GameState = true;
    }

    void OnLoadScores()
    {
        if (cancontinueLoad)
        {
            // The callback fires later, so the fields it sets may still be unset when the first
            // patterns or a death are processed.
            Social.LoadScores("EndLess01", (scores) =>//加载排行信息
            {
                if (scores.Length != 0)
                {
                    RankHaveNotLength = false;
                    scoresIndex = 0;
                    endless01IScores = scores;
                    endless01IScoresvalue = new long[scores.Length];
                    usernames = new string[scores.Length];
                    for (int i = 0; i < scores.Length; i++)
                    {
                        endless01IScoresvalue[i] = scores[i].value;
                        //读取玩家用户名
                        usernames[i] = scores[i].userID;
                        //判断玩家是否在排行榜内
                        if (!inRanking)
                        {
                            // This match uses theuserid, which HandleAuthenticated sets. inRanking
                            // can only become true if authentication has already finished when
                            // this callback runs.
                            if (scores[i].userID == theuserid)
                            {
                                inRanking = true;
                                myRankingIndex = i;
                            }
                        }

                    }
                    //从新加载排行分数组中的usernames

                    canshow = true;
                    // From here on, newly placed platforms may receive score markers.
                    canCreatShowUI = true;
                    // usernames first holds user ids. This callback then overwrites them by index
                    // with display names, so markers made before it runs show ids.
                    Social.LoadUsers(usernames, (theUserProfile) =>//分数组的用户信息
                    {

                        for (int i = 0; i < theUserProfile.Length; i++)
                        {
                            usernames[i] = theUserProfile[i].userName;
                        }
                    });
                }
                else
                {
                    // An empty result while loading is still allowed spends one retry, up to three
                    // in total. Once OnReadyStart has run, an empty result sets RankHaveNotLength
                    // instead.
                    if (cancontinueLoad)
                    {
                        if (loadcount > 0)
                        {
                            loadcount -= 1;
                            OnLoadScores();
                        }
                    }
                    else
                    {
                        RankHaveNotLength = true;
                    }

                }

            }
);
        }

    }

    //创建场景
    void On初始创建()
    {
        // Every call after the first one simply adds the next queued pattern.
        if (当前场景物体.Count > 0)
        {
            On创建();


        }
        else
        {
            //创建复制件
            for (int i = 0; i < 物体种类.Count; i++)
            {
                // Seeds each pool with one parked copy at x = -200, so every type index has a list
                // even before anything is recycled.
                zhonglei d = Instantiate(物体种类[i], new Vector3(-200, 0, 0), Quaternion.identity);
                当前空闲集合.Add(new List<zhonglei>());
                当前空闲集合[i].Add(d);
                d.transform.SetParent(赋予空闲集合);
            }

            zhonglei zl;
            // The start platform is not taken from the pool. It is 40 wide, centred at x = 16.4,
            // so its right edge sits at 36.4.
            zl = Instantiate(物体种类[0]);
            zl.transform.localScale = new Vector3(40, 1, 2.5f);
            zl.transform.position = new Vector3(16.4f, -2.7f, 0);

            当前场景物体.Add(zl);
            zl.transform.SetParent(赋予场景);
            zl.OnWaitCreateSubGrids();
            // Fills 生成关卡 before any pattern is requested.
            OnPromoteDifficulty();

        }


    }

    //不断检测创建
    void On检测()
    {
        // The distance check runs only after more than a second has accumulated. While the frog is
        // still closer than 创建距离, a pattern is added on each frame until the gap reaches that
        // distance.
        if (checktime > 1f)
        {
            if (mainc.主C.实例化青蛙 != null)
            {
                dis = Vector3.Distance(mainc.主C.实例化青蛙.transform.position, 当前场景物体[当前场景物体.Count - 1].transform.position);
                if (dis < 创建距离)
                {
                    On创建();
                }
                else
                {
                    // Subtracting one second instead of resetting keeps any time beyond the
                    // second. It also starts a recycling pass.
                    checktime = checktime - 1;
                    setnull = true;
                }
            }

        }

        checktime = checktime + Time.deltaTime;

        if (setnull)
        {
            // OnMoveNull keeps running on each frame until it finds nothing left to recycle and
            // clears setnull.
            OnMoveNull();
        }

    }

    void On创建()
    {
        // An empty queue builds nothing here; OnPromoteDifficulty below still counts the call
        // down.
        if (生成关卡 != null && 生成关卡.Count > 0)
        {
            switch (生成关卡[0])
            {
                #region One
                case 1:
                    {
                        OnOne();
                    }
                    break;
                #endregion
                #region Two
                case 2:
                    {
                        OnTwo();
                    }
                    break;
                #endregion
                #region Three
                case 3:
                    {
                        OnThree();
                    }
                    break;
                #endregion
                #region Four
                case 4:
                    {
                        OnFour();
                    }
                    break;
                #endregion
                #region Five
                case 5:
                    {
                        OnFive();
                    }
                    break;
                #endregion
                #region Six
                case 6:
                    {
                        OnSix();
                    }
                    break;
                #endregion
                #region Seven
                case 7:
                    {
                        OnSeven();
                    }
                    break;
                #endregion
                #region Eight
                case 8:
                    {
                        OnEight();
                    }
                    break;
                #endregion
                #region Nine
                case 9:
                    {
                        OnNine();
                    }
                    break;
                #endregion
                #region Ten
                case 10:
                    {
                        OnTen();
                    }
                    break;
                    #endregion
            }
            // Removing the head after building keeps the queue length equal to 提升难度倒计. Both reach
            // zero on the same call, and the queue is then rebuilt.
            生成关卡.RemoveAt(0);
        }
        OnPromoteDifficulty();
    }
    #endregion



    #region 移除场景
    void OnMoveNull()
    {
        // This uses Unity's destroyed-object check: a piece destroyed elsewhere is dropped from
        // the list instead of being recycled.
        if (!当前场景物体[0])
        {
            当前场景物体.RemoveAt(0);
        }

        if (mainc.主C.实例化青蛙 != null)
        {
            //死亡障碍跟随
            if (赋予死亡障碍.position.y > mainc.主C.实例化青蛙.transform.position.y)
            {
                // This is the barrier check. The frog dies when the barrier's y is above the
                // frog's y.
                mainc.主C.获取青蛙控制.On死亡();
            }
            //检测超出视线范围
            if (当前场景物体[0].transform.position.x + 当前场景物体[0].transform.localScale.x * .5f + 200 < mainc.主C.实例化青蛙.transform.position.x)
            {
                //回收空闲
                赋予死亡障碍.position = new Vector3(mainc.主C.实例化青蛙.transform.position.x, 当前场景物体[0].transform.position.y - 70f, 0);
                // A piece is recycled once its right edge is more than 200 units behind the frog's
                // x. For example, a piece at x = 16.4 with width 40 is recycled after the frog
                // passes x = 236.4. The barrier is moved under the frog at 70 below the first
                // piece.
                当前空闲集合[当前场景物体[0].MyType].Add(当前场景物体[0]);
                当前场景物体[0].transform.SetParent(赋予空闲集合);
                //场景中物体回收
                当前场景物体[0].OnRemoveGrids();

                当前场景物体.RemoveAt(0);
            }
            else if (当前场景物体[1].transform.position.x + 当前场景物体[1].transform.localScale.x * .5f + 200 < mainc.主C.实例化青蛙.transform.position.x)
            {//定期

                //回收空闲
                赋予死亡障碍.position = new Vector3(mainc.主C.实例化青蛙.transform.position.x, 当前场景物体[0].transform.position.y - 70f, 0);

                // When the first piece is still in range, the second one is tested instead. This
                // catches short pieces, such as markers or blocks, that end before the platform
                // before them.
                当前空闲集合[当前场景物体[1].MyType].Add(当前场景物体[1]);
                当前场景物体[1].transform.SetParent(赋予空闲集合);
                //场景中物体回收
                当前场景物体[1].OnRemoveGrids();
                当前场景物体.RemoveAt(1);
            }
            else
            {
                // Nothing more to recycle, so the next frames stop calling this method.
                setnull = false;
            }
        }

    }
    #endregion

    #region 创建关卡选择-提升难度
    /// <summary>
    /// Called once per built pattern. When the countdown runs out, it raises the difficulty (up to
    /// 10), raises the batch size (up to 8), and refills 生成关卡 with exactly 提升难度倒计 pattern numbers.
    /// </summary>
    void OnPromoteDifficulty()//提升难度
    {
        提升难度倒计--;
        if (提升难度倒计 <= 0)
        {
            if (当前难度 < 难度上限)
            {
                当前难度 += 1;

            }
            if (难度提升数量 < 8)
                难度提升数量 += 1;//数量与难度无关
            // The batch size is drawn from about 80% to 120% of 难度提升数量, and the upper bound is
            // exclusive. At 8 this is Random.Range(6, 9), so 6, 7 or 8.
            提升难度倒计 = UnityEngine.Random.Range((int)(难度提升数量 * 0.8f), (int)(难度提升数量 * 1.2f));
            生成关卡.Clear();
            // When the batch is at least the difficulty, every level from 1 to 当前难度 gets
            // averageCount entries. Each leftover entry is drawn with Random.Range(1, 当前难度), which
            // excludes the current level. Example: difficulty 2 with batch 5 gives 1,1,2,2 plus
            // one more 1.
            int averageCount = 提升难度倒计 / 当前难度;
            int surplusCount = 提升难度倒计 % 当前难度;
            if (averageCount > 0)
            {
                for (int i = 1; i <= 当前难度; i++)
                {
                    for (int a = 1; a <= averageCount; a++)
                    {
                        生成关卡.Add(i);
                    }
                }
                if (surplusCount > 0)
                {
                    for (int z = 1; z < surplusCount + 1; z++)
                    {
                        生成关卡.Add(UnityEngine.Random.Range(1, 当前难度));
                    }
                }
            }
            else
            {
                // When the batch is smaller than the difficulty, the current level is included
                // once and the rest are drawn from 1 to 当前难度. Example: difficulty 10, batch 7
                // gives a 10 plus six random values from 1 to 10.
                生成关卡.Add(当前难度);
                for (int i = 1; i < 提升难度倒计; i++)
                {
                    生成关卡.Add(UnityEngine.Random.Range(1, 当前难度 + 1));
                }
            }
            //打乱生成关卡的位置
            for (int i = 0; i < 生成关卡.Count; i++)
            {
                // Swaps each slot with a random slot to shuffle the order. The count of each value
                // stays the same.
                int rng = UnityEngine.Random.Range(0, 生成关卡.Count);
                if (rng != i)
                {
                    int setin = 生成关卡[i];//其实不用
                    生成关卡[i] = 生成关卡[rng];
                    生成关卡[rng] = setin;
                }
            }
        }
    }

    #endregion

    #region 生成随机关卡样式-分10个难度
    /// <summary>
    /// Adds a single type-0 platform. Every pattern places a piece after the anchor in the same
    /// way: anchor centre + half the anchor's width + half the new width + a gap. This puts the gap
    /// between the two edges.
    /// </summary>
    void OnOne()//生成1号关卡
    {
        On组建材料(new Vector2(0, 1));
        var beginobj = 当前场景物体[当前场景物体.Count - 1].transform;
        // The width is 10, 15, 20 or 25, and the thickness is 1 or 2.
        moves[0].transform.localScale = new Vector3(UnityEngine.Random.Range(2, 6) * 5, UnityEngine.Random.Range(1, 3), 2.5f);

        float standard = UnityEngine.Random.Range(0, 1f);
        // One random value ties height to gap: a larger rise allows a smaller maximum gap. At
        // standard 0 the platform drops 10 with a gap of 15 to 45. At standard 1 it rises 2 with a
        // gap of 15 to 30.
        float a = Mathf.Lerp(-10, 2, standard);
        float c = Mathf.Lerp(45, 30, standard);
        float b = UnityEngine.Random.Range(15f, c);
        moves[0].transform.position = new Vector3(beginobj.position.x + beginobj.localScale.x * .5f + moves[0].transform.localScale.x * .5f + b, beginobj.position.y + a, 0);
        // Must run after the position is final, because the marker range comes from this
        // transform's bounds.
        OnCreatEndLessLeaderboard(moves[0].transform);
        // The new platform becomes the anchor for the next pattern.
        当前场景物体.Add(moves[0]);

        foreach (var item in moves)
        {
            item.transform.SetParent(赋予场景);
            // Subgrid creation is started only after reparenting under 赋予场景.
            item.OnWaitCreateSubGrids();

        }
        moves.Clear();
    }

    void OnTwo()
    {
        On组建材料(new Vector2(0, 1));
        var beginobj = 当前场景物体[当前场景物体.Count - 1].transform;
        // The width is a multiple of 3, from 12 to 24.
        moves[0].transform.localScale = new Vector3(UnityEngine.Random.Range(4, 9) * 3, 1, 2.5f);

        int a = UnityEngine.Random.Range(-1, 2);
        int c = 0;
        // a is -1, 0 or 1, and it moves the platform by 3 units per step. A rise gets a fixed edge
        // gap of 10; a flat or lower platform gets a gap of 15 to 40.
        if (a > 0)//a向上抬升时，b为固定值
        {
            c = 2;
        }
        else
        {
            c = UnityEngine.Random.Range(3, 9);
        }

        // Example: an anchor at x = 16.4 with width 40, a new width of 18, a = 0 and c = 4 give x
        // = 16.4 + 20 + 9 + 20 = 65.4.
        moves[0].transform.position = new Vector3(beginobj.position.x + beginobj.localScale.x * .5f + moves[0].transform.localScale.x * .5f + c * 5, beginobj.position.y + a * 3, 0);

        OnCreatEndLessLeaderboard(moves[0].transform);

        当前场景物体.Add(moves[0]);
        foreach (var item in moves)
        {
            item.transform.SetParent(赋予场景);
            item.OnWaitCreateSubGrids();

        }
        moves.Clear();
    }

    void OnThree()
    {
        On组建材料(new Vector2(0, 1));
        var beginobj = 当前场景物体[当前场景物体.Count - 1].transform;
        // The width is 15 or 20.
        moves[0].transform.localScale = new Vector3(UnityEngine.Random.Range(3, 5) * 5, 1, 2.5f);

        int a = UnityEngine.Random.Range(-1, 2);
        int c = 40;

        // The edge gap is 40 - 3a, so a rise of 3 comes with a 37 gap and a drop of 3 comes with a
        // 43 gap.
        moves[0].transform.position = new Vector3(beginobj.position.x + beginobj.localScale.x * .5f + moves[0].transform.localScale.x * .5f + c - a * 3, beginobj.position.y + a * 3, 0);

        OnCreatEndLessLeaderboard(moves[0].transform);

        当前场景物体.Add(moves[0]);
        foreach (var item in moves)
        {
            item.transform.SetParent(赋予场景);
            item.OnWaitCreateSubGrids();
        }
        moves.Clear();
    }


    void OnFour()
    {
        // Takes two type-0 pieces: a small raised step, then a landing platform.
        On组建材料(new Vector2(0, 2));
        var beginobj = 当前场景物体[当前场景物体.Count - 1].transform;


        int n = UnityEngine.Random.Range(1, 4);
        moves[0].transform.localScale = new Vector3(10, 1, 2.5f);

        // The step is 10 wide, sits 15.5 above the anchor, and has an edge gap of 5, 10 or 15.
        moves[0].transform.position = new Vector3(beginobj.position.x + beginobj.localScale.x * .5f + moves[0].transform.localScale.x * .5f + n * 5, beginobj.position.y + 15.5f, 0f);

        int n1 = UnityEngine.Random.Range(0, 4);
        moves[1].transform.localScale = new Vector3(25 + n1 * 5, 1, 2.5f);

        // One value n1 from 0 to 3 widens the landing (25 to 40), widens its edge gap (25 to 40),
        // and lowers it by 3 per step. Example: n1 = 3 gives width 40, gap 40, and a y 6.5 above
        // the anchor.
        moves[1].transform.position = new Vector3(moves[0].transform.position.x + moves[0].transform.localScale.x * .5f + moves[1].transform.localScale.x * .5f + 25f + n1 * 5, beginobj.position.y + 15.5f - n1 * 3, 0f);

        OnCreatEndLessLeaderboard(moves[0].transform);
        OnCreatEndLessLeaderboard(moves[1].transform);
        当前场景物体.AddRange(moves);
        foreach (var item in moves)
        {
            item.transform.SetParent(赋予场景);
            item.OnWaitCreateSubGrids();
        }
        moves.Clear();

    }


    void OnFive()
    {
        //1同2；
        On组建材料(new Vector2(1, 1));
        // The type-1 piece is requested first, so moves[0] is that piece and moves[1] is the
        // platform.
        On组建材料(new Vector2(0, 1));
        var beginobj = 当前场景物体[当前场景物体.Count - 1].transform;//上一个目标

        // moves[0] is the 2-wide type-1 piece that sits on the platform.
        moves[0].transform.localScale = new Vector3(2, 1, 2.5f);
        moves[1].transform.localScale = new Vector3(30, 1, 2.5f);
        int n1 = UnityEngine.Random.Range(2, 4);
        // The platform is 30 wide, level with the anchor, and has an edge gap of 10 or 15.
        moves[1].transform.position = new Vector3(beginobj.position.x + beginobj.localScale.x * .5f + moves[1].transform.localScale.x * .5f + n1 * 5, beginobj.position.y + 0, 0f);
        // The type-1 piece sits 2.7 above the platform centre, shifted by -2 to 2 in x.
        moves[0].transform.position = new Vector3(moves[1].transform.position.x + UnityEngine.Random.Range(-2, 3), moves[1].transform.position.y + 2.7f, 0f);
        OnCreatEndLessLeaderboard(moves[1].transform);
        // The platform is added last, so it stays the anchor for the next pattern.
        当前场景物体.AddRange(moves);
        foreach (var item in moves)
        {
            item.transform.SetParent(赋予场景);
            item.OnWaitCreateSubGrids();
        }
        moves.Clear();
    }

    void OnSix()
    {
        //1简化；2 高度跟随variable或增加长度; 多和5高度有相似度
        int n = UnityEngine.Random.Range(1, 3);
        // n chooses the first piece's type, 1 or 2, and also the switch case below, so the layout
        // matches the type.
        On组建材料(new Vector2(n, 1));
        On组建材料(new Vector2(0, 1));
        var beginobj = 当前场景物体[当前场景物体.Count - 1].transform;//上一个目标
        switch (n)
        {
            case 1:
                {
                    // In case 1, the type-1 piece is 1 to 3 wide and the platform is 10 to 24
                    // wide.
                    moves[0].transform.localScale = new Vector3(UnityEngine.Random.Range(1, 4), 1, 2.5f);
                    moves[1].transform.localScale = new Vector3(UnityEngine.Random.Range(10, 25), 1, 2.5f);
                    int n1 = UnityEngine.Random.Range(2, 5);

                    // This platform is 6 below the anchor, with an edge gap of 10, 15 or 20.
                    moves[1].transform.position = new Vector3(beginobj.position.x + beginobj.localScale.x * .5f + moves[1].transform.localScale.x * .5f + n1 * 5, beginobj.position.y - 6f, 0f);
                    moves[0].transform.position = new Vector3(moves[1].transform.position.x + UnityEngine.Random.Range(-2, 3), moves[1].transform.position.y + 2.7f, 0f);
                }
                break;
            case 2:
                {
                    moves[1].transform.localScale = new Vector3(25, 1, 2.5f);
                    // Case 2 lengthens the previous platform by 10 and shifts it 5 in local x. In
                    // local space its left edge stays where it was and only its right edge moves
                    // out.
                    beginobj.localScale = new Vector3(beginobj.localScale.x + 10, beginobj.localScale.y, beginobj.localScale.z);
                    beginobj.localPosition = new Vector3(beginobj.localPosition.x + 5, beginobj.localPosition.y, beginobj.localPosition.z);
                    // The type-2 piece sits 1 unit inside the lengthened right edge and 1.7 above
                    // the anchor.
                    moves[0].transform.position = new Vector3(beginobj.transform.position.x + beginobj.localScale.x * .5f - 1, beginobj.position.y + 1.7f, 0f);
                    // The landing is 25 wide, has an edge gap of 83, and sits 4.5 below the
                    // anchor.
                    moves[1].transform.position = new Vector3(beginobj.position.x + beginobj.localScale.x * .5f + moves[1].transform.localScale.x * .5f + 83, beginobj.position.y - 4.5f, 0f);
                }
                break;
        }
        OnCreatEndLessLeaderboard(moves[1].transform);
        当前场景物体.AddRange(moves);
        foreach (var item in moves)
        {
            item.transform.SetParent(赋予场景);
            item.OnWaitCreateSubGrids();
        }
        moves.Clear();
    }

    void OnSeven()
    {
        //1简化；2 高度跟随variable或增加长度; 多和5高度有相似度
        int n = UnityEngine.Random.Range(1, 3);
        On组建材料(new Vector2(n, 1));
        On组建材料(new Vector2(0, 1));
        var beginobj = 当前场景物体[当前场景物体.Count - 1].transform;//上一个目标
        switch (n)
        {
            case 1:
                {
                    moves[0].transform.localScale = new Vector3(2, 1, 2.5f);
                    // In case 1, the type-1 piece is 2 wide and the platform is 20 wide. The
                    // platform sits 6 lower, with an edge gap of 15, 20 or 25.
                    moves[1].transform.localScale = new Vector3(20, 1, 2.5f);
                    int n1 = UnityEngine.Random.Range(3, 6);

                    moves[1].transform.position = new Vector3(beginobj.position.x + beginobj.localScale.x * .5f + moves[1].transform.localScale.x * .5f + n1 * 5, beginobj.position.y - 6f, 0f);
                    moves[0].transform.position = new Vector3(moves[1].transform.position.x + UnityEngine.Random.Range(-2, 3), moves[1].transform.position.y + 2.7f, 0f);
                }
                break;
            case 2:
                {
                    moves[1].transform.localScale = new Vector3(25, 1, 2.5f);
                    int a = UnityEngine.Random.Range(0, 3);
                    int c = UnityEngine.Random.Range(5, 15);
                    // The anchor is lengthened the same way as in OnSix case 2 before anything is
                    // positioned against it.
                    beginobj.localScale = new Vector3(beginobj.localScale.x + 10, beginobj.localScale.y, beginobj.localScale.z);
                    beginobj.localPosition = new Vector3(beginobj.localPosition.x + 5, beginobj.localPosition.y, beginobj.localPosition.z);
                    // The edge gap is 70 + 5a + 3c, so from 85 (a = 0, c = 5) up to 127 (a = 2, c
                    // = 14). The landing drops 5 per step of a.
                    moves[1].transform.position = new Vector3(
                        beginobj.position.x + beginobj.localScale.x * .5f + moves[1].transform.localScale.x * .5f + 70 + a * 5 + c * 3,
                     beginobj.position.y - 5 * a, 0f);
                    moves[0].transform.position = new Vector3(beginobj.transform.position.x + beginobj.localScale.x * .5f - 1, beginobj.position.y + 1.7f, 0f);
                }
                break;
        }
        OnCreatEndLessLeaderboard(moves[1].transform);
        当前场景物体.AddRange(moves);
        foreach (var item in moves)
        {
            item.transform.SetParent(赋予场景);
            item.OnWaitCreateSubGrids();
        }
        moves.Clear();
    }

    void OnEight()
    {
        //1 2高落差落出生
        On组建材料(new Vector2(0, 2));
        // Two type-0 platforms: a raised one, then a lower landing.
        var beginobj = 当前场景物体[当前场景物体.Count - 1].transform;
        moves[0].transform.localScale = new Vector3(UnityEngine.Random.Range(5, 21), 1, 2.5f);
        // The first platform is 5 to 20 wide, with an edge gap of 0 to 20, and is raised 10 to 16.
        moves[0].transform.position = new Vector3(beginobj.position.x + beginobj.localScale.x * .5f + moves[0].transform.localScale.x * .5f + UnityEngine.Random.Range(0, 21), beginobj.position.y + UnityEngine.Random.Range(10, 17), 0f);

        int n1 = UnityEngine.Random.Range(0, 9);
        moves[1].transform.localScale = new Vector3(25, 1, 2.5f);
        // This sum omits the landing's own half width, so the edge gap is 12.5 + 2.5·n1. Example:
        // n1 = 4 puts the landing centre 35 past the first platform's right edge, with a 22.5 edge
        // gap and 4 lower.
        moves[1].transform.position = new Vector3(moves[0].transform.position.x + moves[0].transform.localScale.x * .5f + 25 + 2.5f * n1, moves[0].transform.position.y - n1, 0f);

        OnCreatEndLessLeaderboard(moves[0].transform);
        OnCreatEndLessLeaderboard(moves[1].transform);
        当前场景物体.AddRange(moves);
        foreach (var item in moves)
        {
            item.transform.SetParent(赋予场景);
            item.OnWaitCreateSubGrids();
        }
        moves.Clear();
    }

    void OnNine()
    {
        //3同8，增加左边位置，右边距离扩大；两种快速切换
        On组建材料(new Vector2(3, 1));
        // A type-3 piece comes first, then the type-0 landing. The random switch below picks one
        // of two layouts.
        On组建材料(new Vector2(0, 1));
        var beginobj = 当前场景物体[当前场景物体.Count - 1].transform;
        switch (UnityEngine.Random.Range(1, 3))
        {
            case 1:
                {
                    int n = UnityEngine.Random.Range(0, 2);
                    int n1 = UnityEngine.Random.Range(12, 41);
                    moves[0].transform.localScale = new Vector3(15 + 5 * n, 1, 2.5f);
                    // The first piece is 15 or 20 wide, with an edge gap of 12 to 40, and is
                    // raised 10 to 15.
                    moves[0].transform.position = new Vector3(beginobj.position.x + beginobj.localScale.x * .5f + moves[0].transform.localScale.x * .5f + n1, beginobj.position.y + UnityEngine.Random.Range(10, 16), 0f);

                    int n3 = UnityEngine.Random.Range(0, 21);
                    moves[1].transform.localScale = new Vector3(UnityEngine.Random.Range(30, 41), 1, 2.5f);

                    // The landing is 30 to 40 wide. Its edge gap is 120 - 3·n3 and it sits n3
                    // higher, so a higher landing is closer: n3 = 20 gives a gap of 60 and 20 up.
                    moves[1].transform.position = new Vector3(moves[0].transform.position.x + moves[0].transform.localScale.x * .5f + moves[1].transform.localScale.x * .5f + 120 - n3 * 3, moves[0].transform.position.y + n3, 0f);
                }
                break;
            case 2:
                {
                    int n = UnityEngine.Random.Range(0, 2);
                    int n1 = UnityEngine.Random.Range(5, 21);
                    moves[0].transform.localScale = new Vector3(15 + 5 * n, 1, 2.5f);
                    // This layout has a shorter approach, with an edge gap of 5 to 20.
                    moves[0].transform.position = new Vector3(beginobj.position.x + beginobj.localScale.x * .5f + moves[0].transform.localScale.x * .5f + n1, beginobj.position.y + UnityEngine.Random.Range(10, 16), 0f);

                    int n3 = UnityEngine.Random.Range(0, 6);
                    moves[1].transform.localScale = new Vector3(UnityEngine.Random.Range(25, 36), 1, 2.5f);

                    // The landing is 25 to 35 wide with an edge gap of 20 to 35. It sits 16.5
                    // below the first piece, minus up to 6 (1.2 per step of n3).
                    moves[1].transform.position = new Vector3(moves[0].transform.position.x + moves[0].transform.localScale.x * .5f + moves[1].transform.localScale.x * .5f + 35 - n3 * 3
                        , moves[0].transform.position.y - 16.5f + n3 * 1.2f, 0f);
                }
                break;
        }
        OnCreatEndLessLeaderboard(moves[1].transform);
        当前场景物体.AddRange(moves);
        foreach (var item in moves)
        {
            item.transform.SetParent(赋予场景);
            item.OnWaitCreateSubGrids();
        }
        moves.Clear();
    }

    void OnTen()
    {
        //4变化 起跳
        //各对象随机形状，位置，获得不同的关卡
        On组建材料(new Vector2(4, 1));
        // A type-4 block comes first, then the type-0 landing.
        On组建材料(new Vector2(0, 1));
        var beginobj = 当前场景物体[当前场景物体.Count - 1].transform;

        int n = UnityEngine.Random.Range(2, 6);
        int n1 = UnityEngine.Random.Range(3, 8);
        int n2 = UnityEngine.Random.Range(-3, 6);
        // The block's width n (2 to 5) and height n1 (3 to 7) are its scale. The offsets below use
        // n·0.5·3 and n1·0.5·3 as its half extents.
        moves[0].transform.localScale = new Vector3(n, n1, 2.5f);
        moves[1].transform.localScale = new Vector3(UnityEngine.Random.Range(25, 35), 1, 2.5f);

        int n3 = UnityEngine.Random.Range(15, 21);
        // n2 (-3 to 5) raises the block and pulls it closer by the same amount. Its bottom lands
        // n2 above the anchor.
        moves[0].transform.position = new Vector3(beginobj.position.x + beginobj.localScale.x * .5f + n * .5f * 3 + UnityEngine.Random.Range(12, 18) - n2, beginobj.position.y + n1 * .5f * 3 + n2, 0f);
        // The landing height scales with its gap n3 (15 to 20): Lerp gives +3 at 15 and -5 at 20.
        // Example: n3 = 17 gives t = 0.4 and an offset of -0.2.
        moves[1].transform.position = new Vector3(moves[0].transform.position.x + n * .5f * 3 + moves[1].transform.localScale.x * .5f + n3,
            moves[0].transform.position.y - n1 * .5f * 3 + Mathf.Lerp(3, -5, (n3 - 15) * .2f), 0f);
        OnCreatEndLessLeaderboard(moves[1].transform);
        当前场景物体.AddRange(moves);
        foreach (var item in moves)
        {
            item.transform.SetParent(赋予场景);
            item.OnWaitCreateSubGrids();
        }
        moves.Clear();
    }
    #endregion

    /// <summary>
    /// x is the prefab index and y is how many pieces to add to moves. Pooled pieces are used only
    /// when the pool holds at least y of them. Otherwise all y are freshly instantiated at x =
    /// -200, and the pool is left untouched.
    /// </summary>
    void On组建材料(Vector2 种类数量)
    {
        if (当前空闲集合[(int)种类数量.x].Count >= 种类数量.y)
        {
            moves.AddRange(当前空闲集合[(int)种类数量.x].GetRange(0, (int)种类数量.y));
            当前空闲集合[(int)种类数量.x].RemoveRange(0, (int)种类数量.y);
        }
        else
        {

            for (int i = 0; i < (int)种类数量.y; i++)
            {
                moves.Add(Instantiate(物体种类[(int)种类数量.x], new Vector3(-200, 0, 0), Quaternion.identity));
            }

        }
    }

    //当获取排行榜后，创建怪怪模型，在游戏画面一点之后产生，同区域下只需创建一次
    void OnCreatEndLessLeaderboard(Transform blueCube)
    {
        // Only runs after scores are loaded and while some are still unplaced. Each call places at
        // most one marker.
        if (canCreatShowUI)
        {
            float lefX = blueCube.transform.position.x - blueCube.transform.localScale.x * 0.5f;//创建数值位置范围
            float rigX = blueCube.transform.position.x + blueCube.transform.localScale.x * 0.5f;//创建数值位置范围

            // The loop counter is reassigned from scoresIndex on each pass. Scores left of the
            // platform are skipped for good, and a score right of it stops the loop so a later
            // platform can take it.
            for (int i = scoresIndex; i < endless01IScoresvalue.Length; i = scoresIndex)
            {
                if (endless01IScoresvalue[scoresIndex] > rigX)
                {
                    break;
                }
                else if (endless01IScoresvalue[scoresIndex] >= lefX)
                {
                    // The editor branch casts from 20 above instead of 10, and labels the marker
                    // with its index instead of a name.
                    if (Application.platform == RuntimePlatform.OSXEditor)
                    {

                        var poskey = new Vector3(endless01IScoresvalue[scoresIndex], blueCube.position.y, blueCube.position.z);
                        RaycastHit hit;
                        // A downward cast of 30 units snaps the marker 0.3 above whatever surface
                        // it hits. With no hit, the marker stays at the platform's centre height.
                        if (Physics.Raycast(poskey + new Vector3(0, 20, 0), Vector3.down, out hit, 30f))
                        {
                            poskey = hit.point + new Vector3(0, 0.3f, 0);
                        }
                        var blueCubeClone = GameObject.Instantiate(赋予showEndlessUIType.gameObject, poskey, Quaternion.identity);//传入对象                
                        var getplayerEndless01 = blueCubeClone.GetComponent<PlayerShowEndLessUI>();
                        getplayerEndless01.showRect.Rotate(new Vector3(0, 40f, 0));
                        getplayerEndless01.showText.text = (scoresIndex).ToString();
                        getplayerEndless01.scoreText.text = endless01IScoresvalue[scoresIndex].ToString();
                    }
                    else
                    {
                        //各模块要分类出现,通过射线方向检测，调节出现位置
                        var poskey = new Vector3(endless01IScoresvalue[scoresIndex], blueCube.position.y, blueCube.position.z);
                        RaycastHit hit;
                        if (Physics.Raycast(poskey + new Vector3(0, 10, 0), Vector3.down, out hit, 30f))
                        {
                            poskey = hit.point + new Vector3(0, 0.3f, 0);
                        }
                        //能创建
                        var blueCubeClone = GameObject.Instantiate(赋予showEndlessUIType.gameObject, poskey, Quaternion.identity);//传入对象                
                        var getplayerEndless01 = blueCubeClone.GetComponent<PlayerShowEndLessUI>();
                        getplayerEndless01.showRect.Rotate(new Vector3(0, 40f, 0));
                        // The name may still be a user id if LoadUsers has not returned yet.
                        getplayerEndless01.showText.text = usernames[scoresIndex];
                        getplayerEndless01.scoreText.text = endless01IScoresvalue[scoresIndex].ToString();
                    }
                    scoresIndex++;
                    if (scoresIndex >= endless01IScoresvalue.Length)
                    {
                        canCreatShowUI = false;//排行社后，无法再创建
                        break;
                    }
                    // Stops after one marker, so two scores on the same platform need two calls.
                    break;

                }
                else if (endless01IScoresvalue[scoresIndex] < lefX)
                {
                    //检测分数大小
                    scoresIndex++;
                    // Once every score has been skipped or placed, marker creation turns off.
                    if (scoresIndex >= endless01IScoresvalue.Length)
                    {
                        canCreatShowUI = false;
                        break;
                    }
                }
            }

        }
    }

    //死亡时，重置行进距离，并发送距离统计值
    public int[] OnReturGoldAndUIType(Vector3 deathPos)
    {
        // Coins come from the distance since the previous death, divided by 100 and floored toward
        // zero. Example: a previous death at x = 0 and this one at x = 1234.5 give 12. A later
        // death at x = 1000 gives -2, which is clamped to 0.
        int distance = (int)(deathPos.x - ThedeathPos.x);
        distance /= 100;
        if (distance < 0)
        {
            distance = 0;
        }
        // The score is the death x truncated to a whole number, on the same scale as the
        // leaderboard values.
        long score = (long)deathPos.x;
        int getGoldType = 0;//获取金币类型 0正常增加金币，1.金币翻倍  
        int showUIType = 0;//排名金币显示UI 0.无排名或未获取排行榜 1.不在排名中 2.在排名中
        int Goldplus = 0;//分数追加排名获得金币

        // Without a signed-in player, the normal coin type is returned and no leaderboard
        // comparison is made.
        if (!isNetworkOpen)
        {
            getGoldType = 0;
        }
        else
        {
            // An empty leaderboard result, recorded after play started, also gives the normal coin
            // type.
            if (RankHaveNotLength)//全球无排名信息时
            {
                getGoldType = 0;
                showUIType = 0;
                Goldplus = 0;
            }
            else if (!inRanking)
            {
                if (canshow)
                {
                    // A player not on the board gets type 2 only if the score is at least the
                    // first loaded value. Goldplus then comes from bezier.GetIndex over the loaded
                    // values.
                    if (score >= endless01IScoresvalue[0])
                    {
                        Goldplus = bezier.GetIndex(score, endless01IScoresvalue);//比分数小的有sum个
                        getGoldType = 2;//翻倍
                    }
                    else
                    {
                        getGoldType = 0;
                    }

                }
                else
                {
                    getGoldType = 0;
                }

            }
            else if (inRanking)
            {
                // For a player on the board, the type depends on the score. Below the first loaded
                // value gives 0. At or below the player's own entry gives 1. Anything higher gives
                // 2. Goldplus is computed in each of these cases.
                if (score < endless01IScoresvalue[0])
                {
                    Goldplus = bezier.GetIndex(score, endless01IScoresvalue);
                    getGoldType = 0;
                }
                else if (endless01IScoresvalue[myRankingIndex] >= score)
                {
                    Goldplus = bezier.GetIndex(score, endless01IScoresvalue);
                    getGoldType = 1;
                }
                else
                {
                    Goldplus = bezier.GetIndex(score, endless01IScoresvalue);
                    getGoldType = 2;
                }
            }
        }
        // Stored so the next death only counts the distance run since this one.
        ThedeathPos = deathPos;
        int coins = PlayerPrefs.GetInt("MyCoins", 0);
        coins += distance;
        // The coins are saved to PlayerPrefs here, before the caller receives the result.
        PlayerPrefs.SetInt("MyCoins", coins);
        // The result holds three values: coins earned from distance, the coin type (0, 1 or 2),
        // and Goldplus.
        return new int[] { distance, getGoldType, Goldplus };
    }
    #region 游戏中心登录

    /// <summary>
    /// Callback for Social.localUser.Authenticate. On success it records the player's name and id
    /// and enables the leaderboard comparison in OnReturGoldAndUIType; on failure it changes
    /// nothing.
    /// </summary>
    void HandleAuthenticated(bool success)
    {
        if (success)
        {
            theusername = Social.localUser.userName;
            theuserid = Social.localUser.id;
            isNetworkOpen = true;
        }
    }
    #endregion
}
