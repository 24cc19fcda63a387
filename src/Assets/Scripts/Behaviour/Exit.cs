using UnityEngine;

public class Exit : MonoBehaviour
{
    public LogicScript logic;
    // Start is called before the first frame update
    void Start()
    {
        logic = GameObject.FindGameObjectWithTag("Logic").GetComponent<LogicScript>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Only colliders on layer 3 end the game. Anything else that enters this trigger is
        // ignored.
        if (collision.gameObject.layer == 3)
        {
            logic.GameOver();
        }
    }
}
