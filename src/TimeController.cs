/*
 * Turns each leg's distance into a countdown. When calculateTime is raised, Update picks the
 * pickup or drop-off distance according to turnPointController, divides it by avgVelocity and
 * starts the MyTimer coroutine. The coroutine lowers timeInfo by one each second and displays it,
 * and shows the game-over panel at zero. targetAchieved stops it early.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class TimeController : MonoBehaviour
{
    public BusPointAssigner myBusPointAssigner;
    public DestinationPointAssignment myDestinationPointAssignment;
    public float avgVelocity;

    public GameObject gameOverPanal;
    public Text timeText;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        if (GameController.targetAchieved)
        {
            GameController.targetAchieved = false;
            // Stopping by name works because every start in this class also passes the string
            // "MyTimer".
            StopCoroutine("MyTimer");
        }

        if (GameController.calculateTime)
        {
            GameController.calculateTime = false;

            if (GameController.turnPointController)
            {
                TimeCalculator(myBusPointAssigner.distance, avgVelocity);
            }
            else
            {
                TimeCalculator(myDestinationPointAssignment.distance, avgVelocity);
            }
            
        }
        
    }

    void TimeCalculator(float distance, float velocity)
    {
        // Distance 120 at avgVelocity 8 gives 15 seconds.
        GameController.timeInfo = distance / velocity;
        StartCoroutine("MyTimer");
    }
    IEnumerator MyTimer()
    {
        while(GameController.timeInfo > 0f)
        {
            if (!GameController.targetAchieved)
            {
                yield return new WaitForSeconds(1f);
                GameController.timeInfo--;
                timeText.text = Mathf.Round(GameController.timeInfo).ToString();
            }else
            {
                GameController.targetAchieved = false;

                StopCoroutine("MyTimer");
            }
            

        }


        if(GameController.timeInfo <= 0)
        {
            gameOverPanal.SetActive(true);
             StopCoroutine("MyTimer");
        }
        
    }

    public void timeExtendAd()
    {
        Ads_Script.current.ShowFullScreenAd();
        // Adds 15 seconds to the remaining time, then hides the panel and restarts the countdown.
        GameController.timeInfo += 15f;
        gameOverPanal.SetActive(false);
        StartCoroutine("MyTimer");
    }

    public void StopMyCoroutine()
    {
        StopCoroutine("MyTimer");
    }
}
