/*
 * Reactivates both pump detector objects whenever any collider leaves this trigger.
 */
using UnityEngine;

public class PumpExitController : MonoBehaviour
{
    public GameObject detectPump1;
    public GameObject detectPump2;

    void OnTriggerExit()
    {
        detectPump1.SetActive(true);
        detectPump2.SetActive(true);
        
    }
}
