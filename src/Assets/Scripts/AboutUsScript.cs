/*
 * Loads the Menu scene whenever back() is called, for example from a UI button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AboutUsScript : MonoBehaviour
{
    public void back()
    {
        SceneManager.LoadScene("Menu");
    }
}
