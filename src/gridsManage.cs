/*
 * Pools grid tiles and hands them out to zhonglei requesters in the order they asked. Each request
 * sits in a queue that Update serves from the head while it is non-empty, and the component
 * disables itself when the queue is empty. A request that needs more tiles than the pool holds
 * makes the coroutine instantiate one prefab per frame until it fits. Returned tiles go back into
 * the pool, and OnPlayParticle cycles through the particle players.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;
/// <summary>
/// Start时不进行地面创建 故xuitian一帧创建的数量 让第一帧进行毫无压力
/// </summary>
public class gridsManage : MonoBehaviour
{
    public int FrameCreateCount = 1;
    public grids GridsPrefab;
    public static gridsManage instance;
    public List<ParticlePlayer> AllWayParticles;
    public List<zhonglei> WaitAddGridsList;
    public List<grids> WaitGridsList;
    int WayParticleIndex = 0;
    /// <summary>
    /// While this is true a creation coroutine is already running, so at most one tile is
    /// instantiated per frame.
    /// </summary>
    bool AsyncCreate = false;

    private void Awake()
    {
        OnInitial();
    }
    void Start()
    {

    }


    void Update()
    {
        if (WaitAddGridsList.Count > 0)
        {
            OnAddWaitAddGridsList();
        }
        else
        {
            enabled = false;
        }
    }
    public void OnInitial()
    {
        if (!instance)
        {
            instance = this;
        }
        else
        {
            // A later copy removes only this component, and instance keeps the first.
            Destroy(this);
        }
        WaitAddGridsList = new List<zhonglei>();
    }
    /// <summary>
    /// 由动态地形物体调用，使物体创建对应数量的可回收地形，由优先级+1
    /// </summary>
    /// <param name="target"></param>
    public void OnAddWaitZhongLeiList(zhonglei target)
    {
        WaitAddGridsList.Add(target);
        // Re-enables Update, which may have turned itself off when the queue was empty.
        enabled = true;
    }
    /// <summary>
    /// 带有优先级的，及时修改从缓存列表中取出对应数量的可回收地形
    /// </summary>
    private void OnAddWaitAddGridsList()
    {
        // For example, if a request needs 5 tiles and the pool has 3, the next two frames each add
        // one tile. The request is filled on the frame after that.
        if (WaitAddGridsList[0].OnNeedCount() > WaitGridsList.Count)
        {
            if (!AsyncCreate)
            {
                AsyncCreate = true;
                StartCoroutine(WaitCreate());
            }
            return;
        }
        else
        {
            if (AsyncCreate)
            {
                StopCoroutine(WaitCreate());
            }
            // The first OnNeedCount tiles are taken from the front of the pool and given to the
            // request at the head of the queue, which is then removed.
            List<grids> waitList = WaitGridsList.GetRange(0, WaitAddGridsList[0].OnNeedCount());
            WaitGridsList.RemoveRange(0, WaitAddGridsList[0].OnNeedCount());
            WaitAddGridsList[0].OnSetGrids(waitList);
            WaitAddGridsList.RemoveAt(0);
        }
    }

    IEnumerator WaitCreate()
    {
        var ls = Instantiate(GridsPrefab);
        ls.transform.SetParent(this.transform);
        WaitGridsList.Add(ls);
        // The flag is cleared only at the end of the frame, so the next Update can start another
        // creation.
        yield return new WaitForEndOfFrame();
        AsyncCreate = false;
    }
    /// <summary>
    /// 由地表回收的可回收地表资源重新放入等待队列
    /// </summary>
    /// <param name="recoveryGrids"></param>
    public void OnRecoveryGrids(List<grids> recoveryGrids)
    {
        WaitGridsList.AddRange(recoveryGrids);
    }


    public void OnPlayParticle(Transform FollowTransform)
    {
        AllWayParticles[WayParticleIndex].OnPlayer(FollowTransform);
        WayParticleIndex++;
        // The index wraps to zero, so with 3 players the order is 0, 1, 2, 0.
        if (!(WayParticleIndex < AllWayParticles.Count))
        {
            WayParticleIndex = 0;
        }
    }
}
