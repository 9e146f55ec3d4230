/*
 * Moves an enemy in a straight line at speed units per second. Once it crosses the border on the
 * side it is heading toward, it reports the escape to GameControl and destroys itself.
 * SpawnEnemies sets direction when it instantiates the enemy.
 */
using UnityEngine;

public class EnemyBehaviour : MonoBehaviour {
    public string shape = "square";

    public float gameBorderX;
    public float gameBorderY;
    public Vector3 direction;
    public float speed;
    private GameControl gameControl;
	// Use this for initialization
	void Start () {
        gameControl = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameControl>();
	}
	
	// Update is called once per frame
	void Update () {
        transform.Translate(direction*speed*Time.deltaTime);
        // Each border is paired with its matching direction, so an enemy spawned on the opposite
        // border, such as x = gameBorderX moving left, is not removed at once.
        if (transform.position.x < -gameBorderX && direction == Vector3.left)
        {
            gameControl.EnemyPassed();
            Destroy(gameObject);
        }
        else if (transform.position.x > gameBorderX && direction == Vector3.right)
        {
            gameControl.EnemyPassed();
            Destroy(gameObject);
        }
        else if (transform.position.y < -gameBorderY && direction == Vector3.down)
        {
            gameControl.EnemyPassed();
            Destroy(gameObject);
        }
        else if (transform.position.y > gameBorderY && direction == Vector3.up)
        {
            gameControl.EnemyPassed();
            Destroy(gameObject);
        }
	}
}
