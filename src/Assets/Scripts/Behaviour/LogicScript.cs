using UnityEngine;
using UnityEngine.SceneManagement;

public class LogicScript : MonoBehaviour
{
    public GameObject gameOverScreen;
    public bool gameOver;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void restartGame()
    {
        SceneManager.LoadScene("Game");
    }
    public void LoadMenu()
    {
        SceneManager.LoadScene("Menu");
    }
    /// <summary>
    /// Shows the game over screen and sets the flag that Player reads every frame to stop movement.
    /// </summary>
    public void GameOver()
    {
        gameOverScreen.SetActive(true);
        gameOver = true;
    }
}
