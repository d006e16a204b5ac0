/*
 * Runs an endless side-scroll: every frame it moves ShowFrog and this object along ShowFrog's
 * right axis, and moves the ground piece the frog has passed to the far end of the row.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FrogShow : MonoBehaviour
{
    public Transform ShowFrog;
    public List<Transform> grounds;
    public float frogSpeed = 1;
    /// <summary>
    /// How far past the first ground's x the frog must travel before that ground is moved to the
    /// far end.
    /// </summary>
    float GroundDis = 35;
    // Start is called before the first frame update
    void Start()
    {
          mainc.主C.OnAudioMusicPlayBackMusic("主界面声音");
    }

    // Update is called once per frame
    void Update()
    {
        ShowFrog.Translate(ShowFrog.right * Time.deltaTime * frogSpeed);
        transform.Translate(ShowFrog.right * Time.deltaTime * frogSpeed, ShowFrog);
        // For example, with grounds at x 0, 10 and 20 and scale 10, once the frog passes x 35 the
        // first ground moves to x 30 and the list becomes 10, 20, 30.
        if (ShowFrog.position.x > grounds[0].position.x + GroundDis)
        {
            Vector3 targetPos = new Vector3(grounds[grounds.Count - 1].position.x + grounds[grounds.Count - 1].localScale.x, grounds[grounds.Count - 1].position.y, grounds[grounds.Count - 1].position.z);
            grounds[0].position = targetPos;
            Transform data = grounds[0];
            grounds.RemoveAt(0);
            grounds.Add(data);
        }
    }
}
