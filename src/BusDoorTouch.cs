/*
 * When the object tagged Hana enters, stops its walk animation, hides it and the panel, and sets
 * assignDestinationPoint for DestinationPointAssignment's next Update.
 */
using UnityEngine;
using UnityEngine.UI;

public class BusDoorTouch : MonoBehaviour
{

    public GameObject myHana;

    public GameObject emptyPanal;
    // Start is called before the first frame update
    void Start()
    {
        myHana = GameObject.FindGameObjectWithTag("Hana");
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Hana")
        {
            emptyPanal.SetActive(false);
            myHana.gameObject.GetComponent<Animator>().SetBool("walk", false);
            myHana.SetActive(false);
            GameController.assignDestinationPoint = true;
        }
    }
}
