/*
 * A zone that flags avatars inside as close enough and lets character 4 press U to be moved to
 * tops after a 7-second wait with an on-screen message; leaving the zone cancels the wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class uptheisland : MonoBehaviour
{
    public Transform tops;




    private void OnTriggerStay(Collider other)
    {
        if (other.GetComponent<AvatarSetup>() == null)
        {
            return;
        }

        other.GetComponent<AvatarCom>().closenough(true);
        if (other.GetComponent<AvatarSetup>().returnchra() == 4)
        {
            if (Input.GetKeyDown(KeyCode.U))
            {
                Debug.Log("You can you up nibba");
                StartCoroutine("TakeSevenSeconds", other);
            }

        }

    }

    private void OnTriggerExit(Collider other)
    {
        if (other.GetComponent<AvatarCom>() != null)
        {
            other.GetComponent<AvatarCom>().closenough(false);
            other.GetComponent<AvatarCom>().Gametext.text = "";
        }
        // Stopping by name cancels every pending move on this component, including those of other
        // avatars still inside.
        StopCoroutine("TakeSevenSeconds");
    }

    IEnumerator TakeSevenSeconds(Collider other)
    {
        other.GetComponent<AvatarCom>().Gametext.text = "Just imagine it's going up. \n Give it 7 seconds.";
        yield return new WaitForSeconds(7);
        other.GetComponent<AvatarCom>().Gametext.text = "";
        // The avatar is moved only if it stayed in the zone for the full 7 seconds.
        other.transform.position = tops.position;
        StopCoroutine("TakeSevenSeconds");
    }
}
