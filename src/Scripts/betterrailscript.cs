/*
 * Drives a rail-mounted turret. Only the owning client slides it back and forth between two fixed
 * points and decides when to fire. Firing is sent as two RPCs to all clients, and each client
 * spawns both barrel shots locally, tagged and linked back to this turret's railspherecombat.
 * Incoming shells are matched by their clone names and turned into damage.
 */
using UnityEngine;

public class betterrailscript : MonoBehaviour
{
    private Photon.Pun.PhotonView PV;
    private Vector3 moveDirection = Vector3.zero;
    public float attackrate = 0.01f;

    private railspherecombat RS;
    private CharacterController CC;
    public float movespeed;

   private GameObject prefab;
    private float startZ;
    public Transform bulletorg;
    public int bulletspeed;
    private bool HasTarget;
    public int Team;
    void Start()
    {
        PV = GetComponent<Photon.Pun.PhotonView>();
        CC = GetComponent<CharacterController>();
        RS = GetComponent<railspherecombat>();
        prefab = Resources.Load("17mm") as GameObject;
        // Overrides any inspector value for bullet speed.
        bulletspeed = 30;
        startZ = transform.position.z;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        Vector3 startPos = new Vector3(0.22f ,1.4f, -10.94f);
        Vector3 endPos = new Vector3(-3.1f ,1.4f, -10.94f);
        if (!PV.IsMine)
        {
            return;
        }
        if (RS.currentHealth > 0)
        {
            // PingPong over one unit gives a two-second cycle: one second from startPos to endPos,
            // then one second back. Movement stops once health reaches zero.
            transform.position = Vector3.Lerp(startPos, endPos, Mathf.PingPong(Time.time, 1));
        }
        // HasTarget is set from outside through Shoot. attackrate then limits fire to one volley
        // every 0.15 s.
        if (Time.time >= attackrate && HasTarget && RS.currentHealth > 0)
        {
            attackrate = Time.time + 0.15f;

            PV.RPC(nameof(Networkshoot), Photon.Pun.RpcTarget.All);
            PV.RPC(nameof(Networkshoot2), Photon.Pun.RpcTarget.All);



        }

    }


    private void OnTriggerEnter(Collider other)
    {
       
        // Matching relies on Unity's "(Clone)" suffix on instantiated prefabs, so renamed or
        // differently spawned shells are not detected.
        if (other.gameObject.name == "17mm(Clone)" || other.gameObject.name == "42mm(Clone)")
        {
            if(GetComponent<railspherecombat>() != null)
            {
                GetComponent<railspherecombat>().TakeDamage(other.GetComponent<bulletinfo>().AD);
            }
            
        }
    }

    public void Shoot(bool yesno)
    {
        HasTarget = yesno;
    }
    [Photon.Pun.PunRPC]
    public void Networkshoot()
    {

        GameObject BULLET = Instantiate(prefab);
        // The two barrels are offset by plus and minus 0.2 along bulletorg's local X axis.
        // Networkshoot2 mirrors this method on the other side.
        BULLET.transform.position = transform.position + bulletorg.TransformDirection(new Vector3(0.2f,0.1f,0.43f));
        BULLET.GetComponent<Rigidbody>().velocity = bulletorg.TransformDirection(Vector3.forward) * bulletspeed;
        BULLET.GetComponent<bulletinfo>().AD = 10;
        BULLET.tag = "railspherebullets";
        // Stores the turret on the bullet, presumably so a hit can be credited back to it.
        BULLET.GetComponent<bulletinfo>().RS = GetComponent<railspherecombat>();
        Destroy(BULLET, 3);


        
    }
    [Photon.Pun.PunRPC]
    public void Networkshoot2()
    {

        GameObject BULLET = Instantiate(prefab);
        BULLET.transform.position = transform.position + bulletorg.TransformDirection(new Vector3(-0.2f, 0.1f, 0.43f));
        BULLET.GetComponent<Rigidbody>().velocity = bulletorg.TransformDirection(Vector3.forward) * bulletspeed;
        BULLET.GetComponent<bulletinfo>().AD = 10;
        BULLET.tag = "railspherebullets";
        BULLET.GetComponent<bulletinfo>().RS = GetComponent<railspherecombat>();
        Destroy(BULLET, 3);



    }
}
