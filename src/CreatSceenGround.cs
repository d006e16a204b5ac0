/*
 * In Awake, unless ceshi is set, turns each descendant tagged "地面" into a row of tile prefabs.
 * Each block gets a collapse component whose instanceCollapseCG list collects the tiles'
 * collapsegrids. The tiles are parented to the block, and blocks taller than 1.5 in y scale have
 * each tile adapted. The block's own mesh and collider are then switched off so only the tiles
 * remain.
 */
using System.Collections.Generic;
using UnityEngine;
public class CreatSceenGround : MonoBehaviour
{
    public bool ceshi = false;
    public GameObject CreateGroundType;
    void Awake()
    {
        if (!ceshi)
        {
            Transform[] all = GetComponentsInChildren<Transform>();
            List<Transform> alllist = new List<Transform>(all);
            // GetComponentsInChildren puts this object's own Transform first, so removing index 0
            // leaves only descendants.
            alllist.RemoveAt(0);
            if (alllist.Count == 0)
            {
                return;
            }
            if (CreateGroundType == null)
            {
                return;
            }
            foreach (var item in alllist)
            {
                if (item.tag != "地面")
                {
                    continue;
                }
                //首先自身赋予脚本
                var thisgrid = item.gameObject.AddComponent<collapse>();
                //自身数量
                int number = (int)(thisgrid.transform.localScale.x);
                //获取实际创建坐标
                Vector3 realpos = new Vector3(thisgrid.transform.position.x - thisgrid.transform.localScale.x * 0.5f + CreateGroundType.transform.localScale.x * 0.5f,
                    thisgrid.transform.position.y, thisgrid.transform.position.z);
                //获取自身的集合
                thisgrid.instanceCollapseCG = new List<collapsegrids>();
                //判断是否存在坐落
                bool haveup = false;
                //坐落条件满足
                haveup = item.localScale.y > 1.5f ? true : false;
                for (int i = 0; i < number; i++)
                {
                    // The block's x scale, truncated, is the tile count, and tile i sits i tile
                    // widths right of realpos, the block's left edge plus half a tile: at x 10
                    // with scale 4 and a tile scale of 1, tiles land at 8.5, 9.5, 10.5 and 11.5,
                    // and a scale of 4.7 still gives 4 tiles.
                    GameObject thsiobj = GameObject.Instantiate(CreateGroundType, realpos + new Vector3(CreateGroundType.transform.localScale.x * i, 0, 0), thisgrid.transform.localRotation);
                    collapsegrids thscom = thsiobj.GetComponent<collapsegrids>();
                    thisgrid.instanceCollapseCG.Add(thscom);
                    thsiobj.transform.SetParent(thisgrid.transform);
                    // SetParent keeps the world position, so only the local x is kept, and local y
                    // and z are zeroed onto the block's axis.
                    thsiobj.transform.localPosition = new Vector3(thsiobj.transform.localPosition.x, 0, 0);
                    //开始进行坐落调整
                    if (haveup)
                        thscom.OnAdaption();

                }
                thisgrid.transform.GetComponent<MeshRenderer>().enabled = false;
                thisgrid.transform.GetComponent<BoxCollider>().enabled = false;
            }

        }

    }


}
