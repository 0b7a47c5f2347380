using UnityEngine;

public class Title : MonoBehaviour
{
    [SerializeField]
    private AudioClip _decideSound;

    // Update is called once per frame
    void Update()
    {
        // Space only plays the decide sound and does nothing else in this script.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            SoundManager.Play(_decideSound);
        }
    }
}
