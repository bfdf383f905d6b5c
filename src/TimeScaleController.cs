using UnityEngine;
using UnityEngine.UI;
public class TimeScaleController : MonoBehaviour
{

    public GameObject[] panals;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Any of the first six panels being active freezes game time. The array needs at least six
        // entries, and this overrides timeScale every frame.
        if (panals[0].activeInHierarchy || panals[1].activeInHierarchy || panals[2].activeInHierarchy || panals[3].activeInHierarchy || panals[4].activeInHierarchy || panals[5].activeInHierarchy)
        {
            Time.timeScale = 0f;
        }else
        {
            Time.timeScale = 1f;
        }
    }
}
