/*
 * Pulls the player into this end point, straightens and centers it, plays this object's animation
 * and then launches the player sideways. Entering the trigger hands the player transform to this
 * component and enables Update. Update first eases the player in, then moves it once the
 * animation's first pass is done.
 */
using UnityEngine;

public class endPoit : MonoBehaviour
{
    private bool fashe = false;
    private Animator MyAni;
    private Transform playerFog;
    private float thetime = 0;
    private void Awake()
    {
        MyAni = GetComponent<Animator>();
    }
    // Start is called before the first frame update
    void Start()
    {
        MyAni.enabled = false;
        this.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (!fashe)
        {
            //让swing进行旋转
            if (playerFog.localRotation.z != 0)
            {
                if (thetime < 1f)
                {
                    thetime += Time.deltaTime;
                }
                else
                {
                    thetime = 1;
                }
                // thetime grows to 1 within about a second, so the Slerp step goes from a small
                // turn toward upright to a full snap.
                playerFog.rotation = Quaternion.Slerp(playerFog.rotation, Quaternion.identity, thetime);
            }
            //让平滑运动
            playerFog.position = Vector3.Lerp(playerFog.position, transform.position, 0.06f);
            // Each frame closes 6% of the remaining gap, so from 5 units away it takes about 46
            // frames to get within 0.3.
            float juli = Vector3.Distance(transform.position, playerFog.position);
            if (juli < 0.3)
            {
                playerFog.position = transform.position;
                playerFog.GetComponent<TrailRenderer>().enabled = true;
                MyAni.enabled = true;
                fashe = true;
                mainc.主C.OnEndPoit();
            }
        }
        else
        {
            if (MyAni.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1)
            {
                playerFog.Translate(transform.right * (-300) * Time.deltaTime, transform);
            }
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "player")
        {
            other.transform.GetComponent<frogcontroller0>().OnEndPoit();
            playerFog = other.transform;
            playerFog.GetComponent<CharacterController>().enabled = false;
            this.enabled = true;

        }
    }
}
