/*
 * A reusable terrain piece for endless mode. OnWaitCreateSubGrids raises the reset event and
 * queues the piece with gridsManage. gridsManage then passes OnSetGrids a list of grids, which are
 * laid left to right along the top face. OnRemoveGrids hands them back to gridsManage.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
/// <summary>
/// 无尽模式中可回收的地形物体
/// </summary>
public class zhonglei : MonoBehaviour
{
    /// <summary>
    /// 种类序号，与物体种类和当前空闲集合的下标一致
    /// </summary>
    public int MyType;
    /// <summary>
    /// 重新摆放时的重置事件
    /// </summary>
    public event UnityAction mybiuldrestting;
    private List<grids> MyGrids = new List<grids>();

    //重置数值
    public void On运行重置()
    {
        mybiuldrestting?.Invoke();
    }
    //重新摆放后排队等待可回收地形
    public void OnWaitCreateSubGrids()
    {
        On运行重置();
        gridsManage.instance.OnAddWaitZhongLeiList(this);
    }
    /// <summary>
    /// 需要的地形数量：标签为地面时每一个整数x缩放一块，其他为0
    /// </summary>
    public int OnNeedCount()
    {
        // The float scale is cast to int, so it is truncated: a ground piece with x scale 5.7
        // needs 5.
        return tag == "地面" ? (int)transform.localScale.x : 0;
    }
    /// <summary>
    /// 由gridsManage调用，从左端起沿顶面排列地形
    /// </summary>
    public void OnSetGrids(List<grids> waitList)
    {
        MyGrids = waitList;
        for (int i = 0; i < MyGrids.Count; i++)
        {
            // For example, with the piece's centre x at 10, an x scale of 4 and grid width 1, grid
            // 0 lands at 8.5 and grid 3 at 11.5.
            MyGrids[i].transform.position = new Vector3(transform.position.x - transform.localScale.x * 0.5f + MyGrids[i].transform.localScale.x * (i + 0.5f),
                transform.position.y + transform.localScale.y * 0.5f, transform.position.z);
            MyGrids[i].OnSetGridsOver();
        }
    }
    //回收地形
    public void OnRemoveGrids()
    {
        gridsManage.instance.OnRecoveryGrids(MyGrids);
        // A new list is made rather than clearing the old one, so the list given to
        // OnRecoveryGrids keeps its items.
        MyGrids = new List<grids>();
    }
}
