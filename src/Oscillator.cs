using UnityEngine;

[DisallowMultipleComponent]
public class Oscillator : MonoBehaviour
{
    //for oscllator
    [SerializeField] Vector3 movementVector = new Vector3(10f, 10f, 10f);
    [SerializeField] float period = 2f;
    [SerializeField] [Range(0,1)] float movementFactor;
   Vector3 startingPos;

   // Start is called before the first frame update
    void Start()
    {
       //for oscillator
        startingPos = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        //for oscillator
        if (period <= Mathf.Epsilon) { return; }
        float cycles = Time.time / period;

        const float TAU = Mathf.PI * 2f;
        float rawValue = Mathf.Sin(cycles * TAU); //-1 to +1
        // Maps sine's -1..+1 onto 0..1; at a quarter period (time 0.5, period 2) sine is 1, giving
        // the full offset.
        movementFactor = rawValue / 2f + 0.5f;

        Vector3 offSet = movementVector * movementFactor;
        transform.position = startingPos + offSet; 

    }
}
