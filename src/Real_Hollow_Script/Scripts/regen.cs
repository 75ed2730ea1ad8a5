/*
 * A healing zone. Each entering avatar starts a coroutine, tracked per collider, that adds 5% of
 * maxHP every half second until health reaches maxHP; leaving stops it. While inside, the avatar
 * is flagged as close to regen, and characters 1 or 5 can press O to receive 500 stock ammo after
 * 5 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class regen : MonoBehaviour
{
    bool filled;
    Dictionary<Collider, Coroutine> healing = new Dictionary<Collider, Coroutine>();
    

 
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Avatar")
        {
            Debug.Log(other.tag);
            // Storing the coroutine by collider lets OnTriggerExit stop that avatar's healing; a
            // repeat entry overwrites the stored coroutine.
            healing[other] = StartCoroutine(Healwait(other));
            // filled is shared by every avatar, so any entry re-arms the O refill for all of them.
            filled = false;
            
        
            
        }


    }




    void OnTriggerExit(Collider other)
    {
        Coroutine running;
        if (healing.TryGetValue(other, out running))
        {
            StopCoroutine(running);
            healing.Remove(other);
        }
        if (other.GetComponent<AvatarCom>() != null)
        {
            other.GetComponent<AvatarCom>().closetoregen(false);
        }
    }

    void OnTriggerStay(Collider other)
    {

        if(other.GetComponent<AvatarSetup>() == null)
        {
            return;
        }

        other.GetComponent<AvatarCom>().closetoregen(true);
        if (other.GetComponent<AvatarSetup>().returnchra() == 1 || other.GetComponent<AvatarSetup>().returnchra() == 5)
        {
            if (Input.GetKeyDown(KeyCode.O)){

                if (filled == false)
                {
                    StartCoroutine(StockWait(other));
                    filled = true;
                }
            }
            
        }

    }

    IEnumerator Healwait(Collider other)
    {
        while (other.GetComponent<AvatarCom>().currentHealth < other.GetComponent<AvatarSetup>().maxHP)
        {
            // For example, a maxHP of 200 adds 10 per tick; the last tick can push health above
            // maxHP because nothing clamps it here.
            double HealRegen = other.GetComponent<AvatarSetup>().maxHP * 0.05f;
            other.GetComponent<AvatarCom>().currentHealth = other.GetComponent<AvatarCom>().currentHealth + HealRegen;
            yield return new WaitForSeconds(0.5f);

        }
        
    }


    IEnumerator StockWait(Collider other)
    {
        yield return new WaitForSeconds(5);
        other.GetComponent<AvatarCom>().stockAmmo(500);
        Debug.Log("Done");
    }

}
