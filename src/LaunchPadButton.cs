/*
 * Shows an Activated or Deactivated label and enables the finish collider only while something
 * touches this button, with the collision callbacks setting a flag that Update reads.
 */
using UnityEngine;

public class LaunchPadButton : MonoBehaviour
{
    [SerializeField] GameObject FinishCollider;
    [SerializeField] GameObject ActivationText;
    string Activated = "Activated";
    string Deactivated = "Deactivated";
    [SerializeField] bool FinishColliderActive;
    TextMesh activationtextcomponent;

    // Start is called before the first frame update
    void Start()
    {
        Activated = "Activated";
        FinishCollider.SetActive(false);
        FinishColliderActive = false;
        activationtextcomponent = ActivationText.GetComponent<TextMesh>();
    }

    // Update is called once per frame
    void Update()
    {
        // While the flag is false, every frame rewrites the label and disables the collider, so
        // after OnCollisionExit clears the flag the pad goes back to Deactivated on the next
        // Update.
        if (FinishColliderActive == false)
        {
            activationtextcomponent.text = Deactivated;
            activationtextcomponent.color = new Color(255f, 0f, 0f);
            FinishCollider.SetActive(false);
        }
        else return;
    }
    /// <summary>
    /// Any collision activates the pad, whatever the other object is, because there is no tag
    /// check.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        activationtextcomponent.color = new Color(0f, 255f, 0f, 255f);
        activationtextcomponent.text = Activated;
        FinishColliderActive = true;
        FinishCollider.SetActive(true);
    }
    void OnCollisionExit(Collision collision)
    {
        FinishColliderActive = false;
    }
}
