using UnityEngine;

public class Basehealthbar : MonoBehaviour
{
    TextMesh bruh;
    public Base Besa;

    private int timescalled;
    void Start()
    {
        timescalled = 0;
        bruh = GetComponent<TextMesh>();
    }

    // Update is called once per frame
    void Update()
    {
        if(!GetComponentInParent<Base>().Istation() && GetComponentInParent<Base>().Isinvuln())
        {
            bruh.text = "Invulnerable";
            return;
        }
        if(Besa.basehealth <= 0)
        {
            bruh.text = "*_*";
            return;
        }
            bruh.text = Besa.basehealth.ToString();
    }

    [Photon.Pun.PunRPC]
    void DecreaseHealthbar(){

    }
}
