using UnityEngine;

public class Button : MonoBehaviour
{
    AudioSource audioSource;
    [SerializeField] GameObject Break;
    // Start is called before the first frame update
    void Start()
    {
        // Start replaces any inspector value with the object tagged "Break".
        Break = GameObject.FindGameObjectWithTag("Break");
        audioSource = GetComponent<AudioSource>();
    }

    private void OnCollisionEnter(Collision collision)
    {
        // Any collision removes the obstacle, whatever object touches the button.
        Destroy(Break);
        audioSource.Play();
    }




    // Update is called once per frame
    void Update()
    {
        
    }
}
