using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DistanceCalculator : MonoBehaviour
{

    public GameObject myBus;
    public float x1, x2; 
    public float z1, z2;
    public float distanceCovered;

    // Start is called before the first frame update
    void Start()
    {
        x1 = myBus.transform.position.x;
        z1 = myBus.transform.position.z;


        StartCoroutine("busCoroutine");
    }


    void FixedUpdate()
    {
        x2 = myBus.transform.position.x;
        z2 = myBus.transform.position.z;

        // Adds the XZ offset from the last sample on every physics step, and this step's position
        // becomes the next sample.
        distanceCovered  += Mathf.Sqrt( Mathf.Pow((x2 - x1), 2) +  Mathf.Pow((z2 - z1),2)    );
        x1 = x2;
        z1 = z2;
    }

    IEnumerator busCoroutine()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.1f);

            x1 = myBus.transform.position.x;
            z1 = myBus.transform.position.z;


        }
        
    }
}
