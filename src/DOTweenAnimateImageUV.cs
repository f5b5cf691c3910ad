/*
 * Scrolls the main texture of a CanvasRenderer's material each frame by elapsed time times
 * scrollSpeed along direction.
 */
using UnityEngine;

public class DOTweenAnimateImageUV : MonoBehaviour
{
    public float scrollSpeed = 0.5f;
 
    public Vector2 direction = new Vector2(1f, 0f);
 
    [SerializeField] private CanvasRenderer rend;
    
    void Start() { }
 
    void Update()
    {
        var offset = Time.time * scrollSpeed;
        
        // Nothing moves while the renderer has no material.
        if (rend.GetMaterial()!= null) {
            rend.GetMaterial().SetTextureOffset("_MainTex", offset * direction);
        }
    }
}
