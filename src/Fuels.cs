/*
 * Gives fuel to the single Rocket when the player enters this trigger, then hides the pickup at
 * once and destroys it half a second later.
 */
using UnityEngine;

public class Fuels : MonoBehaviour
{
    AudioSource audioSource;
    Rocket rocket;
    [SerializeField] bool pointgiven; 
    public float fuelPoint = 10.0f;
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
            rocket.fuelCollect(fuelPoint);
            Renderer renderer = gameObject.GetComponent<Renderer>();
            Collider ownCollider = gameObject.GetComponent<Collider>();
            pointgiven = true;
            if(pointgiven) 
            {
            // The string must match the method name "coinpoint0" below, which sets fuelPoint to 0
            // only after fuelCollect has already received the full amount.
            Invoke("coinpoint0", 0.0f);     
            }
            // Removing the collider and renderer at once stops repeat pickups and hides it, while
            // the 0.5 second delay on the object leaves time for its sound to play.
            Destroy(ownCollider, 0.0f);
            Destroy(renderer);
            Destroy(gameObject, 0.5f);
        }

    }
    void coinpoint0()
    {
        fuelPoint = 0;
    }
}
