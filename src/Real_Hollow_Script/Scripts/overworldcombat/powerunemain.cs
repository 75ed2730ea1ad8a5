/*
 * Coordinates five rune children. On the master client it calls Pickone every 2 seconds to move
 * the green light to a random unhit rune, while every client counts hits through the Updas RPC.
 * When numhit reaches 5, or N is held, Update stops the picking, sets doubledamage on avatars of
 * the team chosen by fronback, has all clients run Lightitup, and resets the count. Lightitup
 * starts each rune's flashing and a 60-second timer that clears doubledamage again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;

public class powerunemain : MonoBehaviour
{
    public GameObject[] powerunes = new GameObject[5];
    
    [SerializeField]int numhit;
    [SerializeField] bool fronback;
    PhotonView PV;
    int selectedrune; 
    public GameObject[] doubleTeam = new GameObject[5];
    // Start is called before the first frame update
    void Start()
    {
        numhit = 0;
        PV = GetComponent<PhotonView>();

        if (PhotonNetwork.IsMasterClient)
        {
            // The integer Range(0, 4) yields 0 to 3 for the first pick; the rerolls in Pickone use
            // 0 to 4.
            selectedrune = Random.Range(0, 4);
            
            InvokeRepeating("Pickone", 0, 2);

        }

    }

    void Update()
    {
        if (Input.GetKey(KeyCode.N))
        {
            numhit = 5;

        }

        if (numhit >= 5)
        {

            CancelInvoke("Pickone");
            Debug.Log("Nice");
            // The array is replaced by every avatar found at this moment, and DoubleADTimer later
            // clears doubledamage on exactly this set.
            doubleTeam = GameObject.FindGameObjectsWithTag("Avatar");
            Debug.Log(doubleTeam.Length);
            for(int i = 0; i < doubleTeam.Length; i++)
            {
                if (doubleTeam[i].GetComponent<AvatarCom>() != null)
                {
                    Debug.Log("This be a player ni-");
                    // When fronback is true, team 0 is buffed; when it is false, team 1 is.
                    if(fronback == true && doubleTeam[i].GetComponent<AvatarCom>().Team == 0)
                    {
                        doubleTeam[i].GetComponent<AvatarCom>().doubledamage = true;
                        Debug.Log("Are we even getting to ehre");
                        Debug.Log(doubleTeam[i].GetComponent<AvatarCom>().Team);
                    }

                    else if(fronback == false && doubleTeam[i].GetComponent<AvatarCom>().Team == 1)
                    {
                        doubleTeam[i].GetComponent<AvatarCom>().doubledamage = true;
                        Debug.Log(doubleTeam[i].GetComponent<AvatarCom>().Team);
                    }
                }
            }  
            PV.RPC("Lightitup", RpcTarget.All);
            numhit = 0;
        }
    }




    public void UpdateScore()
    {
        PV.RPC("Updas", RpcTarget.All);

    }


    [PunRPC]
    public void Updas()
    {  
        numhit++;
    }

    public int howmanyhit()
    {
        return numhit;
    }




    [PunRPC]
    public void Lightitup()
    {
        
        foreach(GameObject X in powerunes)
        {
           X.GetComponent<powerune>().StartCoroutine("blingbling");
        }
        StartCoroutine("DoubleADTimer");



    }

    IEnumerator DoubleADTimer()
    {
        yield return new WaitForSeconds(60f);
        for (int i = 0; i < doubleTeam.Length; i++)
        {
            doubleTeam[i].GetComponent<AvatarCom>().doubledamage = false;
        }
        Debug.Log("Ad revereted");
        StopCoroutine("DoubleADTimer");
    }



    public void Pickone()
    {
        // The rune lit in the previous call is turned white unless it was hit, in which case it
        // stays red.
        if (powerunes[selectedrune].GetComponent<powerune>().Returnhit() == false)
        {
            powerunes[selectedrune].GetComponent<powerune>().Pickone(0);
        }
        string hold = "";
        foreach (GameObject X in powerunes)
        {
            hold = hold + " " + X.GetComponent<powerune>().Returnhit().ToString();
        }
        // This rerolls until it lands on an unhit rune, so it relies on at least one of the five
        // being unhit; Update cancels the repeating call once five hits are counted.
        do
        {
            selectedrune = Random.Range(0, 5);
        }
        while (powerunes[selectedrune].GetComponent<powerune>().Returnhit() == true);
        powerunes[selectedrune].GetComponent<powerune>().Pickone(1);
    }
}
