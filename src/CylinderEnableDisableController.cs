/*
 * Shows or hides one cylinder object and logs which it did. The flag is inverted: true hides the
 * cylinder and false shows it.
 */
using UnityEngine;

public class CylinderEnableDisableController : MonoBehaviour
{
    public GameObject myCylinder;
    
    
   public void CylinderCheck( bool enable)
    {
        
        if (enable)
        {
            myCylinder.SetActive(false);
            Debug.Log("Cylinder Disable");
        }
        else
        {
            myCylinder.SetActive(true);
            Debug.Log("Cylinder Enable");
        }
    }
}
