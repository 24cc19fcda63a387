/*
 * Drives the player each frame. Axis input scaled by VelX and VelY becomes the Rigidbody2D
 * velocity and is passed to the animator. Once LogicScript's gameOver flag is set, velocity and
 * both animation speeds are forced to zero every frame.
 */
using UnityEngine;

public class Player : MonoBehaviour
{

    public int VelX, VelY;
    public LogicScript logic;
    public bool gameOver => logic.gameOver;
    public Animator animator;

    // Start is called before the first frame update
    void Start()
    {
        logic = GameObject.FindGameObjectWithTag("Logic").GetComponent<LogicScript>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!gameOver)
        {
            Vector2 velocity = new Vector2(Input.GetAxis("Horizontal") * VelX, Input.GetAxis("Vertical") * VelY);
            GetComponent<Rigidbody2D>().velocity = velocity;
            // The value is signed, so the animator also gets the direction: full left input with
            // VelX 5 gives -5.
            animator.SetFloat("SpeedHor", Input.GetAxis("Horizontal") * VelX);
            animator.SetFloat("SpeedVert", Input.GetAxis("Vertical") * VelY);
        }
        else
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            animator.SetFloat("SpeedHor", 0);
            animator.SetFloat("SpeedVert", 0);
        }
    }
}
