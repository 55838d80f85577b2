/*
 * Drives one enemy soldier leaving a helicopter. It walks to jumpLocationSide, then to a deck spot
 * handed out by the level's spawner, and then shoots at the player every 2.5 seconds until killed.
 * Movement and shooting advance only while Time.timeScale is at least 1, so the menu's freeze
 * stops them. Damage comes in through DamageHealth or a fall into water; the next Update then runs
 * Die once, which frees the deck spot, adds a kill to EnemyKillsStat and GameMenu, allows the
 * spawners to respawn and removes the body later.
 */
using UnityEngine;
using System.Collections;

public class HeliEnemySoldierAI : MonoBehaviour
{
    private Transform enemyTransform;
    private Vector3 standingLocation;

    public Transform target;
    public float enemySpeed = 3;
    private bool reachedAtStandingLocation;

    /// <summary>
    /// Starts at 100; any value at or below 0 triggers Die on the next unfrozen frame.
    /// </summary>
    private int health = 100;

    public AnimationClip runAnimationClip;
    public AnimationClip idleAnimationClip;
    public AnimationClip attackAnimationClip;
    public AnimationClip dieAnimationClip;

    /// <summary>
    /// Guards Die so the kill is counted once, even though health stays at or below zero on later
    /// frames.
    /// </summary>
    private bool dieOnce;

    public AudioClip fireClip;
    public Transform bulletFirePosition;
    public GameObject flame;

    private Transform checkHitByEnemy;
    private int totalBullets;

    /// <summary>
    /// Set while a FireSingleShot coroutine runs and cleared at its end, which lets the next shot
    /// start.
    /// </summary>
    private bool isFireShot;

    public GameObject bullet;

    object bulletInstance;

    private bool isJumpedOut;
    public Transform jumpLocationSide;

    private int currentMissionLevel;
    /// <summary>
    /// Index of the deck spot claimed from the spawner; Die passes it back to SetLocationVacant.
    /// </summary>
    private int locationNumber;

    private int soundOnAndOffStatus = GameConstants.ON;


