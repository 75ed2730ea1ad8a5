/*
 * Moves a rigidbody relative to the camera with WASD. Key presses for a 180-degree turn and a hop
 * are caught in Update and used in the next physics step.
 */
using UnityEngine;

public class moving : MonoBehaviour
{
    public Rigidbody rb;
    public float muti;
    public Camera Camdirect;
    bool turn, hop;
    // Update is called once per frame
    void Update()
    {
        // Using |= keeps a press that falls between physics steps until FixedUpdate clears it.
        turn |= Input.GetKeyDown(KeyCode.P);
        hop |= Input.GetKeyDown("space");
    }

    void FixedUpdate()
    {

        if (turn)
        {
            rb.rotation *= Quaternion.Euler(0, 180, 0);
            turn = false;
        }
        
        if (Input.GetKey("a"))
        {
            // Time.deltaTime inside FixedUpdate returns the fixed timestep, so the force does not
            // depend on frame rate.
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
        if (hop)
        {
            rb.AddForce(0, 100, 0);
            hop = false;
        }
        else
        {
            // Horizontal velocity is zeroed on every non-hop step, so movement comes only from the
            // force added in that step and stops once the keys are released.
            rb.velocity = new Vector3(0, rb.velocity.y, 0);
        }

    }


}
