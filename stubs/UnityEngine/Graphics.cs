// A plain stand-in for the Unity engine: textures, materials and GUI elements as plain data; nothing is drawn.
namespace UnityEngine
{
    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1, 1);
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
    }

    public class GUIText : Behaviour
    {
        public string text;
        public Vector2 pixelOffset;
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;

        // The inset is moved by the object's position, read as a share of the screen.
        public bool HitTest(Vector2 point)
        {
            Rect rect = pixelInset;
            rect.x += transform.position.x * Screen.width;
            rect.y += transform.position.y * Screen.height;
            return rect.Contains(point);
        }
    }

    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : System.Attribute
    {
        public RequireComponent(System.Type type) { }
    }
}
