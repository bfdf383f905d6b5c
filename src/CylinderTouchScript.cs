using UnityEngine;


public class CylinderTouchScript : MonoBehaviour
{
    public GameObject myBus;                    // Dont Assign.
    
    public StreetAssigner myStreetAssigner;     
    
    public RCC_UIDashboardDisplay myRCC_UIDashboardDisplay;

    public CylinderEnableDisableController myCylinderController;     // Assign CylinderBtn OBJECT.
 

    public GameObject myEmptyPanal;

   

    public GameObject missionCompletePanal;

    public GameObject myPassengerCylinder;


    // Start is called before the first frame update
    void Start()
    {
        myBus = FindObjectOfType<RCC_CarControllerV3>().gameObject;
       
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// This runs on every physics step while the bus is inside. The first step that reads zero
    /// speed adds 30 cash and hides the drop-off cylinder, so each delivery pays once.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        // Speed is read from the dashboard label text, so this check depends on the label's exact
        // "0\nKMH" format.
        if(other.tag == "Player" && myRCC_UIDashboardDisplay.KMHLabel.text == "0\nKMH")
        {
            myPassengerCylinder.SetActive(true);
            myCylinderController.CylinderCheck(true);

            myEmptyPanal.SetActive(false);
            GameController.cashInfo += 30;
            missionCompletePanal.SetActive(true);

            
        }
        
    }



}
