/*
 * Builds an endless chain of platforms ahead of the player object held by mainc.主C, recycles the
 * ones left behind, and plants leaderboard markers along the way. Awake fills a shuffled queue of
 * difficulty values and starts sign-in and the score load. Start places the starting plane and
 * fills the course out to 创建距离. After OnReadyStart sets GameState, Update runs On检测 each frame: it
 * calls On创建 when the newest block is closer than 创建距离 to the player, and otherwise calls
 * OnMoveNull, which moves passed blocks back into the per-type pools in 当前空闲集合.
 * OnReturGoldAndUIType turns a death position into coins saved in PlayerPrefs and a result UI
 * choice.
 */
using System.Collections.Generic;
using UnityEngine;
using Example;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;

public class manageendless2 : MonoBehaviour
{
    /// <summary>
    /// Pools of idle blocks. The outer index is the prefab index in 物体种类, which is also the MyType
    /// that OnMoveNull uses to return a block. On初始创建 appends one inner list per prefab.
    /// </summary>
    public List<List<zhonglei>> 当前空闲集合 = new List<List<zhonglei>>();
    /// <summary>
    /// Blocks on the course, in creation order. The last entry is the anchor that every new pattern
    /// is placed after, and the first entries are the oldest, so they are recycled first.
    /// </summary>
    private List<zhonglei> 当前场景物体 = new List<zhonglei>();
    public Transform 赋予场景;
    public Transform 赋予空闲集合;
    public Transform 赋予死亡障碍;
    public Transform 赋予FollowParticles;
    public PlayerShowEndLessUI 赋予showEndlessUIType;
    public List<zhonglei> 物体种类;

    /// <summary>
    /// Starts at 1, and OnPromoteDifficulty caps it at 难度上限. Its values 1 to 4 match the four cases
    /// of On创建.
    /// </summary>
    public int 当前难度 = 1;
    private int 难度上限 = 4;
    public int 难度提升倒计总数 = 50;
    /// <summary>
    /// Counts On创建 calls down to the next rise in difficulty. Each refill draws Random.Range(40,
    /// 60) when the total is 50, so the count is 40 to 59.
    /// </summary>
    public int 提升难度倒计 = 0;
    /// <summary>
    /// Scratch list that On组建材料 fills. Its order is the order of the On组建材料 calls, which lets the
    /// pattern methods address blocks as moves[0] and moves[1]. Each pattern clears it when done.
    /// </summary>
    private List<zhonglei> moves = new List<zhonglei>();
    public int 创建距离 = 1000;
    /// <summary>
    /// Collects deltaTime, and On检测 tests the distance only once this exceeds one second.
    /// </summary>
    float checktime = 0.0f;
    float dis = 0.0f;
    /// <summary>
    /// Set when no spawn is needed. It keeps On检测 calling OnMoveNull every frame until OnMoveNull
    /// finds nothing left to recycle.
    /// </summary>
    bool setnull = false;
    bool openBackAmbient = true;

    /// <summary>
    /// Queue of difficulty values. On创建 reads the front entry and removes it.
    /// </summary>
    public List<int> 生成关卡 = new List<int>();

    /// <summary>
    /// Set once scores have loaded. OnReturGoldAndUIType reads endless02IScoresvalue only when this
    /// is true.
    /// </summary>
    private bool canshow = false;
    /// <summary>
    /// Allows marker placement until the cursor has passed every score.
    /// </summary>
    private bool canCreatShowUI = false;
    /// <summary>
    /// X of the previous death, so coins count only the distance covered since then.
    /// </summary>
    private Vector3 ThedeathPos = Vector3.zero;


    private void Awake()
    {
        On初始化();
    }
    IScore[] endless02IScores;
    /// <summary>
    /// Leaderboard values, used directly as world x positions for markers and compared with the
    /// player's x at death.
    /// </summary>
    long[] endless02IScoresvalue;
    /// <summary>
    /// Filled with user IDs first, then overwritten with display names when LoadUsers answers.
    /// </summary>
    string[] usernames;
    /// <summary>
    /// Index of the next score to place. It only moves forward, so a value below one already passed
    /// is never placed.
    /// </summary>
    int scoresIndex;
    string theusername;
    string theuserid;
    int myRankingIndex;
    void Start()
    {
        Debug.Log("统计无尽开始");
        // Start runs after Awake, so 生成关卡 is already filled when On初始创建 begins consuming it.
        Tianti.AppLogger.onSubStart("8888");

        GuanGao.LoadExpressBannerAd();
        GuanGao.LoadFullScreenVideoAd();
        GuanGao.LoadExpressRewardAd();
        GuanGao.ShowExpressBannerAd();

        On初始创建();
    }

    void Update()
    {
        // Stays false until OnReadyStart, so nothing spawns or recycles from Update before then.
        if (GameState)
        {
            On检测();
            OnMoveFollowParticles();
        }
    }

    void On初始化()
    {
        // Hands this component to mainc.主C before any block is built.
        mainc.主C.OnEndLess02ResettingPosx(this);

        // The callback records the user id that OnLoadScores compares against each score entry.
        Social.localUser.Authenticate(HandleAuthenticated);

        OnLoadScores();//寻找排名

        // With a total of 50: (int)40f = 40 and (int)60f = 60. The integer Range excludes its
        // upper bound, so the count is 40 to 59.
        提升难度倒计 = Random.Range((int)(难度提升倒计总数 * 0.8f), (int)(难度提升倒计总数 * 1.2f));
        生成关卡.Clear();
        // The first entry is always the current difficulty, so every batch has at least one
        // pattern of the newest level. The rest are uniform in 1..当前难度, and the list length equals
        // the countdown.
        生成关卡.Add(当前难度);
        for (int i = 1; i < 提升难度倒计; i++)
        {
            生成关卡.Add(Random.Range(1, 当前难度 + 1));
        }
        //乱序
        for (int i = 0; i < 生成关卡.Count; i++)
        {
            //随机生成下标
            int first = Random.Range(0, 生成关卡.Count);
            //与随机下标交换位置
            if (first != i)
            {
                // Each slot is swapped with a random slot anywhere in the list, so the guaranteed
                // current-difficulty entry can end up at any position.
                int temp = 生成关卡[i];
                生成关卡[i] = 生成关卡[first];
                生成关卡[first] = temp;
            }
        }
    }

