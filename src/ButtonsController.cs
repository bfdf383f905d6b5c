/*
 * Holds the UI button callbacks. Each pair of methods shows or hides one panel and then asks for a
 * full-screen ad, so every panel toggle and every scene load also requests an ad. NewMissionBtn
 * restarts a mission in a fixed order: it stops the timer, clears the shared static state in
 * GameController, reassigns streets, and then sets the cylinder from the flag that results.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class ButtonsController : MonoBehaviour
{
    public GameObject myPausePanal;
    public GameObject myFuelEndPanal;
    public GameObject myGasStationPanal;
    public GameObject myMissionCompletePanal;
    public GameObject myPassengerHitPanal;
    public GameObject myTimeOutPanal;
    public TimeController myTimeController;
    public CylinderEnableDisableController myCylinderEnableDisableController;
    public StreetAssigner myStreetAssigner;
   
   

    /// <summary>
    /// Unity completes LoadScene on the next frame, so the ad request that follows still runs in
    /// the current scene.
    /// </summary>
    public void LoadScene(int scene)
    {
        SceneManager.LoadScene(scene);
        ShowMyAd();
    }
    
    public void PauseBtnEnable()
    {
        myPausePanal.SetActive(true);
        ShowMyAd();

    }
    public void PauseBtnDisable()
    {
        myPausePanal.SetActive(false);
        ShowMyAd();

    }

    #region Fuel
    public void FuelEndPanalEnable()
    {
        myFuelEndPanal.SetActive(true);
        ShowMyAd();
    }

    public void FuelEndPanalDisable()
    {
        myFuelEndPanal.SetActive(false);
        ShowMyAd();
    }
    #endregion

    #region Gas station
    public void GasStationPanalEnable()
    {
        myGasStationPanal.SetActive(true);
        ShowMyAd();

    }
    public void GasStationPanalDisable()
    {
        myGasStationPanal.SetActive(false);
        ShowMyAd();
    }
    #endregion

    #region Mission complete
    public void MissionCompletePanalEnable()
    {
        myMissionCompletePanal.SetActive(true);
        ShowMyAd();
    }
    public void MissionCompletePanalDisable()
    {
        myMissionCompletePanal.SetActive(false);
        ShowMyAd();
    }
    #endregion

    #region Passenger Hit
    public void PassengerHitPanalEnable()
    {
        myPassengerHitPanal.SetActive(true);
        ShowMyAd();

    }
    public void PassengerHitPanalDisable()
    {
        myPassengerHitPanal.SetActive(false);
        ShowMyAd();
    }
    #endregion

    #region Time Out
    public void TimeOutPanalEnable()
    {
        myTimeOutPanal.SetActive(true);
        ShowMyAd();
    }
    public void TimeOutPanalDisable()
    {
        myTimeOutPanal.SetActive(false);
        ShowMyAd();
    }

    #endregion
    

    
    /// <summary>
    /// Every ad request in this class goes through here. Ads_Script.current must be assigned before
    /// any button is pressed, or each of these methods throws at this call.
    /// </summary>
    public void ShowMyAd()
    {
        Ads_Script.current.ShowFullScreenAd();
    }

    #region New Mission
    public void NewMissionBtn()
    {
        // The old mission's countdown is halted first, before the static mission state is cleared.
        myTimeController.StopMyCoroutine();
        GameController.Reset();
        myStreetAssigner.StartingAssignment();
        // turnPointController is read after StartingAssignment has run, so the cylinder follows
        // whatever value that call leaves. Reset alone sets it to false, which would show the
        // cylinder.
        myCylinderEnableDisableController.CylinderCheck(GameController.turnPointController);
        
    }
    #endregion

}
