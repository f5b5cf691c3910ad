using UnityEngine;

/// <summary>
/// A sector wall's look: its texture and size, set through a property block that
/// SectorBlockerDissolve shares for the dissolve level.
/// </summary>
public class SectorBlockerDisplay : MonoBehaviour {
    [SerializeField] private Renderer myRend;

    public MaterialPropertyBlock myMPB;

    public void Initialize() {
        myMPB = new MaterialPropertyBlock();
        myRend.GetPropertyBlock(myMPB);
    }

    public void AssignTexture(Texture texture) {
        myRend.GetPropertyBlock(myMPB);
        myMPB.SetTexture("_MainTex", texture);
        myRend.SetPropertyBlock(myMPB);
    }

    public void ModifyScale(Vector2 scale) {
        transform.localScale = new Vector3(scale.x, scale.y, transform.localScale.z);
    }
}
