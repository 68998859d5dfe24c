// Stand-in for the engine's services (Input, Time, Screen, Physics, Debug, GUI, PlayerPrefs, Application,
// WWW, coroutine yields): not the engine. Input is what the host set for the frame, GUI records texts
// instead of drawing them, and WWW does real HTTP through the platform's client (which takes its proxy
// from the http_proxy setting).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    public enum Space { World, Self }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
        public Touch(TouchPhase phase, float x, float y) { this.phase = phase; position = new Vector2(x, y); }
    }

    public static class Input
    {
        public static Touch[] touches { get { return Host.touches.ToArray(); } }
        /// <summary>
        /// An axis that was not set gives 0 in this stub, where Unity throws an ArgumentException
        /// for an axis name not defined in its input settings.
        /// </summary>
        public static float GetAxis(string axisName) { float v; return Host.axes.TryGetValue(axisName, out v) ? v : 0f; }
        public static bool GetKey(string name) { return Host.keys.Contains(name); }
        public static bool GetKeyUp(string name) { return Host.keysUp.Contains(name); }
    }

    public static class Time
    {
        public static float time { get { return (float)Host.now; } }
        public static float deltaTime { get { return Host.step; } }
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed and settable in this stub, where Unity's Screen.width and Screen.height
        /// are read-only and give the actual screen size.
        /// </summary>
        public static int width = 800, height = 480;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            return Raycast(new Ray(origin, direction), out hitInfo, float.PositiveInfinity);
        }

        // The nearest enabled collider on an active object that the ray enters within maxDistance; a
        // collider that holds the ray's origin is not hit.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            bool found = false;
            foreach (var c in Host.Active<Collider>())
            {
                Vector3 toCentre = c.transform.position - ray.origin;
                float gap = toCentre.magnitude, along = Vector3.Dot(toCentre, ray.direction);
                float miss = gap * gap - along * along;
                if (!c.enabled || gap <= c.radius || along <= 0 || miss > c.radius * c.radius) continue;
                float distance = along - (float)Math.Sqrt(c.radius * c.radius - miss);
                if (distance > maxDistance || (found && distance >= hitInfo.distance)) continue;
                hitInfo = new RaycastHit { collider = c, distance = distance, point = ray.origin + ray.direction * distance };
                found = true;
            }
            return found;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Host.Print(message == null ? "Null" : Convert.ToString(message, CultureInfo.InvariantCulture)); }
        public static void LogError(object message) { Host.Print("Error: " + message); }
        /// <summary>
        /// This stub draws nothing, where Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    // Nothing is drawn: each text is recorded with its rectangle (GUI coordinates, from the top-left) in
    // Host.screen. A button is pressed, and a field takes Host.typed, in the frame in which Host.click
    // falls inside it.
    public static class GUI
    {
        public delegate void WindowFunction(int id);
        public static GUISkin skin;
        static Vector2 origin;

        // A rectangle given inside the current window, in screen GUI coordinates.
        static Rect Shift(Rect position)
        {
            position.x += origin.x;
            position.y += origin.y;
            return position;
        }

        static Rect Show(Rect position, string text)
        {
            position = Shift(position);
            Host.screen.Add(new Host.Shown { rect = position, text = text });
            return position;
        }

        static bool Clicked(Rect position) { return Host.click.HasValue && position.Contains(Host.click.Value); }

        public static void Label(Rect position, string text) { Show(position, text); }
        /// <summary>
        /// The style is ignored here, where Unity lays out the label with it.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) { Show(position, text); }
        /// <summary>
        /// Unlike Unity, which draws the texture, this stub neither draws the texture nor records
        /// it in Host.screen.
        /// </summary>
        public static void DrawTexture(Rect position, Texture image) { }
        public static bool Button(Rect position, string text) { return Clicked(Show(position, text)); }
        public static string TextArea(Rect position, string text) { return TextField(position, text, int.MaxValue); }
        public static string TextField(Rect position, string text) { return TextField(position, text, int.MaxValue); }

        public static string TextField(Rect position, string text, int maxLength)
        {
            if (Host.typed != null && Clicked(Shift(position)))
                text = Host.typed.Length > maxLength ? Host.typed.Substring(0, maxLength) : Host.typed;
            Show(position, text);
            return text;
        }

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            Rect shown = Show(clientRect, text);
            Vector2 outer = origin;
            origin = new Vector2(shown.x, shown.y);
            try { func(id); }
            finally { origin = outer; }
            // This stub returns clientRect as given, where Unity returns the window's rectangle
            // after any dragging.
            return clientRect;
        }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : ""; }
        public static void SetString(string key, string value) { values[key] = value; }
    }

    // No scene is loaded: the level asked for is recorded in Host.levelRequested.
    public static class Application
    {
        public static string loadedLevelName = "";
        public static void LoadLevel(string name) { Host.levelRequested = name; }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine
    {
        internal System.Collections.IEnumerator routine;
        internal MonoBehaviour owner;
        internal long frame;
        internal double until;
        internal WWW request;
        internal bool done;
    }

    public sealed class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
    }

    // A form is POSTed, otherwise the address is fetched with GET.
    public sealed class WWW
    {
        static HttpClient client;
        readonly Task request;
        string body = "", failure;

        public WWW(string url) : this(url, null) { }
        public WWW(string url, WWWForm form) { request = Fetch(url, form); }

        async Task Fetch(string url, WWWForm form)
        {
            try
            {
                if (client == null) client = new HttpClient();
                using (var reply = form == null ? await client.GetAsync(url) : await client.PostAsync(url, new FormUrlEncodedContent(form.fields)))
                {
                    body = await reply.Content.ReadAsStringAsync();
                    if (!reply.IsSuccessStatusCode) failure = (int)reply.StatusCode + " " + reply.ReasonPhrase;
                }
            }
            catch (Exception e) { failure = e.Message; }
        }

        public bool isDone { get { return request.IsCompleted; } }
        public string text { get { return isDone ? body : ""; } }
        public string error { get { return isDone ? failure : null; } }
    }
}
