using UnityEngine;

public class RotateFan : MonoBehaviour
{

    public float xSpeed;
    public float ySpeed;
    public float zSpeed;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // Speeds are in degrees per second per axis. Scaling by deltaTime keeps the rate
        // frame-independent, and it stops when timeScale is 0.
        transform.Rotate(xSpeed * Time.deltaTime, ySpeed * Time.deltaTime, zSpeed * Time.deltaTime);

    }
}
