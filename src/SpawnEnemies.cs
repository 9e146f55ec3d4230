/*
 * Spawns a random enemy prefab on one of up to four borders and points it inward. The first spawn
 * happens at once, and each later interval shrinks as the spawn count grows.
 */
using UnityEngine;

public class SpawnEnemies : MonoBehaviour {

    public GameObject[] enemyTypes;
    public float cooldown;
    private float timer;
    private float number = 1;
    public float gameBorderX;
    public float gameBorderY;
    public int sides;
	
	// Update is called once per frame
	void Update () {
	    if (timer > 0)
	    {
	        timer -= Time.deltaTime;
	    }
        else
	    {
	        Vector3 position;
	        // sides picks which borders are used: 1 means right only, 2 adds left, 3 adds top, 4
	        // adds bottom; index 3 or any higher index goes to the bottom branch.
	        int side = Random.Range(0, sides);
            GameObject enemy = enemyTypes[Random.Range(0, enemyTypes.Length)];
	        if (side == 0)
	        {
                // Row rounded to a whole unit and kept 1.5 units in from the top and bottom;
                // columns are kept 2.5 units in from the sides.
                int rand = Mathf.RoundToInt(Random.Range(-gameBorderY+1.5f, gameBorderY-1.5f));
	            position = new Vector3(gameBorderX, rand, 0);
	            GameObject enemyObject = Instantiate(enemy, position, Quaternion.identity) as GameObject;
                enemyObject.GetComponent<EnemyBehaviour>().direction = Vector3.left;
	        }
	        else if (side == 1)
	        {
                int rand = Mathf.RoundToInt(Random.Range(-gameBorderY+1.5f, gameBorderY-1.5f));
	            position = new Vector3(-gameBorderX, rand, 0);
	            GameObject enemyObject = Instantiate(enemy, position, Quaternion.identity) as GameObject;
                enemyObject.GetComponent<EnemyBehaviour>().direction = Vector3.right;
	        }
            else if (side == 2)
            {
                int rand = Mathf.RoundToInt(Random.Range(-gameBorderX + 2.5f, gameBorderX - 2.5f));
                position = new Vector3(rand, gameBorderY, 0);
                GameObject enemyObject = Instantiate(enemy, position, Quaternion.identity) as GameObject;
                enemyObject.GetComponent<EnemyBehaviour>().direction = Vector3.down;
            }
            else
            {
                int rand = Mathf.RoundToInt(Random.Range(-gameBorderX + 2.5f, gameBorderX - 2.5f));
                position = new Vector3(rand, -gameBorderY, 0);
                GameObject enemyObject = Instantiate(enemy, position, Quaternion.identity) as GameObject;
                enemyObject.GetComponent<EnemyBehaviour>().direction = Vector3.up;
            }
            
	        number += 1;
            // Interval is 5 · n^−0.35 with n counting from 2, so the second spawn waits about 3.92
            // s and the tenth about 2.23 s.
            timer = Mathf.Pow(number, -0.35f)*5;
	    }
	}
}
