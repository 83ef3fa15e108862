// Stand-in for the Unity engine: the parts that only draw or animate, keeping what the scripts set.
using System.Collections.Generic;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text;
    }

    public class Mesh : Object
    {
        Vector3[] points = new Vector3[0];
        public Vector3[] vertices
        {
            get { return (Vector3[])points.Clone(); }
            set { points = (Vector3[])value.Clone(); }
        }
        /// <summary>
        /// Both recalculations do nothing here, while Unity recomputes the bounds and normals.
        /// </summary>
        public void RecalculateBounds() { }
        public void RecalculateNormals() { }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh = new Mesh();
        internal override void Cloned() { mesh = new Mesh { name = mesh.name, vertices = mesh.vertices }; }
    }

    public class Material : Object
    {
        Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
        public Color GetColor(string propertyName) { return colors.TryGetValue(propertyName, out Color c) ? c : new Color(1, 1, 1); }
    }

    public class Renderer : Component
    {
        public Material material = new Material();
        internal override void Cloned() { material = new Material(); }
    }

    public class AnimationState
    {
        public WrapMode wrapMode;
        public int layer;
    }

    public class Animation : Component
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public WrapMode wrapMode;
        public string playing;

        public void AddClip(string clipName) { states[clipName] = new AnimationState(); }
        public AnimationState this[string clipName] { get { return states.TryGetValue(clipName, out AnimationState s) ? s : null; } }
        public bool IsPlaying(string clipName) { return playing == clipName; }
        public void Stop() { playing = null; }
        public void CrossFade(string clipName) { playing = clipName; }
        /// <summary>
        /// A clone loses its added clips here, while Unity's Instantiate keeps them.
        /// </summary>
        internal override void Cloned() { states = new Dictionary<string, AnimationState>(); }
    }
}
