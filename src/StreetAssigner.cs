/*
 * Chooses random pickup and drop-off locations in Awake and publishes them through
 * GameController's static fields. It then sets assignBusPoint so BusPointAssigner builds the
 * pickup scene. When a previous round left nonzero values, new picks are redrawn until they differ
 * from the old ones.
 */
using UnityEngine;

public class StreetAssigner : MonoBehaviour
{
    public StreetNumHandler myStreetNumHandler;
    public int tmpStartingStreet, tmpStreetNum;
    public GameObject myPassengerCylinder;

    public int totalStreets;
    public int totalStreetsNum;
    int minStreet = 1;
    public StreetHandler myStreetHandler;
    /// <summary>
    /// Awake runs before any Update, so the choices and assignBusPoint are in place before the
    /// assigners first poll.
    /// </summary>
    private void Awake()
    {
        StartingAssignment();
    }
    void Start()
    {
        
    }

    public void StartingAssignment()
    {
        // Brings back the pickup cylinder that BusDetection hides.
        myPassengerCylinder.SetActive(true);
        // Nonzero values mean a previous round; zero in both draws without comparison.
        if (GameController.startingStreet != 0 || GameController.streetNum != 0)
        {
            do
            {
                // Integer Random.Range excludes its maximum: with totalStreets 5 it returns 1 to
                // 4, so the id is 2 to 5.
                tmpStartingStreet = Random.Range((minStreet), totalStreets) + 1;
            } while (tmpStartingStreet == GameController.startingStreet);


            do
            {
                tmpStreetNum = Random.Range((minStreet), totalStreetsNum) + 1;
            }while (tmpStreetNum == GameController.streetNum);

            GameController.startingStreet = tmpStartingStreet;
            GameController.streetNum = tmpStreetNum;
        }
        else
        {
            GameController.startingStreet = Random.Range(minStreet, totalStreets) + 1;
            GameController.streetNum = Random.Range(minStreet, totalStreetsNum) + 1;
        }

        

       
        Debug.Log("Starting Street " + GameController.startingStreet);
        Debug.Log("Starting Street Number " + GameController.streetNum);

        DestinationAssignment();
    }

    void DestinationAssignment()
    {
        DestinationStreetAssigner(); //assign street number
    }


    void DestinationStreetAssigner()
    {
        do
        {
            // Redrawn until it differs from startingStreet.
            GameController.destinationStreet = Random.Range(minStreet, totalStreets) + 1;
        } while (GameController.destinationStreet == GameController.startingStreet || (GameController.destinationStreet == GameController.startingStreet - Random.Range(1, 3) && GameController.destinationStreet == GameController.startingStreet + Random.Range(1, 3)));

        Debug.Log("Destination Street is: " + GameController.destinationStreet);

        DestinationStreetNumberAssigner(); 
    }

    void DestinationStreetNumberAssigner()
    {
        do
        {
            GameController.destinationStreetNum = Random.Range(minStreet, totalStreetsNum) + 1;
        } while (GameController.destinationStreetNum == GameController.streetNum || (GameController.destinationStreetNum == GameController.streetNum + Random.Range(1, 3) && GameController.destinationStreetNum == GameController.streetNum -  Random.Range(1, 3)));

        Debug.Log("Destination Street Number is " + GameController.destinationStreetNum);


        // Set last, once both destination values exist; this hands control to BusPointAssigner's
        // Update.
        GameController.assignBusPoint = true;
    }



}
