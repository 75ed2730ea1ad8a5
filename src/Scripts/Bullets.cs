/*
 * Handles the local player's firing, with a fire-rate gate and a heat budget shown on a slider.
 * Left mouse fires small shells and spends heat. Space fires them without checking or spending
 * heat. F fires large shells. A once-per-second callback regains heat. When a lmao reference is
 * present, shots are counted and the cursor is locked while it is timing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Bullets : MonoBehaviour
{

    private float attackrate = 0.01f;
    private GameObject prefab;
    private GameObject prefab1;
    public float bulletspeed;
    public float attackspeed;

    private void Start()
    {
        prefab = Resources.Load("17mm") as GameObject;
        prefab1 = Resources.Load("42mm") as GameObject;
        // AddCooldown first runs one second after Start, so the values assigned below are already
        // in place.
        InvokeRepeating("AddCooldown", 1, 1);
        cooldownLimit = 240;
        cooldownPerSecond = 40;
    }


    /// <summary>
    /// Static, so the heat per shot is shared by every Bullets instance.
    /// </summary>
    public static int bulletheat = 10;
    public Camera bulletsource;
    public lmao lul;
    public float cooldownLimit;
    public float cooldownPerSecond;
    public Slider slider; 
    // Update is called once per frame
    void Update()
    {
        // Runs before the null check, so the slider keeps updating even without a lmao reference.
        setBar(cooldownLimit);
        if (lul == null)
        {
            return;
        }
        if (lul.timing)
        {
            Cursor.lockState = CursorLockMode.Locked;
        }
        else
        {
            Cursor.lockState = CursorLockMode.None;
        }
        if (Input.GetMouseButton(0) && Time.time >= attackrate && cooldownLimit > 0)
        {
            // attackrate holds the earliest time of the next shot. For example, attackspeed 10
            // allows one shot every 0.1 s.
            attackrate = Time.time + 1f / attackspeed;
            Shoot();
            // From a full 240, and with no regeneration in between, 24 mouse shots empty the
            // budget.
            cooldownLimit -= bulletheat;
            if (lul.timing)
            {
                lul.totalbullets++;
            }
        }
        else if (Input.GetKey(KeyCode.Space) && Time.time >= attackrate)
        {
            attackrate = Time.time + 1f / attackspeed;
            Shoot();
            if (lul.timing)
            {
                lul.totalbullets++;
            }

        }
        if (Input.GetKey("f") && Time.time >= attackrate)
        {
            attackrate = Time.time + 1f / attackspeed;
            ShootLarge();

        }
    }

    void AddCooldown()
    {

        // Adds 40 per second while below the cap. The clamp then keeps the value within 0 to 240.
        if (cooldownLimit < 240)
        {
            cooldownLimit += cooldownPerSecond;
        }
        Debug.Log(cooldownLimit);
        cooldownLimit = Mathf.Clamp(cooldownLimit, 0, 240);
    }
    void Shoot()
    {

        GameObject BULLET = Instantiate(prefab);
        BULLET.transform.position = transform.position + bulletsource.transform.forward;
        BULLET.GetComponent<Rigidbody>().velocity = bulletsource.transform.forward * bulletspeed;
        Destroy(BULLET, 3);

    }
    void ShootLarge()
    {

        GameObject BULLET = Instantiate(prefab1);
        BULLET.transform.position = transform.position + bulletsource.transform.forward;
        BULLET.GetComponent<Rigidbody>().velocity = bulletsource.transform.forward * bulletspeed;
        Destroy(BULLET, 4);

    }
    void setBar(float num)
    {
        slider.value = num;
    }
}
