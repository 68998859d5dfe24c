// Stand-in for the engine's components and assets (Animation, AudioSource, Collider, Camera, GUITexture,
// NavMeshAgent, ParticleEmitter, TextMesh, LineRenderer, clips, textures, styles): not the engine.
// Nothing is drawn or heard; what would be is kept in plain fields for the host to read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }
    public class AudioClip : Object { }
    public class AnimationClip : Object { }
    public class GUISkin : Object { }
    public class GUIStyle { }

    public enum WrapMode { Default, Once, Loop }

    public class AnimationState
    {
        public string name;
        public float speed = 1f;
        public float length = 1f;
        public WrapMode wrapMode;
    }

    // One clip plays at a time: a clip is playing for length / speed seconds after it starts (a Loop
    // clip until another plays), then the first queued clip starts.
    public class Animation : Behaviour
    {
        public AnimationClip clip;
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        List<string> queue = new List<string>();
        AnimationState current;
        double startedAt;

        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState { name = name };
                return s;
            }
        }

        double EndOf(AnimationState s, double start)
        {
            return s.wrapMode == WrapMode.Loop || s.speed <= 0 ? double.MaxValue : start + s.length / s.speed;
        }

        void Settle()
        {
            while (current != null && queue.Count > 0 && Host.now >= EndOf(current, startedAt) - Host.Epsilon)
            {
                startedAt = EndOf(current, startedAt);
                current = this[queue[0]];
                queue.RemoveAt(0);
            }
        }

        public bool IsPlaying(string name)
        {
            Settle();
            return current != null && current.name == name && Host.now < EndOf(current, startedAt) - Host.Epsilon;
        }

        public bool Play() { return clip != null && Play(clip.name); }

        // A clip that is already playing goes on from where it is.
        public bool Play(string name)
        {
            if (!IsPlaying(name))
            {
                current = this[name];
                startedAt = Host.now;
            }
            queue.Clear();
            return true;
        }

        public void CrossFade(string name) { Play(name); }

        public void PlayQueued(string name)
        {
            Settle();
            if (current == null || !IsPlaying(current.name)) Play(name);
            else queue.Add(name);
        }

        public void Rewind(string name) { if (IsPlaying(name)) startedAt = Host.now; }
        public void Rewind() { if (current != null) Rewind(current.name); }

        internal override void CopyFrom(Component source, Func<object, object> remap)
        {
            var a = (Animation)source;
            clip = a.clip;
            enabled = a.enabled;
            foreach (var s in a.states.Values)
                states[s.name] = new AnimationState { name = s.name, speed = s.speed, length = s.length, wrapMode = s.wrapMode };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public readonly List<AudioClip> played = new List<AudioClip>();

        public void Play() { played.Add(clip); }
        public void PlayOneShot(AudioClip clip) { played.Add(clip); }
        public void PlayOneShot(AudioClip clip, float volumeScale) { played.Add(clip); }
    }

    // A sphere of radius around its transform's position.
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public float radius = 0.5f;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        public Ray ScreenPointToRay(Vector3 position)
        {
            return ViewportPointToRay(new Vector3(position.x / Screen.width, position.y / Screen.height, 0));
        }

        public Ray ViewportPointToRay(Vector3 position)
        {
            float tan = (float)Math.Tan(fieldOfView * Math.PI / 360.0);
            float aspect = Screen.width / (float)Screen.height;
            var local = new Vector3((position.x * 2 - 1) * tan * aspect, (position.y * 2 - 1) * tan, 1);
            return new Ray(transform.position, transform.rotation * local);
        }
    }

    // pixelInset is the element's rectangle in screen pixels, from the bottom-left corner.
    public class GUIElement : Behaviour
    {
        public Rect pixelInset;
        public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }
    }

    public class GUITexture : GUIElement { }

    // Moves its object straight toward the destination at speed units a second while resumed, and
    // halts within stoppingDistance of it.
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        Vector3? destination;
        bool stopped;

        public bool SetDestination(Vector3 target) { destination = target; return true; }
        public void Stop() { stopped = true; }
        public void Resume() { stopped = false; }

        internal void Move(float deltaTime)
        {
            if (stopped || destination == null) return;
            Vector3 gap = destination.Value - transform.position;
            float room = gap.magnitude - stoppingDistance;
            if (room > 0) transform.position += gap.normalized * Math.Min(speed * deltaTime, room);
        }
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class LineRenderer : Component
    {
        public float startWidth, endWidth;
        public readonly Vector3[] positions = new Vector3[2];

        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
    }
}
