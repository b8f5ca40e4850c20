/*
 * Drives the runner character: FixedUpdate pushes it right at a speed that creeps up over time,
 * while Update pulses its scale, counts down power-up timers, watches for it being pinned against
 * a wall and undoes gravity flips. Collisions and triggers switch three independent state fields
 * (movement, growth, protection), and the per-frame methods then read them, so a pickup only sets
 * a state and the timers decide when it ends. Dead only clears PlayerManager.isActive, and
 * PlayerManager destroys and later respawns the object. Durations and progress counters live in
 * PlayerPrefs, and NewAchievement grants each achievement once.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour
{
    [HideInInspector]
    public enum MovementStates
    {
        Normal,
        Boost,
        SBooster
    }
    [HideInInspector]
    public enum GrowthStates
    {
        Gradual,
        Resize,
        Explosive
    }
    [HideInInspector]
    public enum CollisionState
    {
        Normal,
        Protector
    }

    [Header("Player Dynamics")]
    public float speed;
    public float jumpForce;
    public float GrowingSpeed;
    /// <summary>
    /// Seconds left of the current boost. PlayerStates refills it from PlayerPrefs every frame
    /// while movement is Normal, so each pickup starts with the full stored duration.
    /// </summary>
    [HideInInspector] public float boostTime;
    /// <summary>
    /// Seconds left of the shield. It counts down only in Protector state and is refilled while
    /// Normal, from PlayerManager.startShieldTime when startShield is set, otherwise from the
    /// stored ShieldTime.
    /// </summary>
    [HideInInspector] public float shieldTime;
    /// <summary>
    /// Seconds left of the super boost, refilled like boostTime but from
    /// PlayerManager.startBoosterTime when startBooster is set.
    /// </summary>
    [HideInInspector] public float sBoostTime;
    public GameObject shield;
    /// <summary>
    /// Seconds of continuous contact with a wall-type object. Only OnCollisionExit2D resets it to
    /// zero.
    /// </summary>
    [HideInInspector] public float collisionTime;
    /// <summary>
    /// Set by contact with a wall-type object while both states are Normal, and read by
    /// SpeedToDestroyChecker.
    /// </summary>
    private bool isColliding;

    [Space(10f)]
    [Header("Player Size")]
    public Vector3 maxSize;
    public Vector3 minSize;
    public Rigidbody2D rb;

    /// <summary>
    /// Held-jump flag, set by the Space key here or by PlayerManager.JumpDown/JumpUp. Movement adds
    /// upward force on every physics step while it is true.
    /// </summary>
    [HideInInspector] public bool jump;
    [HideInInspector] public MovementStates currentMState;
    [HideInInspector] public GrowthStates currentGState;
    [HideInInspector] public CollisionState currentCState;
    /// <summary>
    /// False means the body has not been made Dynamic since the last pause or spawn, so a freshly
    /// spawned static player becomes Dynamic on its first unpaused frame.
    /// </summary>
    private bool rbSetted;

    [HideInInspector] public bool upSideDown;
    /// <summary>
    /// Seconds left before a gravity flip is undone, reloaded from upsideDownTime.
    /// </summary>
    [HideInInspector] public float upTemp;

    [Header("Destroying Particles")]
    public GameObject wallParticle;
    public GameObject blockPartile;
    public GameObject bulletParticle;
    private GameObject temPSBP;
    public GameObject spikeParticle;
    public GameObject bouncingParticle;
    public GameObject sawParticle;
    public GameObject staticEnemyParticle;
    public GameObject freeMoverParticle;

    [Header("Taking Particles")]
    public GameObject shieldParticles;
    public GameObject boostTakingParticles;
    public GameObject sBoosrTakingParticles;
    public GameObject resizeTakingParticles;
    public GameObject upSideParticles;


    /// <summary>
    /// Per-life counters of walls smashed, super boosters taken and spikes smashed. They start at
    /// zero with each new Player instance and gate achievements.
    /// </summary>
    private int wallD;
    private int superB;
    private int spikesDestroy;
    private RipplePostProcessor rpP;



    private PlayerManager pm;
    private FollowTarget ft;
    private AchievementPopup achPopup;

    /// <summary>
    /// X velocity below which prolonged wall contact is fatal.
    /// </summary>
    public float criticalSpeed = 0.01f;
    public float speedIncreaser = 1f;
    /// <summary>
    /// Vertical force added each physics step during the super boost dash. Its sign flips on every
    /// collision in that state, so the player is pushed back toward the other side.
    /// </summary>
    [HideInInspector] public float ySpeed = 100f;

    [Header("PlayerCollision")]
    public float maxCollisionTime = 1f;
    /// <summary>
    /// In Explosive growth, true means shrinking toward minSize and false means growing toward
    /// maxSize.
    /// </summary>
    private bool swapGrowth = true;


    public float upsideDownTime = 5f;

        /// <summary>
        /// Stops the death and hazard loops that may still be playing and restarts the level theme
        /// from its start. AudioManager.instance must already exist when a Player is created.
        /// </summary>
        private void Awake()
    {
        
        AudioManager.instance.Stop("DeadUI");
        AudioManager.instance.Stop("Saw");
        AudioManager.instance.Stop("Ball");
        AudioManager.instance.Stop("LevelTheme");
        AudioManager.instance.Play("LevelTheme");
        

        
    }
    private void Start()
    {
        shield.SetActive(false);

        // The scene objects are looked up before NewAchievement(1) below, because that call uses
        // achPopup.
        pm = FindObjectOfType<PlayerManager>();
        ft = FindObjectOfType<FollowTarget>();
        rpP = FindObjectOfType<RipplePostProcessor>();
        achPopup = FindObjectOfType<AchievementPopup>();

        // Each duration falls back to 4 seconds when its key has never been saved.
        boostTime = PlayerPrefs.GetFloat("BoostTime", 4f);
        shieldTime = PlayerPrefs.GetFloat("ShieldTime", 4f);
        sBoostTime = PlayerPrefs.GetFloat("SBoostTime", 4f);

        // Per-run flags read elsewhere: ShieldT marks that a shield was taken, and PowerUpTaken
        // counts power-ups taken in this run.
        PlayerPrefs.SetInt("ShieldT", 0);
        PlayerPrefs.SetInt("PowerUpTaken", 0);


        upTemp = upsideDownTime;
        // Achievement 1 is granted on the first spawn ever. On later spawns the call does nothing.
        NewAchievement(1);
    }

    private void Update()
    {
        if (!PauseUI.gameIsPaused)
        {
            // Timers and state only advance while unpaused. Growth and PlayerStates run before the
            // stuck check, so state changes made by pickups are applied in the same frame.
            Growth();
            PlayerStates();
            SpeedToDestroyChecker();
            UpSideDown();
            
            // Activates physics once after a spawn or unpause. A paused game made the body Static,
            // and this restores it.
            if(!rbSetted)
            {
                rb.bodyType = RigidbodyType2D.Dynamic;
                rbSetted = true;
            }

            if(Input.GetKeyDown(KeyCode.Space))
            {
                jump = true;
            }

            if(Input.GetKeyUp(KeyCode.Space))
            {
                // Releasing jump zeroes vertical velocity, which cuts the jump short, and sets x
                // to the current speed.
                jump = false;
                rb.velocity = new Vector2(speed, 0);
            }
        }
        else if(PauseUI.gameIsPaused && rbSetted)
        {
            // Freezing the body keeps it from falling or drifting while paused. rbSetted is
            // cleared so the next unpaused frame makes it Dynamic again.
            rb.bodyType = RigidbodyType2D.Static;
            rbSetted = false;
        }
        Debug.Log(collisionTime);
    }
    private void FixedUpdate()
    {
        if (!PauseUI.gameIsPaused)
        {
            Movement();
        }
    }

    /// <summary>
    /// Kills a pinned player. Once contact time reaches maxCollisionTime, any frame with x velocity
    /// below criticalSpeed is fatal. With the defaults of 1 s and 0.01, running into a wall and
    /// stopping kills after one second. collisionTime keeps growing while contact lasts, so a stall
    /// later in the same contact kills at once.
    /// </summary>
    private void SpeedToDestroyChecker()
    {
        if(isColliding)
        {
            collisionTime += Time.deltaTime;
            if(collisionTime >= maxCollisionTime)
            {
                if(criticalSpeed > rb.velocity.x)
                {
                    NewAchievement(2);
                    Dead();
                }
            }
        }
    }
    /// <summary>
    /// The key AchievementIsLocked{n} reads 0 until the achievement is granted. Setting it to 1
    /// makes each achievement fire once across all runs, and CompletedA counts how many have fired.
    /// </summary>
    private void NewAchievement(int achievementNumber)
    {
        if(PlayerPrefs.GetInt("AchievementIsLocked" + achievementNumber.ToString("0")) == 0)
        {
            PlayerPrefs.SetInt("CompletedA", PlayerPrefs.GetInt("CompletedA") + 1);
            PlayerPrefs.SetInt("AchievementIsLocked" + achievementNumber.ToString("0"), 1);
            achPopup.NewAchivement(achievementNumber);
            
        }
    }
    /// <summary>
    /// The countdown blocks run before the refill blocks. A power-up that ends this frame therefore
    /// has its timer refilled in the same frame, ready for the next pickup.
    /// </summary>
    private void PlayerStates()
    {
        if (currentCState == CollisionState.Protector)
        {
            if(shieldTime <= 0f)
            {
                pm.startShield = false;
                // Restores the UI slider's maximum to the stored duration, which the shortened
                // start shield may have changed.
                pm.muM.ShieldSldier.maxValue = PlayerPrefs.GetFloat("ShieldTime",4f);
                if (shield != null)
                {
                    shield.SetActive(false);

                }
                AudioManager.instance.Play("ShieldFinish");
                currentCState = CollisionState.Normal;
            }
            else
            {
                shieldTime -= Time.deltaTime;

                // Keeps the shield object visible for the whole Protector state.
                if (!shield.active)
                {
                    shield.SetActive(true);
                }
            }
        }

        if (currentMState == MovementStates.Boost)
        {
            // The plain boost ends without touching PlayerManager, unlike the super boost below.
            if (boostTime <= 0f)
            {
                currentMState = MovementStates.Normal;
            }
            else
            {
                boostTime -= Time.deltaTime;
            }
        }
        if (currentMState == MovementStates.SBooster)
        {
            if (sBoostTime <= 0f)
            {
                pm.startBooster = false;
                pm.muM.sBoostSlider.maxValue = PlayerPrefs.GetFloat("SBoostTime", 4f);
                currentMState = MovementStates.Normal;
            }
            else
            {
                sBoostTime -= Time.deltaTime;
            }
        }



        if (currentMState == MovementStates.Normal)
        {
            // When PlayerManager.startBooster is set, the next super boost lasts startBoosterTime
            // instead of the stored SBoostTime.
            if(pm.startBooster)
            {
                sBoostTime = pm.startBoosterTime;
                boostTime = PlayerPrefs.GetFloat("BoostTime", 4f);
            }
            else
            {
                sBoostTime = PlayerPrefs.GetFloat("SBoostTime", 4f);
                boostTime = PlayerPrefs.GetFloat("BoostTime", 4f);
            }
            
        }

        if (currentCState == CollisionState.Normal)
        {
            if(pm.startShield)
            {
                shieldTime = pm.startShieldTime;
            }
            else
            {
                shieldTime = PlayerPrefs.GetFloat("ShieldTime", 4f);

            }
        }
    }
    /// <summary>
    /// Gradual growth adds GrowingSpeed × 0.001 per second to every axis. Resize shrinks ten times
    /// faster, and Explosive moves twenty times faster in either direction. With GrowingSpeed 10,
    /// gradual growth is 0.01 per second and explosive pulsing is 0.2 per second.
    /// </summary>
    private void Growth()
    {
        if(currentGState == GrowthStates.Gradual)
        {
            if(transform.localScale.magnitude < maxSize.magnitude)
            {
                transform.localScale = new Vector3(transform.localScale.x + GrowingSpeed * 0.001f * Time.deltaTime, transform.localScale.y + GrowingSpeed * 0.001f * Time.deltaTime, transform.localScale.z + GrowingSpeed * 0.001f * Time.deltaTime);
                
            }
            else if(transform.localScale.magnitude >= maxSize.magnitude)
            {
                // Reaching the maximum starts an endless pulse between the bounds. Only a Size
                // pickup, which sets Resize, ends it.
                currentGState = GrowthStates.Explosive;
            }
        }
        else if (currentGState == GrowthStates.Resize)
        {
            if (transform.localScale.magnitude > minSize.magnitude)
            {
                transform.localScale = new Vector3(transform.localScale.x - GrowingSpeed * 0.01f * Time.deltaTime, transform.localScale.y - GrowingSpeed * 0.01f * Time.deltaTime, transform.localScale.z - GrowingSpeed * 0.01f * Time.deltaTime);               
            }
            else if (transform.localScale.magnitude <= minSize.magnitude)
            {
                // After shrinking to minimum, slow growth starts again.
                currentGState = GrowthStates.Gradual;
            }
        }
        else if(currentGState == GrowthStates.Explosive)
        {
            if(swapGrowth)
            {
                if (transform.localScale.magnitude > minSize.magnitude)
                {
                    transform.localScale = new Vector3(transform.localScale.x - GrowingSpeed * 0.02f * Time.deltaTime, transform.localScale.y - GrowingSpeed * 0.02f * Time.deltaTime, transform.localScale.z - GrowingSpeed * 0.02f * Time.deltaTime);             
                }
                else if (transform.localScale.magnitude <= minSize.magnitude)
                {
                    swapGrowth = false;
                }
            }
            else if(!swapGrowth)
            {
                if (transform.localScale.magnitude < maxSize.magnitude)
                {
                    transform.localScale = new Vector3(transform.localScale.x + GrowingSpeed * 0.02f * Time.deltaTime, transform.localScale.y + GrowingSpeed * 0.02f * Time.deltaTime, transform.localScale.z + GrowingSpeed * 0.02f * Time.deltaTime);              
                }
                else if (transform.localScale.magnitude >= maxSize.magnitude)
                {
                    swapGrowth = true;
                }
            }
        }
    }
    /// <summary>
    /// Runs from FixedUpdate. Each movement state overwrites x velocity every step, so collisions
    /// and forces cannot slow the run except vertically.
    /// </summary>
    private void Movement()
    {
        // Time.deltaTime inside FixedUpdate is the fixed step, so speed rises by 0.05 ×
        // speedIncreaser per second. With speedIncreaser 1, speed is 3 higher after a minute.
        speed += Time.deltaTime * 0.05f * speedIncreaser;

        if (currentMState == MovementStates.Normal)
        {
            rb.velocity = new Vector2(speed, rb.velocity.y);
            if (jump)
            {
                // Force is applied on every physics step while jump is held. With a fixedDeltaTime
                // of 0.02, that is 2 × jumpForce per step.
                rb.AddForce(new Vector2(0, jumpForce * Time.fixedDeltaTime * 100));
            }
        }
        else if(currentMState == MovementStates.Boost)
        {
            // This simplifies to boostTime <= 2. While more than 2 seconds remain, the player
            // dashes level at speed + 10 with vertical velocity zeroed. The last 2 seconds return
            // normal control and unzoom the camera, so the default 4 s boost dashes for 2 s.
            if(PlayerPrefs.GetFloat("BoostTime") - boostTime >= PlayerPrefs.GetFloat("BoostTime") - 2f)
            {
                rb.velocity = new Vector2(speed, rb.velocity.y);
                FollowTarget.zoomed = false;

                if (jump)
                {
                    rb.AddForce(new Vector2(0, jumpForce * Time.fixedDeltaTime * 100));
                }
            }
            else
            {
                rb.velocity = new Vector2(speed + 10f, 0);
            }
            
        }
        else if(currentMState == MovementStates.SBooster)
        {
            // Same 2-second tail as the boost. Before it, the dash runs at speed + 20 and keeps
            // vertical velocity, with ySpeed pushing up or down.
            if(PlayerPrefs.GetFloat("SBoostTime") - sBoostTime >= PlayerPrefs.GetFloat("SBoostTime") - 2f)
            {
                FollowTarget.zoomed = false;
                rb.velocity = new Vector2(speed , rb.velocity.y);
                if (jump)
                {
                    rb.AddForce(new Vector2(0, jumpForce * Time.fixedDeltaTime * 100));
                }
            }
            else
            {
                rb.velocity = new Vector2(speed + 20f, rb.velocity.y);
                rb.AddForce(new Vector2(0, ySpeed ));
            }
        }
    }
    /// <summary>
    /// Undoes a flip by negating jumpForce and gravityScale a second time, which returns both to
    /// their values before the AntiGravity pickup, then reloads the timer.
    /// </summary>
    private void UpSideDown()
    {
        if(upSideDown)
        {
            upTemp -= Time.deltaTime;
            if(upTemp <= 0)
            {
                upSideDown = false;
                upTemp = upsideDownTime;
                jumpForce = -jumpForce;
                rb.gravityScale = -rb.gravityScale;
            }
        }
    }
    /// <summary>
    /// Only marks the player inactive; PlayerManager notices isActive is false and destroys the
    /// object on its next Update. A second hit before then does nothing.
    /// </summary>
    public void Dead()
    {
        if (!pm.isActive)
        {
            return;
        }
        isColliding = false;
        pm.isActive = false;
        // Destruction, the death particle and the respawn happen in PlayerManager. Here only
        // audio, camera effects and an ad are triggered.
        AudioManager.instance.Play("Death");
        AudioManager.instance.Stop("Saw");
        ft.ExtraShakeCamera();
        rpP.Ripple();
        AdManager.instance.ShowVideoAd();
    }
    /// <summary>
    /// The blocks are independent ifs, so more than one can run for a single contact. With
    /// Normal/Normal, hazards kill and solids start the stuck timer. With a shield or boost, solids
    /// are smashed. Boost and super boost also smash hazards. With a shield but normal movement,
    /// hazard tags match no block, so they neither kill nor break.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (currentCState == CollisionState.Normal && currentMState == MovementStates.Normal)
        {
            if(collision.gameObject.tag == "Spike" || collision.gameObject.tag == "Rocket" || collision.gameObject.tag == "Saw" || collision.gameObject.tag == "BEnemy" || collision.gameObject.tag == "Enemy" || collision.gameObject.tag == "Bomb")
            {
                // Achievement 20 is granted before Dead runs.
                if(collision.gameObject.tag == "BEnemy")
                {
                    NewAchievement(20);
                }

                Dead();
            }
            else if(collision.gameObject.tag == "Wall" || collision.gameObject.tag == "Ramp" || collision.gameObject.tag == "Bullet" || collision.gameObject.tag == "Block" || collision.gameObject.tag == "FreeWall")
            {
                AudioManager.instance.Play("WallCollision");
                // The camera shakes for Wall, Bullet and FreeWall but not for Block or Ramp.
                if(collision.gameObject.tag != "Block" && collision.gameObject.tag != "Ramp")
                {
                    ft.ShakeCamera();
                }
                isColliding = true;
            }
        }

        if (currentCState == CollisionState.Protector || currentMState == MovementStates.Boost)
        {
            if (collision.gameObject.tag == "Wall" || collision.gameObject.tag == "Ramp" || collision.gameObject.tag == "Bullet" || collision.gameObject.tag == "Block" || collision.gameObject.tag == "FreeWall")
            {
                // Excludes the player's own shield object.
                if(collision.gameObject != shield)
                {
                    if(collision.gameObject.tag == "Bullet")
                    {
                        AudioManager.instance.Play("Wall");
                        ft.ShakeCamera();

                        Instantiate(bulletParticle, collision.transform.position, collision.transform.rotation);
                        Destroy(collision.gameObject);
                    }
                    else if(collision.gameObject.tag == "Block")
                    {
                        AudioManager.instance.Play("Wall");
                        ft.ShakeCamera();

                        Instantiate(blockPartile, collision.transform.position, collision.transform.rotation);
                        Destroy(collision.gameObject);
                    }
                    else if(collision.gameObject.tag == "FreeWall")
                    {
                        AudioManager.instance.Play("Wall");
                        ft.ShakeCamera();

                        Instantiate(freeMoverParticle, collision.transform.position, collision.transform.rotation);
                        Destroy(collision.gameObject);
                    }
                    else
                    {
                        AudioManager.instance.Play("Wall");
                        ft.ShakeCamera();

                        // Ramp also lands in this branch, so ramps are smashed with the wall
                        // particle and counted in wallD along with walls.
                        Instantiate(wallParticle, collision.transform.position, collision.transform.rotation);
                        Destroy(collision.gameObject);
                        wallD++;
                    }
                    // Checked after every smash. Because NewAchievement ignores repeats, 12 fires
                    // at the 20th wall and 16 at the 50th.
                    if (wallD >= 20)
                    {
                        NewAchievement(12);
                    }
                    if(wallD >= 50)
                    {
                        NewAchievement(16);
                    }
                }
            }
        }

        if (currentMState == MovementStates.Boost)
        {
            if(collision.gameObject.tag == "Spike")
            {
                AudioManager.instance.Play("Enemy");

                Instantiate(spikeParticle, collision.transform.position, collision.transform.rotation);
                Destroy(collision.gameObject);
                NewAchievement(8);
                // Achievement 8 fires on the first smashed spike and 19 on the tenth in this life.
                spikesDestroy++;

                if(spikesDestroy >= 10)
                {
                    NewAchievement(19);
                }
            }
            if(collision.gameObject.tag == "Enemy")
            {
                AudioManager.instance.Play("Enemy");

                Instantiate(staticEnemyParticle, collision.transform.position, collision.transform.rotation);
                Destroy(collision.gameObject);

            }
            if(collision.gameObject.tag == "Saw")
            {
                AudioManager.instance.Play("Enemy");

                Instantiate(sawParticle, collision.transform.position, collision.transform.rotation);
                Destroy(collision.gameObject);
                
            }
            if(collision.gameObject.tag == "BEnemy")
            {
                AudioManager.instance.Play("Enemy");

                Instantiate(bouncingParticle, collision.transform.position, collision.transform.rotation);
                Destroy(collision.gameObject);
            }
        }

        if (currentMState == MovementStates.SBooster)
        {
            // Flips on every collision in this state, whatever the tag, reversing the vertical
            // push of the dash.
            ySpeed = -ySpeed;

            if(collision.gameObject.tag == "Spike")
            {
                AudioManager.instance.Play("Enemy");

                Instantiate(spikeParticle, collision.transform.position, collision.transform.rotation);
                Destroy(collision.gameObject);
                NewAchievement(8);
                spikesDestroy++;

                if (spikesDestroy >= 10)
                {
                    NewAchievement(19);
                }
            }



            // Same smashing as the shield/boost block above, but without the shield exclusion.
            if (collision.gameObject.tag == "Wall" || collision.gameObject.tag == "Ramp" || collision.gameObject.tag == "Bullet" || collision.gameObject.tag == "Block" || collision.gameObject.tag == "FreeWall")
            {
                if (collision.gameObject.tag == "Bullet")
                {
                    AudioManager.instance.Play("Wall");
                    ft.ShakeCamera();

                    Instantiate(bulletParticle, collision.transform.position, collision.transform.rotation);
                    Destroy(collision.gameObject);

                }
                else if (collision.gameObject.tag == "Block")
                {
                    AudioManager.instance.Play("Wall");
                    ft.ShakeCamera();

                    Instantiate(blockPartile, collision.transform.position, collision.transform.rotation);
                    Destroy(collision.gameObject);
                }
                else if(collision.gameObject.tag == "FreeWall")
                {
                    AudioManager.instance.Play("Wall");
                    ft.ShakeCamera();

                    Instantiate(freeMoverParticle, collision.transform.position, collision.transform.rotation);
                    Destroy(collision.gameObject);

                }
                else
                {
                    AudioManager.instance.Play("Wall");
                    ft.ShakeCamera();

                    Instantiate(wallParticle, collision.transform.position, collision.transform.rotation);
                    Destroy(collision.gameObject);
                    wallD++;
                }
                if (wallD >= 20)
                {
                    NewAchievement(12);
                }
                if (wallD >= 50)
                {
                    NewAchievement(16);
                }
            }

            if (collision.gameObject.tag == "Enemy")
            {
                AudioManager.instance.Play("Enemy");

                Instantiate(staticEnemyParticle, collision.transform.position, collision.transform.rotation);
                Destroy(collision.gameObject);

            }
            if (collision.gameObject.tag == "Saw")
            {
                AudioManager.instance.Play("Enemy");

                Instantiate(sawParticle, collision.transform.position, collision.transform.rotation);
                Destroy(collision.gameObject);

            }
            if (collision.gameObject.tag == "BEnemy")
            {
                AudioManager.instance.Play("Enemy");

                Instantiate(bouncingParticle, collision.transform.position, collision.transform.rotation);
                Destroy(collision.gameObject);
            }
        }
    }
    private void OnCollisionExit2D(Collision2D collision)
    {
        // Leaving a solid object resets the contact timer, shielded or not.
        if (collision.gameObject.tag == "Wall" || collision.gameObject.tag == "Ramp" || collision.gameObject.tag == "Bullet" || collision.gameObject.tag == "Block" || collision.gameObject.tag == "FreeWall")
        {
            isColliding = false;
            collisionTime = 0f;
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Works in any state and sends Growth into its fast shrink.
        if(collision.gameObject.tag == "Size")
        {
            rpP.Ripple();
            AudioManager.instance.Play("Resize");
            currentGState = GrowthStates.Resize;

            Instantiate(resizeTakingParticles, transform.position, Quaternion.identity);

            Destroy(collision.gameObject);
        }
        // A second AntiGravity pickup while already flipped keeps the flip, and the timer is not
        // reset.
        if(collision.gameObject.tag == "AntiGravity")
        {
            // Only the first pickup negates, so the flip is never undone by a second pickup.
            if (!upSideDown)
            {
                jumpForce = -jumpForce;
                rb.gravityScale = -rb.gravityScale;
            }
            upSideDown = true;
            Instantiate(upSideParticles, transform.position, Quaternion.identity);
            Destroy(collision.gameObject);
        }

        // Power-ups are taken only when none is active. Otherwise the trigger is ignored and the
        // pickup stays in the level.
        if (currentCState == CollisionState.Normal && currentMState == MovementStates.Normal)
        {
            if(collision.gameObject.tag == "Shield")
            {
                Destroy(collision.gameObject);

                TakeShield();
            }
        }

        if (currentCState == CollisionState.Normal && currentMState == MovementStates.Normal)
        {
            if(collision.gameObject.tag == "Boost")
            {
                Destroy(collision.gameObject);
                TakeBooster();
            }
            if(collision.gameObject.tag == "SBoost")
            {
                Destroy(collision.gameObject);
                TakeSuperBooster();
                superB++;
                // Achievement 14 fires on the fourth super booster in this life.
                if(superB >= 4)
                {
                    NewAchievement(14);
                }
            }
        }
    }

    /// <summary>
    /// Only switches state. The duration is whatever sBoostTime PlayerStates last refilled, and the
    /// dash starts on the next physics step.
    /// </summary>
    public void TakeSuperBooster()
    {
        AudioManager.instance.Play("SuperBooster");
        Instantiate(sBoosrTakingParticles, transform.position, Quaternion.identity);
        currentMState = MovementStates.SBooster;
        FollowTarget.zoomed = true;
        PlayerPrefs.SetInt("PowerUpTaken", PlayerPrefs.GetInt("PowerUpTaken") + 1);
    }
    private void TakeBooster()
    {
        AudioManager.instance.Play("Boost");
        Instantiate(boostTakingParticles, transform.position, Quaternion.identity);
        // The timer was refilled from BoostTime while movement was Normal, so counting starts from
        // the full duration.
        currentMState = MovementStates.Boost;
        FollowTarget.zoomed = true;
        PlayerPrefs.SetInt("PowerUpTaken", PlayerPrefs.GetInt("PowerUpTaken") + 1);
    }
    public void TakeShield()
    {
        rpP.Ripple();
        AudioManager.instance.Play("Shield");
        // ShieldT marks a shield taken in this run. PlayerStates runs the countdown and ends the
        // Protector state.
        PlayerPrefs.SetInt("ShieldT", 1);

        Instantiate(shieldParticles, transform.position, Quaternion.identity);

        currentCState = CollisionState.Protector;


        shield.SetActive(true);
        PlayerPrefs.SetInt("PowerUpTaken", PlayerPrefs.GetInt("PowerUpTaken") + 1);
    }
}
