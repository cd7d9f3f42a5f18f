// Stand-in for the game Valheim's own classes, which can't run here: only the members that the plug-in and the
// example call. The scene and the object db find prefabs by name through a table that their Awake fills.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class ZNetScene : MonoBehaviour
{
	public static ZNetScene instance;
	public List<GameObject> m_prefabs = new();
	private readonly Dictionary<int, GameObject> m_namedPrefabs = new();

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Awake()
	{
		instance = this;
		foreach (GameObject prefab in m_prefabs) m_namedPrefabs[prefab.name.GetStableHashCode()] = prefab;
	}

	public GameObject GetPrefab(string name) => m_namedPrefabs.GetValueOrDefault(name.GetStableHashCode());
}

public class ObjectDB : MonoBehaviour
{
	public static ObjectDB instance;
	public List<GameObject> m_items = new();
	private readonly Dictionary<int, GameObject> m_itemByHash = new();

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Awake()
	{
		instance = this;
		foreach (GameObject item in m_items) m_itemByHash[item.name.GetStableHashCode()] = item;
	}

	public GameObject GetItemPrefab(string name) => m_itemByHash.GetValueOrDefault(name.GetStableHashCode());
}

public static class StringExtensionMethods
{
	/// <summary>The same on every machine and run, unlike string.GetHashCode (FNV-1a over the characters).</summary>
	public static int GetStableHashCode(this string text)
	{
		int hash = unchecked((int)2166136261);
		foreach (char character in text) hash = (hash ^ character) * 16777619;
		return hash;
	}
}

public class Ship : MonoBehaviour
{
	public float m_sailForceFactor;
	public float m_backwardForce;
}

public class Container : MonoBehaviour
{
	public int m_width;
	public int m_height;
}

public class GlobalWind : MonoBehaviour
{
}
