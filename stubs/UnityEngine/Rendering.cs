// Stand-in for the Unity engine's 2D rendering objects: Sprite, Material, SpriteRenderer and
// Animator. Nothing is drawn; they hold what the scripts set so the program can print it.
namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;

        public Material(string name)
        {
            this.name = name;
        }

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
        }
    }

    public class SpriteRenderer : Behaviour
    {
        static readonly Material defaultMaterial = new Material("Sprites-Default");
        Material shared = defaultMaterial;
        bool instanced;
        public Sprite sprite;
        public Color color = Color.white;

        public Material sharedMaterial
        {
            get { return shared; }
            set { shared = value; instanced = false; }
        }

        /// <summary>As in Unity, reading it gives this renderer its own copy of the shared material.</summary>
        public Material material
        {
            get
            {
                if (!instanced)
                {
                    shared = new Material(shared) { name = shared.name + " (Instance)" };
                    instanced = true;
                }
                return shared;
            }
            set { sharedMaterial = value; }
        }
    }

    public class Animator : Behaviour
    {
    }
}
