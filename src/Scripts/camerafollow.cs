/*
 * Drives the player camera, and can also act as a top-down map camera when icon is set. Mouse
 * input builds up yaw and pitch, which are applied in LateUpdate only on the owning client.
 * Detached mode turns only PlayerView and leaves body rotation to ArtilleryMode. Right-click steps
 * through scope zoom levels. A death flag freezes the camera for five seconds, then restores HP.
 */
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun;
using System.Collections;

public class camerafollow : MonoBehaviour
{
    public Transform target;
    public Vector3 offset;
    public float smoothsp = 0.8f;
    public float speedH = 2.0f;
    public float speedv = 2.0f;
    private float yaw;
    private float pitch;
    public bool icon;
    bool ded;
    private PhotonView PV;

    public Camera PlayerView;
    public Camera ZoomView;
    int scopes;
    [SerializeField]
    private GameObject Scope;

    
     public bool detached;

    float sety;
    

    void Start()
    {
        PV = GetComponent<PhotonView>();
        detached = false;
        // Map cameras never use the first-person, zoom or scope objects, so these references are
        // cleared.
        if (icon)
        {
            PlayerView = null;
            Scope = null;
            ZoomView = null;
        }
        if(Playerinfo.PI.role == 3 && !icon)
        {
            PlayerView.transform.position += new Vector3(0, 0.2f, 0);
        }
        if(Scope !=  null)
        { 
            Scope.SetActive(false);
        }
    }
    private void Update()
    {
        if(ZoomView != null)
        {
            if (Input.GetMouseButtonDown(1))
            {
                // Each right-click goes to the next level: FOV 15 with the overlay shown, then 10,
                // then 7.5, then the overlay is hidden and the cycle restarts.
                switch (scopes)
                {
                    case 0:
                        ZoomView.fieldOfView = 15f;
                        Scope.SetActive(true);
                        scopes++;
                        break;
                    case 1:
                        ZoomView.fieldOfView = 10f;
                        scopes++;
                        break;
                    case 2:
                        ZoomView.fieldOfView = 7.5f;
                        scopes++;
                        break;
                    case 3:
                        Scope.SetActive(false);
                        scopes = 0;
                        break;

                }
            }
        }
        
    }
    void LateUpdate()
    {
        // With no PhotonView, the camera follows offline and applies pitch without clamping.
        if (PV == null)
        {
            yaw += speedH * Input.GetAxis("Mouse X");
            pitch -= speedv * Input.GetAxis("Mouse Y");

            transform.position = target.position + offset;
            transform.eulerAngles = new Vector3(pitch, yaw, 0);
            return;
        }
        if (PV.IsMine)
        {
            yaw += speedH * Input.GetAxis("Mouse X");
            pitch -= speedv * Input.GetAxis("Mouse Y");
            if (icon)
            {
                // The map camera stays at height 12 above the target and looks straight down.
                transform.position = new Vector3(target.position.x, 12, target.position.z);
                transform.eulerAngles = new Vector3(90, 0, 0);
            }
            else
            {
                if (!ded)
                {
                    if (detached)
                    {
                        // Pitch is clamped only when applied, so the stored value can drift past
                        // ±45 and must be moved back before the view turns again.
                        PlayerView.transform.eulerAngles = new Vector3(Mathf.Clamp(pitch, -45, 45), transform.eulerAngles.y, 0);
                        Debug.Log(sety);
                        return;
                    }
                    transform.position = target.position + offset;
                    transform.eulerAngles = new Vector3(Mathf.Clamp(pitch, -45, 45), yaw, 0);
                }
            }
        }


    }



    public void youdedson()
    {
        ded = true;
        // While ded is set, yaw and pitch still build up, so the view can snap when following
        // resumes.
        StartCoroutine(deathtimer());
    }
    IEnumerator deathtimer()
    {
        yield return new WaitForSeconds(5);
        ded = false;
        GetComponent<AvatarSetup>().HP = 200;
        GetComponent<AvatarCom>().ded = false;
    }
}
