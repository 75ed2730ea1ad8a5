/*
 * Lets a role-3 player press G to detach the view, flipping the same flag here, in Playermovement
 * and in camerafollow. While detached, the movement axes rotate this object instead of moving it.
 * On re-attaching, the body takes the camera's world rotation and the camera's local rotation is
 * zeroed, so the view does not jump.
 */
using Photon.Pun;
using UnityEngine;

public class ArtilleryMode : MonoBehaviour
{
    public bool detached;
    private PhotonView PV;
    double rotspeed;
    public Playermovement PM;
    public camerafollow CS;

    public bool inZone;
    void Start()
    {
        PV = GetComponent<PhotonView>();
        PM = GetComponent<Playermovement>();
        CS = GetComponent<camerafollow>();
        rotspeed = 0.1f;
        inZone = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.G) && (Playerinfo.PI.role == 3) && PM != null)
        {
            // Each of the three flags is inverted on its own, so they stay in step only if they
            // start equal.
            detached = !detached;
            PM.detached = !PM.detached;
            CS.detached = !CS.detached;
            if(!detached)
            {
                transform.eulerAngles = GetComponent<camerafollow>().PlayerView.transform.eulerAngles;
                GetComponent<camerafollow>().PlayerView.transform.localEulerAngles = Vector3.zero;
            } 
        }
        if (detached)
        {
            // rotspeed is degrees per frame, so at 60 fps a full Horizontal axis yaws about 6
            // degrees a second.
            transform.eulerAngles += new Vector3(-Input.GetAxis("Vertical") * (float)rotspeed, Input.GetAxis("Horizontal") * (float)rotspeed, 0);
        }
    }
}
