/*
 * Runs a horizontal product carousel for the shop. Items in ShoppingObjects sit 20 units apart
 * along x under commodetyParent, and dragging or tapping slides the parent so the chosen item
 * rests at the origin, enlarged. Update reads the mouse on the Windows editor and player and reads
 * touches on other platforms. A drag moves the parent directly and derives nowCommodety from its
 * x; a release or tap starts a 0.15-second snap (修正) to -nowCommodety*20 that also swaps scales
 * between the previous and the current item. OnUpdateUI shows ownership from the "Commodity"+index
 * PlayerPrefs keys, OnGoldPurchase spends "MyCoins", and OnChoice saves the pick and loads the
 * "start" scene.
 */
using Easyd.AD;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;
using System;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class myshoppingmanage : MonoBehaviour
{
    /// <summary>
    /// Static handle to the most recent instance; Awake destroys the game object of any earlier
    /// instance before replacing it.
    /// </summary>
    public static myshoppingmanage MyInstance;
    public GameObject commodetyParent;
    public GameObject showcanvas;

    /// <summary>
    /// Carousel items. Item i is placed at commodityPos * i, so list order must match the indices
    /// used for MyCommodity's name and price arrays.
    /// </summary>
    public List<GameObject> ShoppingObjects;
    /// <summary>
    /// Converts touch delta pixels to local x units in the touch branch. For example, a 500-pixel
    /// swipe moves the parent 5 units, a quarter of a slot. The mouse branch adds the raw "Mouse X"
    /// axis instead.
    /// </summary>
    float 触摸移动速度 = 0.01f;
    /// <summary>
    /// Index currently centred. lastCommodety is the item to shrink back during a snap, and
    /// nowCommodetyChange is the index the UI was last refreshed for, so OnUpdateUI runs only when
    /// the two differ.
    /// </summary>
    int nowCommodety = 0;
    int lastCommodety;
    int nowCommodetyChange;
    /// <summary>
    /// Normal item scale. On初始化 sets 变化尺寸 to twice this for the focused item; 记录尺寸 holds the
    /// focused item's scale at the moment a snap starts.
    /// </summary>
    Vector3 设定尺寸 = new Vector3(0.5f, 0.5f, 0.5f);
    Vector3 记录尺寸;
    Vector3 变化尺寸;
    /// <summary>
    /// Slot spacing. Only x (20) drives layout and index maths; y and z are 0 and pass into each
    /// snap target.
    /// </summary>
    Vector3 commodityPos = new Vector3(20f, 0, 0);
    /// <summary>
    /// Press position. It is compared with the release position to tell a tap from a drag, and with
    /// the pointer x to choose the rounding direction.
    /// </summary>
    Vector2 触摸始位;
    /// <summary>
    /// Blend from normal to focused scale: 1 at a slot centre, 0 halfway between slots.
    /// </summary>
    float 变化;

    /// <summary>
    /// 修正 is true while a snap runs; 修正时间[0] counts elapsed seconds up to the duration in 修正时间[1].
    /// </summary>
    bool 修正 = false;
    //是否修正到点 修正时间 修正到达时间
    float[] 修正时间 = new float[] { 0f, 0.15f };
    /// <summary>
    /// Snap start and end are stored as Vector2, so the snap lerps x and y and writes z as 0.
    /// </summary>
    Vector2 需修正点;
    Vector2 修正到点;

    MyCommodity MyshoppingInfo;
    MyShopeUI shopeUI;
    public GameObject RestoreUI;
    /// <summary>
    /// Order matters here: 屏幕尺寸 is needed by tap handling, and On初始化 must fetch shopeUI before
    /// OnUpdateUI reads it.
    /// </summary>
    private void Awake()
    {
        if (MyInstance != null)
        {
            Destroy(MyInstance.gameObject);
        }
        MyInstance = this;
        屏幕尺寸 = mainc.主C.屏幕尺寸;
        On初始化();
        OnUpdateUI();
        mainc.主C.On摄像机重置();
    }

    private void Start()
    {

    }

    /// <summary>
    /// Screen size used for tap zones: the left or right half, above the bottom 20%.
    /// </summary>
    Vector2 屏幕尺寸;


    private void Update()
    {
        // The Windows editor and player use the mouse; every other platform takes the touch branch
        // below.
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            if (Input.GetMouseButtonDown(0))
            {
                触摸始位 = Input.mousePosition;
            }
            if (Input.GetMouseButton(0))
            {
                float move = Input.GetAxis("Mouse X");
                commodetyParent.transform.localPosition += new Vector3(move, 0, 0);

                Vector3 pos = commodetyParent.transform.localPosition;
                // Only positions left of the origin map past the first item; at x >= 0 the index
                // stays 0.
                if (pos.x < 0)
                {
                    // The index uses integer division by 20. Dragging left adds 0.9 of a slot, so
                    // the next item is picked after 10% of travel; dragging right adds 0.1, so the
                    // index holds until 90%. At x = -5: (5+18)/20 = 1 when dragging left, (5+2)/20
                    // = 0 when dragging right.
                    int index = 0;
                    if (触摸始位.x > Input.mousePosition.x)
                    {
                        index = (int)(Mathf.Abs(pos.x) + 0.9f * commodityPos.x) / (int)commodityPos.x;
                    }
                    else
                    {
                        index = (int)(Mathf.Abs(pos.x) + 0.1f * commodityPos.x) / (int)commodityPos.x;
                    }
                    // Clamp keeps the index valid when the parent is dragged beyond the last item.
                    nowCommodety = Mathf.Clamp(index, 0, ShoppingObjects.Count - 1);
                }
                else
                {
                    nowCommodety = 0;
                }
                // lastCommodety takes the previously shown index so a later snap can shrink it
                // back.
                if (nowCommodety != nowCommodetyChange)
                {
                    lastCommodety = nowCommodetyChange;
                    nowCommodetyChange = nowCommodety;
                    OnUpdateUI();
                }

                // The integer remainder gives the offset from the nearest lower slot. At x = -25
                // the remainder is -5, so 变化 = 1 - 5/10 = 0.5; at x = -35 it is -15, giving -0.5,
                // which flips to 0.5 because the next slot is also 5 units away.
                int modNum = (int)pos.x % (int)commodityPos.x;
                变化 = 1 - Mathf.Abs(modNum) / (commodityPos.x * 0.5f);
                if (变化 < 0)
                {
                    变化 = Mathf.Abs(变化);
                }

                // The focused scale is only applied while the parent is within half a slot of
                // either end. With 6 items, leftEnd = 100 + 10 = 110, so x must lie in (-110, 10).
                float leftEnd = commodityPos.x * (ShoppingObjects.Count - 1) + commodityPos.x * 0.5f;
                bool pastLeftEnd = commodetyParent.transform.localPosition.x > -leftEnd;
                bool beforeRightEnd = commodetyParent.transform.localPosition.x < (commodityPos.x * 0.5f);
                if (pastLeftEnd && beforeRightEnd)
                    ShoppingObjects[nowCommodety].transform.localScale = Vector3.Lerp(设定尺寸, 变化尺寸, 变化);

            }
            if (Input.GetMouseButtonUp(0))
            {
                Vector2 v = Input.mousePosition;
                // Exact equality: any pointer movement at all counts as a drag, not a tap.
                if (v == 触摸始位)//是否点击
                {
                    // A tap in the left half steps back one item and a tap in the right half steps
                    // forward; taps in the bottom 20% or exactly at the centre x start no snap.
                    if (v.x < 屏幕尺寸.x * 0.5f && v.y > 屏幕尺寸.y * 0.2f)
                    {
                        if (!(nowCommodety - 1 < 0))
                        {
                            lastCommodety = nowCommodety;
                            nowCommodety--;

                            修正 = true;
                            修正时间[0] = 0;
                            需修正点 = commodetyParent.transform.localPosition;
                            修正到点 = new Vector3(-nowCommodety * commodityPos.x, commodityPos.y, commodityPos.z);
                        }
                    }
                    else if (v.x > 屏幕尺寸.x * 0.5f && v.y > 屏幕尺寸.y * 0.2f)
                    {
                        if (nowCommodety + 1 < ShoppingObjects.Count)
                        {
                            lastCommodety = nowCommodety;
                            nowCommodety++;

                            修正 = true;
                            修正时间[0] = 0;
                            需修正点 = commodetyParent.transform.localPosition;
                            修正到点 = new Vector3(-nowCommodety * commodityPos.x, commodityPos.y, commodityPos.z);
                        }
                    }
                    // Captures the focused item's current scale as the start of the snap's scale
                    // lerp.
                    记录尺寸 = ShoppingObjects[nowCommodety].transform.localScale;
                    if (nowCommodety != nowCommodetyChange)
                    {
                        nowCommodetyChange = nowCommodety;
                        OnUpdateUI();
                    }
                }
                else
                {
                    // A drag release snaps to the index chosen during the drag.
                    修正 = true;
                    修正时间[0] = 0;
                    需修正点 = commodetyParent.transform.localPosition;
                    修正到点 = new Vector3(-nowCommodety * commodityPos.x, commodityPos.y, commodityPos.z);
                    记录尺寸 = ShoppingObjects[nowCommodety].transform.localScale;
                }

            }

            if (修正)
            {
                if (修正时间[0] < 修正时间[1])
                {
                    // Normalised progress; for example, 0.075 s into a 0.15 s snap gives 0.5.
                    float time = 修正时间[0] / 修正时间[1];
                    commodetyParent.transform.localPosition = Vector3.Lerp(需修正点, 修正到点, time);
                    ShoppingObjects[nowCommodety].transform.localScale = Vector3.Lerp(记录尺寸, 变化尺寸, time);
                    if (nowCommodety != lastCommodety)
                    {
                        // This lerps from the item's current scale each frame, so it shrinks
                        // faster than the linear lerp on the focused item.
                        ShoppingObjects[lastCommodety].transform.localScale = Vector3.Lerp(ShoppingObjects[lastCommodety].transform.localScale, 设定尺寸, time);
                    }
                    修正时间[0] += Time.deltaTime;
                }
                else
                {
                    // The final frame forces exact values, because elapsed time rarely lands
                    // exactly on the duration.
                    修正时间[0] = 0;
                    ShoppingObjects[lastCommodety].transform.localScale = 设定尺寸;
                    ShoppingObjects[nowCommodety].transform.localScale = 变化尺寸;
                    commodetyParent.transform.localPosition = 修正到点;
                    修正 = false;
                }
            }
        }
        else//安卓
        {
            int count = Input.touchCount;
            if (count > 0)
            {
                // Each active touch is handled in turn, so simultaneous moves all add to the
                // parent's position.
                for (int i = 0; i < count; i++)
                {
                    Touch touch = Input.GetTouch(i);
                    switch (touch.phase)
                    {
                        case TouchPhase.Began:
                            触摸始位 = touch.position;
                            break;
                        case TouchPhase.Moved:
                            commodetyParent.transform.localPosition += new Vector3(touch.deltaPosition.x * 触摸移动速度, 0, 0);

                            Vector3 pos = commodetyParent.transform.localPosition;
                            if (pos.x < 0)
                            {
                                int index = 0;
                                if (触摸始位.x > Input.mousePosition.x)
                                {
                                    index = (int)(Mathf.Abs(pos.x) + 0.9f * commodityPos.x) / (int)commodityPos.x;
                                }
                                else
                                {
                                    index = (int)(Mathf.Abs(pos.x) + 0.1f * commodityPos.x) / (int)commodityPos.x;
                                }
                                nowCommodety = Mathf.Clamp(index, 0, ShoppingObjects.Count - 1);
                            }
                            else
                            {
                                nowCommodety = 0;
                            }
                            if (nowCommodety != nowCommodetyChange)
                            {
                                lastCommodety = nowCommodetyChange;
                                nowCommodetyChange = nowCommodety;
                                OnUpdateUI();
                            }

                            int modNum = (int)pos.x % (int)commodityPos.x;
                            变化 = 1 - Mathf.Abs(modNum) / (commodityPos.x * 0.5f);
                            if (变化 < 0)
                            {
                                变化 = Mathf.Abs(变化);
                            }

                            float leftEnd = commodityPos.x * (ShoppingObjects.Count - 1) + commodityPos.x * 0.5f;
                            bool pastLeftEnd = commodetyParent.transform.localPosition.x > -leftEnd;
                            bool beforeRightEnd = commodetyParent.transform.localPosition.x < (commodityPos.x * 0.5f);
                            if (pastLeftEnd && beforeRightEnd)
                                ShoppingObjects[nowCommodety].transform.localScale = Vector3.Lerp(设定尺寸, 变化尺寸, 变化);
                            break;
                        case TouchPhase.Stationary:
                            break;
                        // Mirrors the mouse release, except the UI check comes after the tap
                        // branch. If a tap stepped the index, the UI refreshes and that snap
                        // continues; otherwise a snap back to the current slot starts.
                        case TouchPhase.Ended:
                            Vector2 v = touch.position;
                            if (v == 触摸始位)//是否点击
                            {
                                if (v.x < 屏幕尺寸.x * 0.5f && v.y > 屏幕尺寸.y * 0.2f)
                                {
                                    if (!(nowCommodety - 1 < 0))
                                    {
                                        lastCommodety = nowCommodety;
                                        nowCommodety--;

                                        修正 = true;
                                        修正时间[0] = 0;
                                        需修正点 = commodetyParent.transform.localPosition;
                                        修正到点 = new Vector3(-nowCommodety * commodityPos.x, commodityPos.y, commodityPos.z);
                                    }
                                }
                                else if (v.x > 屏幕尺寸.x * 0.5f && v.y > 屏幕尺寸.y * 0.2f)
                                {
                                    if (nowCommodety + 1 < ShoppingObjects.Count)
                                    {
                                        lastCommodety = nowCommodety;
                                        nowCommodety++;

                                        修正 = true;
                                        修正时间[0] = 0;
                                        需修正点 = commodetyParent.transform.localPosition;
                                        修正到点 = new Vector3(-nowCommodety * commodityPos.x, commodityPos.y, commodityPos.z);
                                    }
                                }

                                记录尺寸 = ShoppingObjects[nowCommodety].transform.localScale;
                            }
                            if (nowCommodety != nowCommodetyChange)
                            {
                                nowCommodetyChange = nowCommodety;
                                OnUpdateUI();
                            }
                            else
                            {
                                修正 = true;
                                修正时间[0] = 0;
                                需修正点 = commodetyParent.transform.localPosition;
                                修正到点 = new Vector3(-nowCommodety * commodityPos.x, commodityPos.y, commodityPos.z);
                                记录尺寸 = ShoppingObjects[nowCommodety].transform.localScale;
                            }
                            break;
                        case TouchPhase.Canceled:
                            break;
                        default:
                            break;
                    }
                }
            }
            if (修正)
            {
                if (修正时间[0] < 修正时间[1])
                {
                    float time = 修正时间[0] / 修正时间[1];
                    commodetyParent.transform.localPosition = Vector3.Lerp(需修正点, 修正到点, time);
                    ShoppingObjects[nowCommodety].transform.localScale = Vector3.Lerp(记录尺寸, 变化尺寸, time);
                    if (nowCommodety != lastCommodety)
                    {
                        ShoppingObjects[lastCommodety].transform.localScale = Vector3.Lerp(ShoppingObjects[lastCommodety].transform.localScale, 设定尺寸, time);
                    }
                    修正时间[0] += Time.deltaTime;
                }
                else
                {
                    修正时间[0] = 0;
                    ShoppingObjects[lastCommodety].transform.localScale = 设定尺寸;
                    ShoppingObjects[nowCommodety].transform.localScale = 变化尺寸;
                    commodetyParent.transform.localPosition = 修正到点;
                    修正 = false;
                }
            }
        }
    }

    //初始化
    void On初始化()
    {
        // shopeUI comes from this same game object, so MyShopeUI must be attached alongside.
        shopeUI = GetComponent<MyShopeUI>();
        for (int i = 0; i < ShoppingObjects.Count; i++)
        {
            // Lays items out at i*20 along x, turned 140 degrees about y, at normal scale.
            ShoppingObjects[i].transform.localPosition = commodityPos * i;
            ShoppingObjects[i].transform.eulerAngles = new Vector3(0, 140, 0);
            ShoppingObjects[i].transform.localScale = 设定尺寸;
        }
        变化尺寸 = 设定尺寸 * 2;

        // nowCommodety is still 0 here, so this makes sure "Commodity0" exists, marking the first
        // item as owned.
        if (PlayerPrefs.HasKey("Commodity" + nowCommodety))
        {
            PlayerPrefs.GetString("Commodity" + 0, "true");
        }
        else
        {
            PlayerPrefs.SetString("Commodity" + 0, "true");
            PlayerPrefs.Save();
        }
        // Restores the index saved by OnChoice, which must be below ShoppingObjects.Count. The
        // parent is offset so that item sits at the origin; for example, index 2 gives x = -40.
        nowCommodety = PlayerPrefs.GetInt("nowCommodety", 0);
        nowCommodetyChange = nowCommodety;
        ShoppingObjects[nowCommodety].transform.localScale = 变化尺寸;
        commodetyParent.transform.localPosition = -commodityPos * nowCommodety;
    }

    public void On返回场景()
    {
        // Loads the "Main" scene.
        SceneManager.LoadScene("Main");
    }

    /// <summary>
    /// Ownership is the presence of the "Commodity"+index key; its stored value is not read.
    /// Unowned items above index 2 call OnPurchaseDollarType, and the others call
    /// OnPurchaseGoldType.
    /// </summary>
    public void OnUpdateUI()
    {
        shopeUI.MyGold.text = ": " + PlayerPrefs.GetInt("MyCoins", 0);
        shopeUI.commodityName.text = MyCommodity.MyInstance.MyCommoditysName[nowCommodety];
        if (PlayerPrefs.HasKey("Commodity" + nowCommodety))
        {
            // Owned items show the choose button and make the lock and currency images fully
            // transparent.
            shopeUI.commodityPrice.text = null;
            shopeUI.choice.SetActive(true);
            shopeUI.purchase.SetActive(false);
            shopeUI.suoImage.color = new Color(0, 0, 0, 0);
            shopeUI.dollarImage.color = new Color(0, 0, 0, 0);
            shopeUI.commodityPrice.enabled = false;
        }
        else
        {
            if (nowCommodety > 2)
            {
                shopeUI.OnPurchaseDollarType();
            }
            else
            {
                shopeUI.OnPurchaseGoldType();
            }
            shopeUI.commodityPrice.text = ":" + MyCommodity.MyInstance.MyCommoditysPrice[nowCommodety];
            shopeUI.purchase.SetActive(true);
            shopeUI.choice.SetActive(false);
            shopeUI.suoImage.color = Color.white;
            shopeUI.dollarImage.color = Color.white;
            shopeUI.commodityPrice.enabled = true;
        }
    }
    /// <summary>
    /// Called after a restore completes; refreshing the UI makes any restored ownership keys show.
    /// </summary>
    public void OnRestoreSucess()
    {
        shopeUI.restoreImage.color = Color.white;
        mainc.主C.OnAudioMusicPlayOneShot("Button");
        OnUpdateUI();
    }
    public void OnRestoreClick()
    {
        mainc.主C.OnAudioMusicPlayOneShot("Button");
        ThePurchase.MyInstance.RestoreButtonClick();
    }
    /// <summary>
    /// Index 0 does nothing because it is owned from the start. Indices 1 to 5 buy with coins, and
    /// higher indices match no case.
    /// </summary>
    public void OnPurchase()
    {
        mainc.主C.OnAudioMusicPlayOneShot("Button");
        switch (nowCommodety)
        {
            case 0:
                break;
            case 1:
                OnGoldPurchase();
                break;
            case 2:
                OnGoldPurchase();
                break;
            case 3:
                OnGoldPurchase();
                break;
            case 4:
                OnGoldPurchase();
                break;
            case 5:
                OnGoldPurchase();
                break;

        }
    }

    /// <summary>
    /// Coins and ownership are written together and then saved. For example, 300 coins at price 200
    /// leaves 100 and marks the item owned; with 150 coins nothing changes and the not-enough
    /// message shows.
    /// </summary>
    void OnGoldPurchase()
    {
        int coin = PlayerPrefs.GetInt("MyCoins", 0);
        int price = MyCommodity.MyInstance.MyCommoditysPrice[nowCommodety];
        if (coin >= price)
        {
            coin -= price;
            PlayerPrefs.SetInt("MyCoins", coin);

            PlayerPrefs.SetString("Commodity" + nowCommodety, "true");
            PlayerPrefs.Save();
            OnUpdateUI();
        }
        else
        {
            shopeUI.OnShowGoldNotEnough();
        }
    }


    /// <summary>
    /// Stores the pick both on MyCommodity and in PlayerPrefs, so On初始化 centres it on the next
    /// visit, then loads "start".
    /// </summary>
    public void OnChoice()
    {
        mainc.主C.OnAudioMusicPlayOneShot("Button");
        MyCommodity.MyInstance.NowCommodityIndex = nowCommodety;
        PlayerPrefs.SetInt("nowCommodety", nowCommodety);
        PlayerPrefs.Save();
        SceneManager.LoadScene("start");
    }

}
