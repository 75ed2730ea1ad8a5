using UnityEngine;
using Photon.Pun;



public class railspherecombat : MonoBehaviour
{
    public PhotonView PV;
    public GameObject Sentry;

    public float currentHealth;

    [SerializeField] private TextMesh displayHealth;

    private int cooldownLimit;
    private int cooldownPerSecond;

 


    // Start is called before the first frame update
    void Start()
    {
        PV = GetComponent<PhotonView>();     
        currentHealth = 600;
      

      
    }

    // Update is called once per frame
    void Update()
    {
        
        // Keeps health within 0–600 every frame. For example, a heal to 620 drops back to 600.
        currentHealth = Mathf.Clamp(currentHealth, 0, 600);

    }

    public void TakeDamage(float AD)
    {
        // A negative AD heals, and it is ignored at full health (600).
        if (AD < 0) // if we are a healing skill and our current health is not below our max health
        {
            if(currentHealth >= 600)
            {
                return;
            }
        }

        Debug.Log("This does triggers right");


        currentHealth -= AD;
        // Sends the resulting absolute health rather than the change, so every client holds the
        // same value.
        PV.RPC("NetworkDamage", RpcTarget.All, currentHealth);


    }


    [PunRPC]
    void NetworkDamage(float AD)
    {
        currentHealth = AD;
    }





    


}