    void OnMoveFollowParticles()
    {
        if (mainc.主C != null && mainc.主C.实例化青蛙 != null)
        {
            // Keeps the follow particles on the player every frame while the game runs.
            赋予FollowParticles.transform.position = mainc.主C.实例化青蛙.transform.position;
        }
    }

    /// <summary>
    /// Places at most one marker per call. A score above the block's right end stops the walk and
    /// waits for a later block. A score inside the block's x span gets a marker, and the cursor
    /// advances. A score left of the span is skipped, and the walk continues. The span uses
    /// localScale.x as the width: a block at x 100 with scale 20 covers 90 to 110.
    /// </summary>
    void OnCreatEndLessLeaderboard(Transform blueCube)
    {
        if (canCreatShowUI)
        {
            float blueCubeStartPosx = blueCube.transform.position.x - blueCube.transform.localScale.x * 0.5f;
            float blueCubeEndPosx = blueCube.transform.position.x + blueCube.transform.localScale.x * 0.5f;          

            // The header re-reads scoresIndex on each pass. The loop ends only through the breaks
            // or when scoresIndex reaches the array length.
            for (int i = scoresIndex; i < endless02IScoresvalue.Length; i = scoresIndex)
            {
                if (endless02IScoresvalue[scoresIndex] > blueCubeEndPosx)
                {//比方块右端位置高
                    break;
                }
                else
                {
                    if (endless02IScoresvalue[scoresIndex] >= blueCubeStartPosx)
                    {//距离小于 补充的方块两端任意一个位置
                        // In the macOS editor the label shows the rank index. On every other
                        // platform it shows the name from usernames.
                        if (Application.platform == RuntimePlatform.OSXEditor)//在编辑器中运行
                        {
                            Vector3 markerPos = new Vector3(endless02IScoresvalue[scoresIndex], blueCube.transform.position.y, blueCube.position.z);
                            RaycastHit hit;

                            // Casts down from 20 units above the block's centre over 30 units, so
                            // the marker sits 0.3 above whatever surface it hits. On a miss it
                            // stays at the block's centre height.
                            if (Physics.Raycast(markerPos + new Vector3(0, 20.0f, 0), Vector3.down, out hit, 30.0f))
                            {
                                markerPos = hit.point + new Vector3(0, .3f, 0);
                            }

                            GameObject temp = Instantiate(赋予showEndlessUIType.gameObject, markerPos, Quaternion.identity);
                            PlayerShowEndLessUI showUI = temp.GetComponent<PlayerShowEndLessUI>();

                            showUI.showRect.Rotate(new Vector3(0, 40, 0));

                            showUI.showText.text = scoresIndex.ToString();
                            showUI.scoreText.text = endless02IScoresvalue[scoresIndex].ToString();
                        }
                        else//在移动端运行
                        {
                            Vector3 markerPos = new Vector3(endless02IScoresvalue[scoresIndex], blueCube.transform.position.y, blueCube.position.z);
                            RaycastHit hit;

                            if (Physics.Raycast(markerPos + new Vector3(0, 20.0f, 0), Vector3.down, out hit, 30.0f))
                            {
                                markerPos = hit.point + new Vector3(0, .3f, 0);
                            }

                            GameObject temp = Instantiate(赋予showEndlessUIType.gameObject, markerPos, Quaternion.identity);
                            PlayerShowEndLessUI showUI = temp.GetComponent<PlayerShowEndLessUI>();

                            showUI.showRect.Rotate(new Vector3(0, 40, 0));

                            showUI.showText.text = usernames[scoresIndex];
                            showUI.scoreText.text = endless02IScoresvalue[scoresIndex].ToString();
                        }
                        // Advancing and then breaking limits each block to one marker, even when
                        // several scores fall within its span.
                        scoresIndex++;
                        if (scoresIndex >= endless02IScoresvalue.Length)
                        {
                            // Once every score is used, later calls do nothing.
                            canCreatShowUI = false;
                            break;
                        }
                        else
                        {
                            break;
                        }
                    }
                    else if (endless02IScoresvalue[scoresIndex] < blueCubeStartPosx)
                    {//小于方块左端位置 使用下一个分数  进行校验
                        // Skipped scores never get a marker, because the cursor never moves back.
                        scoresIndex++;
                        if (scoresIndex >= endless02IScoresvalue.Length)
                        {
                            canCreatShowUI = false;
                            break;
                        }
                    }

                }
            }
        }
    }

    /// <summary>
    /// Called once per On创建. When the countdown hits zero, the difficulty rises up to the cap and
    /// the queue is rebuilt. The queue length equals the new countdown, and On创建 removes one entry
    /// per decrement, so the queue empties on the same call that triggers the refill.
    /// </summary>
    void OnPromoteDifficulty()
    {
        提升难度倒计--;
        if (提升难度倒计 <= 0)
        {
            if (当前难度 < 难度上限)
            {
                当前难度++;
            }
            提升难度倒计 = Random.Range((int)(难度提升倒计总数 * 0.8f), (int)(难度提升倒计总数 * 1.2f));
            生成关卡.Clear();
            生成关卡.Add(当前难度);
            for (int i = 1; i < 提升难度倒计; i++)
            {
                生成关卡.Add(Random.Range(1, 当前难度 + 1));
            }
            //重新乱序
            for (int i = 0; i < 生成关卡.Count; i++)
            {
                //随机生成下标
                int first = Random.Range(0, 生成关卡.Count);
                //与随机下标交换位置
                if (first != i)
                {
                    int temp = 生成关卡[i];
                    生成关卡[i] = 生成关卡[first];
                    生成关卡[first] = temp;
                }
            }
        }
    }

    /// <summary>
    /// Repeats On初始创建 until the newest block is at least 创建距离 from the world origin. Each pass also
    /// appends new pool lists and a fresh starting plane.
    /// </summary>
    void OnCreateGround()
    {
        do
        {
            On初始创建();
            dis = Vector3.Distance(Vector3.zero, 当前场景物体[当前场景物体.Count - 1].transform.position);
        }
        while (dis < 创建距离);
    }

