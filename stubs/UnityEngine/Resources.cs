// Stand-in for the Unity engine's Resources.Load: reads Resources/<path>.json beside the build and
// fills a new component's public fields from it, as JsonUtility does; the object is kept out of
// the scene, as an asset is. As in the engine, a component's constructor may not load.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Builds a new component from Resources/&lt;path&gt;.json on each call and gives null when the
    /// file is absent, as Unity does for a missing asset; a call made while a component is being
    /// constructed throws InvalidOperationException here, where Unity throws UnityException.
    /// </summary>
    public static class Resources
    {
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (Engine.constructing)
                throw new InvalidOperationException("Resources.Load can't be called while a component is being constructed; call it from Awake or Start.");
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            if (!File.Exists(file)) return null;
            GameObject asset = Engine.MakePrefab(new GameObject(path));
            Component c = asset.AddComponent(systemTypeInstance);
            using (JsonDocument json = JsonDocument.Parse(File.ReadAllText(file)))
                Fill(c, json.RootElement);
            return c;
        }

        static void Fill(object target, JsonElement json)
        {
            foreach (FieldInfo f in Engine.SerializedFields(target.GetType()))
                if (json.TryGetProperty(f.Name, out JsonElement value))
                    f.SetValue(target, Read(value, f.FieldType));
        }

        static object Read(JsonElement json, Type type)
        {
            if (type == typeof(AudioClip))
                return new AudioClip(json.GetProperty("name").GetString(), json.GetProperty("length").GetSingle());
            if (type.IsEnum)
                return json.ValueKind == JsonValueKind.String ? Enum.Parse(type, json.GetString()) : Enum.ToObject(type, json.GetInt32());
            if (type.IsArray || type.IsGenericType)
            {
                Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                object[] items = json.EnumerateArray().Select(e => Read(e, element)).ToArray();
                if (type.IsArray)
                {
                    Array array = Array.CreateInstance(element, items.Length);
                    Array.Copy(items, array, items.Length);
                    return array;
                }
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object item in items) list.Add(item);
                return list;
            }
            if (type.IsClass && type != typeof(string))
            {
                object instance = Activator.CreateInstance(type, true);
                Fill(instance, json);
                return instance;
            }
            return json.Deserialize(type);
        }
    }
}
