/*
 * Moves this object once thefall is called. A nonzero 方向 enables Update, which translates it
 * locally by 方向 times 速度 per second, so (0,-1,0) gives 10 units down each second. A zero 方向 hands
 * it to gravity instead.
 */
using UnityEngine;

public class falling : MonoBehaviour,Ifalling
{
    public float 速度 = 10;
    public Vector3 方向 = Vector3.zero;
    private Rigidbody myrigidbody;
    private void Awake()
    {
        myrigidbody = GetComponent<Rigidbody>();
        this.enabled = false;
    }
    // Update is called once per frame
    void Update()
    {
        Onfalling();
    }

    public void thefall(){
        if (方向 != Vector3.zero)
        {
            this.enabled = true;
        }
        else
        {
            myrigidbody.useGravity = true;
            myrigidbody.isKinematic = false;
        }

    }

    private void Onfalling()
    {


        transform.Translate(方向*Time.deltaTime*速度);

    }
}
