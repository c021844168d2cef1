// Stand-in for the Unity engine: assets, Resources, AssetBundle (a bundle file is one JSON object keyed by asset name), WWW.
// An asset that is not held anywhere loads as a blank placeholder named after it (no art exists here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly string content;
        public TextAsset() : this("") { }
        public TextAsset(string text) { content = text ?? ""; }
        public string text { get { return content; } }
        public override string ToString() { return content; }
    }
    public class Texture : Object
    {
    }
    public class Sprite : Object
    {
    }
    public class Font : Object { }
    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new shader in this stub, unlike Unity, where Shader.Find returns null
        /// for a shader it cannot find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }
    public class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public Material() { }
        public Material(Shader shader) { this.shader = shader; }
        public Shader shader { get; set; }
        public void SetFloat(string name, float value) { props[name] = value; }
    }
    public class AudioClip : Object
    {
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; } = true;
    }
    public class AssetBundleCreateRequest : AsyncOperation
    {
        public AssetBundle assetBundle { get; internal set; }
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static Object Load(string path, Type type)
        {
            string root = Path.Combine(Application.dataPath, "Resources", path);
            foreach (string ext in new[] { ".txt", ".json", ".bytes" })
                if (File.Exists(root + ext) && type.IsAssignableFrom(typeof(TextAsset)))
                    return new TextAsset(File.ReadAllText(root + ext)) { name = Path.GetFileName(path) };
            // A path with no text file behind it gives a blank placeholder here, or null for the
            // types Placeholders.Make declines, unlike Unity, whose Resources.Load returns null
            // for a missing asset.
            return Placeholders.Make(path, Path.GetFileName(path), type);
        }
    }

    /// <summary>Blank stand-ins for art that does not exist here, one per asset path.</summary>
    public static class Placeholders
    {
        static readonly Dictionary<string, Object> made = new Dictionary<string, Object>();
        static readonly Dictionary<string, Type> behaviours = new Dictionary<string, Type>();

        public static Object Make(string key, string name, Type type)
        {
            if (type == typeof(TextAsset) || type == typeof(AssetBundleManifest) || type == typeof(Object)) return null;
            key = type.FullName + ":" + key;
            if (made.TryGetValue(key, out Object o) && o) return o;
            if (type == typeof(GameObject)) o = Prefab(name);
            else if (typeof(Component).IsAssignableFrom(type)) o = Prefab(name).GetComponent(type);
            else if (!type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null) o = (Object)Activator.CreateInstance(type);
            if (o == null) return null;
            o.name = name;
            made[key] = o;
            return o;
        }

        /// <summary>A blank prefab carrying the MonoBehaviour whose class has the prefab's name, if the project has one.</summary>
        public static GameObject Prefab(string name)
        {
            GameObject go = new GameObject(name, true) { placeholder = true };
            Type t = BehaviourNamed(name);
            if (t != null) go.AddComponent(t);
            return go;
        }
        /// <summary>
        /// A prefab whose view the bundle holds: a JSON object of child names, each a view itself; "@" lists the
        /// components of that object by class name, "@off" true leaves it inactive. What the view leaves out is made on demand.
        /// </summary>
        public static GameObject View(string name, string json)
        {
            GameObject go = Prefab(name);
            go.viewNames = new HashSet<string>();
            using (JsonDocument doc = JsonDocument.Parse(json)) Build(go, doc.RootElement);
            return go;
        }
        static void Build(GameObject go, JsonElement view)
        {
            foreach (JsonProperty p in view.EnumerateObject())
            {
                if (p.Name == "@")
                {
                    foreach (JsonElement c in p.Value.EnumerateArray())
                    {
                        Type t = BehaviourNamed(c.GetString());
                        if (t == null) throw new ArgumentException("no component class " + c.GetString());
                        if (go.FindComponent(t) == null) go.AddComponent(t);
                    }
                }
                else if (p.Name == "@off") go.activeSelfValue = !p.Value.GetBoolean();
                else
                {
                    GameObject child = new GameObject(p.Name, true) { placeholder = true, viewNames = go.viewNames };
                    go.viewNames.Add(p.Name);
                    child.transform.SetParent(go.transform, false);
                    Build(child, p.Value);
                }
            }
        }
        static Type BehaviourNamed(string name)
        {
            lock (behaviours)
            {
                if (behaviours.TryGetValue(name, out Type t)) return t;
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] types;
                    try { types = asm.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { types = e.Types.Where(x => x != null).ToArray(); }
                    t = types.FirstOrDefault(x => x.Name == name && typeof(MonoBehaviour).IsAssignableFrom(x) && !x.IsAbstract && !x.IsGenericType);
                    if (t != null) break;
                }
                behaviours[name] = t;
                return t;
            }
        }
    }

    public class AssetBundleManifest : Object
    {
        internal Dictionary<string, string[]> deps = new Dictionary<string, string[]>();
        public string[] GetAllDependencies(string assetBundleName)
        {
            var res = new List<string>();
            var todo = new Queue<string>(new[] { assetBundleName });
            while (todo.Count > 0)
                if (deps.TryGetValue(todo.Dequeue(), out string[] d))
                    foreach (string s in d) if (!res.Contains(s)) { res.Add(s); todo.Enqueue(s); }
            return res.ToArray();
        }
    }

    public class AssetBundle : Object
    {
        static readonly Dictionary<string, AssetBundle> loaded = new Dictionary<string, AssetBundle>();
        readonly Dictionary<string, string> assets = new Dictionary<string, string>();
        readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        /// <summary>Names the bundle file maps to null: assets another bundle holds, which this one does not load.</summary>
        readonly HashSet<string> elsewhere = new HashSet<string>();
        string path;

        public static AssetBundle LoadFromFile(string path)
        {
            string full = Path.GetFullPath(path);
            if (loaded.TryGetValue(full, out AssetBundle b) && b)
            {
                Debug.LogError("The AssetBundle '" + path + "' can't be loaded because another AssetBundle with the same files is already loaded.");
                return null;
            }
            if (!File.Exists(full)) { Debug.LogError("Unable to open archive file: " + path); return null; }
            b = new AssetBundle { path = full, name = BundleName(full) };
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(full)))
                foreach (JsonProperty p in doc.RootElement.EnumerateObject())
                    if (p.Value.ValueKind == JsonValueKind.Null) b.elsewhere.Add(p.Name);
                    else b.assets[p.Name] = p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString() : p.Value.GetRawText();
            loaded[full] = b;
            return b;
        }
        /// <summary>The bundle's name: its path below the build folder, the folder that holds a manifest bundle named after itself.</summary>
        static string BundleName(string full)
        {
            for (DirectoryInfo d = new DirectoryInfo(Path.GetDirectoryName(full)); d != null; d = d.Parent)
                if (File.Exists(Path.Combine(d.FullName, d.Name)))
                    return Path.GetRelativePath(d.FullName, full).Replace('\\', '/');
            return Path.GetFileName(full);
        }
        /// <summary>
        /// The bundle loads at once and the request is already done, unlike Unity, where the load
        /// runs over later frames and isDone stays false until it ends.
        /// </summary>
        public static AssetBundleCreateRequest LoadFromFileAsync(string path) { return new AssetBundleCreateRequest { assetBundle = LoadFromFile(path) }; }

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
        public T LoadAsset<T>(string name) where T : Object { return LoadAsset(name, typeof(T)) as T; }
        public Object LoadAsset(string name, Type type)
        {
            if (elsewhere.Contains(name)) return null;
            if (cache.TryGetValue(type.FullName + ":" + name, out Object o) && o) return o;
            if (assets.TryGetValue(name, out string text))
            {
                if (type == typeof(AssetBundleManifest) || (type == typeof(Object) && name == "AssetBundleManifest"))
                {
                    var m = new AssetBundleManifest { name = name };
                    using (JsonDocument doc = JsonDocument.Parse(text))
                        foreach (JsonProperty p in doc.RootElement.EnumerateObject())
                            m.deps[p.Name] = p.Value.EnumerateArray().Select(e => e.GetString()).ToArray();
                    o = m;
                }
                else if (type.IsAssignableFrom(typeof(TextAsset))) o = new TextAsset(text) { name = name };
                else if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
                {
                    GameObject view = Placeholders.View(name, text);
                    o = type == typeof(GameObject) ? (Object)view : view.GetComponent(type);
                }
                else o = WithData(Placeholders.Make(path + "/" + name, name, type), text);
            }
            // A name the bundle does not hold still gives a placeholder here, unlike Unity, which
            // returns null for an asset missing from the bundle.
            if (o == null) o = Placeholders.Make(path + "/" + name, name, type);
            if (o != null) cache[type.FullName + ":" + name] = o;
            return o;
        }
        /// <summary>An asset that keeps its data in a TextAsset field (e.g. a skeleton's JSON) gets the text the bundle holds.</summary>
        static Object WithData(Object asset, string text)
        {
            if (asset == null) return null;
            foreach (var f in asset.GetType().GetFields())
                if (f.FieldType == typeof(TextAsset)) { f.SetValue(asset, new TextAsset(text) { name = asset.name }); break; }
            return asset;
        }
        public Object[] LoadAllAssets(Type type)
        {
            // every asset the bundle holds, as that type (e.g. the sprites of an atlas bundle)
            var res = new List<Object>();
            foreach (string n in assets.Keys)
            {
                Object o = LoadAsset(n, type.IsAssignableFrom(typeof(TextAsset)) ? typeof(TextAsset) : type);
                if (o != null) res.Add(o);
            }
            return res.ToArray();
        }
        /// <summary>
        /// unloadAllLoadedObjects is ignored here, so the assets already loaded from the bundle
        /// stay alive, unlike Unity, which destroys them when it is true.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            loaded.Remove(path);
            destroyed = true;
        }
    }

    /// <summary>Legacy WWW: http(s) through HttpClient, file:// from disk.</summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        volatile bool done;
        byte[] data;
        string err;

        public WWW(string url)
        {
            this.url = url;
            if (url.StartsWith("file://") || !url.Contains("://"))
            {
                string p = url.StartsWith("file://") ? url.Substring(7) : url;
                try { data = File.ReadAllBytes(p); }
                catch (Exception e) { err = e.Message; }
                done = true;
                return;
            }
            http.GetAsync(url).ContinueWith(t =>
            {
                try
                {
                    var resp = t.Result;
                    data = resp.Content.ReadAsByteArrayAsync().Result;
                    if (!resp.IsSuccessStatusCode) err = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                }
                catch (Exception e) { err = (e.InnerException ?? e).Message; }
                done = true;
            });
        }
        public string url { get; }
        public string error { get { return done ? err : null; } }
        public byte[] bytes { get { return data ?? new byte[0]; } }
        public string text { get { return data == null ? "" : Encoding.UTF8.GetString(data); } }
        /// <summary>
        /// Always null in this stub, unlike Unity, where the downloaded data of a bundle gives its
        /// AssetBundle.
        /// </summary>
        public AssetBundle assetBundle { get { return null; } }
        public override bool keepWaiting { get { return !done; } }
        public void Dispose() { }
    }
}
