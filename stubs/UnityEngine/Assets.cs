// Stand-in for Unity's assets and scene components that the game touches: textures, sprites, materials, shaders,
// fonts, audio, cameras, animation, renderers, particles, physics and immediate-mode GUI. Nothing is drawn or
// played: each keeps the state the game sets and reads (a texture its size and pixels, audio whether it plays).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
	public enum RenderTextureFormat { ARGB32 = 0, Default = 7 }
	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
	public enum AudioRolloffMode { Logarithmic, Linear, Custom }
	public enum ForceMode { Force, Impulse = 1, VelocityChange = 2, Acceleration = 5 }
	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8 }
	public enum QueueMode { CompleteOthers, PlayNow }
	public enum PlayMode { StopSameLayer, StopAll }

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
		public FilterMode filterMode { get; set; }
	}

	public class Texture2D : Texture
	{
		Color[] m_pixels;
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { this.width = width; this.height = height; m_pixels = new Color[width * height]; }
		public static Texture2D whiteTexture { get { Texture2D t = new Texture2D(4, 4); for (int i = 0; i < 16; i++) t.m_pixels[i] = Color.white; return t; } }
		public static Texture2D blackTexture { get { Texture2D t = new Texture2D(4, 4); for (int i = 0; i < 16; i++) t.m_pixels[i] = Color.black; return t; } }
		public Color GetPixel(int x, int y) { return m_pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)]; }
		public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) m_pixels[y * width + x] = c; }
		public void Apply() { }
		public void ReadPixels(Rect source, int destX, int destY) { }
		/// A blank picture: the bytes are a header of the size, so that LoadImage gives the same size back.
		public byte[] EncodeToJPG(int quality = 75) { return System.Text.Encoding.ASCII.GetBytes("IMG " + width + " " + height); }
		public byte[] EncodeToPNG() { return EncodeToJPG(); }
		public bool LoadImage(byte[] data)
		{
			string[] s = System.Text.Encoding.ASCII.GetString(data ?? new byte[0]).Split(' ');
			if (s.Length != 3 || s[0] != "IMG") return false;
			width = int.Parse(s[1]); height = int.Parse(s[2]);
			m_pixels = new Color[width * height];
			return true;
		}
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
		public static RenderTexture active { get; set; }
		public static RenderTexture GetTemporary(int width, int height, int depth = 0, RenderTextureFormat format = RenderTextureFormat.Default) { return new RenderTexture(width, height, depth); }
		public static void ReleaseTemporary(RenderTexture t) { }
	}

	public sealed class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Rect textureRect { get { return rect; } }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect, name = texture != null ? texture.name : "" }; }
		/// A blank placeholder sprite of the given size (missing art).
		public static Sprite Blank(string name, int w = 4, int h = 4) { return new Sprite { name = name, texture = new Texture2D(w, h) { name = name }, rect = new Rect(0, 0, w, h) }; }
	}

	public sealed class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> m_props = new Dictionary<string, object>();
		public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
		public Material(Material source) { shader = source.shader; name = source.name; foreach (var p in source.m_props) m_props[p.Key] = p.Value; }
		public Shader shader { get; set; }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public bool HasProperty(string name) { return m_props.ContainsKey(name); }
		public void SetFloat(string name, float v) { m_props[name] = v; }
		public float GetFloat(string name) { return m_props.TryGetValue(name, out object v) ? (float)v : 0f; }
		public void SetColor(string name, Color v) { m_props[name] = v; }
		public Color GetColor(string name) { return m_props.TryGetValue(name, out object v) ? (Color)v : Color.white; }
		public void SetTexture(string name, Texture v) { m_props[name] = v; }
		public Texture GetTexture(string name) { return m_props.TryGetValue(name, out object v) ? (Texture)v : null; }
	}

	public sealed class Font : Object { }
	public sealed class Mesh : Object
	{
		public int subMeshCount { get; private set; }
		public void CombineMeshes(CombineInstance[] combine) { subMeshCount = combine.Length; }
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; private set; }
		public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text); } }
		public override string ToString() { return text; }
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
		public static ScriptableObject CreateInstance(Type type) { return (ScriptableObject)Activator.CreateInstance(type, true); }
	}

	public sealed class AudioClip : Object
	{
		public float length { get; set; } = 1f;
	}

	public sealed class AudioSource : Behaviour
	{
		float m_playedAt = -1f;
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool mute { get; set; }
		public bool loop { get; set; }
		public float maxDistance { get; set; } = 500f;
		public AudioRolloffMode rolloffMode { get; set; }
		public bool playOnAwake { get; set; }
		public bool isPlaying { get { return m_playedAt >= 0f && clip != null && (loop || Time.time - m_playedAt < clip.length); } }
		public void Play() { m_playedAt = Time.time; }
		public void Stop() { m_playedAt = -1f; }
		public void PlayOneShot(AudioClip c, float volumeScale = 1f) { }
	}

	public sealed class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
	}

	public sealed class Camera : Behaviour
	{
		public static Camera main { get { foreach (Camera c in GameObject.s_all.ConvertAll(g => g.GetComponent<Camera>())) if (c && c.tag == "MainCamera") return c; return null; } }
		public CameraClearFlags clearFlags { get; set; }
		public Color backgroundColor { get; set; }
		public int cullingMask { get; set; } = -1;
		public float depth { get; set; }
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public bool useOcclusionCulling { get; set; }
		public RenderTexture targetTexture { get; set; }
		public void Render() { }
		/// Screen pixels to world: the UI camera maps the screen centre to its position, one unit a pixel.
		public Vector3 ScreenToWorldPoint(Vector3 p) { return transform.position + new Vector3(p.x - Screen.width / 2f, p.y - Screen.height / 2f, p.z); }
		public Vector3 WorldToScreenPoint(Vector3 p) { Vector3 d = p - transform.position; return new Vector3(d.x + Screen.width / 2f, d.y + Screen.height / 2f, d.z); }
	}

	public sealed class AnimationClip : Object
	{
		public float length { get; set; } = 1f;
		public WrapMode wrapMode { get; set; }
	}

	public class AnimationState
	{
		public AnimationClip clip;
		public string name;
		public float time;
		public float normalizedTime;
	}

	/// Legacy animation: clips are played over game time, nothing moves.
	public sealed class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationClip> m_clips = new Dictionary<string, AnimationClip>();
		string m_playing;
		float m_start;
		public AnimationClip clip { get; set; }
		public bool playAutomatically { get; set; } = true;
		public WrapMode wrapMode { get; set; }
		public bool isPlaying { get { AnimationClip c = GetClip(m_playing); return c != null && (c.wrapMode == WrapMode.Loop || Time.time - m_start < c.length); } }
		public void AddClip(AnimationClip c, string name) { m_clips[name] = c; }
		public AnimationClip GetClip(string name) { return name != null && m_clips.TryGetValue(name, out AnimationClip c) ? c : (clip != null && clip.name == name ? clip : null); }
		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string name) { if (GetClip(name) == null) return false; m_playing = name; m_start = Time.time; return true; }
		public void PlayQueued(string name, QueueMode mode = QueueMode.CompleteOthers) { Play(name); }
		public void CrossFade(string name, float fade = 0.3f) { Play(name); }
		public void CrossFadeQueued(string name, float fade = 0.3f, QueueMode mode = QueueMode.CompleteOthers) { Play(name); }
		public void Stop() { m_playing = null; }
		public void Sample() { }
		public AnimationState this[string name] { get { return new AnimationState { clip = GetClip(name), name = name, time = Time.time - m_start }; } }
	}

	public sealed class RuntimeAnimatorController : Object { }

	public sealed class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController { get; set; }
		public float speed { get; set; } = 1f;
		public void Play(string state) { }
		public void SetTrigger(string name) { }
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material material { get; set; }
		public Material sharedMaterial { get { return material; } set { material = value; } }
		public bool castShadows { get; set; }
		public bool receiveShadows { get; set; }
		public bool useLightProbes { get; set; }
		public int sortingOrder { get; set; }
	}
	public sealed class MeshRenderer : Renderer { }
	public sealed class MeshFilter : Component { public Mesh mesh { get; set; } public Mesh sharedMesh { get; set; } }
	public struct CombineInstance { public Mesh mesh; public Matrix4x4 transform; }

	public sealed class ParticleSystem : Component
	{
		float m_start = -1f;
		public bool loop { get; set; }
		public float duration { get; set; } = 1f;
		public bool isPlaying { get { return m_start >= 0f && (loop || Time.time - m_start < duration); } }
		public void Play() { m_start = Time.time; }
		public void Play(bool withChildren) { foreach (ParticleSystem p in withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this }) p.Play(); }
		public void Stop() { m_start = -1f; }
	}

	public class Collider : Component { public bool enabled { get; set; } = true; }
	public sealed class BoxCollider : Collider { public Vector3 size { get; set; } public Vector3 center { get; set; } }
	public sealed class SphereCollider : Collider { public float radius { get; set; } }
	public sealed class CapsuleCollider : Collider { public float radius { get; set; } public float height { get; set; } }
	public sealed class Rigidbody : Component
	{
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; }
		public Vector3 velocity { get; set; }
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { }
	}

	/// No physics scene is simulated: casts hit nothing.
	public static class Physics
	{
		public static RaycastHit[] SphereCastAll(Vector3 origin, float radius, Vector3 direction, float maxDistance, int layerMask) { return new RaycastHit[0]; }
	}

	public static class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest) { }
		public static void Blit(Texture source, RenderTexture dest, Material mat, int pass = -1) { }
	}

	public sealed class Ping
	{
		readonly System.Net.NetworkInformation.Ping m_ping = new System.Net.NetworkInformation.Ping();
		readonly System.Threading.Tasks.Task<System.Net.NetworkInformation.PingReply> m_task;
		public Ping(string address) { m_task = m_ping.SendPingAsync(address, 2000); }
		public bool isDone { get { return m_task.IsCompleted; } }
		public int time { get { return m_task.IsCompletedSuccessfully && m_task.Result.Status == System.Net.NetworkInformation.IPStatus.Success ? (int)m_task.Result.RoundtripTime : -1; } }
	}

	// Immediate-mode GUI: nothing is drawn. EngineLoop runs one OnGUI pass a frame; the host's input waits for the next
	// pass, which takes it as Unity's pass that handles the event: a click on the button or toggle with that caption
	// (Button returns true, Toggle flips), text typed into the text field or area drawn at that place in the pass.
	// GUI.drawn lists what the last pass drew (the host's eyes).
	public sealed class GUIStyleState { public Color textColor { get; set; } public Texture2D background { get; set; } }
	public sealed class GUIStyle
	{
		public GUIStyle() { }
		public GUIStyle(GUIStyle other) { fontSize = other.fontSize; alignment = other.alignment; }
		public GUIStyleState normal { get; set; } = new GUIStyleState();
		public int fontSize { get; set; }
		public TextAnchor alignment { get; set; }
		public bool wordWrap { get; set; }
		public float fixedWidth { get; set; }
		public float fixedHeight { get; set; }
		public FontStyle fontStyle { get; set; }
	}
	public sealed class GUISkin
	{
		public GUIStyle label = new GUIStyle(), button = new GUIStyle(), textField = new GUIStyle(), box = new GUIStyle();
		public GUIStyle verticalScrollbar = new GUIStyle(), verticalScrollbarThumb = new GUIStyle(), horizontalSlider = new GUIStyle(), horizontalSliderThumb = new GUIStyle();
		public GUIStyle GetStyle(string name)
		{
			switch (name.ToLowerInvariant()) { case "button": return button; case "textfield": return textField; case "box": return box; default: return label; }
		}
	}
	public sealed class GUILayoutOption { }
	public static class GUI
	{
		public static GUISkin skin { get; set; } = new GUISkin();
		public static Color color { get; set; } = Color.white;
		public static Matrix4x4 matrix { get; set; }
		public static void Label(Rect r, string text) { Draw("label", text); }
		public static void Label(Rect r, string text, GUIStyle style) { Draw("label", text); }

		public static string clickCaption;
		public static int typedField = -1;
		public static string typedText;
		public static List<string> drawn = new List<string>();
		static List<string> s_drawing = new List<string>();
		static int s_fields;
		internal static void BeginPass() { s_drawing = new List<string>(); s_fields = 0; }
		internal static void EndPass() { drawn = s_drawing; clickCaption = null; typedField = -1; }
		internal static void Draw(string kind, string text) { s_drawing.Add(kind + " \"" + text + "\""); }
		internal static bool Clicked(string kind, string text)
		{
			Draw(kind, text);
			if (text != clickCaption) return false;
			clickCaption = null;
			return true;
		}
		internal static string Field(string text)
		{
			if (s_fields++ == typedField) { text = typedText; typedField = -1; }
			Draw("field " + (s_fields - 1), text);
			return text;
		}
	}
	public static class GUILayout
	{
		static readonly GUILayoutOption s_option = new GUILayoutOption();
		public static GUILayoutOption Width(float w) { return s_option; }
		public static GUILayoutOption Height(float h) { return s_option; }
		public static GUILayoutOption MaxWidth(float w) { return s_option; }
		public static GUILayoutOption MaxHeight(float h) { return s_option; }
		public static void BeginArea(Rect r) { }
		public static void EndArea() { }
		public static void BeginHorizontal(params GUILayoutOption[] o) { }
		public static void EndHorizontal() { }
		public static void BeginVertical(params GUILayoutOption[] o) { }
		public static void EndVertical() { }
		public static Vector2 BeginScrollView(Vector2 pos, params GUILayoutOption[] o) { return pos; }
		public static void EndScrollView() { }
		public static void Space(float pixels) { }
		public static void Label(string text, params GUILayoutOption[] o) { GUI.Draw("label", text); }
		public static void Label(string text, GUIStyle style, params GUILayoutOption[] o) { GUI.Draw("label", text); }
		public static bool Button(string text, params GUILayoutOption[] o) { return GUI.Clicked("button", text); }
		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] o) { return GUI.Clicked("button", text); }
		public static bool Toggle(bool value, string text, params GUILayoutOption[] o) { return GUI.Clicked(value ? "toggle on" : "toggle off", text) != value; }
		public static bool Toggle(bool value, string text, GUIStyle style, params GUILayoutOption[] o) { return GUI.Clicked(value ? "toggle on" : "toggle off", text) != value; }
		public static string TextField(string text, params GUILayoutOption[] o) { return GUI.Field(text); }
		public static string TextArea(string text, params GUILayoutOption[] o) { return GUI.Field(text); }
		public static float HorizontalSlider(float value, float left, float right, params GUILayoutOption[] o) { return value; }
		public static float HorizontalSlider(float value, float left, float right, GUIStyle slider, GUIStyle thumb, params GUILayoutOption[] o) { return value; }
	}
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
}
