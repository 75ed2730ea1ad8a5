/*
 * A zone where an avatar presses U to start a coroutine that adds 8 stock ammo every 3 seconds
 * until it leaves; role 4 avatars get a prompt on entry.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;

public class topoftheisland : MonoBehaviour
{
    bool Started;
    private void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<AvatarCom>() == null)
        {
            Debug.Log("Hello?");
            return;
        }

        if (other.GetComponent<AvatarCom>().myrole() == 4)
        {
            other.GetComponent<AvatarCom>().Gametext.text = "\n Press U to get large bullets.";
        }
        Started = false;


    }

    private void OnTriggerStay(Collider other)
    {

        if (Input.GetKeyDown(KeyCode.U))
        {
            // The coroutine runs to its first yield before Started is set below, so the first
            // press starts the loop, and later presses see Started as true and end at once.
            StartCoroutine("GiveBullets", other);
            other.GetComponent<AvatarCom>().Gametext.text = "Leave the area to stop getting bullets";
            Started = true;
        }
        
    }

    private void OnTriggerExit(Collider other)
    {
        if(other.tag != "bullets" && other.GetComponent<AvatarCom>() != null)
        {
            other.GetComponent<AvatarCom>().runicTimer.text = "";
            other.GetComponent<AvatarCom>().Gametext.text = "";
            // Stopping by name ends every GiveBullets coroutine on this component, for all avatars
            // inside.
            StopCoroutine("GiveBullets");
            Started = false;
        }
    }

    IEnumerator GiveBullets(Collider other)
    {
        if (Started == false)
        {
            Started = false;
            while (true)
            {
                yield return new WaitForSeconds(3f);
                other.GetComponent<AvatarCom>().stockAmmo(8);
            }
        }
       

    }


}
