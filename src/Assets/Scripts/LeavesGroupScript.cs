using UnityEngine;

public class LeavesGroupScript : MonoBehaviour
{
    public bool start_to_desapear;

    // Use this for initialization
    void Start()
    {
        start_to_desapear = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (start_to_desapear)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
        }
    }
}
