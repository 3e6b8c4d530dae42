/*
 * Maps each button handler to loading a scene by name, or to quitting the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuScript : MonoBehaviour
{
        

    public void startButton()
    {
        // Loading by name only works if the scene is included in the build settings.
        SceneManager.LoadScene("CenaDoPelrorix2");
    }

    public void aboutusButton()
    {
        SceneManager.LoadScene("AboutUs");
    }

    public void aboutgameButton()
    {
        SceneManager.LoadScene("AboutGame");
    }

    public void quitButton()
    {
        // Application.Quit is ignored inside the Unity editor.
        Application.Quit();
    }
}
