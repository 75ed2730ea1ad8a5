/*
 * Sets this object's PhotonView to a random ViewID from 350 to 449 at startup. It also provides a
 * method that writes the local player's nickname into the attached TextMesh.
 */
using Photon.Pun;
using UnityEngine;

public class EnemyNumberCoutner : MonoBehaviour
{
    [SerializeField]
    private TextMesh names;
    private PhotonView PV;
    void Start()
    {
        names = GetComponent<TextMesh>();
        PV = GetComponent<PhotonView>();
      
         
        // Random.Range with int arguments excludes its upper bound, so the offset is 0 to 99.
        PV.ViewID = 350 + Random.Range(0, 100);
    }

    void Update()
    {
        

    }

    void AssignNum()
    {
        names.text = PhotonNetwork.NickName;
    }

}
