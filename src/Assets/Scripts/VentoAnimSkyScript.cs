using UnityEngine;

public class VentoAnimSkyScript : MonoBehaviour
{

    private GameObject parent;
    
    // Use this for initialization
    void Start()
    {
        // Requires a parent whose SpriteRenderer has a sprite, which Update reads.
        parent = transform.parent.gameObject;
    }

    // Update is called once per frame
    void Update()
    {

        Rect limite = parent.GetComponent<SpriteRenderer>().sprite.rect;

        float comp = Random.Range(limite.x, limite.width);
        float alt = Random.Range(limite.y, limite.height/2);

    }
}
