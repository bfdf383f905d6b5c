// Stand-in for the car-controller asset (RCC): only the members that src/ uses. Its one real job here:
// the dashboard shows the bus's speed, measured from how far it moved over the last physics step.
using UnityEngine;
using UnityEngine.UI;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public float brakeInput;
    public float brakeTorque = 2000f;
    internal float speed;               // km/h over the last physics step.
    Vector3 lastPosition;

    void Start()
    {
        lastPosition = transform.position;
    }

    void FixedUpdate()
    {
        speed = Vector3.Distance(transform.position, lastPosition) / Time.fixedDeltaTime * 3.6f;
        lastPosition = transform.position;
    }
}

public class RCC_UIDashboardDisplay : MonoBehaviour
{
    public Text KMHLabel;

    /// <summary>A stopped bus reads exactly "0\nKMH".</summary>
    void Update()
    {
        KMHLabel.text = Mathf.Round(FindObjectOfType<RCC_CarControllerV3>().speed) + "\nKMH";
    }
}