    public void OnReadyStart()
    {
        // Clearing this stops further score retries. An empty result arriving after this point
        // sets RankHaveNotLength instead.
        cancontinueLoad = false;
        GameState = true;
    }

    private bool isNetworkOpen = false;
    /// <summary>
    /// Loads the "EndLess02" leaderboard asynchronously. A non-empty result fills the arrays, looks
    /// for the local user's id, and enables markers and ranking. An empty result triggers a retry
    /// while loading is still allowed, up to loadcount times.
    /// </summary>
    void OnLoadScores()
    {
        if (cancontinueLoad)
        {
            Social.LoadScores("EndLess02", scores =>
            {
                if (scores.Length > 0)
                {
                    RankHaveNotLength = false;
                    // A fresh result restarts marker placement from the first score.
                    scoresIndex = 0;

                    endless02IScores = scores;
                    usernames = new string[scores.Length];
                    endless02IScoresvalue = new long[scores.Length];

                    for (int i = 0; i < scores.Length; i++)
                    {
                        endless02IScoresvalue[i] = scores[i].value;//排名数据
                        usernames[i] = scores[i].userID;//用户名
                                                        //用户数据和排行
                        if (!inRanking)
                        {
                            // The first matching entry gives myRankingIndex. Later matches are
                            // ignored once inRanking is set.
                            if (scores[i].userID == theuserid)
                            {
                                inRanking = true;
                                myRankingIndex = i;
                            }
                        }
                    }
                    canCreatShowUI = true;
                    canshow = true;

                    // Names replace ids by position in the returned profile array. Markers placed
                    // before this callback arrives keep the ids.
                    Social.LoadUsers(usernames, theUserProfile =>
                    {//重写数组内用户名
                        for (int i = 0; i < theUserProfile.Length; i++)
                        {
                            usernames[i] = theUserProfile[i].userName;
                        }
                    });
                }
                else
                {
                    if (cancontinueLoad)
                    {
                        if (loadcount > 0)
                        {
                            loadcount--;
                            // Each retry is a new asynchronous request, and loadcount bounds them
                            // to three.
                            OnLoadScores();
                        }
                    }
                    else
                    {
                        // Reached only when an empty result comes back after OnReadyStart.
                        // OnReturGoldAndUIType then uses the plain UI.
                        RankHaveNotLength = true;
                    }
                }
            });
        }
    }

    private bool inRanking = false;
    private bool RankHaveNotLength = false;
    private bool GameState = false;
    [HideInInspector]
    public bool cancontinueLoad = true;
    /// <summary>
    /// Remaining retries for an empty score result.
    /// </summary>
    int loadcount = 3;

    /// <summary>
    /// First parks one instance of each prefab at x -200 in its pool. It then places the type 0
    /// starting plane, 40 wide and centred at 16.4, spanning x -3.6 to 36.4. Finally it calls On创建
    /// until the newest block is at least 创建距离 from the origin. Those calls already consume the
    /// difficulty queue and advance the countdown before play begins.
    /// </summary>
    void On初始创建()
    {
        for (int i = 0; i < 物体种类.Count; i++)
        {
            zhonglei a = Instantiate(物体种类[i], new Vector3(-200, 0, 0), Quaternion.identity);//不同种类物体的倒金字塔

            // Appends one list per prefab, so pool index i matches prefab index i on the first
            // call.
            当前空闲集合.Add(new List<zhonglei>());
            当前空闲集合[i].Add(a);
            a.transform.SetParent(赋予空闲集合);
        }

        zhonglei temp = Instantiate(物体种类[0]);//0.初始平面

        temp.transform.localScale = new Vector3(40, 1, 2.5f);
        temp.transform.position = new Vector3(16.4f, -2.7f, 0);

        当前场景物体.Add(temp);
        temp.transform.SetParent(赋予场景);
        temp.OnWaitCreateSubGrids();//创建子集介绍，检查前面是否有重复

        do
        {
            // At startup the distance is measured from the world origin, not from the player.
            dis = Vector3.Distance(Vector3.zero, 当前场景物体[当前场景物体.Count - 1].transform.position);
            if (dis < 创建距离)
            {
                On创建();
            }
        }
        while (dis < 创建距离);
    }

    void On检测()
    {
        // While the player is near the newest block, checktime stays above 1, so one pattern is
        // spawned every frame. When the player is far enough, subtracting 1 delays the next check
        // by about a second.
        if (checktime > 1.0f)
        {
            if (mainc.主C.实例化青蛙 != null)
            {
                // This is a full 3D distance from the player to the newest block's centre.
                dis = Vector3.Distance(mainc.主C.实例化青蛙.transform.position, 当前场景物体[当前场景物体.Count - 1].transform.position);

                if (dis < 创建距离)
                {
                    On创建();
                }
                else
                {
                    checktime--;
                    // No spawn is needed, so recycling starts this frame.
                    setnull = true;
                }
            }

        }
        checktime += Time.deltaTime;
        if (setnull)
        {
            OnMoveNull();
        }

    }

