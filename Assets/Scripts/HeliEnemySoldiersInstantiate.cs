/*
 * Spawns the sitting enemy and three more enemy prefabs at the position of the scene object named
 * ins, once when the scene starts and only if time is not frozen.
 */
using UnityEngine;

public class HeliEnemySoldiersInstantiate : MonoBehaviour 
{
    public GameObject sittingEnemy;
    public GameObject enemy1;
    public GameObject enemy2;
    public GameObject enemy3;

	Object enemySittingIns;
    Object enemyIns1;
    Object enemyIns2;
    Object enemyIns3;

	 void Start ()
    {
        if (Time.timeScale >= 1)
        {
            // All four share that position and an identity rotation.
            enemySittingIns = Instantiate(sittingEnemy, GameObject.Find("ins").transform.position, Quaternion.identity);
            enemyIns1 = Instantiate(enemy1, GameObject.Find("ins").transform.position, Quaternion.identity);
            enemyIns2 = Instantiate(enemy2, GameObject.Find("ins").transform.position, Quaternion.identity);
            enemyIns3 = Instantiate(enemy3, GameObject.Find("ins").transform.position, Quaternion.identity);
        }
	}

    void Update()
    {

    }
}
