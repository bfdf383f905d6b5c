/*
 * Hides the gas station panel when exitStation is called.
 */
using UnityEngine;

public class ExitGasPanal : MonoBehaviour
{
    public GameObject gasStationPanal;

    public void exitStation()
    {
        gasStationPanal.SetActive(false);
    }
}
