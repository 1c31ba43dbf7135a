/*
 * Damages the rocket while a Player-tagged collider is inside this trigger, with one hit on entry
 * and another on every physics step it stays.
 */
using UnityEngine;

public class Shuriken : MonoBehaviour
{
   private Rocket rocket;
    [SerializeField] bool DamagingRocket;
    [SerializeField] float Damagepoints;
    IDoDamage idoDamage;

    AudioSource audioSource;
    [SerializeField] float CurrentHealthOfRocket;
    

    void Start()
    {
        //this should give us the AudioSource
        audioSource = GetComponent<AudioSource>();
        rocket = FindObjectOfType<Rocket>();
        // Health is copied once here and never refreshed.
        CurrentHealthOfRocket = rocket.CurrentHealthPoints;
        DamagingRocket = false;
    }
    private void OnTriggerEnter(Collider collider)
    {
        // The sound plays for any collider that enters, but only the Player tag takes damage.
        audioSource.Play();
        print("Dead");
        if (collider.gameObject.tag == "Player")
        {
            DamagingRocket = true;
            rocket.GettingDamage(Damagepoints);
           
        }
           
    }
    private void OnTriggerStay(Collider collider)
    {
        if (collider.gameObject.tag == "Player")
        {
            DamagingRocket = true;
            rocket.GettingDamage(Damagepoints);

        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }


}
