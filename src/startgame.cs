/*
 * Prepares a level and feeds its flies to the frog. Awake loads and instantiates the prefab named
 * SceneAmbientName and the end-point prefab at EndPointPosition, rotated 95 degrees about z. Start
 * loads and shows ads, hides every fly and logs the level start. Update wakes hidden flies once
 * the frog comes within theflyactivedistance. Flies report back through OnEatTheFly, which counts
 * them and calls On巨大化 when the wanteatthefly goal is reached.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class startgame : MonoBehaviour {
    public string SceneAmbientName;

    public string EndPointName = "终点";
    public Vector3 EndPointPosition;

    public int wanteatthefly = 0;
    public int alreadyeatthefly = 0;
    public float theflyactivedistance = 200;
    public List<Transform> theflys;
    /// <summary>
    /// [0] is elapsed time and [1] is the pause (1 s) between sweeps over the flies.
    /// </summary>
    public float[] checkDistTime = new float[] { 0f, 1f };
    bool startcheck = true;
    int checkindex = 0;

    public int 相机模糊开始距离 = 170;

    private void Awake()
    {
        GameObject sceneambient = Resources.Load(SceneAmbientName, typeof(GameObject)) as GameObject;
        Instantiate(sceneambient);

        GameObject endpinitem = Resources.Load(EndPointName, typeof(GameObject)) as GameObject;
        Instantiate(endpinitem, EndPointPosition, Quaternion.Euler(0, 0, 95));

        mainc.主C.On开始游戏();
    }
    // Use this for initialization
    void Start() {
        Example.GuanGao.LoadExpressBannerAd();
        Example.GuanGao.LoadFullScreenVideoAd();
        Example.GuanGao.LoadExpressRewardAd();

        Example.GuanGao.ShowExpressBannerAd();
        Debug.Log("判断是否有广告,是否显示组件");
        if (Example.GuanGao.rewardAd != null)
        {
            // The play-ads control is shown only if rewardAd is non-null once loading has been
            // requested.
            mainc.主C.赋予控制组件.OnSetShowPlayAds(true);
        }
        else
        {
            mainc.主C.赋予控制组件.OnSetShowPlayAds(false);
        }
        //改变镜头模糊
        mainc.主C.赋予DOFD.focalPoint = 相机模糊开始距离;
        mainc.主C.OnAudioSourcePlayOneShot("开始声音");

        foreach (Transform fly in theflys)
        {
            fly.gameObject.SetActive(false);
        }
        // A goal larger than the fly list only prints a warning.
        if (wanteatthefly > theflys.Count)
        {
            print("the fly count error");
        }
        mainc.主C.OnAudioMusicPlayBackMusic("backMusic");

        // Substring(3) drops the first three characters of the scene name; a name shorter than
        // three characters throws.
        Debug.Log("统计关卡开始" + SceneManager.GetActiveScene().name.Substring(3));

        Tianti.AppLogger.onSubStart(SceneManager.GetActiveScene().name.Substring(3));
    }

    // Update is called once per frame
    void Update() {

        // Checks one fly per frame: a sweep with 10 flies takes 10 frames, then waits about 1 s
        // before restarting. An empty list disables this component.
        if (startcheck)
        {
            if (theflys.Count > 0)
            {
                // A destroyed fly tests false here and is skipped.
                if (theflys[checkindex])
                {
                    if (!theflys[checkindex].gameObject.activeSelf)
                    {
                        Transform frogtf = mainc.主C.获取青蛙控制.transform;
                        float distace = Vector3.Distance(theflys[checkindex].position, frogtf.position);
                        if (distace <= theflyactivedistance)
                        {
                            theflys[checkindex].GetComponent<thefly>().OnStartFlying();
                        }
                    }
                }

                checkindex++;
                if (checkindex >= theflys.Count)
                {
                    startcheck = false;
                    checkDistTime[0] = 0;
                }
            }
            else
            {
                enabled = false;
            }
        }
        else
        {
            if (checkDistTime[0] < checkDistTime[1])
            {
                checkDistTime[0] += Time.deltaTime;
            }
            else
            {
                checkindex = 0;
                startcheck = true;
            }
        }
        }

    public void OnEatTheFly(Transform beEatenFly)
    {
        mainc.主C.获取青蛙控制.OnEatFly();
        mainc.主C.OnAudioSourcePlayOneShot("吃到东西");
        alreadyeatthefly++;
        // Steps the sweep index back by one, never below 0.
        checkindex = Mathf.Max(checkindex - 1, 0);
        // A goal of 0 means no goal. Setting it to 0 once reached makes On巨大化 fire only once, and
        // only the fly that meets the goal is removed from the list.
        if (wanteatthefly != 0)
        {
            if (alreadyeatthefly >= wanteatthefly)
            {
                theflys.Remove(beEatenFly);
                mainc.主C.获取青蛙控制.On巨大化();
                wanteatthefly = 0;
            }
        }
    }

}
