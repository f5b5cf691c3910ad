// Stand-in for Unity's rendering, physics, animation and audio components: plain state holders, nothing is drawn,
// simulated or played. Collisions are the host's part: it calls OnCollisionEnter2D/OnTriggerEnter2D itself.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { public int width { get; set; } public int height { get; set; } }
    public class Texture2D : Texture { public Texture2D(int width, int height) { this.width = width; this.height = height; } }

    public class Sprite : Object
    {
        public Texture2D texture { get; set; }
        public Rect rect { get; set; }
        /// <summary>
        /// Pivot is ignored and not kept here; Unity's Sprite.Create stores it as the sprite's
        /// pivot.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect }; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public void SetColor(string name, Color value) { props[name] = value; }
        public void SetTextureOffset(string name, Vector2 value) { props[name + "_ST"] = value; }
    }

    public class MaterialPropertyBlock
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public void Clear() { props.Clear(); }
        public float GetFloat(string name) { return props.TryGetValue(name, out var v) && v is float f ? f : 0f; }
        public void SetFloat(string name, float value) { props[name] = value; }
        public void SetColor(string name, Color value) { props[name] = value; }
        public void SetTexture(string name, Texture value) { props[name] = value; }
        internal void CopyTo(MaterialPropertyBlock other) { other.props.Clear(); foreach (var p in props) other.props[p.Key] = p.Value; }
    }

    public class Renderer : Component
    {
        readonly MaterialPropertyBlock block = new MaterialPropertyBlock();
        public bool enabled { get; set; } = true;
        public void GetPropertyBlock(MaterialPropertyBlock properties) { block.CopyTo(properties); }
        public void SetPropertyBlock(MaterialPropertyBlock properties) { if (properties == null) block.Clear(); else properties.CopyTo(block); }
    }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Returns whatever Camera FindObjectOfType gives; Unity's Camera.main returns the first
        /// enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main { get { return FindObjectOfType<Camera>(); } }
        /// <summary>
        /// Returns the point unchanged; Unity projects it into screen pixels with the camera's view
        /// and projection.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 p) { return p; }
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder { get; set; }
    }
    public class CanvasRenderer : Component
    {
        float alpha = 1f;
        /// <summary>The material it draws with: none until the host sets this field.</summary>
        Material material;
        public Material GetMaterial() { return material; }
    }
    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out var v) && v is bool b && b; }
        public void SetTrigger(string name) { parameters[name] = true; }
        public void ResetTrigger(string name) { parameters.Remove(name); }
        public bool IsTriggerSet(string name) { return GetBool(name); }
    }

    public class Collider2D : Behaviour
    {
    }
    public class BoxCollider2D : Collider2D { }

    /// <summary>A 2D contact: built by the host when it plays a collision.</summary>
    public class Collision2D
    {
        public Collision2D(Collider2D collider, Collider2D otherCollider) { this.collider = collider; this.otherCollider = otherCollider; }
        public Collider2D collider { get; }
        public Collider2D otherCollider { get; }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

}
