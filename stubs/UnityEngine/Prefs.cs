// Stand-in for the Unity engine's PlayerPrefs, JsonUtility, Resources and TextAsset (UnityEngine).
// PlayerPrefs live in a JSON file whose path the host sets (Engine.PrefsPath), in memory without one. JsonUtility
// follows Unity's serializer rules on Newtonsoft.Json. Resources.Load<TextAsset> reads src/Resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
	/// <summary>
	/// Only string values, DeleteAll and Save are offered here. Unity's PlayerPrefs also has
	/// GetInt, SetInt, GetFloat, SetFloat, HasKey and DeleteKey, which this stub lacks, though Open
	/// still loads whole and decimal numbers from the file.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		internal static string path;

		internal static void Open(string file)
		{
			path = file; values.Clear();
			if (file == null || !File.Exists(file)) return;
			foreach (var p in JObject.Parse(File.ReadAllText(file)).Properties())
				values[p.Name] = p.Value.Type == JTokenType.Integer ? (object)p.Value.Value<int>() : p.Value.Type == JTokenType.Float ? (object)p.Value.Value<float>() : p.Value.Value<string>();
		}

		public static void SetString(string key, string value) => values[key] = value ?? "";
		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void DeleteAll() => values.Clear();
		public static void Save()
		{
			if (path == null) return;
			var o = new JObject();
			foreach (var kv in values) o[kv.Key] = JToken.FromObject(kv.Value);
			File.WriteAllText(path, o.ToString());
		}
	}

	public static class JsonUtility
	{
		sealed class Contract : DefaultContractResolver
		{
			protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization ms)
			{
				var stop = typeof(MonoBehaviour).IsAssignableFrom(type) ? typeof(MonoBehaviour) : typeof(object);
				return Ser.Fields(type, stop, false).Select(f =>
				{
					var p = CreateProperty(f, ms);
					p.PropertyName = f.Name; p.Readable = p.Writable = true; p.Ignored = false; p.ValueProvider = new Provider(f);
					return p;
				}).ToList();
			}
		}

		/// <summary>Never writes null: a null string, array, list or [Serializable] object is written as its empty/default form.</summary>
		sealed class Provider : IValueProvider
		{
			readonly FieldInfo f;
			public Provider(FieldInfo f) { this.f = f; }
			public void SetValue(object target, object value) => f.SetValue(target, value);
			public object GetValue(object target)
			{
				var v = f.GetValue(target); var t = f.FieldType;
				if (v != null) return v;
				if (t == typeof(string)) return "";
				var e = Ser.Elem(t);
				if (e != null) return t.IsArray ? Array.CreateInstance(e, 0) : Activator.CreateInstance(t);
				return Ser.Custom(t) ? Ser.New(t) : null;
			}
		}

		static readonly JsonSerializerSettings settings = new JsonSerializerSettings
		{
			ContractResolver = new Contract(), ObjectCreationHandling = ObjectCreationHandling.Replace,
			ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor, MissingMemberHandling = MissingMemberHandling.Ignore,
			ReferenceLoopHandling = ReferenceLoopHandling.Ignore, Culture = System.Globalization.CultureInfo.InvariantCulture,
		};

		public static string ToJson(object obj) => ToJson(obj, false);
		public static string ToJson(object obj, bool prettyPrint) => obj == null ? "" : JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, settings);
		public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));
		public static object FromJson(string json, Type type)
		{
			if (string.IsNullOrEmpty(json)) return null;
			var o = Ser.New(type); Populate(json, o); return o;
		}
		public static void FromJsonOverwrite(string json, object objectToOverwrite) { if (!string.IsNullOrEmpty(json)) Populate(json, objectToOverwrite); }
		/// <summary>Malformed JSON throws ArgumentException, as the engine's parser does.</summary>
		static void Populate(string json, object o)
		{
			try { JsonConvert.PopulateObject(json, o, settings); }
			catch (JsonException e) { throw new ArgumentException("JSON parse error: " + e.Message, e); }
		}
	}

	public class TextAsset : Object
	{
		readonly byte[] data;
		internal TextAsset(byte[] bytes) { data = bytes; }
		public string text => System.Text.Encoding.UTF8.GetString(data).TrimStart('\uFEFF');
	}

	public static class Resources
	{
		static string Root()
		{
			if (Engine.ResourcesPath != null) return Engine.ResourcesPath;
			for (var d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
			{
				var p = Path.Combine(d.FullName, "src", "Resources");
				if (Directory.Exists(p)) return Engine.ResourcesPath = p;
			}
			return null;
		}

		/// <summary>Text assets only (.txt, .json, .bytes); other asset types are not kept by this stand-in and come back null.</summary>
		public static Object Load(string path, Type type)
		{
			if (!type.IsAssignableFrom(typeof(TextAsset)) || Root() == null) return null;
			foreach (var ext in new[] { ".txt", ".json", ".bytes" })
			{
				var f = Path.Combine(Root(), path + ext);
				if (File.Exists(f)) return new TextAsset(File.ReadAllBytes(f)) { name = Path.GetFileName(path) };
			}
			return null;
		}
		public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
		/// <summary>
		/// This stub frees nothing and returns an operation that is already done, with progress 1.
		/// In Unity the unload runs asynchronously and the operation completes on a later frame.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { var op = new AsyncOperation(); op.Done(); return op; }
	}
}
