using Photon.Pun;
using UnityEngine;

public class AvatarSetup : MonoBehaviour
{
    private PhotonView PV;
    public int HP;
    public int maxHP;
    int chra;

    void Start()
    {
        PV = GetComponent<PhotonView>();
        if (PV.IsMine)
        {
            PV.RPC("Tellrole", RpcTarget.AllBuffered, Playerinfo.PI.role);
        }
    }

    [PunRPC]
    void Tellrole(int role)
    {
        chra = role;
    }

    public int returnchra()
    {
        return chra;
    }
}
