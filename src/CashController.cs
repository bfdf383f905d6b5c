using UnityEngine;
using UnityEngine.UI;

public class CashController : MonoBehaviour
{
    public Text myCashText;

    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        // Refreshed every frame from PlayerPrefs, so any change to cash shows up on the next
        // frame.
        myCashText.text = GameController.cashInfo.ToString();
    }

   
}