    /// <summary>
    /// The front of the queue chooses the pool of patterns. Level 1 uses OnOne to OnThree, level 2
    /// uses OnFour to OnSix, level 3 uses OnSeven to OnTen, and level 4 uses any of OnTwo to OnTen.
    /// The integer Range excludes its upper bound, so (1,4) yields 1 to 3 and (1,10) yields 1 to 9.
    /// The default branches are never reached.
    /// </summary>
    void On创建()
    {
        if (生成关卡 != null && 生成关卡.Count > 0)
        {
            switch (生成关卡[0])
            {
                case 1:
                    switch (Random.Range(1, 4))
                    {
                        case 1:
                            OnOne();
                            break;
                        case 2:
                            OnTwo();
                            break;
                        case 3:
                            OnThree();
                            break;
                        default:
                            break;
                    }
                    break;
                case 2:
                    switch (Random.Range(1, 4))
                    {
                        case 1:
                            OnFour();
                            break;
                        case 2:
                            OnFive();
                            break;
                        case 3:
                            OnSix();
                            break;
                        default:
                            break;
                    }
                    break;
                case 3:
                    switch (Random.Range(1, 5))
                    {
                        case 1:
                            OnSeven();
                            break;
                        case 2:
                            OnEight();
                            break;
                        case 3:
                            OnNine();
                            break;
                        case 4:
                            OnTen();
                            break;
                        default:
                            break;
                    }
                    break;
                case 4:
                    switch (Random.Range(1, 10))
                    {
                        case 1:
                            OnTwo();
                            break;
                        case 2:
                            OnThree();
                            break;
                        case 3:
                            OnFour();
                            break;
                        case 4:
                            OnFive();
                            break;
                        case 5:
                            OnSix();
                            break;
                        case 6:
                            OnSeven();
                            break;
                        case 7:
                            OnEight();
                            break;
                        case 8:
                            OnNine();
                            break;
                        case 9:
                            OnTen();
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
            // One queue entry is used per spawn.
            生成关卡.RemoveAt(0);
        }

        // Runs even when the queue is empty, so the countdown keeps moving.
        OnPromoteDifficulty();
    }

    void OnMoveNull()
    {
        // A destroyed block tests false in Unity, so it is dropped from the head before it is
        // used.
        if (!当前场景物体[0])//为空
        {
            当前场景物体.RemoveAt(0);
        }

        if (mainc.主C.实例化青蛙 != null)
        {
            // The player dies on falling below the death barrier's height.
            if (赋予死亡障碍.position.y > mainc.主C.实例化青蛙.transform.position.y)
            {
                mainc.主C.获取青蛙控制.On死亡();
            }

            // The oldest block is recycled once its right end lies more than 200 behind the
            // player. A block at x 100 with scale 40 has its right end at 120, so it goes when the
            // player passes 320. Only one block is recycled per call.
            if (当前场景物体[0].transform.position.x + 当前场景物体[0].transform.localScale.x * 0.5f + 200 < mainc.主C.实例化青蛙.transform.position.x)
            {
                // The barrier follows the player's x and sits 70 below the oldest block.
                赋予死亡障碍.position = new Vector3(mainc.主C.实例化青蛙.transform.position.x, 当前场景物体[0].transform.position.y - 70f, 0);

                // The block is only re-parented into its type's pool. On组建材料 resets and
                // repositions it when it is reused.
                当前空闲集合[当前场景物体[0].MyType].Add(当前场景物体[0]);
                当前场景物体[0].transform.SetParent(赋予空闲集合);

                当前场景物体[0].OnRemoveGrids();

                当前场景物体.RemoveAt(0);
            }
            else if (当前场景物体[1].transform.position.x + 当前场景物体[1].transform.localScale.x * 0.5f + 200 < mainc.主C.实例化青蛙.transform.position.x)
            {
                赋予死亡障碍.position = new Vector3(mainc.主C.实例化青蛙.transform.position.x, 当前场景物体[0].transform.position.y - 70f, 0);

                当前空闲集合[当前场景物体[1].MyType].Add(当前场景物体[1]);
                当前场景物体[1].transform.SetParent(赋予空闲集合);

                当前场景物体[1].OnRemoveGrids();

                当前场景物体.RemoveAt(1);
            }
            else
            {
                // Nothing is left to recycle, so On检测 stops calling this until the player is far
                // from the newest block again.
                setnull = false;
            }
        }
    }

    /// <summary>
    /// The x component holds the prefab index and the y component the count. If the pool holds
    /// enough blocks, the first y are reset, appended to moves, and removed from the pool.
    /// Otherwise all y are newly instantiated, and the pool is left untouched. For example, asking
    /// type 0 for 2 with only 1 pooled creates two new blocks.
    /// </summary>
    void On组建材料(Vector2 种类数量)//获取相关对象
    {
        if (当前空闲集合[(int)种类数量.x].Count >= 种类数量.y)//是否够用
        {
            // GetRange makes a shallow copy, so the resets apply to the same objects appended to
            // moves below.
            List<zhonglei> temp = 当前空闲集合[(int)种类数量.x].GetRange(0, (int)种类数量.y);//复制
            for (int i = 0; i < temp.Count; i++)
            {                
                temp[i].On运行重置();//重置数值
            }
            moves.AddRange(当前空闲集合[(int)种类数量.x].GetRange(0, (int)种类数量.y));
            当前空闲集合[(int)种类数量.x].RemoveRange(0, (int)种类数量.y);
        }
        else
        {
            for (int i = 0; i < (int)种类数量.y; i++)
            {
                moves.Add(Instantiate(物体种类[(int)种类数量.x], new Vector3(-200, 0, 0), Quaternion.identity));//不同种类物体的倒金字塔
            }
        }
    }

    void OnOne()
    {
        //方块输出
        On组建材料(new Vector2(0, 1));
        // The newest block is the anchor. Its right end is position.x + localScale.x/2, and adding
        // the new half width plus a gap puts the new block's left end that gap beyond it.
        Transform wallx = 当前场景物体[当前场景物体.Count - 1].transform;
        // The width comes out as 10, 15, 20 or 25, and the height as 1 or 2.
        moves[0].transform.localScale = new Vector3(Random.Range(2, 6) * 5, Random.Range(1, 3), 2.5f);
        float zoomPosx = Random.Range(0, 1f);
        // One random t couples height to reach. With t=0 the block is 10 lower and the gap is 15
        // to 45. With t=1 it is 2 higher and the gap is 15 to 30. Higher blocks therefore come
        // closer.
        float yPosCount = Mathf.Lerp(-10, 2, zoomPosx);//上下范围加值
        float xPosRange = Mathf.Lerp(45, 30, zoomPosx);//与前方壁面的距离随机加值
        // A float maximum selects the float overload, so the gap is continuous.
        float xPosCount = Random.Range(15, xPosRange);
        moves[0].transform.position = new Vector3(wallx.position.x + wallx.localScale.x * 0.5f + moves[0].transform.localScale.x * 0.5f + xPosCount, wallx.position.y + yPosCount, 0);

        OnCreatEndLessLeaderboard(moves[0].transform);

        当前场景物体.Add(moves[0]);
        foreach (zhonglei moveobj in moves)
        {
            moveobj.transform.SetParent(赋予场景);
            moveobj.OnWaitCreateSubGrids();
        }
        moves.Clear();
    }
    void OnTwo()
    {
        //组建材料
        On组建材料(new Vector2(0, 2));
        //前面壁面转化为缓存areax
        Transform wallx = 当前场景物体[当前场景物体.Count - 1].transform;
        // The first block is 10 to 20 wide, raised 10 to 16 above the anchor, with a 0 to 20 gap.
        moves[0].transform.localScale = new Vector3(Random.Range(10, 21), 1, 2.5f);
        moves[0].transform.position = new Vector3(wallx.position.x + wallx.localScale.x * 0.5f + moves[0].transform.localScale.x * 0.5f + Random.Range(0, 21), wallx.position.y + Random.Range(10, 17), 0);
        // Each extra unit of z (0 to 8) widens the gap to the second block and lowers it by the
        // same amount. For example, z=8 gives a 33 gap and an 8 drop.
        int zoomPosX = Random.Range(0, 9);
        moves[1].transform.localScale = new Vector3(25, 1, 2.5f);
        moves[1].transform.position = new Vector3(moves[0].transform.position.x + moves[0].transform.localScale.x * 0.5f + moves[1].transform.localScale.x * 0.5f + 25 + zoomPosX, moves[0].transform.position.y - zoomPosX, 0);
        OnCreatEndLessLeaderboard(moves[0].transform);
        OnCreatEndLessLeaderboard(moves[1].transform);

        当前场景物体.AddRange(moves);
        foreach (zhonglei moveobj in moves)
        {
            moveobj.transform.SetParent(赋予场景);
            moveobj.OnWaitCreateSubGrids();
        }
        moves.Clear();
    }

    void OnThree()
    {
        // 1 places a single type 1 block laid out like OnOne with up to 4 of rise. 2 places a type
        // 1 obstacle hovering over a type 0 platform.
        int 方块个数 = Random.Range(1, 3);
        Transform wallx = 当前场景物体[当前场景物体.Count - 1].transform;

        switch (方块个数)
        {
            case 1:
                On组建材料(new Vector2(1, 1));
                moves[0].transform.localScale = new Vector3(Random.Range(2, 6) * 5, 1, 2.5f);
                float zoomPosx = Random.Range(0, 1f);
                float yPosCount = Mathf.Lerp(-10, 4, zoomPosx);//上下范围加值
                float xPosRange = Mathf.Lerp(45, 30, zoomPosx);//与前方壁面的距离随机加值
                float xPosCount = Random.Range(15, xPosRange);
                moves[0].transform.position = new Vector3(wallx.position.x + wallx.localScale.x * 0.5f + moves[0].transform.localScale.x * 0.5f + xPosCount, wallx.position.y + yPosCount, 0);
                OnCreatEndLessLeaderboard(moves[0].transform);
                break;
            case 2:
                On组建材料(new Vector2(1, 1));
                On组建材料(new Vector2(0, 1));

                // The obstacle height is 1 to 3.
                int mshigh = Random.Range(1, 4);//障碍物高度  小=1 中=2 大=3

                moves[0].transform.localScale = new Vector3(Random.Range(5, 21), mshigh, 2.5f);
                moves[1].transform.localScale = new Vector3(Random.Range(25, 36), 1, 2.5f);
                // The platform gap is 15, 20 or 25, and its centre is 5 lower to 2 higher than the
                // anchor's.
                moves[1].transform.position = new Vector3(wallx.position.x + wallx.localScale.x * 0.5f + moves[1].transform.localScale.x * 0.5f + Random.Range(3, 6) * 5, wallx.position.y + Random.Range(-5, 3), 0);
                // The obstacle centre is within -2 to 5 of the platform centre. Its bottom is 2 to
                // 4 above the platform's top, taking the platform height as 1.
                moves[0].transform.position = new Vector3(moves[1].transform.position.x + Random.Range(-2, 6), moves[1].transform.position.y + 0.5f + moves[0].transform.localScale.y * 0.5f + Random.Range(2f, 4f), 0);
                // Only the platform gets a marker.
                OnCreatEndLessLeaderboard(moves[1].transform);
                break;
            default:
                break;
        }

        当前场景物体.AddRange(moves);
        foreach (zhonglei moveobj in moves)
        {
            moveobj.transform.SetParent(赋予场景);
            moveobj.OnWaitCreateSubGrids();
        }
        moves.Clear();
    }

    void OnFour()
    {
        // The two cases differ only in the platform width range: 20 to 30 or 15 to 25.
        int i = Random.Range(1, 3);

        On组建材料(new Vector2(2, 1));//组建材料
        On组建材料(new Vector2(0, 1));//获取相关对象
        Transform wallx = 当前场景物体[当前场景物体.Count - 1].transform;
        switch (i)
        {
            case 1:
                moves[1].transform.localScale = new Vector3(Random.Range(20, 31), 1, 2.5f);


                // The value drives both the drop and one random part of the gap. A value of -2
                // puts the platform 4 higher, and 5 puts it 10 lower.
                int xPosCount = Random.Range(-2, 6);//前后高度
                int yPosCount = Random.Range(5, 15);//上下距离

                // Lengthens the previous block by 10 and shifts its centre by 5, so its left end
                // stays in place (in parent space) and its right end moves 10 further.
                wallx.localScale = new Vector3(wallx.localScale.x + 10, wallx.localScale.y, wallx.localScale.z);
                wallx.localPosition = new Vector3(wallx.localPosition.x + 5, wallx.localPosition.y, wallx.localPosition.z);

                // The base gap is 50 to 85, plus two further random terms.
                moves[1].transform.position = new Vector3(wallx.position.x + wallx.localScale.x * 0.5f + moves[1].transform.localScale.x * 0.5f + Random.Range(50, 86) + Random.Range(0, xPosCount * 2) + Random.Range(0, yPosCount * 3), wallx.position.y - 2 * xPosCount, 0);
                // The type 2 object sits 1 unit in from the lengthened right end, 1.2 above the
                // anchor's top face.
                moves[0].transform.position = new Vector3(wallx.transform.position.x + wallx.localScale.x * 0.5f - 1, wallx.position.y + wallx.localScale.y * 0.5f + 1.2f, 0);
                break;
            case 2:
                moves[1].transform.localScale = new Vector3(Random.Range(15, 26), 1, 2.5f);

                xPosCount = Random.Range(-2, 6);//前后高度
                yPosCount = Random.Range(5, 15);//上下距离
                wallx.localScale = new Vector3(wallx.localScale.x + 10, wallx.localScale.y, wallx.localScale.z);
                wallx.localPosition = new Vector3(wallx.localPosition.x + 5, wallx.localPosition.y, wallx.localPosition.z);
                moves[1].transform.position = new Vector3(wallx.position.x + wallx.localScale.x * 0.5f + moves[1].transform.localScale.x * 0.5f + Random.Range(50, 86) + Random.Range(0, xPosCount * 2) + Random.Range(0, yPosCount * 3), wallx.position.y - 2 * xPosCount, 0);
                moves[0].transform.position = new Vector3(wallx.transform.position.x + wallx.localScale.x * 0.5f - 1, wallx.position.y + wallx.localScale.y * 0.5f + 1.2f, 0);
                break;
        }
        OnCreatEndLessLeaderboard(moves[1].transform);

        当前场景物体.AddRange(moves);
        foreach (zhonglei moveobj in moves)
        {
            moveobj.transform.SetParent(赋予场景);
            moveobj.OnWaitCreateSubGrids();
        }
        moves.Clear();
    }




    void OnFive()
    {
        // Both layouts give a type 3 first block 15 or 20 wide, 10 to 15 above the anchor, then a
        // type 0 landing.
        int 距离高度偏向 = Random.Range(1, 3);

        On组建材料(new Vector2(3, 1));//障碍物材料
        On组建材料(new Vector2(0, 1));//获取相关对象

        Transform wallx = 当前场景物体[当前场景物体.Count - 1].transform;
        switch (距离高度偏向)
        {
            case 1:
                int zoomA = Random.Range(0, 2);
                int xA;//第一组
                xA = Random.Range(12, 41);//开始相对距离
                moves[0].transform.localScale = new Vector3(15 + 5 * zoomA, 1, 2.5f);
                moves[0].transform.position = new Vector3(wallx.position.x + wallx.localScale.x * 0.5f + moves[0].transform.localScale.x * 0.5f + xA, wallx.position.y + Random.Range(10, 16), 0);

                int xAB = Random.Range(0, 21);
                int ySAB = xAB;//第一组高度差（竖）


                moves[1].transform.localScale = new Vector3(Random.Range(30, 41), 1, 2.5f);
                // The higher the landing, the shorter the gap. xAB=0 gives a 120 gap at the same
                // height, and xAB=20 gives a 62 gap 20 higher.
                moves[1].transform.position = new Vector3(moves[0].transform.position.x + moves[0].transform.localScale.x * 0.5f + moves[1].transform.localScale.x * 0.5f + 120 - xAB * 2.9f, moves[0].transform.position.y + ySAB, 0);
                break;
            case 2:
                int zoomB = Random.Range(0, 2);
                int x, y;//第一组
                x = Random.Range(5, 21);//开始相对距离
                y = Random.Range(10, 16);//初始高度
                moves[0].transform.localScale = new Vector3(15 + 5 * zoomB, 1, 2.5f);
                moves[0].transform.position = new Vector3(wallx.position.x + wallx.localScale.x * 0.5f + moves[0].transform.localScale.x * 0.5f + x, wallx.position.y + y, 0);


                int xABC = Random.Range(0, 6);
                moves[1].transform.localScale = new Vector3(Random.Range(25, 36), 1, 2.5f);
                // With k from 0 to 5: k=0 gives a 35 gap and a 16.5 drop, and k=5 gives a 20 gap
                // and a 10.5 drop.
                moves[1].transform.position = new Vector3(moves[0].transform.position.x + moves[0].transform.localScale.x * 0.5f + (moves[1].transform.localScale.x * 0.5f) + 35 - xABC * 3, moves[0].transform.position.y - 16.5f + xABC * 1.2f, 0);
                break;
        }
        OnCreatEndLessLeaderboard(moves[1].transform);
        当前场景物体.AddRange(moves);
        foreach (zhonglei moveobj in moves)
        {
            moveobj.transform.SetParent(赋予场景);
            moveobj.OnWaitCreateSubGrids();
        }
        moves.Clear();
    }

    void OnSix()
    {
        On组建材料(new Vector2(1, 1));//组建材料
        On组建材料(new Vector2(0, 1));//获取相关对象
        Transform wallx = 当前场景物体[当前场景物体.Count - 1].transform;
        #region 方块一=数量/2>=1,方块二=第一个方块-1
        // The obstacle is 2 to 5 wide and 5 to 10 tall.
        int a = Random.Range(2, 6);//障碍物长
        int c = Random.Range(5, 11);//障碍物高
        moves[0].transform.localScale = new Vector3(a, c, 2.5f);
        moves[1].transform.localScale = new Vector3(Random.Range(25, 35), 1, 2.5f);
        int xA = Random.Range(15, 21);//第二位置与第一个方块x位置差
        // The horizontal offsets use 1.5 times the width rather than half of it. The centre is
        // raised 1.5 times the height above the anchor's centre.
        moves[0].transform.position = new Vector3(wallx.position.x + wallx.localScale.x * 0.5f + (a * 0.5f) * 3 + Random.Range(12, 18), wallx.position.y + (c * 0.5f) * 3, 0);
        // The height follows the gap. xA=15 puts the platform 5 above the anchor, and xA=20 puts
        // it 5 below, 2 lower for each unit of xA.
        moves[1].transform.position = new Vector3(moves[0].transform.position.x + (a * 0.5f) * 3 + moves[1].transform.localScale.x * 0.5f + xA, wallx.position.y + Mathf.Lerp(5, -5, (xA - 15) * 0.2f), 0);
        #endregion
        OnCreatEndLessLeaderboard(moves[1].transform);

        当前场景物体.AddRange(moves);
        foreach (zhonglei moveobj in moves)
        {
            moveobj.transform.SetParent(赋予场景);
            moveobj.OnWaitCreateSubGrids();
        }
        moves.Clear();
    }

    void OnSeven()
    {
        //随机生成继续还是变难
        int 方块个数 = Random.Range(1, 3);

        // 方块个数 is both the pool index of the first block (type 1 or 2) and the layout choice.
        On组建材料(new Vector2(方块个数, 1));
        On组建材料(new Vector2(0, 1));
        Transform wallx = 当前场景物体[当前场景物体.Count - 1].transform;
        switch (方块个数)
        {
            case 1:
                moves[0].transform.localScale = new Vector3(2, 1, 2.5f);
                moves[1].transform.localScale = new Vector3(20, 1, 2.5f);
                int xPosCount = Random.Range(3, 6);
                // Case 1 puts a 20-wide platform with a gap of 15, 20 or 25, 6 below the anchor. A
                // 2x1 block rests 2.7 above its centre, within 2 of that centre.
                moves[1].transform.position = new Vector3(wallx.position.x + wallx.localScale.x * 0.5f + moves[1].transform.localScale.x * 0.5f + xPosCount * 5, wallx.position.y - 6, 0);
                moves[0].transform.position = new Vector3(moves[1].transform.position.x + Random.Range(-2, 3), moves[1].transform.position.y + (2.7f), 0);
                break;
            case 2:
                moves[1].transform.localScale = new Vector3(25, 1, 2.5f);

                int zoomB = Random.Range(0, 3);

                int xyAdd = Random.Range(5, 15);
                // Lengthens the anchor by 10 to the right, as in OnFour, before the type 2 object
                // is placed at its new end.
                wallx.localScale = new Vector3(wallx.localScale.x + 10, wallx.localScale.y, wallx.localScale.z);
                wallx.localPosition = new Vector3(wallx.localPosition.x + 5, wallx.localPosition.y, wallx.localPosition.z);
                // Gap = 70 + 5·zoomB + 3·xyAdd, with a drop of 5·zoomB. For example, zoomB=2 and
                // xyAdd=14 give a 122 gap and a 10 drop.
                moves[1].transform.position = new Vector3(wallx.position.x + wallx.localScale.x * 0.5f + moves[1].transform.localScale.x * 0.5f + 70 + zoomB * 5 + xyAdd * 3, wallx.position.y - 5 * zoomB, 0);
                moves[0].transform.position = new Vector3(wallx.transform.position.x + wallx.localScale.x * 0.5f - 1, wallx.position.y + 1.7f, 0);
                break;
            default:
                break;
        }
        OnCreatEndLessLeaderboard(moves[1].transform);
        当前场景物体.AddRange(moves);
        foreach (zhonglei moveobj in moves)
        {
            moveobj.transform.SetParent(赋予场景);
            moveobj.OnWaitCreateSubGrids();
        }
        moves.Clear();
    }

    void OnEight()
    {
        On组建材料(new Vector2(0, 2));
        Transform wallx = 当前场景物体[当前场景物体.Count - 1].transform;
        // Same as OnTwo except the first width is 5 to 20 and the second spacing differs.
        moves[0].transform.localScale = new Vector3(Random.Range(5, 21), 1, 2.5f);
        moves[0].transform.position = new Vector3(wallx.position.x + wallx.localScale.x * 0.5f + moves[0].transform.localScale.x * 0.5f + Random.Range(0, 21), wallx.position.y + Random.Range(10, 17), 0);
        int zoomPosX = Random.Range(0, 9);
        moves[1].transform.localScale = new Vector3(25, 1, 2.5f);
        // The offset lands on the second block's centre. With a width of 25, the space between the
        // two blocks is 12.5 + 2.5·z, so z=4 gives 22.5.
        moves[1].transform.position = new Vector3(moves[0].transform.position.x + moves[0].transform.localScale.x * 0.5f + 25 + 2.5f * zoomPosX, moves[0].transform.position.y - zoomPosX, 0);
        OnCreatEndLessLeaderboard(moves[0].transform);
        OnCreatEndLessLeaderboard(moves[1].transform);
        当前场景物体.AddRange(moves);
        foreach (zhonglei moveobj in moves)
        {
            moveobj.transform.SetParent(赋予场景);
            moveobj.OnWaitCreateSubGrids();
        }
        moves.Clear();
    }

    void OnNine()
    {
        int 距离高度偏向 = Random.Range(1, 3);

        On组建材料(new Vector2(3, 1));//障碍物材料
        On组建材料(new Vector2(0, 1));

        Transform wallx = 当前场景物体[当前场景物体.Count - 1].transform;
        switch (距离高度偏向)
        {
            case 1:
                int zoomA = Random.Range(0, 2);
                int xA;//第一组
                xA = Random.Range(12, 41);//开始相对距离
                moves[0].transform.localScale = new Vector3(15 + 5 * zoomA, 1, 2.5f);
                moves[0].transform.position = new Vector3(wallx.position.x + wallx.localScale.x * 0.5f + moves[0].transform.localScale.x * 0.5f + xA, wallx.position.y + Random.Range(10, 16), 0);

                int xAB = Random.Range(0, 21);
                int ySAB1 = xAB;//第一组高度差（竖）

                moves[1].transform.localScale = new Vector3(Random.Range(30, 41), 1, 2.5f);
                // Unlike OnFive, this uses the first block's full width and a factor of 3. The gap
                // is half a first-block width larger, and xAB=20 gives 60 plus that half width.
                moves[1].transform.position = new Vector3(moves[0].transform.position.x + moves[0].transform.localScale.x + moves[1].transform.localScale.x * 0.5f + 120 - xAB * 3, moves[0].transform.position.y + ySAB1, 0);
                break;
            case 2:
                int zoomB = Random.Range(0, 2);
                int x, y;//第一组
                x = Random.Range(5, 21);//开始相对距离
                y = Random.Range(10, 16);//初始高度
                moves[0].transform.localScale = new Vector3(15 + 5 * zoomB, 1, 2.5f);
                moves[0].transform.position = new Vector3(wallx.position.x + wallx.localScale.x * 0.5f + moves[0].transform.localScale.x * 0.5f + x, wallx.position.y + y, 0);

                int xABC = Random.Range(0, 6);
                moves[1].transform.localScale = new Vector3(Random.Range(25, 36), 1, 2.5f);
                // Also adds the first block's full width, so this gap is 7.5 or 10 longer than in
                // OnFive.
                moves[1].transform.position = new Vector3(moves[0].transform.position.x + moves[0].transform.localScale.x + moves[1].transform.localScale.x * 0.5f + 35 - xABC * 3, moves[0].transform.position.y - 16.5f + xABC * 1.2f, 0);
                break;
        }
        OnCreatEndLessLeaderboard(moves[1].transform);
        当前场景物体.AddRange(moves);
        foreach (zhonglei moveobj in moves)
        {
            moveobj.transform.SetParent(赋予场景);
            moveobj.OnWaitCreateSubGrids();
        }
        moves.Clear();
    }

    void OnTen()
    {
        On组建材料(new Vector2(1, 1));//组建材料
        On组建材料(new Vector2(0, 1));//获取相关对象
        Transform wallx = 当前场景物体[当前场景物体.Count - 1].transform;
        #region 方块一=数量/2>=1,方块二=第一个方块-1
        int a = Random.Range(2, 6);//障碍物长
        int c = Random.Range(5, 11);//障碍物高
        moves[0].transform.localScale = new Vector3(a, c, 2.5f);
        moves[1].transform.localScale = new Vector3(Random.Range(25, 35), 1, 2.5f);
        int xA = Random.Range(15, 21);//第二位置与第一个方块x位置差
        // The same formulas as OnSix: an obstacle 2 to 5 wide and 5 to 10 tall, then a platform
        // whose height falls as xA grows.
        moves[0].transform.position = new Vector3(wallx.position.x + wallx.localScale.x * 0.5f + (a * 0.5f) * 3 + Random.Range(12, 18), wallx.position.y + (c * 0.5f) * 3, 0);
        moves[1].transform.position = new Vector3(moves[0].transform.position.x + (a * 0.5f) * 3 + moves[1].transform.localScale.x * 0.5f + xA, wallx.position.y + Mathf.Lerp(5, -5, (xA - 15) * 0.2f), 0);
        #endregion

        OnCreatEndLessLeaderboard(moves[1].transform);
        当前场景物体.AddRange(moves);
        foreach (zhonglei moveobj in moves)
        {
            moveobj.transform.SetParent(赋予场景);
            moveobj.OnWaitCreateSubGrids();
        }
        moves.Clear();
    }

    private void HandleAuthenticated(bool success)
    {
        // On failure isNetworkOpen stays false, so every death uses UI type 0.
        if (success)
        {
            theusername = Social.localUser.userName;
            theuserid = Social.localUser.id;
            isNetworkOpen = true;
        }
    }

    /// <summary>
    /// Returns [coins earned, UI type, index]. Type 0 is used when there is no sign-in, no data, or
    /// no score at or above endless02IScoresvalue[0]. For a user not found in the loaded scores, a
    /// score at or above that entry gives type 2. For a user found there, the score must also be
    /// compared with their stored value: a score at or below it gives type 1, and one above it
    /// gives type 2.
    /// </summary>
    public int[] OnReturGoldAndUIType(Vector3 deathPos)
    {
        // The cast truncates the distance before the integer division. Going from 0 to x 1234.5
        // gives 1234/100 = 12 coins, and a next death at 1500 gives 265/100 = 2.
        int gold = (int)(deathPos.x - ThedeathPos.x) / 100;

        ThedeathPos = deathPos;
        int UItype = 0;
        int playershowscoers = 0;
        // The score is the death x, truncated.
        long score = (long)deathPos.x;//我的得分

        if (!isNetworkOpen)
        {//不排名都使用图层a
            UItype = 0;
        }
        else
        {
            if (RankHaveNotLength)
            {//未读取到数据         
                UItype = 0;//不排名都使用图层a
                playershowscoers = 0;

                print("hereTheindex" + playershowscoers);
            }
            else
            {
                // inRanking can only be set inside the score callback, so the array read in that
                // branch is already filled.
                if (!inRanking)
                {//不在排名中的
                    // canshow guards the read of endless02IScoresvalue[0] for a user who was not
                    // found in the scores.
                    if (canshow)
                    {
                        if (score >= endless02IScoresvalue[0])
                        {//高于第一名
                            playershowscoers = bezier.GetIndex(score, endless02IScoresvalue);
                            UItype = 2;

                            print("hereTheindex" + playershowscoers);
                        }
                        else
                        {//低于第一名，放弃
                            UItype = 0;

                            print("hereTheindex" + playershowscoers);
                        }
                    }
                    else
                    {
                        UItype = 0;

                        print("hereTheindex" + playershowscoers);
                    }
                }
                else
                {//在排名中的进行排序。后退且高于，后退且低于，前进则刷新
                    if (inRanking)
                    {
                        if (score < endless02IScoresvalue[0])
                        {
                            playershowscoers = bezier.GetIndex(score, endless02IScoresvalue);
                            UItype = 0;

                            print("hereTheindex" + playershowscoers);
                        }
                        else if (endless02IScoresvalue[myRankingIndex] >= score)
                        {//刷新玩家分数值
                            playershowscoers = bezier.GetIndex(score, endless02IScoresvalue);
                            UItype = 1;

                            print("hereTheindex" + playershowscoers);
                        }
                        else
                        {//前进到分数更高
                            playershowscoers = bezier.GetIndex(score, endless02IScoresvalue);
                            UItype = 2;

                            print("hereTheindex" + playershowscoers);
                        }
                    }
                }
            }
        }

        // The first run stores 0, so the read below has a value to add to.
        if (!PlayerPrefs.HasKey("MyCoins"))
        {
            PlayerPrefs.SetInt("MyCoins", 0);
        }

        int coins = PlayerPrefs.GetInt("MyCoins");
        coins += gold;
        PlayerPrefs.SetInt("MyCoins", coins);

        // The coins are already saved at this point, so repeated calls add coins again only for
        // new distance past ThedeathPos.
        return new int[] { gold, UItype, playershowscoers };
    }
}