    void Awake()
    {
        //Retrieving Sound option ON or OFF
        if (PlayerPrefs.HasKey(GameConstants.KEY_SOUND_ON_AND_OFF))
        {
            soundOnAndOffStatus = PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF);
        }
    }

    void Start()
    {
        isJumpedOut = false;
        reachedAtStandingLocation = false;
       
        isFireShot = false;
        dieOnce = false;

        enemyTransform = transform;


        

        totalBullets = 1;

        // Requires objects tagged tagMyFPS and tagMenuObject in the scene.
        target = GameObject.FindGameObjectWithTag("tagMyFPS").transform;

        currentMissionLevel = PlayerPrefs.GetInt(GameConstants.KEY_CURRENT_MISSION_LEVEL);

        // Level 1 takes its spots from EnemySoldierInstantiate; every other level uses
        // EnemyInstantiateLevel2, so that component must be on tagMenuObject there.
        if (GameConstants.MISSION_LEVEL_1 == currentMissionLevel)
        {
            locationNumber = GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemySoldierInstantiate>().GetRandomStandingLocationNumber();
            standingLocation = GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemySoldierInstantiate>().GetRandomStandingLocationOnDeck(locationNumber);
        }
        else
        {
            locationNumber = GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemyInstantiateLevel2>().GetRandomStandingLocationNumber();
            standingLocation = GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemyInstantiateLevel2>().GetRandomStandingLocationOnDeck(locationNumber);
        }
    }

    void Update ()
    {
        if (Time.timeScale >= 1)
        {
            if (health <= 0)
            {
                if (!dieOnce)
                    Die();
            }
            else
            {
                if (!isJumpedOut)
                {
                    // Being within 0.1 units counts as arrival; MoveTowards never overshoots, so
                    // at enemySpeed 3 and 60 fps each frame covers 0.05 units and the last step
                    // lands on the point.
                    if ((Vector3.Distance(enemyTransform.position, jumpLocationSide.position)) > 0.1f)
                    {
                        enemyTransform.LookAt(jumpLocationSide);
                        enemyTransform.position = Vector3.MoveTowards(enemyTransform.position, jumpLocationSide.position, enemySpeed * Time.deltaTime);
                    }
                    else
                    {
                        isJumpedOut = true;
                    }
                }
                else
                {
                    // After the jump the soldier faces the player; StandToTargetLocation turns it
                    // toward the standing spot again while it is still walking.
                    enemyTransform.LookAt(target);
                    StandToTargetLocation();
                }
            }
        }
    }

    void StandToTargetLocation()
    {
        // Both branches start a shot once the spot is reached; the second covers frames after
        // arrival, so a new shot begins as soon as the previous coroutine clears isFireShot.
        if (!reachedAtStandingLocation)
        {
            if ((Vector3.Distance(enemyTransform.position, standingLocation)) > 0.1f)
            {
                enemyTransform.LookAt(standingLocation);
                enemyTransform.position = Vector3.MoveTowards(enemyTransform.position, standingLocation, enemySpeed * Time.deltaTime);
            }
            else
            {
                reachedAtStandingLocation = true;

                if (!isFireShot)
                {
                    isFireShot = true;
                    // Started by name; Attack plays the firing animation alongside it.
                    StartCoroutine("FireSingleShot");
                    Attack();
                }
            }
        }
        else
        {
            if (!isFireShot)
            {
                isFireShot = true;
                StartCoroutine("FireSingleShot");
                Attack();
            }
        }
    }

    public void DamageHealth(int hitPoints)
    {
        // No clamping is done; a negative result still counts as dead.
        health -= hitPoints;
    }

    void Die()
    {
        if (GameConstants.MISSION_LEVEL_1 == currentMissionLevel)
        {
            GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemySoldierInstantiate>().SetLocationVacant(locationNumber);
        }
        else
        {
            GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemyInstantiateLevel2>().SetLocationVacant(locationNumber);
        }

        GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemyKillsStat>().AddCurrentKills();
        GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<GameMenu>().AddKills();
        dieOnce = true;

        // PlayMode.StopAll halts every other clip so the death animation is not blended with
        // attack or idle.
        animation.Play(dieAnimationClip.name, PlayMode.StopAll);
        StartCoroutine("HideOnDeath");
        // Both spawner components are looked up here at every level, so both must exist on
        // tagMenuObject.
        GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemySoldierInstantiate>().respawnedAllowed = true;
        GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemyInstantiateLevel2>().respawnedAllowed = true;
    }

    void Attack()
    {
        totalBullets--;

        Object flameObject = new Object();

        // The muzzle flame is spawned only if the attack clip is already playing from an earlier
        // shot and the death clip is not; it is removed 0.07 seconds later.
        if (animation.IsPlaying(attackAnimationClip.name) && !animation.IsPlaying(dieAnimationClip.name))
        {
            flameObject = Instantiate(flame, bulletFirePosition.position, (bulletFirePosition.rotation));
        }

        // Layer 1 lets the attack clip play over lower-layer clips; the cross-fade then moves the
        // soldier back toward idle.
        animation[attackAnimationClip.name].layer = 1;
        animation.Play(attackAnimationClip.name);
        Destroy(flameObject, 0.07f);
        animation.CrossFade(idleAnimationClip.name, 0.2f);
        animation.Stop(idleAnimationClip.name);
    }

    IEnumerator FireSingleShot()
    {
        checkHitByEnemy = GameObject.FindGameObjectWithTag("Player").transform;
        // The ray starts at the soldier's pivot, not the muzzle, and points at the object tagged
        // Player; the player loses 1 hit point only when that object is the first collider hit, so
        // anything in between blocks the shot.
        Vector3 targetDir = checkHitByEnemy.transform.position - enemyTransform.position;
        // Spawned with identity rotation; the damage in this method comes from the raycast alone.
        bulletInstance = Instantiate(bullet, bulletFirePosition.position, Quaternion.identity);
        RaycastHit hit;
        if (Physics.Raycast(transform.position, targetDir, out hit)) 
        {
            Debug.DrawLine(transform.position, hit.point, Color.red);

            if (hit.collider.tag == "Player")
            {
                GameObject.FindGameObjectWithTag("Player").GetComponent<FPSPlayer>().ApplyDamage(1);
            }
        }

        if (GameConstants.ON == soundOnAndOffStatus)
        {
            enemyTransform.GetComponent<AudioSource>().PlayOneShot(fireClip);
        }

        // This wait sets the fire rate: one shot per 2.5 seconds of scaled time.
        yield return new WaitForSeconds(2.5f);

        if (GameConstants.ON == soundOnAndOffStatus)
        {
            enemyTransform.GetComponent<AudioSource>().Stop();
        }

        isFireShot = false;
    }

    void PlayFireSound()
    {
        // Requires a scene object named EnemyFireSound with an AudioSource; muting leaves it
        // playing silently.
        GameObject.Find("EnemyFireSound").audio.mute=false;
    }

    void StopFireSound()
    {
        GameObject.Find("EnemyFireSound").audio.mute = true;
    }

    IEnumerator HideOnDeath()
    {
        // The object is removed about 10 seconds after death: 5 seconds of waiting plus the
        // 5-second delay passed to Destroy.
        yield return new WaitForSeconds(5f);
        Destroy(gameObject, 5f);
    }

    //Kill soldiers if they dropped into the sea
    void OnCollisionEnter(Collision collisionObject)
    {
        // Zeroing health hands the death to Update, so Die still runs once and the kill is
        // counted.
        if (collisionObject.collider.tag == "Water")
        {
            health = 0;
        }
    }
}
