/*
 * Holds a base's or station's health, applies hits and mirrors the value to every client through a
 * buffered RPC. Stations start at 2000 and bases at 5000, and bases begin invulnerable. When a
 * station drops to 1 or below, its linked base loses invulnerability. When a base reaches 0, the
 * game-over sequence runs once.
 */
using System.Collections;
using Photon.Pun;
using UnityEngine;
using UnityEngine.UI;

public class Base : MonoBehaviour
{
    private GameObject[] allPlayers = new GameObject[10];
    [SerializeField]
    private bool Invuln;

    public int basehealth;
    bool Isgameover;
    PhotonView PV;
    [SerializeField]
    private bool IStation;
    [SerializeField]
    private Base myBase;

    public Slider UIHealthbar;
    public Text UIHealthtext;

    void Start()
    {
        // Set here rather than in the inspector, so any serialized value is overwritten at
        // startup.
        basehealth = 5000;
        if(IStation)
        {
            basehealth = 2000;
        }
        PV = GetComponent<PhotonView>();
        Invuln = true;
        if(UIHealthbar != null || UIHealthtext != null)
        { 
            UIHealthbar.value = basehealth;
            UIHealthtext.text = basehealth.ToString();
        }
        if (basehealth <= 1 && IStation)
        {
            myBase.makeInvuln(false);
        }
    }

    void Update()
    {
        if(UIHealthbar != null || UIHealthtext != null)
        {
            UIHealthbar.value = basehealth;
            UIHealthtext.text = basehealth.ToString();
        }
        
        // Checked every frame, so the linked base stays vulnerable for as long as the station is
        // down.
        if (basehealth <= 1 && IStation)
        {
            myBase.makeInvuln(false);
        }
        // Isgameover latches on the first pass, so GameOver runs once even though health stays at
        // or below zero.
        if (basehealth <= 0 && !IStation && !Isgameover)
        {
            GameOver();
        }
    }

   public void TakeDamage(float AD)//how this works is that OnTriggerEnter has to call into here because PV.RPC cannot target the gameobject
   {
    // This reduces to "is a station, or is not invulnerable": stations always take damage, and
    // bases only after their station has fallen.
    if (!Invuln && !IStation || IStation)
        {
            Debug.Log("oof");
            basehealth -= (int)AD;
            // AllBufferedViaServer keeps each update in the room buffer, so late joiners replay
            // the hits and end on the latest health.
            PV.RPC(nameof(telleveryone), RpcTarget.AllBufferedViaServer, basehealth);
        }
   }
    [PunRPC]
    void GameOver()
    {


        Debug.Log("Well done, it's dead now. Just like my GPA dream");
        Isgameover = true;
        // Replaces the preallocated array with the avatars present right now.
        allPlayers = GameObject.FindGameObjectsWithTag("Avatar");
        Debug.Log(allPlayers[0].GetComponent<AvatarCom>().runicTimer.text);
        for (int i = 0; i < allPlayers.Length; i++)
        {
            allPlayers[i].GetComponent<AvatarCom>().Gametext.text = "Game over, Disconnecting in a moment.";
        }
        StartCoroutine(Waitfor8Seconds());
        for (int i = 0; i < allPlayers.Length; i++)
        {

             // The coroutines run on this Base component, so they stop if this object is disabled
             // or destroyed.
             StartCoroutine(allPlayers[i].GetComponent<AvatarCom>().EndGame());
        }


    }
    [PunRPC]
    void telleveryone(int ad)
    {
        basehealth = ad;
        if(UIHealthbar != null)
        {
            UIHealthbar.value = ad;
        }
    }
    public bool Istation()
    {
        return IStation;
    }
   public bool Isinvuln()
    {
        return Invuln;
    }
   public void makeInvuln(bool state)
    {
        Invuln = state;
    }

    IEnumerator Waitfor8Seconds()
    {
        yield return new WaitForSeconds(8f);
    }
}
