/*
 * Points the direction arrow at whichever of three pumps is closest to the bus. The distances are
 * measured into the distance array, which must be at least as long as pumps.
 */
using UnityEngine;

public class TowardsPump : MonoBehaviour
{
    public Transform[] pumps;
    public float[] distance;
    public Transform myBus;
    public DirctionArrow myArrow;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void FindNearestPump()
    {
        for(int i = 0; i < pumps.Length; i++)
        {
            distance[i] = Vector3.Distance(myBus.position, pumps[i].position);
        }

        // The comparisons use only indices 0 to 2 and strict less-than. When distances tie, for
        // example 5, 5, 9, no branch matches and the arrow keeps its previous target.
        if(distance[0]<distance[1] && distance[0]<distance[2])
        {
            myArrow.target = pumps[0];
        }
        else if(distance[1] < distance[2] && distance[1] < distance[0])
        {
            myArrow.target = pumps[1];
        }
        else if(distance[2]<distance[0] && distance[2] < distance[1])
        {
            myArrow.target = pumps[2];
        }
    }
}
