// Stand-in for the Unity engine: camera, canvas, audio and renderer components (inert: nothing is drawn or played).
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>
        /// Returns p as is; Unity projects it through the camera.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 p) { return p; }
    }
    public class Canvas : Behaviour
    {
        public int sortingOrder { get; set; }
        public bool overrideSorting { get; set; }
    }
    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
    }
    public class CanvasRenderer : Component
    {
        public void SetAlpha(float a) { alpha = a; }
        internal float alpha = 1f;
    }
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1f;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = clip != null; }
        public void PlayOneShot(AudioClip c, float volumeScale) { }
    }
    public class Renderer : Component
    {
        public int sortingOrder { get; set; }
    }
    public class ParticleSystemRenderer : Renderer { }
    public class ParticleSystem : Component
    {
    }
    public static class RectTransformUtility
    {
        /// <summary>
        /// Always true, copying the screen point out as is; Unity projects it onto the rect's plane
        /// and can return false.
        /// </summary>
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = screenPoint;
            return true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string loaded = "main";
        public static void LoadScene(string sceneName) { loaded = sceneName; }
    }
}
