/*
 * Static geometry and ranking helpers. GetBeizerList samples a quadratic Bezier curve into points.
 * GetAnticlockwiseRotation rotates a point about a centre in the XY plane. GetIndex places a score
 * against an array sorted high to low, scanning short arrays directly and narrowing longer ones
 * into ranges first.
 */
using UnityEngine;

public class bezier
{
    /// <summary>
    /// 二阶贝塞尔求点（本算法从1开始）
    /// </summary>
    /// <param name="t">t∈[0~1]</param>
    /// <param name="p0">起点</param>
    /// <param name="p1">控制点</param>
    /// <param name="p2">结束点</param>
    /// <returns></returns>
    static Vector3 CalculateQuadraticBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2)
    {
        // With p0 (0,0,0), p1 (1,2,0) and p2 (2,0,0), t 0.5 gives 0.5·p1 + 0.25·p2 = (1,1,0).
        float u = 1 - t;
        float tt = t * t;
        float uu = u * u;

        Vector3 p = uu * p0;
        p += 2 * u * t * p1;
        p += tt * p2;

        return p;
    }

    /// <summary>
    /// 根据控制点算出某点的方位置
    /// </summary>
    /// <param name="startPoint"></param>
    /// <param name="controlPoint"></param>
    /// <param name="endPoint"></param>
    /// <param name="segmentNum"></param>
    /// <returns></returns>
    public static Vector3[] GetBeizerList(Vector3 startPoint,Vector3 controlPoint,Vector3 endPoint,int segmentNum)
    {
        Vector3[] path = new Vector3[segmentNum];
        // Sampling starts at t = 1/segmentNum, so startPoint is never in the array while the last
        // element is endPoint. For segmentNum 4, t runs 0.25, 0.5, 0.75, 1.
        for (int i = 1; i <= segmentNum; i++)
        {
            float t = i / (float)segmentNum;
            Vector3 pixel = CalculateQuadraticBezierPoint(t, startPoint, controlPoint,endPoint);
            path[i-1] = pixel;
        }
        return path;
    }
    /// <summary>
    /// 求某点在某中心点旋转后的位置
    /// </summary>
    /// <param name="radian">顺时针时必须是负数（弧度制）</param>
    /// <param name="startpos">需要求的点原始位置</param>
    /// <param name="centrapoit">中心点</param>
    public static Vector3 GetAnticlockwiseRotation(float radian, Vector3 startpos, Vector3 centrapoit)
    {
        //以下公式为绕Z轴旋转后XY的坐标变换方式：
        float resultx = (startpos.x - centrapoit.x) * Mathf.Cos(radian) - (startpos.y - centrapoit.y) * Mathf.Sin(radian) + centrapoit.x;
        float resulty = (startpos.x - centrapoit.x) * Mathf.Sin(radian) + (startpos.y - centrapoit.y) * Mathf.Cos(radian) + centrapoit.y;
        // Z passes through unchanged, so rotating (1,0,5) by π/2 about the origin gives (0,1,5).
        float resultz = startpos.z;
        Vector3 result = new Vector3(resultx, resulty, resultz);
        return result;
    }

    /// <summary>
    /// 获取排名
    /// </summary>
    /// <param name="myScores">需要和总得点数作比较</param>
    /// <param name="allScores">比较的总得分数,值从大到小排列的</param>
    /// <returns></returns>
    public static int GetIndex(long myScores, long[] allScores)
    {
        //折半查找的次数
        int howRun = 2;
        //数组起点索引
        int startIndex = 0;
        //数组末尾索引
        int endIndex = allScores.Length - 1;
        //返回值
        int howOmit = 0;

        // An empty array throws here on index 0. A score equal to the top entry returns Length +
        // 1, and any score above the last entry returns 1.
        if (myScores == allScores[startIndex])
        {
            //如果与数组分数最大的想相同，暂定返回数组长度加1
            return allScores.Length + 1;
        }
        else if (myScores > allScores[allScores.Length - 1])
        {
            //如果比数组里最小的大
            return 1;
        }
        else
        {
            // For {50, 40, 30} with score 30, i = 0 already exceeds it, giving 3 − 0 + 1 = 4.
            if (allScores.Length < 10)
            {
                for (int i = 0; i < allScores.Length; i++)
                {
                    if (myScores < allScores[i])
                    {
                        //因为top值是反过来的，所以减一下
                        howOmit = allScores.Length - i + 1;
                        return howOmit;
                    }
                }
            }
            else
            {
                for (int i2 = 0; i2 < howRun; i2++)
                {
                    //(末尾索引-起始索引）*(重复使用函数的迭代值/折半查找的数）+起始索引
                    //重复使用函数的迭代值+1/折半查找的数）+(*（末尾索引-起始索引）*（重复使用函数的迭代值/折半查找的数）+起始索引)
                    //最后赋值末尾索引为当前值
                    int index = (int)((endIndex - startIndex) * ((i2 + 1f) / howRun)) + startIndex;
                    startIndex = (int)((endIndex - startIndex) * ((i2 + 0f) / howRun)) + startIndex;
                    long nowValue = allScores[index];
                    if (myScores == nowValue)
                    {
                        //此处用top值
                        howOmit = allScores.Length - (allScores.Length - 1) * (i2 + 1) / howRun;
                        return howOmit;
                    }
                    else if (Onpanding(myScores, nowValue))
                    {
                        #region 最后筛查代码
                        if ((index - startIndex) <= 10)
                        {
                            for (int i = startIndex; i <= index; i++)
                            {
                                if (myScores <= allScores[i])
                                {
                                    //此处用top值
                                    howOmit = allScores.Length - i + 1;
                            Debug.Log("jieguo " + howOmit);
                                    return howOmit;
                                }
                            }
                        }
                        else
                        {
                            // A range wider than 10 adds one more split. Setting i2 to -1 restarts
                            // the loop at 0 while keeping the current startIndex.
                            howRun++;
                            i2 = -1;
                        }
                        #endregion
                    }
                }
            }
            return howOmit;
        }
    }
    //本算法很奇特
    static bool Onpanding(long myscores, long endscores)
    {
        return (myscores <= endscores);
    }
}
