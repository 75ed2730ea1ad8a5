using UnityEngine;

public class rotatearound : MonoBehaviour
{
    public GameObject torot;
    public float speed;
    [Range(0, 2)]
    public int rotax;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (rotax == 0)
        {
            transform.RotateAround(torot.transform.position, Vector3.forward, speed * Time.deltaTime);
        }
        if(rotax == 1)
        {
            transform.RotateAround(torot.transform.position, Vector3.right, speed * Time.deltaTime);
        }
        if(rotax == 2)
        {
            transform.RotateAround(torot.transform.position, Vector3.down, speed * Time.deltaTime);
        }
    }

    
}
