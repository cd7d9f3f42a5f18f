using System.Collections.Generic;
using HarmonyLib;
using UnityEngine;

namespace BoatAdditions.Utils;

public static class Helper
{
	public static bool ZNetSceneAwake() => ZNetScene.instance != null && ZNetScene.instance.m_prefabs.Count > 0;

	public static bool ObjectDBAwake() => ObjectDB.instance != null && ObjectDB.instance.m_items.Count > 0;

	/// <summary>
	/// With preloadObject the prefab also goes into the name table that Awake has already filled, so GetPrefab
	/// finds it at once.
	/// </summary>
	public static void AddClonedObject(ZNetScene zNetScene, GameObject gameObject, bool preloadObject)
	{
		zNetScene.m_prefabs.Add(gameObject);
		if (preloadObject) Traverse.Create(zNetScene).Field<Dictionary<int, GameObject>>("m_namedPrefabs").Value[gameObject.name.GetStableHashCode()] = gameObject;
	}

	/// <inheritdoc cref="AddClonedObject(ZNetScene, GameObject, bool)"/>
	public static void AddClonedObject(ObjectDB objectDB, GameObject gameObject, bool preloadObject)
	{
		objectDB.m_items.Add(gameObject);
		if (preloadObject) Traverse.Create(objectDB).Field<Dictionary<int, GameObject>>("m_itemByHash").Value[gameObject.name.GetStableHashCode()] = gameObject;
	}

	/// <summary>Gives every material the game's shader of the same name in place of the bundle's copy.</summary>
	public static void SwapShader(GameObject gameObject)
	{
		foreach (Renderer renderer in gameObject.GetComponentsInChildren<Renderer>())
			foreach (Material material in renderer.sharedMaterials) material.shader = Shader.Find(material.shader.name);
	}

	/// <summary>The game moves a sail with the wind through a GlobalWind beside its Cloth.</summary>
	public static void CustomSail(GameObject ship)
	{
		foreach (Cloth cloth in ship.GetComponentsInChildren<Cloth>())
			if (cloth.gameObject.GetComponent<GlobalWind>() == null) cloth.gameObject.AddComponent<GlobalWind>();
	}
}
