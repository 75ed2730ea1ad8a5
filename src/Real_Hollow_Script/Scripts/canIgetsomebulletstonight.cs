/*
 * Works only on the owning client's copy and removes itself elsewhere. It prompts when another
 * avatar is in range, and on U it spawns a networked Cube that lasts 0.3 seconds. Once a second it
 * counts toward health regeneration, and a 17mm(Clone) entering the trigger resets that count.
 */
using System.Collections;
using UnityEngine;
using Photon.Pun;

public class canIgetsomebulletstonight : MonoBehaviour
{
    PhotonView PV;
    GameObject TransferCube;
    bool NearPlayer;
    int Regentimer;
    void Start()
    {
        PV = GetComponent<PhotonView>();
        if (!PV.IsMine)
        {
            Destroy(this);
        }

        InvokeRepeating("WarmogsProc", 0, 1);
    }

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.U) && NearPlayer == true)
        {
            TransferCube = PhotonNetwork.Instantiate("Cube", transform.position, transform.rotation);
            // The string overload passes the new cube as the coroutine's argument, so each press
            // schedules removal of the cube it created.
            StartCoroutine("RemoveCube", TransferCube);

        }
    }

    IEnumerator RemoveCube(GameObject cube)
    {
        yield return new WaitForSeconds(0.3f);
        PhotonNetwork.Destroy(cube);
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Avatar")
        {
            GetComponentInParent<AvatarCom>().Gametext.text = "Pres U to give bullets";
            NearPlayer = true;
        }

        else if (other.gameObject.name == "17mm(Clone)")
        {
            // Being hit resets the counter, so regeneration resumes only after 30 further
            // one-second ticks.
            Regentimer = 0;
        }
    }

    void OnTriggerStay(Collider other)
    {

    }


    void OnTriggerExit(Collider other)
    {
        if(other.tag == "Avatar")
        {
            GetComponentInParent<AvatarCom>().Gametext.text = "";
            NearPlayer = false;
        }
    }


    public void WarmogsProc()
    {
        Regentimer++;
        // After 30 ticks without a reset, every tick adds 10 health, clamped to 0–500; for
        // example, 495 becomes 500.
        if (Regentimer >= 30)
        {
           GetComponentInParent<AvatarCom>().currentHealth += 10;
           GetComponentInParent<AvatarCom>().currentHealth = Mathf.Clamp((float)GetComponentInParent<AvatarCom>().currentHealth, 0, 500);
        }
    }
}
