/*
 * Sets up the drop-off the same way the pickup is set up. When BusDoorTouch raises
 * assignDestinationPoint, Update clears it, sets turnPointController to false and runs
 * DestinationAssignment once. That method shows only the destination street and its chosen marker,
 * points the direction arrow there, stores the bus-to-marker distance and raises calculateTime so
 * TimeController times this leg. Last, the cylinder controller gets the drop-off phase and the
 * cylinder moves onto the marker.
 */
using UnityEngine;

public class DestinationPointAssignment : MonoBehaviour
{

    public Transform myBus;
    public StreetHandler myStreetHandler;
    public StreetNumHandler myStreetNumHandler;
    public DirctionArrow myDirectionArrow;
    /// <summary>
    /// Moved onto the destination marker at the end of DestinationAssignment.
    /// </summary>
    public Transform myCylinder; 
    CylinderEnableDisableController myCylinderController;
    public Transform myHana;
    /// <summary>
    /// Bus-to-drop-off distance; TimeController reads it while turnPointController is false.
    /// </summary>
    public float distance;
    // Start is called before the first frame update
    void Start()
    {
        // Found once, so the scene needs one before the first drop-off assignment.
        myCylinderController = FindObjectOfType<CylinderEnableDisableController>();
    }

    // Update is called once per frame
    void Update()
    {
        if (GameController.assignDestinationPoint)
        {
            // Reset first so each request triggers a single assignment.
            GameController.assignDestinationPoint = false;

            // False marks the drop-off phase: TimeController then reads this class's distance, and
            // CylinderCheck receives it below.
            GameController.turnPointController = false;
            DestinationAssignment();

           


        }
    }

    void DestinationAssignment()
    {
        // Maps 1-based ids to 0-based slots: destinationStreet 2 keeps only streets[1] on.
        for (int i = 1; i <= myStreetHandler.streets.Length; i++)
        {
            if (GameController.destinationStreet != i)
            {
                myStreetHandler.streets[i - 1].SetActive(false);
            }
            else
            {
                myStreetHandler.streets[i - 1].SetActive(true);
            }
        }

        // One branch per street array; a destinationStreet outside 1 to 5 skips them all, leaving
        // the arrow on its previous target.
        if(GameController.destinationStreet == 1)
        {
            for (int i = 1; i<= myStreetNumHandler.street1Number.Length; i++ )
            {
                // destinationStreetNum 4 on street 1 activates street1Number[3] and hides the rest
                // of that street's markers.
                if(i != GameController.destinationStreetNum)
                {
                    
                    myStreetNumHandler.street1Number[i - 1].gameObject.SetActive(false);
                }else
                {
                    myStreetNumHandler.street1Number[i - 1].gameObject.SetActive(true);
                    myDirectionArrow.target = myStreetNumHandler.street1Number[i - 1];
                    // Only one index can match, so calculateTime is raised at most once per
                    // assignment.
                    FindDistance(myStreetNumHandler.street1Number[i - 1]);
                }
            }

        }else if (GameController.destinationStreet == 2)
        {
            for (int i = 1; i <= myStreetNumHandler.street2Number.Length; i++)
            {
                if (i != GameController.destinationStreetNum)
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
        }else if (GameController.destinationStreet == 3)
        {
            for (int i = 1; i <= myStreetNumHandler.street3Number.Length; i++)
            {
                if (i != GameController.destinationStreetNum)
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
        }else if (GameController.destinationStreet == 4)
        {
            for (int i = 1; i <= myStreetNumHandler.street4Number.Length; i++)
            {
                if (i != GameController.destinationStreetNum)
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

        }else if(GameController.destinationStreet == 5)
        {
            for (int i = 1; i <= myStreetNumHandler.street5Number.Length; i++)
            {
                if (i != GameController.destinationStreetNum)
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

        myCylinderController.CylinderCheck(GameController.turnPointController);
        // If no destination marker matched, the arrow still holds the pickup marker and the
        // cylinder goes there.
        myCylinder.position = myDirectionArrow.target.position;
    }

    void FindDistance(Transform target)
    {
        // A marker 6 units off on both x and z at equal height gives sqrt(72), about 8.49.
        distance = Vector3.Distance(myBus.position, target.position);
        Debug.Log("Finding Distance");
        GameController.calculateTime = true;
    }
}
