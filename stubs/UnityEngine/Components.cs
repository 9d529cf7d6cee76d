// Stand-in for Unity (not Unity's code): shaders, materials, meshes, colliders and the rigidbody
// that src/ uses. Camera and Physics serve only BikeMovement's unused touch and raycast methods,
// so a raycast hits nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum HideFlags
    {
        DontSave
    }

    public enum ForceMode
    {
        Acceleration
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

        // The host makes a shader under its name, for Find to find.
        public Shader(string name)
        {
            this.name = name;
            shaders[name] = this;
        }

        public static Shader Find(string name)
        {
            return shaders.TryGetValue(name, out Shader shader) ? shader : null;
        }

        public static int PropertyToID(string name)
        {
            if (!ids.TryGetValue(name, out int id))
            {
                id = ids.Count + 1;
                ids[name] = id;
            }
            return id;
        }
    }

    public class Material : Object
    {
        public Shader shader;
        public Color color;
        readonly Dictionary<int, float> floats = new Dictionary<int, float>();

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public void SetFloat(int nameID, float value)
        {
            floats[nameID] = value;
        }

        public float GetFloat(int nameID)
        {
            return floats.TryGetValue(nameID, out float value) ? value : 0;
        }
    }

    public class Mesh : Object
    {
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Rigidbody : Component
    {
        public float maxAngularVelocity = 7;
        public Vector3 angularVelocity;

        // With ForceMode.Acceleration the torque, times the frame's length, adds to the angular
        // velocity, whose length stays within maxAngularVelocity.
        public void AddRelativeTorque(Vector3 torque, ForceMode mode)
        {
            Vector3 v = angularVelocity + torque * Time.deltaTime;
            angularVelocity = v.magnitude > maxAngularVelocity ? v * (maxAngularVelocity / v.magnitude) : v;
        }
    }

    public class Camera : Component
    {
        public static Camera main = new Camera();

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray();
        }
    }

    public struct Ray
    {
    }

    public struct RaycastHit
    {
        public float distance;
        public Vector3 point;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            return false;
        }
    }
}
