/*
 * Owns the player object's life. Awake spawns the character prefab chosen by PlayerNO, and Update
 * keeps the score from its x position. Once Player.Dead clears isActive, Update replaces the
 * player with a death particle. Regenration clears the area and respawns at the death point, and
 * RECD restarts the countdown and re-arms the flags. JumpDown and JumpUp give on-screen buttons
 * the same effect as the Space key.
 */
using UnityEngine;

public class PlayerManager : MonoBehaviour
{
    public FollowTarget cam;

    [Header("Player System")]
    public GameObject[] character;
    public GameObject[] particle;
    private int characterNumber;

    public Transform instPosition;
    public MainUIManager muM;

    [HideInInspector] public Player playerScript;
    [HideInInspector] public GameObject playerGO;
    [HideInInspector] public float score;

    private bool isDone;
    private Vector3 destroyPos;
    public CountDown cd;
    public bool next;

    public float startBoosterTime;
    public float startShieldTime;
    [HideInInspector] public bool startBooster;
    [HideInInspector] public bool startShield;

    public float duration = 0.1f;
    public float magnitude = 0.1f;
    [HideInInspector] public bool isActive = true;

    float lengthX = 15f;
    float lengthY = 10f;

    private void Awake()
    {
        characterNumber = PlayerPrefs.GetInt("PlayerNO");
        playerGO = Instantiate(character[characterNumber], instPosition.position, Quaternion.identity);
        playerScript = playerGO.GetComponent<Player>();
    }
    private void Update()
    {
        if (isActive)
        {
            // Score is x + 10, so a player at x = -10 scores 0.
            score = playerGO.transform.position.x + 10f;
        }
        // isDone limits the teardown to once per death. destroyPos keeps x and z but forces y to 0
        // for the respawn.
        if(!isActive && !isDone)
        {
            destroyPos = new Vector3(playerGO.transform.position.x, 0, playerGO.transform.position.z);

            Instantiate(particle[characterNumber], playerGO.transform.position, playerGO.transform.rotation);
            
            Destroy(playerGO);
            isDone = true;
            ScreenShake();


        }
    }

    public void Regenration()
    {

        // Example: a death at x = 120 gives a 15 × 10 box centered at (123, 0), spanning x 115.5
        // to 130.5 and y −5 to 5. Everything in it except Ground is destroyed.
        Vector3 boxCenter = new Vector3(destroyPos.x + 3, destroyPos.y, destroyPos.z);

        Collider2D[] hits = Physics2D.OverlapBoxAll(boxCenter, new Vector2(lengthX, lengthY), 0f);

        for (int i = 0; i < hits.Length; i++)
        {
            if (hits[i].tag != "Ground")
            {
                Destroy(hits[i].gameObject);
            }
        }
        AudioManager.instance.Stop("Saw");
        playerGO = Instantiate(character[characterNumber] ,destroyPos , Quaternion.identity);
        // Starts static. Player.Update makes it Dynamic on its first unpaused frame.
        playerGO.GetComponent<Player>().rb.bodyType = RigidbodyType2D.Static;
        playerScript = playerGO.GetComponent<Player>();
        RECD();
    }
    private void RECD()
    {
        cd.cdGO.SetActive(true);
        cd.ReCount();
        next = true;
        isActive = true;
        isDone = false;
        if (!PauseUI.gameIsPaused)
        {
            muM.player = FindObjectOfType<Player>();
            muM.playerTransform = FindObjectOfType<Player>().transform;
        }
    }
    public void ScreenShake()
    {
        cam.zoom = true;
        StartCoroutine(cam.GetComponent<CameraShake>().Shake(duration, magnitude));
    }
    public void JumpDown()
    {
        if(isActive)
        {
            playerScript.jump = true;
        }
    }
    public void JumpUp()
    {
        if(isActive)
        {
            playerScript.jump = false;
            playerScript.rb.velocity = new Vector2(playerScript.speed, 0);
        }
    }
}
