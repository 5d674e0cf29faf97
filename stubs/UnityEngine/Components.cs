// Stand-in for the Unity engine: sprites, sound, animation, the camera and 2-D physics.
// Nothing is drawn or heard: these keep what they were told.
using System.Linq;
using UnityEngine.Tilemaps;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class Texture2D : Object { }
    public class AudioClip : Object { }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX, flipY;
        public int sortingOrder;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f;
        public bool loop;
        public bool isPlaying { get; private set; }
        public AudioClip lastOneShot { get; private set; }
        /// <summary>
        /// Here Play only marks isPlaying when a clip is set, and only Stop or Pause clears it
        /// again; in Unity, isPlaying becomes false once a non-looping clip ends.
        /// </summary>
        public void Play() => isPlaying = clip != null;
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;
        public void PlayOneShot(AudioClip c) => lastOneShot = c;
        public void PlayOneShot(AudioClip c, float volumeScale) => lastOneShot = c;
    }

    public class Animation : Behaviour
    {
        public string lastPlayed { get; private set; }
        /// <summary>
        /// Always false here, unlike Unity, where it is true while an animation plays.
        /// </summary>
        public bool isPlaying => false;
        public bool Play() { lastPlayed = string.Empty; return true; }
        public bool Play(string animation) { lastPlayed = animation; return true; }
        public void Stop() { }
    }

    public class Animator : Behaviour
    {
        public float speed = 1f;
        public string lastPlayed { get; private set; }
        public void Play(string stateName) => lastPlayed = stateName;
        public void SetTrigger(string name) => lastPlayed = name;
        /// <summary>
        /// These three discard the value here, while Unity's Animator stores it in the named
        /// parameter.
        /// </summary>
        public void SetBool(string name, bool value) { }
        public void SetInteger(string name, int value) { }
        public void SetFloat(string name, float value) { }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Camera : Behaviour
    {
        internal static Camera mainCamera;
        public Color backgroundColor;
        public float orthographicSize = 5f;
        public static Camera main
        {
            get
            {
                if (mainCamera == null)
                    mainCamera = Engine.Objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
                        .Select(g => g.GetComponent<Camera>()).FirstOrDefault();
                return mainCamera;
            }
        }
        /// <summary>
        /// Ignores the screen point and returns the camera's own position, unlike Unity, which maps
        /// the point into world space.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position;
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset;
        internal virtual bool Holds(Vector2 point) => false;
    }

    public class BoxCollider2D : Collider2D
    {
        // a blank object's collider covers one tile of the game's 0.1-unit grid
        public Vector2 size = new Vector2(0.1f, 0.1f);
        internal override bool Holds(Vector2 point)
        {
            Vector2 c = (Vector2)transform.position + offset;
            return point.x >= c.x - size.x / 2f && point.x <= c.x + size.x / 2f
                && point.y >= c.y - size.y / 2f && point.y <= c.y + size.y / 2f;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public Transform transform => collider?.transform;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => Raycast(origin, direction, float.PositiveInfinity, DefaultRaycastLayers);
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) => Raycast(origin, direction, distance, DefaultRaycastLayers);

        /// <summary>A hit on an active collider in the mask whose area holds the point (the game casts with a zero direction).</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) =>
            Raycast(origin, direction, distance, layerMask, float.NegativeInfinity);

        /// <summary>As above, among the colliders whose z is at least minDepth.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask, float minDepth)
        {
            // Direction and distance are ignored here: the first active collider in object order
            // whose area holds the origin is returned, whereas Unity casts along the ray and
            // returns the nearest hit.
            foreach (GameObject g in Engine.objects)
            {
                if (!g.activeInHierarchy || (layerMask & (1 << g.layer)) == 0 || g.transform.position.z < minDepth) continue;
                foreach (Collider2D c in g.components.OfType<Collider2D>())
                    if (c.enabled && !c.destroyed && c.Holds(origin))
                        return new RaycastHit2D { collider = c, point = origin };
            }
            return default;
        }
    }
}

namespace UnityEngine.Tilemaps
{
    public class TileBase : Object { }
    public class Tile : TileBase
    {
        public Sprite sprite;
    }

    public class Tilemap : Component
    {
        /// <summary>The game lays its tiles on a grid of 0.1 units.</summary>
        public Vector3 cellSize = new Vector3(0.1f, 0.1f, 0f);
        System.Collections.Generic.Dictionary<Vector3Int, TileBase> tiles = new System.Collections.Generic.Dictionary<Vector3Int, TileBase>();

        public Vector3Int WorldToCell(Vector3 p)
        {
            Vector3 local = p - transform.position;
            return new Vector3Int(Mathf.FloorToInt(local.x / cellSize.x + 1e-4f), Mathf.FloorToInt(local.y / cellSize.y + 1e-4f), 0);
        }
        public void SetTile(Vector3Int cell, TileBase tile)
        {
            if (tile == null) tiles.Remove(cell); else tiles[cell] = tile;
        }
        public TileBase GetTile(Vector3Int cell) => tiles.TryGetValue(cell, out TileBase t) ? t : null;
        public T GetTile<T>(Vector3Int cell) where T : TileBase => GetTile(cell) as T;
        public bool HasTile(Vector3Int cell) => GetTile(cell) != null;
        public Sprite GetSprite(Vector3Int cell) => (GetTile(cell) as Tile)?.sprite;
        internal override Component CloneFor(GameObject g)
        {
            var copy = (Tilemap)base.CloneFor(g);
            copy.tiles = new System.Collections.Generic.Dictionary<Vector3Int, TileBase>(tiles);
            return copy;
        }
    }

    public class TilemapCollider2D : Collider2D
    {
        internal override bool Holds(Vector2 point)
        {
            Tilemap map = gameObject.components.OfType<Tilemap>().FirstOrDefault();
            return map != null && map.HasTile(map.WorldToCell(point));
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : UnityEngine.Object { }
}

namespace UnityEngine.Rendering
{
    public class SortingGroup : UnityEngine.Behaviour
    {
        public int sortingOrder;
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser { }
}
