/*
 * One rune in a group owned by a powerunemain parent, whose colour carries its state over Photon
 * RPCs: white is idle, green is lit and red is hit. A bullet striking it while green turns it red
 * for every client and adds to the parent's hit count; with fewer than 5 hits, the parent lights
 * another rune. When the parent reaches 5, blingbling flashes the rune, keeps it green for 60
 * seconds, then resets it and, on the master client, restarts the parent's selection loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;

public class powerune : MonoBehaviour
{
    MeshRenderer MS;
    bool ifImhit;
    public PhotonView PV;
    public powerunemain PM;
    Material mymat;
    [SerializeField]int ID;
    // Start is called before the first frame update
    void Start()
    {
        MS = GetComponent<MeshRenderer>();
        PV = GetComponent<PhotonView>();
        PM = GetComponentInParent<powerunemain>();

        mymat = GetComponent<Renderer>().material;
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "bullets")
        {
            // The green check gates scoring, and ifImhit blocks a second score from the same rune
            // until blingbling clears it.
            if (!ifImhit && MS.material.color == Color.green)
            {
                
                // AllBuffered keeps the call on the server, so players who join later also see
                // this rune turn red.
                PV.RPC("Turnred", RpcTarget.AllBuffered);
                
                PM.UpdateScore();
                ifImhit = true;
                // RpcTarget.All runs Updas on this client at once, so the count already includes
                // this hit; at 5, no new rune is picked and powerunemain's Update takes over.
                if (GetComponentInParent<powerunemain>().howmanyhit() < 5)
                {
                    GetComponentInParent<powerunemain>().Pickone();

                }
            }
        }
    }

    [PunRPC]
    void TurnbacktoWhite()
    {
        MS.material.color = Color.white;
    }

    [PunRPC]
    public void Turnred()
    {
        MS.material.color = Color.red;
        mymat.SetColor("_EmissionColor", Color.red);
        ifImhit = true;
    }

    [PunRPC]
    public void Rune_Turned_On()
    {
        MS.material.color = Color.green;
        mymat.SetColor("_EmissionColor", Color.green);
    }


    /// <summary>
    /// A state of 1 lights the rune green on all clients; any other value turns it white.
    /// </summary>
    public void Pickone(int state)
    {
        if (state == 1)
        {
            PV.RPC("Rune_Turned_On", RpcTarget.All);
            

        }

        else
        {
            PV.RPC("TurnbacktoWhite", RpcTarget.All);
        }
    }


    public bool Returnhit()
    {
        return ifImhit;
    }


    IEnumerator blingbling()
    {
        PV.RPC("Turnred", RpcTarget.All);
        yield return new WaitForSeconds(0.2f);
        PV.RPC("TurnbacktoWhite", RpcTarget.All);
        yield return new WaitForSeconds(0.2f);
        PV.RPC("Turnred", RpcTarget.All);
        yield return new WaitForSeconds(0.2f);
        PV.RPC("TurnbacktoWhite", RpcTarget.All);
        yield return new WaitForSeconds(0.2f);
        PV.RPC("Turnred", RpcTarget.All);
        yield return new WaitForSeconds(0.2f);
        PV.RPC("TurnbacktoWhite", RpcTarget.All);
        yield return new WaitForSeconds(0.2f);
        PV.RPC("Turnred", RpcTarget.All);
        yield return new WaitForSeconds(0.2f);
        PV.RPC("TurnbacktoWhite", RpcTarget.All);
        yield return new WaitForSeconds(0.2f);
        PV.RPC("Turnred", RpcTarget.All);
        yield return new WaitForSeconds(0.2f);
        PV.RPC("TurnbacktoWhite", RpcTarget.All);
        yield return new WaitForSeconds(0.2f);
        PV.RPC("Turnred", RpcTarget.All);
        yield return new WaitForSeconds(0.2f);
        PV.RPC("TurnbacktoWhite", RpcTarget.All);
        yield return new WaitForSeconds(0.2f);
        PV.RPC("Turnred", RpcTarget.All);
        yield return new WaitForSeconds(0.2f);
        PV.RPC("TurnbacktoWhite", RpcTarget.All);
        yield return new WaitForSeconds(0.2f);
        PV.RPC("Rune_Turned_On", RpcTarget.All);
        // The rune stays green for 60 seconds, the same span as powerunemain's double-damage
        // timer, before it is reset.
        yield return new WaitForSeconds(60f);
        PV.RPC("TurnbacktoWhite", RpcTarget.All);
        ifImhit = false;
        if (PhotonNetwork.IsMasterClient)
        {
            PM.CancelInvoke("Pickone");
            // Each rune's coroutine ends at about the same time, and cancelling first keeps their
            // restarts from stacking into several repeating Pickone calls.
            PM.InvokeRepeating("Pickone", 2, 2);
        }
        StopCoroutine("blingbling");
    }
}
