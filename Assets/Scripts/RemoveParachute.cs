/*
 * Lands a parachuting enemy. While its height is at or above -3 and "Daying_on_belt" isn't
 * playing, it hides the parachute once and plays a reload animation. After two seconds it hands
 * control to the NavMeshAgent and EnemyFakeAI, then removes the Rigidbody and this component.
 * Falling below -3 destroys the whole object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class RemoveParachute : MonoBehaviour
{
	public bool comeAgain;
	
	public GameObject ParachutePrefab;
	
	
	public virtual void  Start ()
	{
		comeAgain = true;
	}
	
	public virtual void  Update ()
	{
		// The Rigidbody check is needed because ActivateMe destroys it. Gravity stays off while
		// the game is paused.
		if (GetComponent(typeof(Rigidbody)))
		{
			if (PlayerRotation22222.isPause)
			{
				((Rigidbody) gameObject.GetComponent(typeof(Rigidbody))).useGravity = false;
			}
			else
			{
				((Rigidbody) gameObject.GetComponent(typeof(Rigidbody))).useGravity = true;
			}
		}
		if (gameObject.transform.position.y >= - 3)
		{
			if (!animation.IsPlaying("Daying_on_belt"))
			{
				StartCoroutine(ActivateMe());
				// comeAgain starts true in Start and is cleared in RemovePara, so the parachute is
				// removed only once.
				if (comeAgain)
				{
					RemovePara();
				}
			}
		}
		else
		{
			Destroy(gameObject);
		}
	}
	
	public virtual IEnumerator  ActivateMe ()
	{
		yield return new WaitForSeconds(2f);
		print("active hony lga hun");
		((NavMeshAgent) gameObject.GetComponent(typeof(NavMeshAgent))).enabled = true;
		((EnemyFakeAI) gameObject.GetComponent(typeof(EnemyFakeAI))).enabled = true;
		Destroy(gameObject.GetComponent(typeof(Rigidbody)));
		Destroy(gameObject.GetComponent(typeof(RemoveParachute)), 1f);
	}
	
	public virtual void  RemovePara ()
	{
		gameObject.transform.Find("Parachute").gameObject.SetActive(false);
		ParachutePrefab.SetActive(true);
		Destroy(ParachutePrefab, 1.8f);
		animation["Reload_standing"].layer = 100;
		animation.Play("Reload_standing", PlayMode.StopAll);
		comeAgain = false;
	}
	
	public virtual void  Main ()
	{
	}
}
