/*
 * Drives a rocket that waits until the main camera has moved past it. It locks onto the player
 * once the player enters its attack box, then steers toward the player through its 2D rigidbody.
 * FixedUpdate schedules Setup, which watches the box and calls Launch while both this rocket's
 * active flag and PlayerManager.isActive are set. On contact it kills the player unless a shield
 * or boost state is on, and it explodes on player, ground or wall. It survives hitting saws,
 * spikes and enemies, and destroys them.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class HomingMissile : MonoBehaviour
{
    //Properties
    public int speedReducer;
    int tempDL;
    public float speed = 5f;
    public float rotateSpeed = 200f;
    int stop = 1;
    public GameObject[] particles;
    public GameObject friendPaticle;
    public GameObject explosionEffect;
    Transform tartget;
    Rigidbody2D rb;
    Animator anim;

    [Header("Attack Range")]
    public Transform attackPos;
    public float attackRangeX;
    public float attackRangeY;
    public bool active;

    PlayerManager pm;

    Player player;

    private void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        tartget = GameObject.FindGameObjectWithTag("Player").transform;
        player = tartget.GetComponent<Player>();

        pm = FindObjectOfType<PlayerManager>();



    }

    void FixedUpdate()
    {
        // This runs on every physics step while the camera is past the rocket, so Setup is queued
        // repeatedly, each call 0.5 seconds later.
        if (Camera.main.transform.position.x > this.transform.position.x)
        {
            Invoke("Setup", 0.5f);
        }


    }



    void Setup()
    {
        speed += Time.deltaTime * 0.3f;

        if (speed == 0)
        {
            Instantiate(explosionEffect, transform.position, transform.rotation);
            Destroy(gameObject);
        }


        if (active == true && pm.isActive == true)
        {
            Launch();

        }


        // The box is centred on attackPos, attackRangeX by attackRangeY, unrotated;
        // OnDrawGizmosSelected draws the same box.
        Collider2D[] Enemies = Physics2D.OverlapBoxAll(attackPos.position, new Vector2(attackRangeX, attackRangeY), 0f);

        for (int i = 0; i < Enemies.Length; i++)
        {
            if (Enemies[i].CompareTag("Player") == true)
            {
                tartget = GameObject.FindGameObjectWithTag("Player").transform;

                active = true;
                // Sets the y speed of the RotaingCube component on this object to 700 once the
                // player is detected.
                GetComponent<RotaingCube>().speed.y = 700f;



            }


        }
    }

    void Launch()
    {
        // Set the Body Type to "Dynamic" in the Rigidbody2D 
        rb.bodyType = RigidbodyType2D.Dynamic;
        Vector2 direction = (Vector2)tartget.position - rb.position;

        // Normalize the direction to calculate the Cross
        direction.Normalize();

        // Return the Vector3 perpedicular the position of the bullet and the direction coordinates
        float rotateAmount = Vector3.Cross(direction, transform.up).z;

        rb.angularVelocity = -rotateAmount * rotateSpeed;

        // The rocket flies along the way it faces, not straight at the target, so it curves in as
        // it turns.
        rb.velocity = transform.up * speed;

        // stop makes the launch sound play only on the first Launch call.
        if (stop == 1)
        {
            AudioManager.instance.Play("RocketLaunch");
            stop = 2;
        }
    }

    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireCube(attackPos.position, new Vector3(attackRangeX, attackRangeY, 1));
    }

    //Distroy on collision
    private void OnCollisionEnter2D(Collision2D collision)
    {

       
        // The player dies only without the Protector collision state and outside SBooster and
        // Boost movement states; a kill also unlocks achievement 28.
        if (collision.gameObject.tag == "Player" && player.currentCState != Player.CollisionState.Protector && player.currentMState != Player.MovementStates.SBooster && player.currentMState != Player.MovementStates.Boost)
        {
            player.Dead();

            FindObjectOfType<MainUIManager>().NewAchievement(28);

            Destroy();

        }
        else if(collision.gameObject.tag == "Player")
        {
            Destroy();
        }
           



        if (collision.gameObject.tag == "Ground")
        {

            Destroy();
        }

        if(collision.gameObject.tag == "Wall")
        {
            Destroy();
        }
        
        // These checks are independent of the ones above; the hit object is destroyed and the
        // rocket keeps flying.
        if(collision.gameObject.tag == "Saw" || collision.gameObject.tag == "Spike" || collision.gameObject.tag == "BEnemy" || collision.gameObject.tag == "Enemy")
        {
            Instantiate(friendPaticle, collision.transform.position, Quaternion.identity);
            Destroy(collision.gameObject);
            AudioManager.instance.Play("Rocket");
        }
    }

    /// <summary>
    /// This parameterless Destroy is the rocket's own; inside it, Destroy(gameObject) resolves to
    /// Unity's Object.Destroy overload.
    /// </summary>
    public void Destroy()
    {
        AudioManager.instance.Stop("RocketLaunch");
        AudioManager.instance.Play("Rocket");
        AudioManager.instance.Play("Rocket");
        Instantiate(explosionEffect, transform.position, Quaternion.identity);
        AudioManager.instance.Play("Rocket");
        Destroy(gameObject);
    }
}
