using UnityEngine;

public class RiverMovingScript : OutputElementScript
{

    float offset = 0.1f;

    public float multOffset;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        offset += Time.deltaTime * multOffset;
        transform.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(0, offset));
    }

}
