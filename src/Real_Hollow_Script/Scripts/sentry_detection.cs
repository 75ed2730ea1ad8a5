/*
 * Targeting for a sentry. The trigger collects avatars whose team differs from the sentry's
 * betterrailscript team. Each frame, Update aims bulletorg at the nearest one and tells the sentry
 * to shoot, or to stop when the list is empty. A destroyed entry found in the list is removed, and
 * the sentry stops shooting for that frame.
 */
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.Events;
using UnityEngine.Rendering;

using System;


public class sentry_detection : MonoBehaviour
{
    [SerializeField] GameObject Sentry;
    
    public List<GameObject> Players = new List<GameObject>();

    int Team;


    // Start is called before the first frame update
    void Start()
    {

        Team = Sentry.GetComponent<betterrailscript>().Team;
        
    }


    // Update is called once per frame
    void Update()
    {
        if (Players.Count > 0)
        {
            int shortest = 0;
            if (Players.Count > 1)
            {
                // Zero means no distance yet, so the first entry seeds the minimum while shortest
                // stays at its default index 0.
                float currentShortest = 0;
                foreach (GameObject z in Players)
                {
                    if (z == null)
                    {
                        // A null entry is chosen at once so the branch below removes it.
                        shortest = Players.IndexOf(z);
                        break;
                    }
                    float distance = Mathf.Abs(Vector3.Distance(z.transform.position, Sentry.transform.position));
                    if (currentShortest == 0)
                    {
                        currentShortest = distance;
                    }
                    else if (distance < currentShortest)
                    {
                        currentShortest = distance;
                        // For example, distances of 5, 3 and 4 leave shortest at index 1.
                        shortest = Players.IndexOf(z);
                    }
                }
            }
            if (Players[shortest] != null)
            {
                Sentry.GetComponent<betterrailscript>().bulletorg.LookAt(Players[shortest].transform);
                Sentry.GetComponent<betterrailscript>().Shoot(true);
            }
            else
            {
                // Removing by value takes the first null in the list.
                Players.Remove(Players[shortest]);
                Sentry.GetComponent<betterrailscript>().Shoot(false);
            }
            Debug.Log(Players.Count);


        }
        else
        {
              Sentry.GetComponent<betterrailscript>().Shoot(false);
        }


    }


    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Avatar" && other.gameObject.GetComponent<AvatarCom>().Team != Team)
        {
            Players.Add(other.gameObject);
        }
    }


    void OnTriggerExit(Collider other)
    {
        
        if (other.tag == "Avatar" && other.gameObject.GetComponent<AvatarCom>().Team != Team)
        {
            Players.Remove(other.gameObject);
        }
    }
}
