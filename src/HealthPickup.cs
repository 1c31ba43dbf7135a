/*
 * Gives health to the single Rocket when the player enters this trigger, then hides the pickup
 * immediately and destroys it 0.5 seconds later.
 */
using UnityEngine;

public class HealthPickup : MonoBehaviour
{
    AudioSource audioSource;
    Rocket rocket;
    [SerializeField] bool pointgiven; 
    public int HealthPoint = 40;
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
            rocket.HealthCollect(HealthPoint);
            Renderer renderer = gameObject.GetComponent<Renderer>();
            Collider ownCollider = gameObject.GetComponent<Collider>();
            pointgiven = true;
            if(pointgiven) 
            {
            // Invoke finds healthPoint0 by name, so this string must match that method; it sets
            // HealthPoint to 0 only after HealthCollect already got 40 or the set value.
            Invoke("healthPoint0", 0.0f);     
            }
            // The collider and renderer are removed at once so the pickup can't trigger or show
            // again, while the object lives long enough for its AudioSource to play.
            Destroy(ownCollider, 0.0f);
            Destroy(renderer);
            Destroy(gameObject, 0.5f);
        }

    }
    void healthPoint0()
    {
        HealthPoint = 0;
    }
}
