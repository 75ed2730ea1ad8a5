/*
 * A trigger zone that multiplies an entering avatar's cooldownPerSecond by 5 and divides it back
 * on exit, showing a label on the runic timer. The state field picks an extra effect. With 1, it
 * flags ArtilleryMode as in the zone. With 2, it clears the label and hands 3 ammo to each avatar
 * within 3 units: stockAmmo for roles other than 4 and giveAmmo for role 4.
 */
using UnityEngine;

public class cooldownreductionarea : MonoBehaviour
{
    public int state;




    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Avatar")
        {

            // Entry and exit must pair up; two entries without an exit leave the rate at 25 times
            // until both exits divide it back.
            other.GetComponent<AvatarCom>().cooldownPerSecond *= 5;
            if (other.GetComponent<AvatarCom>().runicTimer != null)
            {
                other.GetComponent<AvatarCom>().runicTimer.fontSize = 25;
                other.GetComponent<AvatarCom>().runicTimer.text = "Cooldown x5\n";
                
            }
            switch (state)
            {
               
                case 1:
                    if (other.GetComponent<ArtilleryMode>() != null)
                    {
                        other.GetComponent<ArtilleryMode>().inZone = true;
                    }
                    break;



                case 2:
                    if (other.GetComponent<AvatarCom>().runicTimer != null)
                    {
                        other.GetComponent<AvatarCom>().runicTimer.text = "";
                    }
                    // The sphere is centred on the zone, not the avatar, so it catches avatar
                    // colliders within 3 units of the zone's position at this moment, which may
                    // include the avatar that just entered.
                    Collider[] TeamPlayers = Physics.OverlapSphere(transform.position, 3f);
                    {
                        foreach(Collider colx in TeamPlayers)
                        {
                            if (colx.GetComponent<AvatarCom>() != null && colx.GetComponent<AvatarCom>().myrole() != 4)
                            {
                                colx.GetComponent<AvatarCom>().stockAmmo(3);
                            }
                            else if (colx.GetComponent<AvatarCom>() != null && colx.GetComponent<AvatarCom>().myrole() == 4)
                            {
                        
                                colx.GetComponent<AvatarCom>().giveAmmo(3);
                            }
                        }
                    
                    }
                    break;
       



            }






        }
    }



    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Avatar")
        {
            other.GetComponent<AvatarCom>().cooldownPerSecond /= 5;
            if (other.GetComponent<AvatarCom>().runicTimer != null)
            {
                other.GetComponent<AvatarCom>().runicTimer.text = "";

            }
            // This runs regardless of state, so an artillery avatar leaving any zone is marked out
            // of zone.
            if (other.GetComponent<ArtilleryMode>() != null)
            {
                other.GetComponent<ArtilleryMode>().inZone = false;
            }
        }
    }
}
