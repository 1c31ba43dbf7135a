using UnityEngine;

public class IDoDamage : MonoBehaviour
{
    Rocket rocket;
            /// <summary>
            /// Only a damage amount set in the inspector. This class applies nothing itself.
            /// </summary>
            public float Damage;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
