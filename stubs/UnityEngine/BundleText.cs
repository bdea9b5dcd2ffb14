// Reads the project's plain-text asset bundles (the stand-in's form of Unity's binary bundles).
//
//   # a comment
//   @GameObject PanelHall            a prefab: the lines below, indented two spaces a level, are its tree
//   PanelHall Image                    node name, then its components (UnityEngine or the game's own, by class name)
//     btnStart Button Image            name=value sets a property or field of the last component named before it,
//       Text Text text="开始"           or of the GameObject itself (active=false, layer=5) when none is named yet;
//     input InputField textComponent=input/Text      a value naming a node (path from the root) for a component
//                                       or GameObject member is that node's component or object; a Sprite member
//                                       gets a blank sprite of that name; numbers, booleans, enums, "x,y" vectors
//                                       and "r,g,b,a" colours are parsed
//   @TextAsset tb_item                a text asset: the lines below, as they are, up to the next line starting with @
//   @Sprite icon_gold                 any other type: a blank placeholder asset of that name (missing art)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static class BundleText
	{
		static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>();

		public static List<Object> Read(string text)
		{
			List<Object> assets = new List<Object>();
			string[] lines = text.Replace("\r\n", "\n").Split('\n');
			int i = 0;
			while (i < lines.Length)
			{
				string line = lines[i++];
				if (!line.StartsWith("@")) continue;
				string[] head = line.Substring(1).Trim().Split(new[] { ' ' }, 2);
				string kind = head[0], name = head.Length > 1 ? head[1].Trim() : "";
				int start = i;
				while (i < lines.Length && !lines[i].StartsWith("@")) i++;
				string[] body = lines.Skip(start).Take(i - start).ToArray();
				if (kind == "TextAsset")
				{
					int n = body.Length;
					while (n > 0 && body[n - 1].Length == 0) n--;
					assets.Add(new TextAsset(string.Join("\n", body.Take(n))) { name = name });
				}
				else if (kind == "GameObject") assets.Add(ReadPrefab(name, body));
				else if (kind == "Sprite") assets.Add(Sprite.Blank(name));
				else if (kind == "Texture2D") assets.Add(new Texture2D(4, 4) { name = name });
				else if (kind == "Shader") assets.Add(Shader.Find(name));
				else if (kind == "Material") assets.Add(new Material(Shader.Find(name)) { name = name });
				else
				{
					Object o = (Object)Activator.CreateInstance(FindType(kind), true);
					o.name = name;
					assets.Add(o);
				}
			}
			return assets;
		}

		static GameObject ReadPrefab(string name, string[] body)
		{
			GameObject root = null;
			List<GameObject> stack = new List<GameObject>();
			List<Action> links = new List<Action>();
			foreach (string raw in body)
			{
				string t = raw.TrimStart(' ', '\t');
				if (t.Length == 0 || t.StartsWith("#")) continue;
				int depth = 0;
				foreach (char c in raw) { if (c == '\t') depth += 2; else if (c == ' ') depth++; else break; }
				depth /= 2;
				List<string> tokens = Tokens(t);
				GameObject go = new GameObject(tokens[0], true);
				if (root == null) { root = go; go.m_asset = true; }
				else go.transform.SetParent(stack[Math.Min(depth, stack.Count) - 1].transform, false);
				if (stack.Count > depth) stack.RemoveRange(depth, stack.Count - depth);
				stack.Add(go);
				object target = go;
				foreach (string tok in tokens.Skip(1))
				{
					int eq = tok.IndexOf('=');
					if (eq < 0) { target = go.AddComponent(FindType(tok)); continue; }
					string member = tok.Substring(0, eq), value = tok.Substring(eq + 1);
					object tgt = target;
					links.Add(() => Set(tgt, member, value, root));
				}
			}
			if (root == null) root = new GameObject(name, true) { m_asset = true };
			foreach (Action a in links) a();
			return root;
		}

		static List<string> Tokens(string s)
		{
			List<string> list = new List<string>();
			StringBuilder b = new StringBuilder();
			bool quoted = false;
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '"') { quoted = !quoted; continue; }
				if (c == '\\' && quoted && i + 1 < s.Length) { char n = s[++i]; b.Append(n == 'n' ? '\n' : n); continue; }
				if (c == ' ' && !quoted) { if (b.Length > 0) { list.Add(b.ToString()); b.Clear(); } continue; }
				b.Append(c);
			}
			if (b.Length > 0) list.Add(b.ToString());
			return list;
		}

		public static Type FindType(string name)
		{
			if (s_types.TryGetValue(name, out Type t)) return t;
			// this engine's own load context first: a test may hold a second copy of the player in a context of its own
			System.Runtime.Loader.AssemblyLoadContext own = System.Runtime.Loader.AssemblyLoadContext.GetLoadContext(typeof(BundleText).Assembly);
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies().OrderBy(a => a == typeof(BundleText).Assembly ? 0 : System.Runtime.Loader.AssemblyLoadContext.GetLoadContext(a) == own ? 1 : 2))
			{
				Type[] types;
				try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(x => x != null).ToArray(); }
				t = types.FirstOrDefault(x => x.Name == name && typeof(Object).IsAssignableFrom(x)) ?? types.FirstOrDefault(x => x.FullName == name);
				if (t != null) break;
			}
			if (t == null) throw new FormatException("unknown type in bundle: " + name);
			return s_types[name] = t;
		}

		static void Set(object target, string member, string value, GameObject root)
		{
			if (target is GameObject go && member == "active") { go.m_activeSelf = bool.Parse(value); return; }
			Type type = target.GetType();
			for (Type ty = type; ty != null; ty = ty.BaseType)
			{
				PropertyInfo p = ty.GetProperty(member, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				if (p != null && p.CanWrite) { p.SetValue(target, Parse(p.PropertyType, value, root)); return; }
				FieldInfo f = ty.GetField(member, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				if (f != null) { f.SetValue(target, Parse(f.FieldType, value, root)); return; }
			}
			throw new FormatException("no member " + member + " on " + type.Name);
		}

		static object Parse(Type t, string v, GameObject root)
		{
			CultureInfo inv = CultureInfo.InvariantCulture;
			if (t == typeof(string)) return v;
			if (t == typeof(bool)) return bool.Parse(v);
			if (t.IsEnum) return Enum.Parse(t, v);
			if (t.IsPrimitive) return Convert.ChangeType(v, t, inv);
			float[] f = t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Color) ? v.Split(',').Select(x => float.Parse(x, inv)).ToArray() : null;
			if (t == typeof(Vector2)) return new Vector2(f[0], f[1]);
			if (t == typeof(Vector3)) return new Vector3(f[0], f[1], f.Length > 2 ? f[2] : 0);
			if (t == typeof(Color)) return new Color(f[0], f[1], f[2], f.Length > 3 ? f[3] : 1);
			if (t == typeof(Sprite)) return Sprite.Blank(v);
			Transform node = v == root.name ? root.transform : root.transform.Find(v);
			if (node == null) throw new FormatException("no node " + v + " in " + root.name);
			if (t == typeof(GameObject)) return node.gameObject;
			if (typeof(Component).IsAssignableFrom(t)) return node.gameObject.GetComponent(t);
			if (t.IsArray && typeof(Component).IsAssignableFrom(t.GetElementType()))
			{
				Array arr = Array.CreateInstance(t.GetElementType(), node.childCount);
				for (int i = 0; i < node.childCount; i++) arr.SetValue(node.GetChild(i).gameObject.GetComponent(t.GetElementType()), i);
				return arr;
			}
			throw new FormatException("cannot read a " + t.Name + " from " + v);
		}
	}
}
