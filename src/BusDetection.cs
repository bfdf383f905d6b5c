/*
 * While the player's collider stays in this trigger with the dashboard showing a stop, hides the
 * cylinder, shows the panel, sets the brakes, starts the passenger walking and raises
 * targetAchieved.
 */
using UnityEngine;

public class BusDetection : MonoBehaviour
{
    public GameObject emptyPanal;
    public RCC_CarControllerV3 myRCCController;
    public RCC_UIDashboardDisplay myDashboardDisplay;

    public Animator myPassengerAnimator;

    public GameObject myPassengerCylinder;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    private void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player")
        {
            // The text must match exactly, so only a display reading zero passes.
            if (myDashboardDisplay.KMHLabel.text == "0\nKMH")
            {
                myPassengerCylinder.SetActive(false);
                emptyPanal.SetActive(true);
                myRCCController.brakeInput = myRCCController.brakeTorque;

                myPassengerAnimator.SetBool("walk",true);
                GameController.targetAchieved = true;


            }

        }
    }
}
