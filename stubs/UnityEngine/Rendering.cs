// Stand-in for the Unity engine (UnityEngine.dll): lighting, skybox and canvas values, kept as plain
// values since nothing is drawn. Not the real engine.
using System;

namespace UnityEngine
{
    public class Light : Behaviour
    {
        public Color color = new Color(1, 1, 1);
        public float intensity = 1;
    }

    public class Material : Object { }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public class CanvasRenderer : Component
    {
        float alpha = 1;
        public void SetAlpha(float alpha) => this.alpha = alpha;
        public float GetAlpha() => alpha;
    }

    public class HideInInspector : Attribute { }
}
