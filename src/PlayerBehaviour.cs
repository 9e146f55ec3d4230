/*
 * Fires a beam in one direction per shot. While the beam lives, Update raycasts along it every
 * frame. A hit teleports the player onto the enemy, destroys it, scores a point and adopts the
 * enemy's shape. The square shape fires straight toward a border. The triangle fires diagonally
 * up-left or up-right, or straight down, and cannot fire up. In menu mode it fires by itself in a
 * left, up, right, down cycle and jumps to a random spot every moveTime seconds.
 */
using UnityEngine;

public class PlayerBehaviour : MonoBehaviour {

    public float gameBorderX;
    public float gameBorderY;
    private ImageFlasher imageFlasher;
    private LineRenderer line;
    private bool fireReady;
    private float fireTimer;
    public float fireCD;
    public float fireTime;
    /// <summary>
    /// Remaining beam life; set to 0.5 by Shoot.
    /// </summary>
    private float timer;
    /// <summary>
    /// For square beams, the border coordinate the beam ends at, on the firing axis.
    /// </summary>
    private float gameBorder;
    private Vector3 direction;
    /// <summary>
    /// Player coordinate on the firing axis at the moment of the shot.
    /// </summary>
    private float position;
    private int score;
    private GameControl gameControl;
    public AudioClip[] laserClips;
    public Material square;
    public Material triangle;
    public string shape = "square";
    /// <summary>
    /// End point of a triangle beam.
    /// </summary>
    private Vector3 cutGameBorder;
    public Texture white;
    public bool mainMenu;
    private string lastShot;
    public float moveTime;
    public float moveTimer;
	void Start () {
	    line = GetComponent<LineRenderer>();
	    renderer.material = square;
        lastShot = "down";
        moveTimer = moveTime;
	    line.enabled = false;
	    imageFlasher = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<ImageFlasher>();
	    gameControl = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameControl>();
        if (mainMenu)
        {
            // Random start kept 2 units inside the side borders and 1 inside top and bottom.
            transform.position = new Vector3(Random.Range(-gameBorderX+2, gameBorderX-2), Random.Range(-gameBorderY+1, gameBorderY-1), 0);
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (!mainMenu)
        {
            if (fireTimer > 0)
            {
                fireTimer -= Time.deltaTime;
            }
            // Horizontal input wins over vertical; a triangle pressing up neither fires nor
            // restarts the cooldown.
            if (fireTimer <= 0)
            {
                if (Input.GetAxis("Horizontal") != 0)
                {
                    if (Input.GetAxis("Horizontal") < 0)
                    {
                        Shoot("left");
                        fireTimer = fireCD;
                    }
                    else
                    {
                        Shoot("right");
                        fireTimer = fireCD;
                    }
                }
                else if (Input.GetAxis("Vertical") != 0)
                {
                    if (Input.GetAxis("Vertical") < 0)
                    {
                        Shoot("down");
                        fireTimer = fireCD;
                    }
                    else if (shape != "triangle")
                    {
                        Shoot("up");
                        fireTimer = fireCD;
                    }
                 }
            }
        }
        else
        {
            string dir = "left";
            if (fireTimer > 0)
            {
                fireTimer -= Time.deltaTime;
            }
            else
            {
                // Cycles down → left → up → right → down.
                if (lastShot == "down")
                {
                    dir = "left";
                }
                else if (lastShot == "left")
                {
                    dir = "up";
                }
                else if (lastShot == "up")
                {
                    dir = "right";
                }
                else 
                {
                    dir = "down";
                }
                Shoot(dir);
                fireTimer = fireCD;
                lastShot = dir;
            }
            if (moveTimer <= 0)
            {
                transform.position = new Vector3(Random.Range(-gameBorderX + 2, gameBorderX - 2), Random.Range(-gameBorderY + 1, gameBorderY - 1), 0);
                moveTimer = moveTime;
            }
            else
            {
                moveTimer -= Time.deltaTime;
            }
        }
	    if (timer > 0)
	    {
            line.enabled = true;
            RaycastHit hit;
	        if (shape == "square")
	        {
	            // Ray length is the distance from the shot position to the border, minus 1; firing
	            // left from x = 3 with gameBorderX 8 gives |−8 − 3| − 1 = 10.
	            if (Physics.Raycast(transform.position, direction, out hit, Mathf.Abs(gameBorder - position) - 1))
	            {
	                if (hit.transform.CompareTag("Enemy"))
	                {
	                    EnemyHit(hit.transform);
	                }
	            }
	        }
	        else if (shape == "triangle")
	        {
	            if (Physics.Raycast(transform.position, direction, out hit, Vector3.Distance(transform.position, cutGameBorder) - 1))
	            {
	                if (hit.transform.CompareTag("Enemy"))
	                {
	                    EnemyHit(hit.transform);
	                }
	            }
	        }
            // Counts scaled time, so the beam lasts 0.5 s of game time.
            timer -= Time.deltaTime;
	    }
        else
	    {
            line.enabled = false;
	    }
	    // Keeps the beam's start attached to the player as it moves.
	    line.SetPosition(0, transform.position);
	}

    void Shoot(string dir)
    {
        if (shape == "square")
        {
            if (dir == "left")
            {
                gameBorder = -gameBorderX;
                direction = Vector3.left;
                position = transform.position.x;
            }
            else if (dir == "right")
            {
                gameBorder = gameBorderX;
                direction = Vector3.right;
                position = transform.position.x;
            }
            else if (dir == "up")
            {
                // Vertical square beams reach one unit beyond gameBorderY.
                gameBorder = gameBorderY + 1;
                direction = Vector3.up;
                position = transform.position.y;
            }
            else
            {
                gameBorder = -gameBorderY - 1;
                direction = Vector3.down;
                position = transform.position.y;
            }
            if (direction.x == 0)
            {
                line.SetPosition(1, new Vector3(transform.position.x, gameBorder, 0));
            }
            else
            {
                line.SetPosition(1, new Vector3(gameBorder, transform.position.y, 0));
            }
	    }
	    else if (shape == "triangle")
	    {
	        if (dir == "left")
	        {
	            direction = Vector3.left + Vector3.up;
	            // Moving along (−1, 1) from (x, y) reaches y = gameBorderY at x − (gameBorderY −
	            // y); from (1, 2) with gameBorderY 5 that is (−2, 5).
	            cutGameBorder = new Vector3(-(gameBorderY - transform.position.x - transform.position.y), gameBorderY, 0);
	        }
	        else if (dir == "right")
	        {
	            direction = Vector3.right + Vector3.up;
	            // Mirror of the left case; from (1, 2) it ends at (4, 5).
	            cutGameBorder = new Vector3((gameBorderY + transform.position.x - transform.position.y), gameBorderY, 0);
	        }
	        else if (dir == "down")
	        {
	            direction = Vector3.down;
	            cutGameBorder = new Vector3(transform.position.x, -gameBorderY, 0);
	        }
            print(cutGameBorder);
            // A diagonal end point past a side border is moved to where the beam meets that side;
            // with gameBorderX 8 and gameBorderY 5, firing right from (6, 2) gives x = 9, which
            // becomes (8, 8 + 2 − 6) = (8, 4).
            if (cutGameBorder.x > gameBorderX)
            {
                cutGameBorder = new Vector3(gameBorderX, gameBorderX + transform.position.y - transform.position.x, 0);
            }
            else if (cutGameBorder.x < -gameBorderX)
            {
                cutGameBorder = new Vector3(-gameBorderX, gameBorderX + transform.position.y + transform.position.x, 0);
            }
            print(cutGameBorder);
	        line.SetPosition(1, cutGameBorder);
	    }
        line.enabled = true;
        timer = 0.5f;
        if (!mainMenu)
        {
            audio.PlayOneShot(laserClips[Random.Range(0, laserClips.Length)]);
        }
    }
    
    void EnemyHit(Transform enemy)
    {
        // Touching a different shape turns the player into that shape and switches its material.
        if (enemy.GetComponent<EnemyBehaviour>().shape != shape)
        {
            shape = enemy.GetComponent<EnemyBehaviour>().shape;
            if (shape == "square")
            {
                renderer.material = square;
            }
            else if (shape == "triangle")
            {
                renderer.material = triangle;
            } 
        }
        // Ending the beam at once means one shot removes at most one enemy; the short 0.2 s
        // cooldown replaces fireCD.
        line.enabled = false;
        imageFlasher.FlashImage(white);
        timer = 0;
        fireTimer = 0.2f;
        // The player moves onto the destroyed enemy's position.
        transform.position = enemy.position;
        Destroy(enemy.gameObject);
        gameControl.score++;
    }

    /// <summary>
    /// Touching an enemy also destroys it and scores a point, but does not move the player or
    /// change its shape.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("Enemy"))
        {
            imageFlasher.FlashImage(white);
            Destroy(collision.gameObject);
            gameControl.score++;
        }
    }
}
