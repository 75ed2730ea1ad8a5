/*
 * Runs a 15-second timed round. StartGame stores the end time and hides Star, Update shows the
 * countdown with hit and bullet counts, and once time runs out it shows accuracy and score and
 * reveals Star again.
 */
using UnityEngine;
using UnityEngine.UI;

public class lmao : MonoBehaviour
{
    public GameObject Star;
    public Text Timer;
    public float timeleft;
    public bool timing;
    public int boxhit;
    public float totalbullets;
    float accuracy;

    private void Start()
    {
        boxhit = 0;
        totalbullets = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // timeleft holds an absolute end time, so timeleft minus Time.time is the number of
        // seconds remaining.
        if (timing == true && timeleft - Time.time > 0f)
        {
            Timer.text = (timeleft - Time.time).ToString() + "\n Boxes hit: " + boxhit + "\n Bullets used:" + totalbullets;

        }
        else
        {
            timing = false;

            if(boxhit != 0 && totalbullets != 0)
            {
                // totalbullets is a float, so this divides in floating point; for example, 6 hits
                // from 8 bullets gives 0.75, shown as 75% with a score of 75 × 6 = 450.
                accuracy = boxhit / totalbullets;
                Timer.text = "0.0000" + "\n Boxes hit: " + boxhit + "\n Bullets used:" + totalbullets + "\n Accuracy: " + accuracy * 100 + "% \n Score: (Accuracy * boxes hit) = " + accuracy * 100 * boxhit;

            }
               
        
            Star.SetActive(true);
        }
    }




    public void StartGame()
    {
        Debug.Log("lmap");

        Star.SetActive(false);
        timeleft = Time.time + 15f;
        timing = true;
        boxhit = 0;
        totalbullets = 0;


    }
}
