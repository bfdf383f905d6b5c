/*
 * Keeps the bus where it was left between sessions, using PlayerPrefs. On the first play it copies
 * defaultTransform onto myBus and sets FirstPlay to 1. On later plays Start loads the saved
 * position and rotation into this object's transform. The transform is saved on quit and whenever
 * the app pauses, and is read back when the app resumes.
 */
using UnityEngine;

public class BusTransformHandler : MonoBehaviour
{
    public Transform myBus;
    public Transform defaultTransform;              // Select bus transform forthe first time.
    // Start is called before the first frame update
    void Start()
    {
        // GetInt returns 0 for a key that was never written, so this branch runs until FirstPlay
        // has been saved as 1.
        if (PlayerPrefs.GetInt("FirstPlay") == 0)
        {
            myBus.position = new Vector3(defaultTransform.position.x, defaultTransform.position.y, defaultTransform.position.z);
            myBus.rotation = defaultTransform.rotation;
            PlayerPrefs.SetInt("FirstPlay", 1);

        }
        else
        {
            LoadBusTransform();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnApplicationQuit()
    {
        SaveBusTransform();
    }
    void OnApplicationPause(bool isPause)
    {
        if (isPause)
        {
            SaveBusTransform();

        }
        else
        {
            // Resuming reads back the values that SaveBusTransform wrote when the app paused.
            LoadBusTransform();
        }

    }
    public void SaveBusTransform()
    {
        PlayerPrefs.SetFloat("busTransformPosX", this.transform.position.x);
        PlayerPrefs.SetFloat("busTransformPosY", this.transform.position.y);
        PlayerPrefs.SetFloat("busTransformPosZ", this.transform.position.z);

        // Rotation is stored as its four raw quaternion components, so LoadBusTransform rebuilds
        // exactly the same rotation rather than converting through Euler angles.
        PlayerPrefs.SetFloat("busTransformRotX", this.transform.rotation.x);
        PlayerPrefs.SetFloat("busTransformRotY", this.transform.rotation.y);
        PlayerPrefs.SetFloat("busTransformRotZ", this.transform.rotation.z);
        PlayerPrefs.SetFloat("busTransformRotW", this.transform.rotation.w);

    }

    public void LoadBusTransform()
    {
        this.transform.position = new Vector3(PlayerPrefs.GetFloat("busTransformPosX"), PlayerPrefs.GetFloat("busTransformPosY"), PlayerPrefs.GetFloat("busTransformPosZ"));
        this.transform.rotation = new Quaternion(PlayerPrefs.GetFloat("busTransformRotX"), PlayerPrefs.GetFloat("busTransformRotY"), PlayerPrefs.GetFloat("busTransformRotZ"), PlayerPrefs.GetFloat("busTransformRotW"));

    }

}
