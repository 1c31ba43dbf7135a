/*
 * Loads scenes by name and quits the application from UI calls, playing this object's click sound
 * with each call.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
    AudioSource audioSource;
    // Start is called before the first frame update
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    public void LoadLevel(string name)
    {
        SceneManager.LoadScene(name);
        audioSource.Play();
    }

    public void QuitRequest()
    {
        audioSource.Play();
        // Application.Quit has no effect when running in the editor.
        Application.Quit();
    }

}
