/*
 * Counts the objects tagged Coins at scene start, shows that total, and keeps replaying this
 * object's sound once the rocket's coin score equals the total.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class coinCounter : MonoBehaviour
{
    AudioSource audioSource;
    [SerializeField] GameObject[] CoinsinScene;
    [SerializeField] int CoinsTotal;
    [SerializeField] Text CoinTotalText; 
    [SerializeField] int CoinScore; 
    [SerializeField] bool CoinsCollected;
    Rocket rocket; 

    // Start is called before the first frame update
    void Start()
    {
        CoinsCollected = false; 
        audioSource = GetComponent<AudioSource>();
        CoinsinScene = GameObject.FindGameObjectsWithTag("Coins");
        rocket = FindObjectOfType<Rocket>();
        CoinsTotal = CoinsinScene.Length;
        CoinTotalText.text = CoinsTotal.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        CoinScore = rocket.coinScoreint;
        // The array is filled only in Start, so its Length stays the starting count even after
        // coins are destroyed; with 3 coins, the flag is set when coinScoreint reaches 3.
        CoinsTotal = CoinsinScene.Length;
        if(CoinScore == CoinsTotal)
        {
            print("yeah");
            CoinsCollected = true;
        }
        PlayAudio();


    }

    private void PlayAudio()
    {
        // CoinsCollected is never set back to false, so the clip starts again each time it
        // finishes.
        if (CoinsCollected == true)
        {
            if (!audioSource.isPlaying)
            {
                audioSource.Play();
            }
        }

    }
}
