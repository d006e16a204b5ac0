/*
 * Keeps a row of transforms sliding left forever. Awake works out the spacing, and Start places
 * all but one of them in random order along x. Update shifts the row one spacing per LoopTime. At
 * the end of each cycle the front transform is parked in WaitParticles and a random waiting one
 * joins the far end, so AllParticles ends empty while the other two lists trade members.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
//粒子环控制
public class ParticleLoopManage : MonoBehaviour
{
    public float LoopTime=10;
    public float NowTime=0;
    public float LoopLong=210;
    public List<Transform> AllParticles;
    //正在循环的粒子
    public List<Transform> LoopParticles;
    //等待Size改变的粒子
    public List<Transform> WaitParticles;
    private int LoopCount;
    private float Spacing;
    private void Awake()
    {
        OnInitial();
    }
    void Start()
    {
        OnStart();
    }
    void Update()
    {
        OnLoopRun();
    }
    /// <summary>
    /// 初始化数据
    /// </summary>
    private void OnInitial() 
    {
        LoopParticles=new List<Transform>();
        WaitParticles=new List<Transform>();
        // Expects at least three particles. With 12 particles and LoopLong 210, LoopCount is 11
        // and Spacing is 21, so Start lays ten at x 21..210 and leaves two waiting.
        LoopCount=AllParticles.Count-1;
        Spacing=LoopLong/(AllParticles.Count-2);
    }
    /// <summary>
    /// 初始化排列所有粒子
    /// </summary>
    public void OnStart() 
    {
        for (int i = 0; i < LoopCount-1; i++)
        {
            int temp=UnityEngine.Random.Range(0,AllParticles.Count);
            Transform particle=AllParticles[temp];
            AllParticles.RemoveAt(temp);
            LoopParticles.Add(particle);
            particle.localPosition=new Vector3((i+1)*Spacing,0);
        }
        WaitParticles.AddRange(AllParticles);
        AllParticles.Clear();
        OnSetNextParticle();
    }
    /// <summary>
    /// 设置下一个循环的粒子
    /// </summary>
    private void OnSetNextParticle()
    {
        int temp=UnityEngine.Random.Range(0,WaitParticles.Count);
            Transform particle=WaitParticles[temp];
            WaitParticles.RemoveAt(temp);
            LoopParticles.Add(particle);
            particle.localPosition=new Vector3((LoopCount+1)*Spacing,0);
    }
    /// <summary>
    /// 循环逻辑功能
    /// </summary>
    private void OnLoopRun() 
    {
        
        if ((NowTime+Time.deltaTime)<LoopTime)
        {
            NowTime+=Time.deltaTime;
            // thepos falls from Spacing to 0, so element i moves from (i+1)*Spacing to i*Spacing
            // within one cycle.
            float thepos=Mathf.Lerp(Spacing,0,NowTime/LoopTime);
            for (int i = 0; i < LoopParticles.Count; i++)
            {
                LoopParticles[i].localPosition=new Vector3(i*Spacing+thepos,0);
            }
        }
        else
        {
            Transform temp=LoopParticles[0];
            LoopParticles.RemoveAt(0);
            WaitParticles.Add(temp);
            // Keeps the overshoot. NowTime 9.98 plus a 0.05 frame against LoopTime 10 starts the
            // next cycle at 0.03 rather than 0.
            NowTime+=Time.deltaTime-LoopTime;
            OnSetNextParticle();
        }
    }
}
