using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This attribute guarantees the Image that Start fetches with GetComponent.
/// </summary>
[RequireComponent (typeof(Image))]
public class PlayerHealthBar : MonoBehaviour
{
    Image HealthBarImage;
  Rocket player;


    // Start is called before the first frame update
    void Start()
    {
        player = FindObjectOfType<Rocket>();
        HealthBarImage = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        // Read on the same 0 to 1 scale, so 0.5 shows a half-full bar.
        HealthBarImage.fillAmount = player.healthAsPercentage;
    }
}
