/*
 * Opens the gas station panel while the player's bus sits stopped in this trigger. It hides both
 * pump detector objects; PumpExitController turns them back on.
 */
using UnityEngine;

public class GasStationDetection : MonoBehaviour
{
    bool canProceed;
    public DistanceCalculator myDistanceCalculator;
    public GameObject gasStationPanal;
    public GameObject detectPump1;
    public GameObject detectPump2;
    public RCC_CarControllerV3 myRCCController;
    public RCC_UIDashboardDisplay inputs;

    // Start is called before the first frame update
    void Start()
    {
        myDistanceCalculator = FindObjectOfType<DistanceCalculator>();
    }

    void OnTriggerStay(Collider other)
    {
        // Stopped is detected by the dashboard label's exact text, so the label must read
        // precisely "0\nKMH".
        if (other.tag == "Player" && inputs.KMHLabel.text == "0\nKMH")
        {
            gasStationPanal.SetActive(true);
            detectPump1.SetActive(false);
            detectPump2.SetActive(false);
            
        }
        
    }
}
