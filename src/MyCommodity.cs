/*
 * Keeps one long-lived holder of commodity prefabs, with name and price lists beside them, and
 * spawns the prefab at the index saved in PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MyCommodity : MonoBehaviour
{
    public static MyCommodity MyInstance;
    [HideInInspector]
    public int NowCommodityIndex = 0;
    public List<GameObject> MyInstanceCommodityList;
    public List<string> MyCommoditysName;
    public List<int> MyCommoditysPrice;
    
    private void Awake()
    {
        if (MyInstance == null)
        {
            MyInstance = this;
        }
        else {
            Destroy(gameObject);
        }

        // Restores the saved choice under the key nowCommodety, falling back to 0 when nothing was
        // saved.
        NowCommodityIndex = PlayerPrefs.GetInt("nowCommodety" , 0);
        DontDestroyOnLoad(gameObject);
    }
    // Start is called before the first frame update
    void Start()
    {
    }
    /// <summary>
    /// 在游戏host里进行实例化
    /// </summary>
    public GameObject InstanceCommodity() {
        // NowCommodityIndex must lie within MyInstanceCommodityList or the indexer throws.
        GameObject myInstantiate = Instantiate(MyInstanceCommodityList[NowCommodityIndex]);
        return myInstantiate;
    }
}
