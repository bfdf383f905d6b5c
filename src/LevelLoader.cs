/*
 * Shows a loading panel and loads a scene by build index asynchronously, updating a slider and
 * percentage label each frame until loading completes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class LevelLoader : MonoBehaviour {
    public GameObject loader;

    public Slider mySlider;

    public Text mySliderText;



    public void LoadMyLevel(int sceneIndex)
    {
        loader.SetActive(true);
        StartCoroutine( LoadAsyncronously (sceneIndex));
    }

    IEnumerator LoadAsyncronously(int sceneIndex)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneIndex);

        while (!operation.isDone)
        {
            // Async progress pauses at 0.9 until activation, so dividing by 0.9 maps 0.45 to 0.5
            // and 0.9 to full.
            float progress = Mathf.Clamp01(operation.progress / 0.9f);
		
            mySlider.value = progress;
            mySliderText.text = Mathf.Round(progress*100) + "%";
            // Past the halfway point the label turns white.
            if (progress > 0.49)
            {
                mySliderText.color = new Color(Color.white.r, Color.white.g, Color.white.b);
            }
			
            yield return null;
        }

    }
}
