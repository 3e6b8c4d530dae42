/*
 * Loads the Menu scene when back() is called, replacing the current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameHUDScript : MonoBehaviour
{
    public void back()
    {
        SceneManager.LoadScene("Menu");
    }

}
