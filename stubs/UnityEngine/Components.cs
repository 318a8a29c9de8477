// Stand-in for the Unity engine's sound, camera, effect and rendering components (not the engine):
// they hold their fields; there is no sound device and no renderer.
using System;

namespace UnityEngine
{
    public class AudioClip : Object { }
    public class Sprite : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, playOnAwake, mute;
        public float volume = 1, pitch = 1;
        bool playing;
        double startAt;

        public bool isPlaying { get { return playing && Engine.time >= startAt; } }
        public void Play() { PlayDelayed(0); }
        public void PlayDelayed(float delay) { playing = true; startAt = Engine.time + delay; }
        public void Stop() { playing = false; }
    }

    public class Camera : Behaviour { }
    public class ParticleSystem : Component { public float emissionRate; }
    public class MeshRenderer : Component { public bool enabled = true; }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera }
    public class Canvas : Behaviour
    {
        public RenderMode renderMode;
        public Camera worldCamera;
    }

    public static class Gizmos
    {
        public static Color color;
        /// <summary>
        /// Draws nothing in this stub, unlike Unity, which draws a wireframe box in the Scene view.
        /// </summary>
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
}
