using UnityEngine;
using UnityEngine.UI;

public class FuelController : MonoBehaviour
{
    public GameObject[] fuelSlider;        // Find Objects with tag.
    public DistanceCalculator[] myDistanceCalculator;           // Find Objects of type.
    public GameObject fuelOutPanal;
    bool runOnce;                           // to prevent excecution of consumefuel double times.
    // Start is called before the first frame update
    void Start()
    {
        fuelSlider = GameObject.FindGameObjectsWithTag("Fuel Slider");
        myDistanceCalculator = FindObjectsOfType<DistanceCalculator>();

        // A missing key reads as 0, so only the first run starts with a full tank of 1.0.
        if (PlayerPrefs.GetInt("firstTime") == 0)
        {
            GameController.fuelInfo = 1.0f;
            PlayerPrefs.SetInt("firstTime", 1);
        }
        


    }

    // Update is called once per frame
    void Update()
    {
       FuelCheck();


          
        // The panel is shown whenever fuel is at or below zero. Nothing in this class hides it.
        if (GameController.fuelInfo <= 0)
        {
            fuelOutPanal.SetActive(true);
        }


        for (int a = 0; a < myDistanceCalculator.Length; a++)
            {

                // Fires once the distance reaches 10, however far the last step went. Taking 10 off
                // leaves the rest toward the next 10 units.
                if (myDistanceCalculator[a].distanceCovered >= 10)
                {
                    runOnce = true;
                    myDistanceCalculator[a].distanceCovered -= 10;
                    if (runOnce)
                    {
                        FuelConsumed();
                    }

                }
            }

    }

    void FuelConsumed()
    {

        // Fuel drops 0.001 once per trigger, however many sliders show it.
        GameController.fuelInfo -= 0.001f;
        for (int i = 0; i < fuelSlider.Length; i++)
        {
            
            fuelSlider[i].GetComponent<Slider>().value = GameController.fuelInfo;
            runOnce = false;        // So that consumhealth excecutes only one time.  
        }

        
    }

    void FuelCheck()      // To show fuel slider level after respawn.
    {
        for (int i = 0; i < fuelSlider.Length; i++)
        {
            fuelSlider[i].GetComponent<Slider>().value = GameController.fuelInfo;

        }
    }

}
