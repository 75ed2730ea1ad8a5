using Photon.Pun;
using UnityEngine;

public class Playermovement : MonoBehaviour
{
    private PhotonView PV;
    public CharacterController CC;
    public float movespeed;
    public bool detached;

    void Start()
    {
        PV = GetComponent<PhotonView>();
    }

    // Drives the body along the avatar's heading; camerafollow brings the avatar after it.
    void Update()
    {
        if (!PV.IsMine || detached)
        {
            return;
        }
        Vector3 move = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
        CC.Move(Quaternion.Euler(0, transform.eulerAngles.y, 0) * move * movespeed * Time.deltaTime);
    }
}
