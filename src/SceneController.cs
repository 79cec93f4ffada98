/*
 * Logs a message, then either loads the named scene or quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneController : MonoBehaviour
{
    public void LoadScene(string name)
    {
        Debug.Log("level load requested for: " + name);
        SceneManager.LoadScene(name);
    }

    public void HardQuit(string name)
    {
        Debug.Log("closing app");
        Application.Quit();
    }
}
