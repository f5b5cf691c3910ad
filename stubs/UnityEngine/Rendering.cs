// Stand-in for Unity's rendering, physics, animation and audio components: plain state holders, nothing is drawn,
// simulated or played. Collisions are the host's part: it calls OnCollisionEnter2D/OnTriggerEnter2D itself.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Texture : Object { public int width { get; set; } public int height { get; set; } }
    public class Texture2D : Texture { public Texture2D(int width, int height) { this.width = width; this.height = height; } }

    public class Sprite : Object
    {
        public Texture2D texture { get; set; }
        public Rect rect { get; set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect }; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; foreach (var p in source.props) props[p.Key] = p.Value; }
        public Shader shader { get; set; }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public float GetFloat(string name) { return props.TryGetValue(name, out var v) && v is float f ? f : 0f; }
        public void SetFloat(string name, float value) { props[name] = value; }
        public int GetInt(string name) { return props.TryGetValue(name, out var v) && v is int i ? i : 0; }
        public void SetInt(string name, int value) { props[name] = value; }
        public Color GetColor(string name) { return props.TryGetValue(name, out var v) && v is Color c ? c : Color.white; }
        public void SetColor(string name, Color value) { props[name] = value; }
        public Vector2 GetTextureOffset(string name) { return props.TryGetValue(name + "_ST", out var v) && v is Vector2 o ? o : Vector2.zero; }
        public void SetTextureOffset(string name, Vector2 value) { props[name + "_ST"] = value; }
    }

    public class MaterialPropertyBlock
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public void Clear() { props.Clear(); }
        public bool isEmpty { get { return props.Count == 0; } }
        public float GetFloat(string name) { return props.TryGetValue(name, out var v) && v is float f ? f : 0f; }
        public void SetFloat(string name, float value) { props[name] = value; }
        public Color GetColor(string name) { return props.TryGetValue(name, out var v) && v is Color c ? c : default(Color); }
        public void SetColor(string name, Color value) { props[name] = value; }
        public void SetTexture(string name, Texture value) { props[name] = value; }
        internal void CopyTo(MaterialPropertyBlock other) { other.props.Clear(); foreach (var p in props) other.props[p.Key] = p.Value; }
    }

    public class Renderer : Component
    {
        readonly MaterialPropertyBlock block = new MaterialPropertyBlock();
        public bool enabled { get; set; } = true;
        public Material sharedMaterial { get; set; }
        public Material material
        {
            get { if (sharedMaterial != null && !instanced) { sharedMaterial = new Material(sharedMaterial); instanced = true; } return sharedMaterial; }
            set { sharedMaterial = value; instanced = true; }
        }
        bool instanced;
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public bool isVisible { get { return enabled; } }
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.one); } }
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
        public static Camera main { get { return FindObjectOfType<Camera>(); } }
        public Vector3 WorldToScreenPoint(Vector3 p) { return p; }
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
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
        public bool interactable { get; set; } = true;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        /// <summary>The last state asked to play and the triggers set, for the host to read.</summary>
        public string PlayedState { get; private set; }
        public float speed { get; set; } = 1f;
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out var v) && v is bool b && b; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public float GetFloat(string name) { return parameters.TryGetValue(name, out var v) && v is float f ? f : 0f; }
        public void SetTrigger(string name) { parameters[name] = true; }
        public void ResetTrigger(string name) { parameters.Remove(name); }
        public bool IsTriggerSet(string name) { return GetBool(name); }
        public void Play(string stateName) { PlayedState = stateName; }
        public void Play(string stateName, int layer) { PlayedState = stateName; }
        public void Play(string stateName, int layer, float normalizedTime) { PlayedState = stateName; }
        public void Rebind() { parameters.Clear(); }
    }
    public class Animation : Behaviour { public bool Play() { return true; } public bool Play(string name) { return true; } public bool isPlaying { get; set; } }


    public enum ForceMode2D { Force, Impulse }
    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float mass { get; set; } = 1f;
        public bool simulated { get; set; } = true;
        public Vector2 position { get { return transform.position; } set { transform.position = value; } }
        public void AddForce(Vector2 force) { velocity += force / mass; }
        public void AddForce(Vector2 force, ForceMode2D mode) { velocity += force / mass; }
    }
    public class Collider2D : Behaviour
    {
        public Rigidbody2D attachedRigidbody { get { return GetComponentInParent<Rigidbody2D>(); } }
        public Bounds bounds { get { return new Bounds(transform.position, Vector3.one); } }
        public Vector2 offset { get; set; }
    }
    public class BoxCollider2D : Collider2D { public Vector2 size { get; set; } = Vector2.one; }

    /// <summary>A 2D contact: built by the host when it plays a collision.</summary>
    public class Collision2D
    {
        public Collision2D(Collider2D collider, Collider2D otherCollider) { this.collider = collider; this.otherCollider = otherCollider; }
        public Collider2D collider { get; }
        public Collider2D otherCollider { get; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

}
