using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class gotomenuScript : MonoBehaviour
{
    public GameObject button;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Loads the scene by name, so a scene called Menu must be in the build.
    /// </summary>
    public void LoadMenu()
    {
        SceneManager.LoadScene("Menu");
    }
}
