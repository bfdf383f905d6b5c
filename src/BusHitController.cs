/*
 * Shows game over when this trigger meets the Hana-tagged object while its walk flag is false.
 */
using UnityEngine;

public class BusHitController : MonoBehaviour
{
    public GameObject gameOverPanal;

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Hana" && !other.gameObject.GetComponent<Animator>().GetBool("walk")  )
        {
            gameOverPanal.SetActive(true);
            Debug.Log("working");
        }
    }
}
