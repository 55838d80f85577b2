/*
 * Spawns explosionEffect when a collider named Rocket(Clone), the default name Unity gives an
 * instance of a Rocket prefab, hits this object; the effect appears at the player's position
 * cached in Start.
 */
using UnityEngine;

public class HeliHitByRocket : MonoBehaviour 
{
    public GameObject explosionEffect;

    GameObject explosionInstance;
    Transform playerTransform;
    
    void Start()
    {
        playerTransform = GameObject.FindGameObjectWithTag("Player").gameObject.transform;
    }

    void Update () 
    {
	
	}

    void OnCollisionEnter(Collision collisionObject)
    {
        if (collisionObject.collider.name == "Rocket(Clone)")
        {
            explosionInstance = (GameObject)(Instantiate(explosionEffect, playerTransform.position, Quaternion.identity));
        }        
    }
}
