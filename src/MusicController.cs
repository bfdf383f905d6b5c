using UnityEngine;


	/// <summary>
	/// Basic music controller.
	/// </summary>
	public class MusicController : MonoBehaviour
	{

    public AudioSource myMusic;
    bool playing;
		// Use this for initialization
		void Start()
		{
        playing = true;
		}
		
		// Update is called once per frame
		void Update()
		{

			
		}

    /// <summary>
    /// Each call flips mute. Because playing starts true, the first call mutes.
    /// </summary>
    public void MyMusicController()
    {
        if (playing)
        {
            myMusic.mute = true;
            playing = false;
        }
        else
        {
            myMusic.mute = false;
            playing = true;
        }
    }
}
