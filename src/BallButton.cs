using UnityEngine;

public class BallButton : MonoBehaviour
{
    new Rigidbody rigidbody;
    [SerializeField] float ForceSpeed; 
    [SerializeField] GameObject Finishingpad;
    
    // Start is called before the first frame update
    void Start()
    {
        rigidbody = GetComponent<Rigidbody>();
        // The finishing pad stays hidden until this ball hits an object tagged "start".
        Finishingpad.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        AddingForceDown();
    }
    void AddingForceDown()
    {
        // Pushes along the ball's own down axis, so rotating the ball turns the push.
        rigidbody.AddRelativeForce(Vector3.down * ForceSpeed * Time.deltaTime);
    }

private void OnCollisionEnter(Collision collision)
{
    if (collision.gameObject.tag == "start")
    {
        print(collision.gameObject.name);
        Finishingpad.SetActive(true);
    }
}
}
