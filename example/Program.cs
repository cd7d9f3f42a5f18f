// The game's part and no more: creates the plug-in as BepInEx would, then wakes a scene and an object db that hold
// one of the game's own prefabs and items, and prints what they hold.
using System;
using BoatAdditions;
using UnityEngine;

new GameObject("BepInEx_Manager").AddComponent<Plugin>().Awake();
ZNetScene zNetScene = new GameObject("_NetScene").AddComponent<ZNetScene>();
zNetScene.m_prefabs.Add(new GameObject("Karve"));
zNetScene.Awake();
ObjectDB objectDB = new GameObject("_GameMain").AddComponent<ObjectDB>();
objectDB.m_items.Add(new GameObject("Wood"));
objectDB.Awake();

Console.WriteLine("ZNetScene prefabs:");
foreach (GameObject prefab in zNetScene.m_prefabs)
{
	Ship ship = prefab.GetComponent<Ship>();
	Container container = prefab.GetComponentInChildren<Container>();
	Console.WriteLine($"  {prefab.name}" + (ship == null ? "" : $" (sail force {ship.m_sailForceFactor}, backward force {ship.m_backwardForce})")
		+ (container == null ? "" : $" storage {container.m_width}x{container.m_height}"));
}
Console.WriteLine("ObjectDB items:");
foreach (GameObject item in objectDB.m_items) Console.WriteLine($"  {item.name}");
