/*
 * Turns trigger hits on a base plate into damage on the parent Base, with the multiplier chosen by
 * projectile tag. A plate with isBottom set to 2 takes triple damage from big bullets. Any other
 * plate takes double from big bullets and single from normal bullets. A "mycan" moving at 2 or
 * more deals a flat 1250.
 */
using UnityEngine;

public class Baseplates : MonoBehaviour
{
    private Baseplates BP;
    [SerializeField]
    private int isBottom;
    private void Start()
    {
        BP = GetComponent<Baseplates>();
    }
    private void OnTriggerEnter(Collider other)
    {
        Debug.Log("I'm getting hit, time to take damage");
        // Branch order matters: the bottom-plate check must come before the general bigbullets
        // case, or it would never be reached.
        if (isBottom == 2 && other.tag == "bigbullets" && other.attachedRigidbody != null)
        {
            if (other.attachedRigidbody.velocity.magnitude >= 1)
            {
                // Example: a big bullet with AD 20 hitting a bottom plate deals 60, while the same
                // bullet deals 40 on other plates.
                BP.GetComponentInParent<Base>().TakeDamage(other.GetComponent<bulletinfo>().AD * 3);
            }
        }
        else if(other.tag == "mycan" && other.attachedRigidbody != null)
        {
            if (other.attachedRigidbody.velocity.magnitude >= 2)
            {

                BP.GetComponentInParent<Base>().TakeDamage(1250);
            }
        }
        else if (other.tag == "bigbullets" && other.attachedRigidbody != null)
        {
            if (other.attachedRigidbody.velocity.magnitude >= 0)
            {
                BP.GetComponentInParent<Base>().TakeDamage(other.GetComponent<bulletinfo>().AD * 2);
            }
        }
        else if(other.tag == "bullets" && other.attachedRigidbody != null)
        {     
            if (other.attachedRigidbody.velocity.magnitude >= 0)
            {
                BP.GetComponentInParent<Base>().TakeDamage(other.GetComponent<bulletinfo>().AD);
            }
        } 
        // Runs for every entering collider, whatever its tag, so any object that touches a plate
        // is removed.
        Destroy(other.gameObject);
    }



}
