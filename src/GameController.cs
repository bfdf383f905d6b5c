using UnityEngine;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{
    public static int startingStreet;           // Identifies the street numbers of combined coliders.

    public static int streetNum;                // Selects a random number for startingStreet.
       
    public static int destinationStreet;        // Identifies the street number for destination.

    public static int destinationStreetNum;     // Selects a random number for destinationStreet.

    public static bool assignBusPoint;          // To make assignmetn run only once.

    public static bool assignDestinationPoint;  // To make assignmetn run only once.

    public static bool turnPointController;     // Check whether to turn on or off cylinder.
                                                // True -->> Cylinder Off.
                                                // False-->> Cylinder On.
    public static bool timeStopper;             // Checks if time out.

    public static int endingStreet;             // To overall end the run.

    public static Transform myBusTransform;     // To calculate the distance.

    public static bool calculateTime;           // To calculate time once.

    public static bool targetAchieved;          // To get the distance of target.

    /// <summary>
    /// Clears the mission state only. timeStopper and myBusTransform are left unchanged, and cash,
    /// fuel and time stay in PlayerPrefs.
    /// </summary>
    public static void Reset()
    {
        startingStreet = 0;
        streetNum = 0;
        destinationStreet = 0;
        destinationStreetNum = 0;
        assignBusPoint = false;
        assignDestinationPoint = false;
        turnPointController = false;
        endingStreet = 0;
        calculateTime = false;
        targetAchieved = false;
        
    }

    /// <summary>
    /// Each set writes to PlayerPrefs immediately, and a missing key reads as 0. Something like +=
    /// 30 is one read followed by one write.
    /// </summary>
    public static int cashInfo          // To save the game cash.
    {
        get { return PlayerPrefs.GetInt("cash"); }
        set { PlayerPrefs.SetInt("cash", value); }
    }

    public static float fuelInfo        // To save the current fuel status.
    {
        // Reads as 0 until FuelController's first-run check sets it to 1.0.
        get { return PlayerPrefs.GetFloat("fuel"); }
        set { PlayerPrefs.SetFloat("fuel", value); }
    }

    public static float timeInfo
    {
        get { return PlayerPrefs.GetFloat("remainingTime"); }
        set { PlayerPrefs.SetFloat("remainingTime", value); }
    }
}
