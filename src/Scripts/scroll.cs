using UnityEngine;

public class scroll : MonoBehaviour
{
    public float scrollSpeed;
    
    Renderer renderer;
    Vector2 savedOffset;
    // Start is called before the first frame update
    void Start()
    {
        renderer = GetComponent<Renderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // Repeat wraps the offset into [0,1); time 2.5 at speed 0.6 gives 0.5.
        float x = Mathf.Repeat(Time.time * scrollSpeed, 1);
        Vector2 offset = new Vector2(x, 0);
        // sharedMaterial changes the material for every renderer that uses it.
        renderer.sharedMaterial.SetTextureOffset("_MainTex", offset);
    }
}
