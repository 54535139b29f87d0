// Stands in for the Unity engine: which fields Unity serializes, the copy Instantiate makes, and ScriptableObject assets read from JSON.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
	internal static class SerializedFields
	{
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		static readonly Dictionary<Type, List<FieldInfo>> s_Cache = new Dictionary<Type, List<FieldInfo>>();

		static bool IsEngineBase(Type t)
		{
			return t == null || t == typeof(object) || t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour)
				|| t == typeof(MonoBehaviour) || t == typeof(ScriptableObject) || t == typeof(Transform) || t == typeof(GameObject);
		}

		static bool IsEngineType(Type t)
		{
			return t.Namespace != null && t.Namespace.StartsWith("UnityEngine");
		}

		// Script fields as Unity serializes them: public or [SerializeField], not readonly or
		// [NonSerialized], of a serializable type. The engine's own component types keep all their state.
		public static List<FieldInfo> Of(Type type)
		{
			List<FieldInfo> fields;
			if (s_Cache.TryGetValue(type, out fields))
				return fields;
			fields = new List<FieldInfo>();
			for (Type t = type; !IsEngineBase(t); t = t.BaseType)
			{
				bool engine = IsEngineType(t);
				foreach (FieldInfo f in t.GetFields(Flags))
				{
					if (f.IsInitOnly || f.IsLiteral)
						continue;
					if (engine || (!f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && IsSerializable(f.FieldType)))
						fields.Add(f);
				}
			}
			s_Cache[type] = fields;
			return fields;
		}

		public static bool IsSerializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
				return true;
			if (t.IsArray)
				return t.GetArrayRank() == 1 && IsSerializable(t.GetElementType());
			// Element types are checked recursively, so a List of Lists or an array of arrays
			// counts as serializable here; Unity does not serialize such nested collections.
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return IsSerializable(t.GetGenericArguments()[0]);
			if (t.IsValueType && IsEngineType(t))
				return true;
			if (t.Namespace != null && t.Namespace.StartsWith("System"))
				return false;
			return !t.IsAbstract && !t.IsInterface && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t);
		}

		static readonly object Skip = new object();

		public static void Copy(object source, object target, Dictionary<object, object> map, int depth)
		{
			foreach (FieldInfo f in Of(source.GetType()))
			{
				object value = CloneValue(f.GetValue(source), map, depth);
				if (value != Skip)
					f.SetValue(target, value);
			}
		}

		// Engine objects inside the copied hierarchy are swapped for their copies; others keep the reference.
		static object CloneValue(object value, Dictionary<object, object> map, int depth)
		{
			if (value == null)
				return null;
			if (value is Object)
			{
				object copy;
				return map != null && map.TryGetValue(value, out copy) ? copy : value;
			}
			if (value is Delegate)
				return Remap((Delegate)value, map);
			Type t = value.GetType();
			if (t.IsPrimitive || t.IsEnum || value is string || (t.IsValueType && IsEngineType(t)))
				return value;
			if (depth > 10)
				return Skip;
			if (t.IsArray)
			{
				Array source = (Array)value;
				Array copy = Array.CreateInstance(t.GetElementType(), source.Length);
				for (int i = 0; i < source.Length; i++)
				{
					object element = CloneValue(source.GetValue(i), map, depth + 1);
					copy.SetValue(element == Skip ? null : element, i);
				}
				return copy;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(t);
				foreach (object item in (IList)value)
				{
					object element = CloneValue(item, map, depth + 1);
					copy.Add(element == Skip ? null : element);
				}
				return copy;
			}
			if (!IsSerializable(t))
				return Skip;
			object result = t.IsValueType ? RuntimeHelpers.GetObjectValue(value) : CreateInstance(t);
			Copy(value, result, map, depth + 1);
			return result;
		}

		// A listener on an object inside the copied hierarchy is moved to that object's copy.
		static Delegate Remap(Delegate d, Dictionary<object, object> map)
		{
			Delegate result = null;
			foreach (Delegate single in d.GetInvocationList())
			{
				object target;
				Delegate copy = single;
				if (single.Target != null && map != null && map.TryGetValue(single.Target, out target))
					copy = Delegate.CreateDelegate(single.GetType(), target, single.Method);
				result = Delegate.Combine(result, copy);
			}
			return result;
		}

		static object CreateInstance(Type t)
		{
			if (t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
				return Activator.CreateInstance(t, true);
			return RuntimeHelpers.GetUninitializedObject(t);
		}
	}

	internal static class Cloner
	{
		public static Object Clone(Object original, Transform parent, bool worldStays, Vector3? position, Quaternion? rotation)
		{
			if (original == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject sourceObject = original as GameObject;
			if (sourceObject == null && original is Component)
				sourceObject = ((Component)original).gameObject;
			if (sourceObject == null)
				return CloneAsset(original);

			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyHierarchy(sourceObject, map);
			copy.m_Loading = true;
			copy.name = sourceObject.name + "(Clone)";
			foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
			{
				Component source = pair.Key as Component;
				if (source == null || source is Transform)
					continue;
				SerializedFields.Copy(source, pair.Value, map, 0);
				if (source is Behaviour)
					((Behaviour)pair.Value).m_Enabled = ((Behaviour)source).m_Enabled;
			}
			Transform t = copy.transform;
			if (parent != null)
			{
				Vector3 worldPosition = sourceObject.transform.position;
				Quaternion worldRotation = sourceObject.transform.rotation;
				t.Link(parent);
				if (worldStays)
				{
					t.position = worldPosition;
					t.rotation = worldRotation;
				}
			}
			if (position.HasValue)
				t.position = position.Value;
			if (rotation.HasValue)
				t.rotation = rotation.Value;
			copy.m_Loading = false;
			if (copy.activeInHierarchy)
				copy.ActivationChanged(true);
			return original is GameObject ? copy : (Object)map[original];
		}

		static GameObject CopyHierarchy(GameObject source, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.m_Loading = true;
			copy.m_ActiveSelf = source.m_ActiveSelf;
			copy.layer = source.layer;
			copy.tag = source.tag;
			copy.isStatic = source.isStatic;
			copy.hideFlags = source.hideFlags;
			map[source] = copy;
			Transform st = source.transform;
			Transform ct = copy.transform;
			map[st] = ct;
			ct.localPosition = st.localPosition;
			ct.localRotation = st.localRotation;
			ct.localScale = st.localScale;
			foreach (Component c in source.m_Components)
			{
				if (c is Transform || c.m_Destroyed)
					continue;
				map[c] = copy.AddComponentInternal(c.GetType());
			}
			foreach (Transform child in st.m_Children)
			{
				GameObject childCopy = CopyHierarchy(child.gameObject, map);
				childCopy.transform.Link(ct);
				childCopy.m_Loading = false;
			}
			return copy;
		}

		static Object CloneAsset(Object original)
		{
			Object copy;
			if (original is ScriptableObject)
			{
				ScriptableObject so = (ScriptableObject)Activator.CreateInstance(original.GetType(), true);
				SerializedFields.Copy(original, so, null, 0);
				so.name = original.name + "(Clone)";
				so.Wake();
				return so;
			}
			// Readonly fields are dropped by SerializedFields.Of, so an asset that keeps its state
			// in one, such as TextAsset's bytes, is copied without it, and the copy keeps what its
			// parameterless constructor gives (an empty TextAsset). Unity's Instantiate copies the
			// whole asset.
			copy = (Object)Activator.CreateInstance(original.GetType(), true);
			SerializedFields.Copy(original, copy, null, 0);
			copy.name = original.name + "(Clone)";
			return copy;
		}
	}

	internal static class AssetReader
	{
		sealed class UnityFieldsResolver : DefaultContractResolver
		{
			protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
			{
				if (!typeof(Object).IsAssignableFrom(type) && (type.Namespace != null && type.Namespace.StartsWith("System") || !type.IsDefined(typeof(SerializableAttribute), false)))
					return base.CreateProperties(type, memberSerialization);
				List<JsonProperty> properties = new List<JsonProperty>();
				foreach (FieldInfo f in SerializedFields.Of(type))
				{
					JsonProperty p = CreateProperty(f, memberSerialization);
					p.Readable = true;
					p.Writable = true;
					properties.Add(p);
				}
				return properties;
			}
		}

		// A string in a field of an engine object type is the Resources path of that object.
		sealed class ObjectByPathConverter : JsonConverter
		{
			public override bool CanConvert(Type objectType)
			{
				return typeof(Object).IsAssignableFrom(objectType);
			}

			public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
			{
				if (reader.TokenType == JsonToken.String)
					return Resources.Load((string)reader.Value, objectType);
				JToken.Load(reader);
				return null;
			}

			public override bool CanWrite
			{
				get { return false; }
			}

			public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
			{
				throw new NotSupportedException();
			}
		}

		static readonly JsonSerializer s_Serializer = JsonSerializer.Create(new JsonSerializerSettings
		{
			ContractResolver = new UnityFieldsResolver(),
			Converters = { new ObjectByPathConverter() },
			ObjectCreationHandling = ObjectCreationHandling.Replace
		});

		public static ScriptableObject ReadScriptableObject(string file, Type requested)
		{
			return ReadScriptableObject(JObject.Parse(File.ReadAllText(file)), requested);
		}

		public static ScriptableObject ReadScriptableObject(JObject json, Type requested)
		{
			Type type = requested;
			JToken typeName;
			if (json.TryGetValue("$type", out typeName))
			{
				json.Remove("$type");
				Type named = FindType((string)typeName);
				if (named != null && requested.IsAssignableFrom(named))
					type = named;
			}
			JToken name;
			if (json.TryGetValue("$name", out name))
				json.Remove("$name");
			if (!typeof(ScriptableObject).IsAssignableFrom(type) || type.IsAbstract)
				return null;
			ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
			if (name != null)
				so.name = (string)name;
			using (JsonReader reader = json.CreateReader())
				s_Serializer.Populate(reader, so);
			so.Wake();
			return so;
		}

		static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name);
				if (t != null)
					return t;
			}
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try
				{
					types = a.GetTypes();
				}
				catch (ReflectionTypeLoadException e)
				{
					types = e.Types;
				}
				foreach (Type t in types)
					if (t != null && t.Name == name)
						return t;
			}
			return null;
		}
	}
}
