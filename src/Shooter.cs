using UnityEngine;

/// <summary>
/// Fires up to maxBullets bullets at one shot per startShootingTime seconds while the player is
/// inside the trigger.
/// </summary>
public class Shooter : MonoBehaviour
{
    public int maxBullets;// maximum number of can be generated
    public Transform spawningPos; // position from where instantiateing is done
    public GameObject bullet;// object to  instantiate
    public GameObject bulletParticles;// to spawn the particles
    public float startShootingTime;// for the fire rate 
    bool shoot;// bool to activate 
    float tempShootingTime;// for fire rate
    int tempBullet;// no of bullets instantiated
    void Update()
    {
        if(shoot)
        {
            // A turret that has fired maxBullets stops. The shot count is never reset, so it
            // stays spent after its limit.
            if(tempBullet >= maxBullets)
            {
                shoot = false;
            }
            else
            {
                Shoot();
            }
        }
    }
    public void Shoot()
    {
        // The cooldown starts at 0, so the first shot fires as soon as shooting begins.
        if (tempShootingTime > 0)// fire rate 
        {
            tempShootingTime -= Time.deltaTime;
        }
        else if (tempShootingTime <= 0)
        {
            tempShootingTime = startShootingTime;
            Instantiate(bulletParticles, spawningPos.position, Quaternion.identity);
            Instantiate(bullet, spawningPos.position, Quaternion.identity);
            tempBullet++;
        }
    }
    // activate the shooting
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            shoot = true;
        }
    }

    //deactivate the shooting
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // Leaving only pauses fire; the cooldown and count carry over when the player comes
            // back.
            shoot = false;
        }
    }
}
