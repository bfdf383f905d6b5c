/*
 * While the Animator's walk flag is set, turns this object every frame to face target, using world
 * up; its position is left unchanged.
 */
using UnityEngine;

public class Movement : MonoBehaviour
{
    public Animator myAnimator;

    public Transform target;
    bool canProceed = true;

    // Update is called once per frame
    void Update()
    {
        if (myAnimator.GetBool("walk"))
        {
            Vector3 relativePos = target.position -  transform.position;

            transform.rotation = Quaternion.LookRotation(relativePos, new Vector3(0,1,0));
        }
        
    }
}
