/*
 * Runs a spin-for-coins wheel whose remaining spins and coin total are kept in PlayerPrefs. Spin
 * spends one stored "SpinNo" spin and starts the wheel with a random speed and deceleration.
 * Update turns the wheel every frame and lowers the speed. The first frame the speed goes below
 * zero, it reads the wheel's Z angle, picks one of eight 45-degree sectors and adds that sector's
 * coinsEarned value to "TotalCoin". The shared spin flag also keeps the button disabled until the
 * wheel stops.
 */
using UnityEngine;
using UnityEngine.UI;

public class FortuneWheel : MonoBehaviour
{

    /// <summary>
    /// Needs at least eight entries; entry i pays for Z angles from i*45 to (i+1)*45 degrees.
    /// </summary>
    public int[] coinsEarned;

    [Header("Spin Functionality")]
    public float minSpeed;
    public float maxSpeed;
    public float minReducer;
    public float maxReducer;
     
    [Header("Button And Text")]
    public Button spinButton;

    /// <summary>
    /// speed is in degrees per second; spin stays true from Spin until the payout frame.
    /// </summary>
    float speed; bool spin;
    float reducer;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        // A missing "SpinNo" counts as 2, so a new player starts with two spins; the button is
        // usable only while a spin remains and the wheel is idle.
        if (PlayerPrefs.GetInt("SpinNo",2) > 0 && !spin)
        {
            spinButton.interactable = true;
        }

        else 
        {
            spinButton.interactable = false;
        }

        if (spin)
        {
            transform.Rotate(Vector3.forward, speed * Time.deltaTime);
            Debug.Log("Z angle " + transform.localEulerAngles.z);

            if (speed > 0)
            {
                // Speed falls linearly by reducer per second, e.g. 600 with reducer 200 stops
                // after about 3 seconds.
                speed -= Time.deltaTime * reducer;
            }
            else if (speed < 0)
            {
                speed = 0;
                AudioManager.instance.Play("Win");
                // Boundaries shared by two sectors go to the earlier one, since the lower range is
                // tested first: Z = 45 pays coinsEarned[0], Z = 100 pays coinsEarned[2].
                if (transform.localEulerAngles.z >= 0 && transform.localEulerAngles.z <= 45)
                {
                    PlayerPrefs.SetInt("TotalCoin", PlayerPrefs.GetInt("TotalCoin") + coinsEarned[0]);
                }
                else if (transform.localEulerAngles.z >= 45 && transform.localEulerAngles.z <= 90)
                {
                    PlayerPrefs.SetInt("TotalCoin", PlayerPrefs.GetInt("TotalCoin") + coinsEarned[1]);
                }
                else if (transform.localEulerAngles.z >= 90 && transform.localEulerAngles.z <= 135)
                {
                    PlayerPrefs.SetInt("TotalCoin", PlayerPrefs.GetInt("TotalCoin") + coinsEarned[2]);
                }
                else if (transform.localEulerAngles.z >= 135 && transform.localEulerAngles.z <= 180)
                {
                    PlayerPrefs.SetInt("TotalCoin", PlayerPrefs.GetInt("TotalCoin") + coinsEarned[3]);
                }
                else if (transform.localEulerAngles.z >= 180 && transform.localEulerAngles.z <= 225)
                {
                    PlayerPrefs.SetInt("TotalCoin", PlayerPrefs.GetInt("TotalCoin") + coinsEarned[4]);
                }
                else if (transform.localEulerAngles.z >= 225 && transform.localEulerAngles.z <= 270)
                {
                    PlayerPrefs.SetInt("TotalCoin", PlayerPrefs.GetInt("TotalCoin") + coinsEarned[5]);
                }
                else if (transform.localEulerAngles.z >= 270 && transform.localEulerAngles.z <= 315)
                {
                    PlayerPrefs.SetInt("TotalCoin", PlayerPrefs.GetInt("TotalCoin") + coinsEarned[6]);
                }
                else if (transform.localEulerAngles.z >= 315 && transform.localEulerAngles.z <= 360)
                {
                    PlayerPrefs.SetInt("TotalCoin", PlayerPrefs.GetInt("TotalCoin") + coinsEarned[7]);
                }
                // Clearing the flag lets Update re-enable the button on the next frame if spins
                // remain.
                spin = false;
            }
        }
    }

    public void Spin() 
    {
        // A missing "SpinNo" counts as 2 here too, as in Update.
        if (PlayerPrefs.GetInt("SpinNo", 2) > 0)
        {
            AudioManager.instance.Play("Spin");
            PlayerPrefs.SetInt("SpinNo", PlayerPrefs.GetInt("SpinNo", 2) - 1);
            spinButton.interactable = false;
            // Float Random.Range includes both ends, so speed and reducer can equal their min or
            // max.
            speed = Random.Range(minSpeed, maxSpeed);
            reducer = Random.Range(minReducer, maxReducer);
            spin = true;
        
        }
    }

}
