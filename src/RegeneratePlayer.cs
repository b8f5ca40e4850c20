/*
 * Runs the revive offer after the player dies. After PlayerManager has reported the player
 * inactive for deadTime seconds, this object either shows the revive panel or hands over to the
 * death screen. The panel appears only if the revive is unused and the saved coins cover
 * regenerationCoin. The hand-off sets DeadUI.startDeadUI, moves the panel through upe and switches
 * the music. The panel counts down timeToWait, and accepting calls pm.Regenration while declining
 * calls CloseRegeneartion.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class RegeneratePlayer : MonoBehaviour
{
    [SerializeField] float regenerationCoin = 20;
    [SerializeField] float timeToWait = 3f;
    bool stop = true;
    [SerializeField] TextMeshProUGUI waitingText, amountText;
    [SerializeField] GameObject mainGO;
    PlayerManager pm;
    bool usedRG;
    public float deadTime = 1.5f;
    float tempDeadTime;
    public UIPanelEffects upe;

    private void Awake()
    {
        // The panel starts hidden, and only Update shows it.
        mainGO.SetActive(false);
    }

    void Start()
    {
        pm = FindObjectOfType<PlayerManager>();
        amountText.text = regenerationCoin.ToString("0");
    }

    void Update()
    {
        // tempDeadTime only grows and is never reset. With deadTime 1.5, the checks below start
        // once 1.5 s of inactivity have added up.
        if (!pm.isActive && tempDeadTime <= deadTime)
        {
            tempDeadTime += Time.deltaTime;
        }
        if (!pm.isActive && tempDeadTime >= deadTime)
        {
            // The price is rounded before it is compared with the integer balance, so a price of
            // 20 needs TotalCoin of at least 20.
            if (!pm.isActive && !usedRG && Mathf.RoundToInt(regenerationCoin) <= PlayerPrefs.GetInt("TotalCoin"))
            {
                mainGO.SetActive(true);
                stop = false;
            }
            else if (!pm.isActive && usedRG)
            {
                // Once the revive has been used, the next inactive state goes straight to the
                // death screen and removes this object.
                DeadUI.startDeadUI = true;
                AudioManager.instance.Play("PClick");
                upe.SetToMove(1);
                upe.Active(true);
                AudioManager.instance.Play("DeadUI");
                AudioManager.instance.Stop("LevelTheme");
                Destroy(mainGO);
                Destroy(this.gameObject);
            }
            else if (regenerationCoin > PlayerPrefs.GetInt("TotalCoin") && !DeadUI.startDeadUI && !pm.isActive)
            {
                // When coins fall short and the death screen has not started, this takes the same
                // hand-off path.
                DeadUI.startDeadUI = true;
                AudioManager.instance.Play("PClick");
                upe.SetToMove(1);
                upe.Active(true);
                AudioManager.instance.Play("DeadUI");
                AudioManager.instance.Stop("LevelTheme");
                Destroy(mainGO);
                Destroy(this.gameObject);
            }
        }
        if (!stop)
        {
            // Unscaled time keeps the countdown running even when the time scale is 0.
            timeToWait -= Time.unscaledDeltaTime;
            waitingText.text = timeToWait.ToString("0");
            if (timeToWait < 0f)
            {
                // Letting the timer run out counts as using the revive, so the next check goes to
                // the death screen.
                Destroy(mainGO);
                usedRG = true;
            }
        }
    }

    IEnumerator DEADUI()
    {
        yield return new WaitForSeconds(4f);
    }

    public void RegenratePlayer()
    {
        // Revives the player through PlayerManager, removes the panel and marks the offer as used.
        pm.Regenration();
        Destroy(mainGO);
        usedRG = true;
        AudioManager.instance.Play("Relife");
    }

    public void CloseRegeneartion()
    {
        DeadUI.startDeadUI = true;
        AudioManager.instance.Play("DeadUI");
        AudioManager.instance.Stop("LevelTheme");
        Destroy(mainGO);
        Destroy(this.gameObject);
    }
}
