// Stand-in for Unity's UnityEngine.Resources: loads plain-text prefabs and PNG sizes from a Resources folder beside the assembly; missing art is blank.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        static string Root
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources"); }
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        internal static void ClearCache()
        {
            cache.Clear();
        }

        static Object Load(string path, Type type)
        {
            string key = type.FullName + "|" + path;
            Object asset;
            if (cache.TryGetValue(key, out asset) && asset != null) return asset;
            asset = Find(path, type);
            if (!ReferenceEquals(asset, null)) cache[key] = asset;
            return asset;
        }

        static Object Find(string path, Type type)
        {
            string file = Path.Combine(Root, path);
            string assetName = path.Split('/').Last();
            bool wantsObject = type.IsAssignableFrom(typeof(GameObject));

            if (wantsObject && File.Exists(file + ".prefab")) return ParsePrefab(File.ReadAllLines(file + ".prefab"));
            if (File.Exists(file + ".png"))
            {
                Texture2D texture = ReadPng(file + ".png");
                texture.name = assetName;
                if (type == typeof(Sprite)) return NamedSprite(texture, assetName);
                if (type.IsAssignableFrom(typeof(Texture2D))) return texture;
            }
            // Unity's Resources.Load gives null when no asset is found. This stub instead makes a
            // blank AudioClip, a 1x1 Texture2D or Sprite, or, for a GameObject or Object request,
            // a placeholder object. It gives null only for other types.
            if (type == typeof(AudioClip)) return new AudioClip { name = assetName };
            if (type == typeof(Texture2D)) return new Texture2D(1, 1) { name = assetName };
            if (type == typeof(Sprite)) return NamedSprite(new Texture2D(1, 1), assetName);
            if (!wantsObject) return null;

            // Placeholder art: a blank object with one child showing a blank sprite.
            GameObject blank = new GameObject(assetName, false);
            GameObject art = new GameObject("Sprite", false);
            art.transform.SetParent(blank.transform, false);
            art.AddComponent<SpriteRenderer>().sprite = NamedSprite(new Texture2D(1, 1), assetName);
            return blank;
        }

        static Sprite NamedSprite(Texture2D texture, string name)
        {
            Sprite sprite = Sprite.Create(texture, new Rect(Vector2.zero, new Vector2(texture.width, texture.height)), new Vector2(0.5f, 0.5f));
            sprite.name = name;
            return sprite;
        }

        // Width and height are big-endian at bytes 16 and 20 (the IHDR chunk).
        static Texture2D ReadPng(string file)
        {
            byte[] bytes = File.ReadAllBytes(file);
            return new Texture2D(BigEndian(bytes, 16), BigEndian(bytes, 20));
        }

        static int BigEndian(byte[] bytes, int at)
        {
            return (bytes[at] << 24) | (bytes[at + 1] << 16) | (bytes[at + 2] << 8) | bytes[at + 3];
        }

        // One GameObject a line: two spaces of indent per level, its name, then component type names.
        static GameObject ParsePrefab(string[] lines)
        {
            GameObject root = null;
            List<GameObject> path = new List<GameObject>();
            foreach (string line in lines)
            {
                string trimmed = line.Trim();
                if (trimmed.Length == 0 || trimmed.StartsWith("#")) continue;
                int depth = (line.Length - line.TrimStart(' ').Length) / 2;
                string[] words = trimmed.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                GameObject go = new GameObject(words[0], false);
                if (root == null) root = go;
                else go.transform.SetParent(path[depth - 1].transform, false);
                if (path.Count > depth) path.RemoveRange(depth, path.Count - depth);
                path.Add(go);

                for (int i = 1; i < words.Length; i++)
                {
                    Type componentType = FindComponentType(words[i]);
                    if (componentType == null) Debug.LogError("Prefab component type not found: " + words[i]);
                    else go.AddComponent(componentType);
                }
            }
            return root;
        }

        static Type FindComponentType(string typeName)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }
                foreach (Type t in types)
                {
                    if ((t.Name == typeName || t.FullName == typeName) && typeof(Component).IsAssignableFrom(t)) return t;
                }
            }
            return null;
        }
    }
}
