/*
 * Logs on the master client when an object carrying a PhotonView enters this trigger.
 */
using UnityEngine;

public class ontriggerenter : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (!Photon.Pun.PhotonNetwork.IsMasterClient)
        {
            return;
        }
        if(other.GetComponent<Photon.Pun.PhotonView>() != null)
        {
            Debug.Log("Yeet");
        }
    }
}
