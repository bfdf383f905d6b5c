using UnityEngine;

public class DirctionArrow : MonoBehaviour
{
    public Transform myArrowPos;
    public Transform myCarPos;
    public Transform target;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
       
        // The forward axis points from the target toward the arrow, which is away from the target.
        transform.rotation = Quaternion.LookRotation(transform.position - target.position);
        UpdateArrowPos();
    }

    void UpdateArrowPos()
    {
        // Keeps the arrow 4 units above the car every frame.
        myArrowPos.position = new Vector3(myCarPos.position.x, myCarPos.position.y + 4, myCarPos.position.z);
    }
}
