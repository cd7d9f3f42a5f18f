// Stand-in for the Unity engine (UnityEngine), which can't run here: only the members that the plug-in, the game's
// stand-in and the example call. A bundle is read from a text listing: one line an object, "name: Component
// Renderer=shader,shader", a tab before a child of the object above, # before a comment.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine;

public class Object
{
	public string name;
}

public class GameObject : Object
{
	private readonly List<Component> _components = new();
	private readonly List<GameObject> _children = new();

	public GameObject(string name)
	{
		this.name = name;
	}

	public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

	public Component AddComponent(Type type)
	{
		Component component = (Component)Activator.CreateInstance(type);
		component.name = name;
		component.gameObject = this;
		_components.Add(component);
		return component;
	}

	public T GetComponent<T>() => _components.OfType<T>().FirstOrDefault();

	public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

	public T[] GetComponentsInChildren<T>() => _components.OfType<T>().Concat(_children.SelectMany(child => child.GetComponentsInChildren<T>())).ToArray();

	internal void AddChild(GameObject child) => _children.Add(child);
}

public class Component : Object
{
	public GameObject gameObject;
}

public class MonoBehaviour : Component
{
}

public class Cloth : Component
{
}

public class Renderer : Component
{
	public Material[] sharedMaterials;
}

public class ParticleSystemRenderer : Renderer
{
}

public class Material : Object
{
	public Shader shader;
}

public class Shader : Object
{
	private static readonly Dictionary<string, Shader> _gameShaders = new();

	/// <summary>The game's one shader of that name; a bundle's materials carry copies of their own.</summary>
	public static Shader Find(string name)
	{
		if (!_gameShaders.TryGetValue(name, out Shader shader)) _gameShaders[name] = shader = new Shader { name = name };
		return shader;
	}
}

public class AssetBundle : Object
{
	private readonly Stream _stream;
	private readonly Dictionary<string, GameObject> _loaded = new();

	private AssetBundle(Stream stream)
	{
		_stream = stream;
	}

	/// <summary>As in Unity, each asset is read from the stream when it is first loaded, so the stream must stay open.</summary>
	public static AssetBundle LoadFromStream(Stream stream) => new(stream);

	public T LoadAsset<T>(string name) where T : Object
	{
		if (!_loaded.TryGetValue(name, out GameObject loaded)) _loaded[name] = loaded = ReadAsset(name);
		return loaded as T;
	}

	private GameObject ReadAsset(string name)
	{
		Dictionary<string, GameObject> assets = new();
		GameObject asset = null;
		_stream.Position = 0;
		using StreamReader reader = new(_stream, leaveOpen: true);
		for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
		{
			string[] parts = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length == 0 || parts[0].StartsWith('#')) continue;
			GameObject gameObject = new(parts[0].TrimEnd(':'));
			foreach (string[] part in parts.Skip(1).Select(part => part.Split('=')))
			{
				Component component = gameObject.AddComponent(typeof(AssetBundle).Assembly.GetTypes().Single(type => type.Name == part[0]));
				if (component is Renderer renderer) renderer.sharedMaterials = part[1].Split(',').Select(shader => new Material { name = shader, shader = new Shader { name = shader } }).ToArray();
			}
			if (line.StartsWith('\t')) asset.AddChild(gameObject);
			else assets[gameObject.name] = asset = gameObject;
		}
		return assets.GetValueOrDefault(name);
	}
}
