/*
 * Scrolls this object's material texture diagonally in an endless coroutine. About every 0.01
 * seconds it adds incrementInOffset to the x offset and subtracts it from the y offset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnimateCylinder : MonoBehaviour
{
    public float incrementInOffset;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine("WaitAndAnimate");
    }

    IEnumerator WaitAndAnimate()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.01f);

            Material cylinderMaterial = gameObject.GetComponent<Renderer>().material;
            Vector2 offset = cylinderMaterial.mainTextureOffset;

            // The reset to zero runs only once x reaches 99999 and y has also fallen to -99999.
            // With an increment of 0.01 that takes 9,999,900 steps.
            if (offset.x < 99999f || offset.y > -99999f)
            {
                cylinderMaterial.mainTextureOffset = new Vector2(offset.x + incrementInOffset, offset.y - incrementInOffset);
            }
            else
            {
                cylinderMaterial.mainTextureOffset = new Vector2(0f, 0f);
            }
        }
    }
}
