/*
 * Places the target at a random spot, from -ragne to ragne-1 on x and z and -2 to 1 on y. While
 * the linked lmao round is timing, each trigger entry counts a hit and jumps the target to a new
 * random spot.
 */
using UnityEngine;

public class targetpractice : MonoBehaviour
{
    public Vector3 Spawn;
    public int ragne;
    public GameObject Targets;
    public lmao lul;

    
    // Start is called before the first frame update
    void Start()
    {
       
        Spawn = new Vector3(Random.Range(-ragne, ragne), Random.Range(-2, 2), Random.Range(-ragne, ragne));
        this.transform.position = Spawn;
    }


    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if (lul.timing == true)
        {
            Spawn = new Vector3(Random.Range(-ragne, ragne), Random.Range(-2, 2), Random.Range(-ragne, ragne));
            this.transform.position = Spawn;
            lul.boxhit++;
        }

        
    }
}
