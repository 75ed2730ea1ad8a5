using System.Collections;
using Photon.Pun;
using UnityEngine;
using UnityEngine.UI;

public class AvatarCom : MonoBehaviour
{
    public Text runicTimer;
    public Text Gametext;
    public double currentHealth;
    public float cooldownPerSecond;
    public int Team;
    public bool doubledamage;
    public bool ded;
    public int ammo;
    public int ammotogive;
    public bool nearRegen;
    public bool nearIsland;

    void Start()
    {
        currentHealth = GetComponent<AvatarSetup>().maxHP;
    }

    public int myrole()
    {
        return GetComponent<AvatarSetup>().returnchra();
    }

    public void stockAmmo(int amount)
    {
        ammo += amount;
    }

    public void giveAmmo(int amount)
    {
        ammotogive += amount;
    }

    public void closetoregen(bool near)
    {
        nearRegen = near;
    }

    public void closenough(bool near)
    {
        nearIsland = near;
    }

    public IEnumerator EndGame()
    {
        yield return new WaitForSeconds(8f);
        PhotonNetwork.Disconnect();
    }
}
