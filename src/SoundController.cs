using UnityEngine;

public class SoundController : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnEnable()
    {
        // Mutes for as long as this component is enabled.
        AudioListener.volume = 0;
    }
    void OnDisable()
    {
        // A missing "sound" key reads as 0, so volume stays muted.
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            AudioListener.volume = 0;
        }

        if (PlayerPrefs.GetInt("sound") == 1)
        {
            AudioListener.volume = 1;
        }
    }
}
