using UnityEngine;

public class DestroyAudio : MonoBehaviour
{
    /// <summary>
    /// Destruction waits until audio has been seen playing, so an object is not removed before its
    /// sound starts.
    /// </summary>
    bool Playing = false;

    // Update is called once per frame
    void Update()
    {
        if(audio.isPlaying)
        {
            Playing = true;
        }
        if (!audio.isPlaying && Playing)
        {
            Destroy(gameObject);
        }
    }
}
