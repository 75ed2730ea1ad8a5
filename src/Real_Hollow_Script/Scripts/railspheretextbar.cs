using UnityEngine;

public class railspheretextbar : MonoBehaviour
{
    public railspherecombat RSC;
    TextMesh healthText;
    // Start is called before the first frame update
    void Start()
    {
        // Expects a railspherecombat on this object or a parent.
        RSC = GetComponentInParent<railspherecombat>();
        healthText = GetComponent<TextMesh>();
    }

    // Update is called once per frame
    void Update()
    {
        healthText.text = RSC.currentHealth.ToString();
        // Shows "*_*" at zero health or less, otherwise the number.
        if (RSC.currentHealth <= 0)
        {
            healthText.text = "*_*";
        }
        else if(RSC.currentHealth > 0)
        {
            healthText.text = RSC.currentHealth.ToString();
        }
    }
}
