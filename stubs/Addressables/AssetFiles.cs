// Part of the Addressables stand-in: reads the asset files under Assets/ in the build output.
// Each file is one asset: "type" is its C# type, "labels" its labels, the rest its fields by name.
// A prefab is a GameObject with "name", "position" and "components"; a component field that holds
// a type name is tied to the prefab's component of that type.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine.AddressableAssets
{
    internal static class AssetFiles
    {
        private const BindingFlags MemberFlags =
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static readonly string Root = Path.Combine(AppContext.BaseDirectory, "Assets");
        private static Dictionary<string, string[]> labels;

        private static Dictionary<string, string[]> Labels => labels ??= Directory
            .EnumerateFiles(Root, "*.json", SearchOption.AllDirectories)
            .ToDictionary(
                f => Path.ChangeExtension(Path.GetRelativePath(Root, f), null).Replace('\\', '/'),
                f =>
                {
                    using var document = JsonDocument.Parse(File.ReadAllText(f));
                    return document.RootElement.TryGetProperty("labels", out var list)
                        ? list.EnumerateArray().Select(l => l.GetString()).ToArray()
                        : Array.Empty<string>();
                });

        public static IEnumerable<object> Keys => Labels.Keys.Concat(Labels.Values.SelectMany(l => l)).Distinct();

        public static IEnumerable<string> Find(string key) =>
            Labels.Where(a => a.Key == key || a.Value.Contains(key)).Select(a => a.Key).OrderBy(a => a);

        public static object Load(string address, Type expected)
        {
            var path = Path.Combine(Root, address + ".json");
            if (!File.Exists(path))
                throw new InvalidOperationException($"No asset at address {address}");
            using var document = JsonDocument.Parse(File.ReadAllText(path));
            var asset = Create(document.RootElement, expected);
            if (asset is Object obj)
                obj.name ??= Path.GetFileName(address);
            return asset is GameObject gameObject && typeof(Component).IsAssignableFrom(expected)
                ? gameObject.GetComponent(expected)
                : asset;
        }

        private static object Create(JsonElement json, Type declared)
        {
            var type = json.TryGetProperty("type", out var typeName) ? FindType(typeName.GetString()) : declared;
            if (type == typeof(GameObject))
                return CreatePrefab(json);
            var obj = Activator.CreateInstance(type, true);
            Fill(obj, json, null);
            return obj;
        }

        private static GameObject CreatePrefab(JsonElement json)
        {
            var gameObject = new GameObject(json.TryGetProperty("name", out var name) ? name.GetString() : null);
            gameObject.MarkAsAsset();
            if (json.TryGetProperty("position", out var position))
                gameObject.transform.position = (Vector3)Convert(position, typeof(Vector3), null);
            var components = json.GetProperty("components").EnumerateArray()
                .Select(c => (component: gameObject.AddComponent(FindType(c.GetProperty("type").GetString())), json: c))
                .ToList();
            foreach (var (component, fields) in components)
                Fill(component, fields, gameObject);
            return gameObject;
        }

        private static void Fill(object target, JsonElement json, GameObject owner)
        {
            foreach (var property in json.EnumerateObject())
            {
                if (property.Name is "type" or "labels")
                    continue;
                var member = FindMember(target.GetType(), property.Name);
                switch (member)
                {
                    case FieldInfo field:
                        field.SetValue(target, Convert(property.Value, field.FieldType, owner));
                        break;
                    case PropertyInfo prop:
                        prop.SetValue(target, Convert(property.Value, prop.PropertyType, owner));
                        break;
                    default:
                        throw new InvalidOperationException($"{target.GetType()} has no member {property.Name}");
                }
            }
        }

        private static MemberInfo FindMember(Type type, string name)
        {
            for (; type != null; type = type.BaseType)
            {
                var member = (MemberInfo)type.GetField(name, MemberFlags) ?? type.GetProperty(name, MemberFlags);
                if (member != null)
                    return member;
            }

            return null;
        }

        private static object Convert(JsonElement value, Type type, GameObject owner)
        {
            if (value.ValueKind == JsonValueKind.Null)
                return null;
            if (type == typeof(AssetReference))
                return new AssetReference(value.GetString());
            if (type.IsEnum)
                return value.ValueKind == JsonValueKind.String
                    ? Enum.Parse(type, value.GetString())
                    : Enum.ToObject(type, value.GetInt32());
            if (type == typeof(Vector3) || type == typeof(Vector2))
            {
                var a = value.EnumerateArray().Select(e => e.GetSingle()).ToArray();
                return type == typeof(Vector3) ? new Vector3(a[0], a[1], a[2]) : new Vector2(a[0], a[1]);
            }

            if (owner != null && typeof(Component).IsAssignableFrom(type))
                return owner.GetComponent(FindType(value.GetString()));
            if (typeof(Object).IsAssignableFrom(type) && value.ValueKind == JsonValueKind.String)
                return Load(value.GetString(), type);
            if (type.IsArray)
            {
                var items = value.EnumerateArray().Select(e => Convert(e, type.GetElementType(), owner)).ToArray();
                var array = Array.CreateInstance(type.GetElementType(), items.Length);
                Array.Copy(items, array, items.Length);
                return array;
            }

            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var item in value.EnumerateArray())
                    list.Add(Convert(item, type.GetGenericArguments()[0], owner));
                return list;
            }

            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Dictionary<,>))
            {
                var arguments = type.GetGenericArguments();
                var dictionary = (IDictionary)Activator.CreateInstance(type);
                foreach (var entry in value.EnumerateObject())
                    dictionary[arguments[0].IsEnum ? Enum.Parse(arguments[0], entry.Name) : entry.Name] =
                        Convert(entry.Value, arguments[1], owner);
                return dictionary;
            }

            return value.ValueKind == JsonValueKind.Object ? Create(value, type) : value.Deserialize(type);
        }

        private static Type FindType(string fullName) =>
            AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(fullName)).FirstOrDefault(t => t != null) ??
            throw new InvalidOperationException($"No type {fullName}");
    }
}
