using UnityEngine;
using UnityEngine.UI;

public class PlayerFuelBar : MonoBehaviour
{
    Image FuelBarImage;
    Rocket player;


    // Start is called before the first frame update
    void Start()
    {
        player = FindObjectOfType<Rocket>();
        FuelBarImage = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        // fillAmount runs from 0 to 1, so a value of 0.25 fills a quarter of the bar.
        FuelBarImage.fillAmount = player.FuelAsPercentage;
    }
}
