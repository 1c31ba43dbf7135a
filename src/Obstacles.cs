/*
 * Deals a fixed amount of damage to any touching object that has a component implementing
 * IDamageable, once when contact begins and again on every physics step the contact lasts. The
 * amount is damageCaused, which is set in the Inspector or through SetDamage.
 */
using UnityEngine;

public class Obstacles : MonoBehaviour
{
    public float damageCaused;


    public void SetDamage(float Damage)
    {
        damageCaused = Damage;
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnCollisionEnter(Collision collision)
    {
       var damageable = collision.gameObject.GetComponent(typeof(IDamageable));
        // A Component is treated as false when it is null, so objects without IDamageable are
        // skipped.
        if(damageable)
        {
            (damageable as IDamageable).TakeDamage(damageCaused);
        }
       
    }
    private void OnCollisionStay(Collision collision)
    {
        var damageable = collision.gameObject.GetComponent(typeof(IDamageable));
        if (damageable)
        {
            (damageable as IDamageable).TakeDamage(damageCaused);
        }

    }
}
