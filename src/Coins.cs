/*
 * Gives coin points to the single Rocket when the player enters this trigger, then hides the coin
 * at once and destroys it half a second later.
 */
using UnityEngine;

public class Coins : MonoBehaviour
{
    AudioSource audioSource;
    Rocket rocket;
    [SerializeField] bool pointgiven; 
    public int coinPoint = 1;
    void Start()
    {
        rocket = FindObjectOfType<Rocket>();
        audioSource = gameObject.GetComponent<AudioSource>();
        pointgiven = false;
    }

    private void OnTriggerEnter(Collider collider)
    {
        if(collider.gameObject.tag == "Player")
        {
            audioSource.Play();
            rocket.CoinCollect(coinPoint);
            Renderer renderer = gameObject.GetComponent<Renderer>();
            Collider ownCollider = gameObject.GetComponent<Collider>();
            pointgiven = true;
            if(pointgiven) 
            {
            // The method is called by its name string, so "coinpoint0" must match the method
            // below; it zeroes coinPoint after the points are already added.
            Invoke("coinpoint0", 0.0f);     
            }
            // The collider and renderer go right away so the coin can't be seen or collected
            // again, while the object and its AudioSource live 0.5 seconds so the pickup sound can
            // play.
            Destroy(ownCollider, 0.0f);
            Destroy(renderer);
            Destroy(gameObject, 0.5f);
        }

    }
    void coinpoint0()
    {
        coinPoint = 0;
    }
}
