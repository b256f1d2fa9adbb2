// Stand-in for Unity's rendering parts, which draw nothing here: Sprite and Font (named placeholders
// the host makes), SpriteRenderer, ParticleSystem, RenderSettings, and Camera (orthographic; the main
// camera is the Camera on the active scene object tagged "MainCamera"; the screen is 1280x720).
using System;

namespace UnityEngine
{
    // For the host: new Sprite { name = ... } is a placeholder picture.
    public sealed class Sprite : Object { }

    public sealed class Font : Object { }

    public sealed class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool enabled = true;
        public int sortingOrder;
    }

    public sealed class ParticleSystem : Component
    {
        public void Play() { }
    }

    public static class RenderSettings
    {
        public static Color ambientLight;
    }

    public sealed class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float aspect = 16f / 9f;
        public int pixelWidth { get { return 1280; } }
        public int pixelHeight { get { return 720; } }

        public static Camera main
        {
            get
            {
                foreach (GameObject go in EngineLoop.objects)
                    if (!go.destroyed && !go.isAsset && go.rawTag == "MainCamera" && go.ActiveInHierarchy
                        && go.Find(typeof(Camera)) is Camera cam && cam.enabledFlag) return cam;
                return null;
            }
        }

        // (0,0) is the bottom left of the view, (1,1) the top right; z is the distance from the camera.
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 c = transform.position;
            float h = orthographicSize, w = orthographicSize * aspect;
            return new Vector3((position.x - c.x + w) / (2f * w), (position.y - c.y + h) / (2f * h), position.z - c.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
        }
    }
}
