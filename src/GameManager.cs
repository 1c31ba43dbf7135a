/*
 * Pauses and resumes play by switching the rocket, the pause button and the pause menu and by
 * setting the global time scale, and loads menu scenes by build index from UI buttons.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public GameObject Rocket, pauseButton, PauseMenu;
    AudioSource audiosource;
    void Start()
    {
        // GameObject.Find only finds active objects, so these exact names must exist and be active
        // when the scene starts, or the SetActive calls below throw.
        Rocket = GameObject.Find("Rocket");
        PauseMenu = GameObject.Find("Pause menu");
        pauseButton = GameObject.Find("Pause Button");
        Rocket.SetActive(true);
        PauseMenu.SetActive(false);
        audiosource = GetComponent<AudioSource>();
    }

    void Update()
    {
        
    }

    public void onPauuseButtonClick(){
        Rocket.SetActive(false);
        audiosource.Play();
        pauseButton.SetActive(false);
        PauseMenu.SetActive(true);
        // A time scale of 0 freezes physics and Time.deltaTime, and onResumeClick restores it to
        // 1.
        Time.timeScale = 0f;
    }

    public void onSelectLevelClick(){
        audiosource.Play();
        SceneManager.LoadScene(1);
    }

    public void onMainMenuClick(){
        audiosource.Play();
        SceneManager.LoadScene(0);

    }

    public void onResumeClick(){
        Rocket.SetActive(true);
        audiosource.Play();
        PauseMenu.SetActive(false);
        pauseButton.SetActive(true);
        Time.timeScale = 1f;

    }
}
