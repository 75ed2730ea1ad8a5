using UnityEngine;

public class moving : MonoBehaviour
{
    public Rigidbody rb;
    public float muti;
    public Camera Camdirect;
    // Update is called once per frame
    void FixedUpdate()
    {

        if (Input.GetKeyDown(KeyCode.P))
        {
            rb.rotation *= Quaternion.Euler(0, 180, 0);
        }
        
        if (Input.GetKey("a"))
        {
            rb.AddForce(-Camdirect.transform.right * muti * Time.deltaTime);
        }
        if (Input.GetKey("d"))
        {
            rb.AddForce(Camdirect.transform.right * muti * Time.deltaTime);
        }
        if (Input.GetKey("w"))
        {
            rb.AddForce(Camdirect.transform.forward * muti * Time.deltaTime);
        }
        if (Input.GetKey("s"))
        {
            rb.AddForce(-Camdirect.transform.forward * muti * Time.deltaTime);
        }
        if (Input.GetKeyDown("space"))
        {
            rb.AddForce(0, 100, 0);
        }
        else
        {
            rb.velocity = Vector3.zero;
        }

    }


}
