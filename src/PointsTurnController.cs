using UnityEngine;

public class PointsTurnController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // A flag is only seen here if this runs before the assigner clears it in the same frame.
        // If both flags are set at once, false wins because it is written last.
        if (GameController.assignBusPoint)
        {
            GameController.turnPointController = true;

            Debug.Log("turn point controller " + GameController.turnPointController);
        }

        if (GameController.assignDestinationPoint)
        {
            GameController.turnPointController = false;
            Debug.Log("turn point controller " + GameController.turnPointController);
        }
    }
}
