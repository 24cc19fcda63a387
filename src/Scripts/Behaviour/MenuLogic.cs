/*
 * Connects the menu UI to GameSettings. Start copies the stored settings into the slider and
 * dropdown. The change callbacks write the values back, and the buttons load the game or
 * visualizer scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuLogic : MonoBehaviour
{
    public GameObject Menu;
    public Slider difficultySlider;
    public Dropdown modeDropdown;
    // Start is called before the first frame update
    void Start()
    {
        difficultySlider.value = GameSettings.difficulty;
        // The dropdown is zero-based while mode is 1-based, so mode 3 selects index 2.
        modeDropdown.value = GameSettings.mode-1;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void LoadGame()
    {
        SceneManager.LoadScene("Game");
    }

    public void LoadVisualizer()
    {
        SceneManager.LoadScene("Visualizer");
    }

    public void DifficultySetting()
    {
        GameSettings.difficulty = difficultySlider.value;
    }

    public void ModeSetting()
    {
        GameSettings.mode = modeDropdown.value + 1;
    }


}
