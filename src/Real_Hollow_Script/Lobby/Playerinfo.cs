/*
 * Keeps one Playerinfo alive across scene loads, with a newly enabled instance destroying the
 * older one and taking the static slot. It also loads the saved role index from PlayerPrefs,
 * writing 0 on first run.
 */
using UnityEngine;

public class Playerinfo : MonoBehaviour
{
    public static Playerinfo PI;

    public int role;
    public GameObject[] allroles;

    
    void OnEnable()
    {
        if (PI == null)
        {
            PI = this;
        }
        else
        {
            if(PI != this)
            {
                Destroy(PI.gameObject);
                PI = this;
            }
        }
        DontDestroyOnLoad(gameObject);
    }


    void Start()
    {
        if (PlayerPrefs.HasKey("MyChar"))
        {
            
            role = PlayerPrefs.GetInt("MyChar");
           
        }
        else
        {
            this.role = 0;
            PlayerPrefs.SetInt("MyChar", role);
         }
    }



}
