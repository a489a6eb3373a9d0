// Stand-in for Unity's rendering types: Renderer, MeshRenderer, Material, Texture, Texture2D,
// RenderTexture, Sprite, Camera, Light, TextMesh and ParticleSystem. Data only: values are kept
// so that a run can read them; nothing is drawn.
namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;

        // A blank material (the host's placeholders use it).
        public Material() { }

        // A copy of another material, as Unity's Material(Material source).
        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            mainTexture = source.mainTexture;
        }
    }

    public class Renderer : Component
    {
        Material shared;
        bool ownInstance;

        public bool enabled = true;

        public Material sharedMaterial
        {
            get { return shared; }
            set { shared = value; ownInstance = false; }
        }

        // This renderer's own material: on first access it is made from sharedMaterial (or blank
        // when there is none), so changing it changes no other renderer and not the prefab.
        public Material material
        {
            get
            {
                if (!ownInstance)
                {
                    shared = shared == null ? new Material() : new Material(shared) { name = shared.name + " (Instance)" };
                    ownInstance = true;
                }
                return shared;
            }
        }

        // A clone shares its original's material until it asks for its own.
        internal override void OnCopied() { ownInstance = false; }
    }

    public class MeshRenderer : Renderer { }

    public class Texture : Object
    {
        readonly int w, h;

        internal Texture(int width, int height) { w = width; h = height; }

        public int width { get { return w; } }
        public int height { get { return h; } }
    }

    public class Texture2D : Texture
    {
        Color[] pixels;

        public Texture2D(int width, int height) : base(width, height) { }

        // Writes outside the texture are ignored.
        public void SetPixel(int x, int y, Color color)
        {
            if (x < 0 || y < 0 || x >= width || y >= height) return;
            if (pixels == null) pixels = new Color[width * height];
            pixels[y * width + x] = color;
        }

        // Nothing to upload: the pixels are already kept.
        public void Apply(bool updateMipmaps = true) { }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) : base(width, height) { }
    }

    public class Sprite : Object
    {
        Texture2D tex;

        // A sprite showing the given part of a texture (the host makes blank sprites with it).
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { tex = texture, name = texture == null ? string.Empty : texture.name };
        }
    }

    public class Camera : Behaviour
    {
        public float farClipPlane = 1000f;
        public RenderTexture targetTexture;

        // The first enabled camera on an active scene object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera c = g.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }
    }

    public class Light : Behaviour
    {
        public float spotAngle = 30f;
        public float range = 10f;
        public float intensity = 1f;
    }

    public class TextMesh : Component
    {
        public string text = string.Empty;
    }

    public class ParticleSystem : Component
    {
        float lifetime = 5f, speed = 5f, rate = 10f;
        bool emitting = true;

        public MainModule main { get { return new MainModule(this); } }
        public EmissionModule emission { get { return new EmissionModule(this); } }

        // Particles emitted per second (the emission module's rate over time).
        public float emissionRate { get { return rate; } set { rate = value; } }

        // A view on the system: setting a value through a copy of the struct changes the system.
        public struct MainModule
        {
            readonly ParticleSystem system;
            internal MainModule(ParticleSystem s) { system = s; }

            public float startLifetime { get { return system.lifetime; } set { system.lifetime = value; } }
            public float startSpeed { get { return system.speed; } set { system.speed = value; } }
        }

        public struct EmissionModule
        {
            readonly ParticleSystem system;
            internal EmissionModule(ParticleSystem s) { system = s; }

            public bool enabled { get { return system.emitting; } set { system.emitting = value; } }
        }
    }
}
