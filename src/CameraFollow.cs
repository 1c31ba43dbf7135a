/*
 * Moves this object onto the object tagged Player every frame, after all Update calls have run.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    [SerializeField] GameObject gameCanvasPrefab;
    [SerializeField] GameObject eventSystemPrefab;
    GameObject player;

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
    }

    void LateUpdate() {
        transform.position = player.transform.position;
    }
}
