/*
 * Draws a base's health as 3D text each frame. It shows "Invulnerable" for a non-station parent
 * Base that is still protected, a placeholder face at zero or below, and the number otherwise.
 */
using UnityEngine;

public class Basehealthbar : MonoBehaviour
{
    TextMesh healthText;
    public Base Besa;

    private int timescalled;
    void Start()
    {
        timescalled = 0;
        healthText = GetComponent<TextMesh>();
    }

    // Update is called once per frame
    void Update()
    {
        // Invulnerability is read from the parent Base, but health comes from the Besa field, so
        // both must point at the same base.
        if(!GetComponentInParent<Base>().Istation() && GetComponentInParent<Base>().Isinvuln())
        {
            healthText.text = "Invulnerable";
            return;
        }
        if(Besa.basehealth <= 0)
        {
            healthText.text = "*_*";
            return;
        }
            healthText.text = Besa.basehealth.ToString();
    }

    [Photon.Pun.PunRPC]
    void DecreaseHealthbar(){

    }
}
