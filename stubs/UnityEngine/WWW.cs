// Stand-in for Unity's WWW, WWWForm and AssetBundle. WWW reads file:// URLs and plain paths, and fetches
// http:// from loopback addresses only; it finishes on a later frame. An asset bundle here is the project's own
// plain-text file, read by BundleText.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> m_fields = new List<KeyValuePair<string, string>>();
		public void AddField(string name, string value) { m_fields.Add(new KeyValuePair<string, string>(name, value)); }
		public void AddField(string name, int value) { AddField(name, value.ToString()); }
	}

	public sealed class WWW : IDisposable
	{
		static readonly HttpClient s_http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<byte[]> m_task;
		readonly int m_frame;
		AssetBundle m_bundle;
		string m_error;

		public WWW(string url) : this(url, (WWWForm)null) { }
		public WWW(string url, WWWForm form)
		{
			this.url = url;
			m_frame = Time.frameCount;
			m_task = Fetch(url, form);
		}

		static Task<byte[]> Fetch(string url, WWWForm form)
		{
			if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
			{
				Uri u = new Uri(url);
				if (!u.IsLoopback) return Task.FromException<byte[]>(new IOException("Cannot resolve destination host"));
				if (form == null) return s_http.GetByteArrayAsync(u);
				return s_http.PostAsync(u, new FormUrlEncodedContent(form.m_fields)).ContinueWith(t => t.Result.Content.ReadAsByteArrayAsync().Result);
			}
			string path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? Uri.UnescapeDataString(url.Substring(7)) : url;
			if (path.StartsWith("/") && path.Length > 2 && path[2] == ':') path = path.Substring(1);
			path = path.Replace('\\', '/');
			try { return Task.FromResult(File.ReadAllBytes(path)); }
			catch (Exception e) { return Task.FromException<byte[]>(e is FileNotFoundException || e is DirectoryNotFoundException ? new IOException("404 Not Found") : e); }
		}

		public string url { get; private set; }
		/// Done on the next frame at the soonest, as in Unity.
		public bool isDone { get { return m_task.IsCompleted && Time.frameCount > m_frame; } }
		public float progress { get { return isDone ? 1f : 0f; } }
		public string error
		{
			get
			{
				if (!isDone) return null;
				if (m_error == null && m_task.IsFaulted) { m_error = (m_task.Exception.InnerException ?? m_task.Exception).Message; Debug.LogWarning("WWW " + url + ": " + m_error); }
				return m_error;
			}
		}
		public byte[] bytes { get { return isDone && !m_task.IsFaulted ? m_task.Result : new byte[0]; } }
		public string text { get { byte[] b = bytes; return System.Text.Encoding.UTF8.GetString(b); } }
		public Texture2D texture { get { Texture2D t = new Texture2D(4, 4); t.LoadImage(bytes); return t; } }
		public AssetBundle assetBundle { get { if (m_bundle == null && isDone && error == null) m_bundle = AssetBundle.FromText(Path.GetFileNameWithoutExtension(url), text); return m_bundle; } }
		public void Dispose() { }
		public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
		public static string UnEscapeURL(string s) { return Uri.UnescapeDataString(s); }
	}

	public sealed class AssetBundle : Object
	{
		readonly List<Object> m_assets;
		AssetBundle(List<Object> assets) { m_assets = assets; }
		internal static AssetBundle FromText(string name, string text) { return new AssetBundle(BundleText.Read(text)) { name = name }; }
		public Object mainAsset { get { return m_assets.FirstOrDefault(); } }
		public Object LoadAsset(string name) { return m_assets.FirstOrDefault(a => string.Equals(a.name, name, StringComparison.OrdinalIgnoreCase)) ?? mainAsset; }
		public T LoadAsset<T>(string name) where T : Object { return m_assets.OfType<T>().FirstOrDefault(a => string.Equals(a.name, name, StringComparison.OrdinalIgnoreCase)); }
		public Object[] LoadAllAssets() { return m_assets.ToArray(); }
		public void Unload(bool unloadAllLoadedObjects) { }
	}
}
