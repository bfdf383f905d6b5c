using UnityEngine;

public class StreetHandler : MonoBehaviour
{
    /// <summary>
    /// Street N sits at index N - 1. The assigners activate exactly one and hide the rest.
    /// </summary>
    public GameObject[] streets;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
