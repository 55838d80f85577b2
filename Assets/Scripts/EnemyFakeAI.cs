using UnityEngine;

/// <summary>
/// A landed parachute soldier: it walks at the player and, in range, shoots at an interval,
/// lowering PlayerProperties222.playerHealth. Its own health, myHealth, is static, as the rocket
/// launcher's gun lowers it through the type.
/// </summary>
[System.Serializable]
public class EnemyFakeAI : MonoBehaviour
{
	public static bool playerDead;
	public static int myHealth;

	public int startHealth = 5;
	public float attackRange = 8;
	public float fireInterval = 1.5f;
	public int damage = 100;

	float nextFireTime;

	public virtual void Start ()
	{
		myHealth = startHealth;
		nextFireTime = Time.time + fireInterval;
	}

	public virtual void Update ()
	{
		PlayerProperties222 player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerProperties222>();
		if (Time.timeScale < 1 || player.playerHealth <= 0)
			return;

		NavMeshAgent agent = (NavMeshAgent) gameObject.GetComponent(typeof(NavMeshAgent));

		// Heads for the player until in range, then stands and shoots.
		if (Vector3.Distance(transform.position, player.transform.position) > attackRange)
		{
			agent.destination = player.transform.position;
		}
		else
		{
			agent.destination = transform.position;
			if (Time.time >= nextFireTime)
			{
				nextFireTime = Time.time + fireInterval;
				player.playerHealth -= damage;
				if (player.playerHealth <= 0)
					playerDead = true;
			}
		}
	}
}
