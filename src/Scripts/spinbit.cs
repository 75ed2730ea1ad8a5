/*
 * Rotates the object around its local X axis at a speed that rises and falls like a sine wave,
 * with FrontorBack choosing the direction.
 */
using UnityEngine;

public class spinbit : MonoBehaviour
{
    public bool complexMove;
    public float move = 15;
    public float t;
    public int a;
    public bool FrontorBack;
    // Update is called once per frame

    void Update()
    {
       t = Time.time;
        // a is 1 only when Time.time is exactly an even number. In every other frame it is -1.
        if (t % 2 == 0)
        {
            a = 1;
        }
        else
        {
            a = -1;
        }
        // With a = -1, move ranges from about 0.52 to 2.09 over a cycle of about 3.3 s. The
        // multiplier below turns that into roughly 33 to 131 degrees per second.
        move = a * 0.785f * Mathf.Sin(1.884f * t) + 1.305f; 
        if (FrontorBack)
        {
            transform.Rotate(Vector3.right, move * Time.deltaTime * 10 * Mathf.PI * 2);
        }
        else
        {
            transform.Rotate(-Vector3.right, move * Time.deltaTime * 10 * Mathf.PI * 2);
        }
    }
}
