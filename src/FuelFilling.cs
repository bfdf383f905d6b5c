/*
 * Runs the fuel purchase screen. FillFuelTank trades cash for fuel in four fixed packages, and
 * both values are stored in PlayerPrefs through GameController. Update copies the current fuel
 * level onto every slider tagged Fuel Slider on each frame. A purchase refused because the tank is
 * too full shows tankFullText for two seconds. fuelFillAd grants a quarter tank together with an
 * ad request.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;


public class FuelFilling : MonoBehaviour
{
    public GameObject[] fuelSliders;
    public GameObject tankFullText;
    public GameObject fuelEmptyPanal;
    
    /// <summary>
    /// Fuel runs from 0 to 1, and each budget step buys 0.25 of it: budget 1 adds 0.25, budget 2
    /// adds 0.5 and budget 3 adds 0.75.
    /// </summary>
    float fuelCost = 0.25f;

    // Start is called before the first frame update

    void Start()
    {
        fuelSliders = GameObject.FindGameObjectsWithTag("Fuel Slider");
    }

    // Update is called once per frame
    void Update()
    {
        foreach(GameObject s in fuelSliders)
        {
            s.GetComponent<Slider>().value = GameController.fuelInfo;
        }
    }

    public void FillFuelTank( float budget)
    {
        float fuelIncreaseAmount = budget * fuelCost;

        if (budget == 1)
        {
            // When cash is short, nothing changes and no message is shown.
            if (GameController.cashInfo >= 25)
            {
                // Each package's fuel limit keeps the tank from passing 1. At 0.7 fuel, buying
                // 0.25 gives 0.95; at 0.8 the purchase is refused.
                if (GameController.fuelInfo < 0.75f)
                {
                    GameController.fuelInfo += fuelIncreaseAmount;
                    GameController.cashInfo -= 25;
                }
                else
                {
                    tankFullText.SetActive(true);
                    // Invoke calls wait by name after two seconds, which hides the message again.
                    Invoke("wait", 2.0f);
                }
                
            }
        }
        else if(budget == 2)
        {
            if (GameController.cashInfo >= 50)
            {
                if (GameController.fuelInfo < 0.5f)
                {
                    GameController.fuelInfo += fuelIncreaseAmount;
                    GameController.cashInfo -= 50;
                }
                else
                {
                    tankFullText.SetActive(true);
                    Invoke("wait", 2.0f);
                }
                
            }
        }
        else if(budget == 3)
        {
            if (GameController.cashInfo >= 100)
            {
                if (GameController.fuelInfo < 0.25f)
                {
                    GameController.fuelInfo += fuelIncreaseAmount;
                    GameController.cashInfo -= 100;
                }
                else
                {
                    tankFullText.SetActive(true);
                    Invoke("wait", 2.0f);
                }
                
            }
        }
        else if(budget == 4)
        {
            if (GameController.cashInfo >= 150)
            {
                // The largest package sets the tank straight to full instead of adding to it, and
                // is allowed only below 0.15 fuel.
                if (GameController.fuelInfo < 0.15f)
                {
                    GameController.fuelInfo = 1;
                    GameController.cashInfo -= 150;
                }
                else
                {
                    tankFullText.SetActive(true);
                    Invoke("wait", 2.0f);
                }
                
            }
        }
    }                           //fuel refilling mechanism.
    void wait()
    {
        tankFullText.SetActive(false);
    }


    public void fuelFillAd()
    {
        Ads_Script.current.ShowFullScreenAd();

       
            // Fuel is set to 0.25 right after the ad request, without checking any result of the
            // ad.
            GameController.fuelInfo = 0.25f;
            fuelEmptyPanal.SetActive(false);

        
            
    }


}
