/*
 * Turns the pickup choice held in GameController into scene state. When StreetAssigner raises
 * assignBusPoint, Update clears it, marks the pickup phase through turnPointController and runs
 * StartingPointAssignment once. That method shows only the chosen street and number marker, aims
 * the direction arrow at the marker, records the marker's distance from the bus and raises
 * calculateTime so TimeController starts a countdown from it. It then passes the phase to the
 * cylinder controller and moves the Hana passenger onto the marker.
 */
using UnityEngine;

public class BusPointAssigner : MonoBehaviour
{

    public Transform myBus;
    public StreetHandler myStreetHandler;
    public StreetNumHandler myStreetNumHandler;
    public DirctionArrow myDirectionArrow;
    public Transform myHana;
    /// <summary>
    /// Bus-to-pickup-marker distance; TimeController reads it while turnPointController is true.
    /// </summary>
    public float distance;

    CylinderEnableDisableController myCylinderController;
    // Start is called before the first frame update
    void Start()
    {
        // Looked up once, so the scene needs a CylinderEnableDisableController before the first
        // assignment runs.
        myCylinderController = FindObjectOfType<CylinderEnableDisableController>();

 
    }

    // Update is called once per frame
    void Update()
    {
        if (GameController.assignBusPoint)
        {
            // Clearing the flag first makes one request run the assignment once rather than every
            // frame.
            GameController.assignBusPoint = false;


            // TimeController checks this when it handles calculateTime and then reads this class's
            // distance instead of the destination one.
            GameController.turnPointController = true;
            StartingPointAssignment();

            

            
            
        }

    }

    void StartingPointAssignment()
    {
        // Street ids are 1-based and the array 0-based, hence i - 1; with startingStreet 3 only
        // streets[2] stays active.
        for (int i = 1; i <= myStreetHandler.streets.Length; i++)
        {
            if (GameController.startingStreet != i)
            {
                myStreetHandler.streets[i - 1].SetActive(false);
            }else
            {
                myStreetHandler.streets[i - 1].SetActive(true);
            }
        }

        // Each branch repeats the same pass over one street's markers; an id outside 1 to 5
        // matches none, so the arrow keeps its earlier target and no timer is requested.
        if (GameController.startingStreet == 1)
        {
            for (int i = 1; i <= myStreetNumHandler.street1Number.Length; i++)
            {
                if (i != GameController.streetNum)
                {

                    myStreetNumHandler.street1Number[i - 1].gameObject.SetActive(false);
                }
                else
                {
                    myStreetNumHandler.street1Number[i - 1].gameObject.SetActive(true);
                    myDirectionArrow.target = myStreetNumHandler.street1Number[i - 1];
                    // Reached only for the matching marker, so a streetNum beyond the array length
                    // leaves distance unchanged.
                    FindDistance(myStreetNumHandler.street1Number[i - 1]);
                }
            }

        }else if (GameController.startingStreet == 2)
        {
            for (int i = 1; i <= myStreetNumHandler.street2Number.Length; i++)
            {
                if (i != GameController.streetNum)
                {

                    myStreetNumHandler.street2Number[i - 1].gameObject.SetActive(false);
                }
                else
                {
                    myStreetNumHandler.street2Number[i - 1].gameObject.SetActive(true);
                    myDirectionArrow.target = myStreetNumHandler.street2Number[i - 1];
                    FindDistance(myStreetNumHandler.street2Number[i - 1]);
                }
            }
        }else if (GameController.startingStreet == 3)
        {
            for (int i = 1; i <= myStreetNumHandler.street3Number.Length; i++)
            {
                if (i != GameController.streetNum)
                {

                    myStreetNumHandler.street3Number[i - 1].gameObject.SetActive(false);
                }
                else
                {
                    myStreetNumHandler.street3Number[i - 1].gameObject.SetActive(true);
                    myDirectionArrow.target = myStreetNumHandler.street3Number[i - 1];
                    FindDistance(myStreetNumHandler.street3Number[i - 1]);
                }
            }
        }else if (GameController.startingStreet == 4)
        {
            for (int i = 1; i <= myStreetNumHandler.street4Number.Length; i++)
            {
                if (i != GameController.streetNum)
                {

                    myStreetNumHandler.street4Number[i - 1].gameObject.SetActive(false);
                }
                else
                {
                    myStreetNumHandler.street4Number[i - 1].gameObject.SetActive(true);
                    myDirectionArrow.target = myStreetNumHandler.street4Number[i - 1];
                    FindDistance(myStreetNumHandler.street4Number[i - 1]);
                }
            }
        }else if (GameController.startingStreet == 5)
        {
            for (int i = 1; i <= myStreetNumHandler.street5Number.Length; i++)
            {
                if (i != GameController.streetNum)
                {

                    myStreetNumHandler.street5Number[i - 1].gameObject.SetActive(false);
                }
                else
                {
                    myStreetNumHandler.street5Number[i - 1].gameObject.SetActive(true);
                    myDirectionArrow.target = myStreetNumHandler.street5Number[i - 1];
                    FindDistance(myStreetNumHandler.street5Number[i - 1]);
                }
            }
        }

        // Passes true, the pickup phase set in Update.
        myCylinderController.CylinderCheck(GameController.turnPointController);
        myHana.gameObject.SetActive(true);
        // Uses the arrow's target, which is the marker chosen above when one matched.
        myHana.position = myDirectionArrow.target.position;

    }

    void FindDistance(Transform target)
    {
        // Full 3D distance: a marker 30 units east and 40 north of the bus at the same height
        // gives 50.
        distance = Vector3.Distance(myBus.position, target.position);
        Debug.Log("Finding Distance");
        // TimeController turns this distance into a countdown on its next Update.
        GameController.calculateTime = true;
    }


}
