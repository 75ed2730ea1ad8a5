using UnityEngine;


/// <summary>
/// Data holder only. Its fields are set from outside, and Start does nothing.
/// </summary>
public class bulletinfo : MonoBehaviour
{
    public int AD;
    public railspherecombat RS;
    // Start is called before the first frame update
    void Start()
    {
        
    }

  
}
