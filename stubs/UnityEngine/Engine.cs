// Stand-in for the Unity engine, which is not rebuilt here: the player loop, which runs the frames of
// the loaded scene in Unity's order, and the box colliders that rays and collisions see.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Holds the build list and the running scene, and runs its frames as Unity's player loop does,
    /// as far as the scripts rely on it. Only the start uses it.
    /// </summary>
    public static class Engine
    {
        /// <summary>
        /// The scenes in build order, each with what sets it up; the start hands them in.
        /// </summary>
        public static (string name, System.Action setUp)[] scenes;
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static bool quit;
        internal static int levelToLoad = -1;
        internal static float time;
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static readonly List<(MonoBehaviour behaviour, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        /// <summary>
        /// Takes an object out of the running scene, so that it is only there to be copied.
        /// </summary>
        public static GameObject Prefab(GameObject gameObject)
        {
            objects.Remove(gameObject);
            return gameObject;
        }

        /// <summary>
        /// Replaces the running scene with the scene of that index.
        /// </summary>
        public static void Load(int index)
        {
            foreach (GameObject gameObject in objects.ToArray())
            {
                Remove(gameObject);
            }
            doomed.Clear();
            invokes.Clear();
            started.Clear();
            touching.Clear();
            levelToLoad = -1;
            Application.loadedLevel = index;
            scenes[index].setUp();
        }

        /// <summary>
        /// Runs one frame with the input that the start has set, and clears that input; returns
        /// whether the frame loaded another scene.
        /// </summary>
        public static bool Frame()
        {
            List<MonoBehaviour> running = new List<MonoBehaviour>();
            foreach (GameObject gameObject in objects)
            {
                foreach (Component component in gameObject.components)
                {
                    MonoBehaviour behaviour = component as MonoBehaviour;
                    if (behaviour != null && behaviour.enabled)
                    {
                        running.Add(behaviour);
                    }
                }
            }
            foreach (MonoBehaviour behaviour in running)
            {
                if (started.Add(behaviour))
                {
                    Call(behaviour, "Start");
                }
            }
            Collide();
            foreach (MonoBehaviour behaviour in running)
            {
                Call(behaviour, "Update");
            }
            time += Time.deltaTime;
            foreach (var invoke in invokes.FindAll(invoke => invoke.due <= time))
            {
                invokes.Remove(invoke);
                if (invoke.behaviour)
                {
                    Call(invoke.behaviour, invoke.method);
                }
            }
            // As Unity's GUI does, a click is an OnGUI pass of its own, and the frame's repaint
            // pass after it draws what the click changed.
            for (int pass = GUI.clicked == null ? 1 : 0; pass < 2; pass++)
            {
                GUI.drawn.Clear();
                foreach (MonoBehaviour behaviour in running)
                {
                    Call(behaviour, "OnGUI");
                }
                GUI.clicked = null;
            }
            foreach (GameObject gameObject in doomed)
            {
                Remove(gameObject);
            }
            doomed.Clear();
            Input.axes.Clear();
            Input.button = null;
            if (levelToLoad < 0)
            {
                return false;
            }
            Load(levelToLoad);
            return true;
        }

        static void Remove(GameObject gameObject)
        {
            objects.Remove(gameObject);
            gameObject.destroyed = true;
            foreach (Component component in gameObject.components)
            {
                component.destroyed = true;
            }
        }

        // OnCollisionEnter goes to both objects of each pair of boxes that overlap now and did not
        // in the frame before.
        static void Collide()
        {
            List<BoxCollider> solid = Solid();
            HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < solid.Count; i++)
            {
                for (int j = i + 1; j < solid.Count; j++)
                {
                    if (solid[i].Overlaps(solid[j]) && now.Add((solid[i], solid[j])) && !touching.Contains((solid[i], solid[j])))
                    {
                        Collided(solid[i].gameObject, solid[j].gameObject);
                        Collided(solid[j].gameObject, solid[i].gameObject);
                    }
                }
            }
            touching = now;
        }

        static void Collided(GameObject gameObject, GameObject other)
        {
            foreach (Component component in gameObject.components.ToArray())
            {
                if (component is MonoBehaviour)
                {
                    Call(component, "OnCollisionEnter", new Collision { gameObject = other });
                }
            }
        }

        internal static List<BoxCollider> Solid()
        {
            List<BoxCollider> solid = new List<BoxCollider>();
            foreach (GameObject gameObject in objects)
            {
                BoxCollider box = gameObject.GetComponent<BoxCollider>();
                if (box != null)
                {
                    solid.Add(box);
                }
            }
            return solid;
        }

        static void Call(Object target, string method, params object[] arguments)
        {
            MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info != null)
            {
                info.Invoke(target, BindingFlags.DoNotWrapExceptions, null, arguments, null);
            }
        }
    }

    /// <summary>
    /// Makes its object solid for rays and collisions: a unit cube scaled by localScale.
    /// </summary>
    public class BoxCollider : Component
    {
        internal bool Overlaps(BoxCollider other)
        {
            for (int i = 0; i < 3; i++)
            {
                float reach = (Mathf.Abs(transform.localScale[i]) + Mathf.Abs(other.transform.localScale[i])) / 2;
                if (Mathf.Abs(transform.position[i] - other.transform.position[i]) >= reach)
                {
                    return false;
                }
            }
            return true;
        }

        // How far along a ray of unit direction it enters the box; infinity when it misses or starts
        // inside, since a shooter's ray starts in its own box.
        internal float Enter(Vector3 origin, Vector3 direction)
        {
            float near = 0;
            float far = float.PositiveInfinity;
            bool inside = true;
            for (int i = 0; i < 3; i++)
            {
                float half = Mathf.Abs(transform.localScale[i]) / 2;
                float low = transform.position[i] - half - origin[i];
                float high = transform.position[i] + half - origin[i];
                inside &= low <= 0 && high >= 0;
                if (direction[i] == 0)
                {
                    if (low > 0 || high < 0)
                    {
                        return float.PositiveInfinity;
                    }
                }
                else
                {
                    near = System.Math.Max(near, System.Math.Min(low / direction[i], high / direction[i]));
                    far = System.Math.Min(far, System.Math.Max(low / direction[i], high / direction[i]));
                }
            }
            return inside || near > far ? float.PositiveInfinity : near;
        }
    }

    /// <summary>
    /// Rays against the boxes of the running scene.
    /// </summary>
    public static class Physics
    {
        /// <summary>
        /// Finds the nearest box that the ray meets within the distance, leaving out the box that
        /// holds the origin.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
        {
            hitInfo = new RaycastHit();
            direction = direction * (1 / Vector3.Distance(direction, Vector3.zero));
            foreach (BoxCollider box in Engine.Solid())
            {
                float enter = box.Enter(origin, direction);
                if (enter <= distance)
                {
                    distance = enter;
                    hitInfo.transform = box.transform;
                }
            }
            return hitInfo.transform != null;
        }
    }

    /// <summary>
    /// What a ray hit.
    /// </summary>
    public struct RaycastHit
    {
        public Transform transform;
    }

    /// <summary>
    /// The other object of a collision.
    /// </summary>
    public class Collision
    {
        public GameObject gameObject;
    }
}
