/*
 * Spins the object in place about its own x, y and z axes at rates given in rotations per minute.
 */
using UnityEngine;

public class SpinMe : MonoBehaviour
{
    [SerializeField] float xRotationsPerMinute = 1f;
    [SerializeField] float yRotationsPerMinute = 1f;
    [SerializeField] float zRotationsPerMinute = 1f;

    // Update is called once per frame
    void Update()
    {
        // Rotations per minute become degrees this frame, e.g. 1 rpm at 0.0167 s gives 0.1
        // degrees; the axes turn one after another, so later ones use already moved axes.
        float xDegreesPerFrame = (((Time.deltaTime / 60) * 360) * xRotationsPerMinute);
        transform.RotateAround(transform.position, transform.right, xDegreesPerFrame);

        float yDegreesPerFrame = (((Time.deltaTime / 60) * 360) * yRotationsPerMinute);
        transform.RotateAround(transform.position, transform.up, yDegreesPerFrame);

        float zDegreesPerFrame = (((Time.deltaTime / 60) * 360) * zRotationsPerMinute);
        transform.RotateAround(transform.position, transform.forward, zDegreesPerFrame);
    }
}
