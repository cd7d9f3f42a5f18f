/*
 * Checks the plug-in from start to finish. Each test clears the config, starts the plug-in, wakes
 * a scene or object db holding at most one game entry, and checks what the postfixes added.
 * Dispose unpatches by the GUID, so each test's PatchAll starts from unpatched methods.
 */
using System;
using System.IO;
using System.Linq;
using BoatAdditions;
using BoatAdditions.Functions;
using HarmonyLib;
using UnityEngine;
using Xunit;

namespace BoatAdditions.Tests;

/// <summary>Each test starts the plug-in as BepInEx does and wakes the game's scene and object db after it.</summary>
public class PluginTests : IDisposable
{
	private static readonly string _configPath = Path.Combine("BepInEx", "config", Plugin.PluginGUID + ".cfg");

	public PluginTests()
	{
		Directory.CreateDirectory(Path.GetDirectoryName(_configPath)!);
		// With no file, Bind writes the default, so every test starts with the boatyard On unless
		// it writes its own file first.
		File.Delete(_configPath);
	}

	public void Dispose() => new Harmony(Plugin.PluginGUID).UnpatchAll(Plugin.PluginGUID);

	/// <summary>
	/// Binds, prepares and patches; it must run before WakeScene or WakeObjectDB, since only a
	/// patched Awake runs the registrations.
	/// </summary>
	private static void StartPlugin() => new GameObject("BepInEx_Manager").AddComponent<Plugin>().Awake();

	/// <summary>
	/// A fresh scene per test, holding only the named game prefabs, so any count beyond those comes
	/// from the registrations.
	/// </summary>
	private static ZNetScene WakeScene(params string[] gamePrefabs)
	{
		ZNetScene zNetScene = new GameObject("_NetScene").AddComponent<ZNetScene>();
		zNetScene.m_prefabs.AddRange(gamePrefabs.Select(name => new GameObject(name)));
		zNetScene.Awake();
		return zNetScene;
	}

	private static ObjectDB WakeObjectDB(params string[] gameItems)
	{
		ObjectDB objectDB = new GameObject("_GameMain").AddComponent<ObjectDB>();
		objectDB.m_items.AddRange(gameItems.Select(name => new GameObject(name)));
		objectDB.Awake();
		return objectDB;
	}

	[Fact]
	public void Awake_WritesTheSettingAndJoinsTheGamesAwake()
	{
		StartPlugin();

		Assert.Contains("Enable Boatyard = On", File.ReadAllText(_configPath));
		// GetPrefab reads the name table and not the list, so this also checks that the boat
		// reached the table.
		Assert.Same(PrefabsSetup._knarr, WakeScene("Karve").GetPrefab("BBA_Knarr"));
		Assert.Same(PrefabsSetup._mast, WakeObjectDB("Wood").GetItemPrefab("BBA_Mast"));
	}

	[Fact]
	public void PrefabsSetup_PreparesTheBoats()
	{
		StartPlugin();

		GameObject[] sailingBoats = { PrefabsSetup._knarr!, PrefabsSetup._outriggerKarve!, PrefabsSetup._outriggerSkeid!, PrefabsSetup._snekkja! };
		Assert.All(sailingBoats, boat => Assert.NotNull(boat.GetComponentInChildren<Cloth>().gameObject.GetComponent<GlobalWind>()));
		Assert.All(sailingBoats.Append(PrefabsSetup._canoe!).Append(PrefabsSetup._largeRaft!), boat =>
		{
			// Shader.Find returns one shared instance per name, so Same proves that the bundle's
			// own copy was replaced.
			Assert.Same(Shader.Find("Custom/Piece"), boat.GetComponent<Renderer>().sharedMaterials[0].shader);
			Assert.Same(Shader.Find("Custom/Particle"), boat.GetComponentInChildren<ParticleSystemRenderer>().sharedMaterials[0].shader);
		});
		// The cargo crate is expected to keep the bundle's copy.
		Assert.NotSame(Shader.Find("Custom/Piece"), PrefabsSetup._cargoCrate!.GetComponent<Renderer>().sharedMaterials[0].shader);
	}

	[Fact]
	public void ZNetSceneAwake_RegistersTheBoatsWithTheirStats()
	{
		StartPlugin();
		ZNetScene zNetScene = WakeScene("Karve");

		GameObject[] boats = zNetScene.m_prefabs.Where(prefab => prefab.name.StartsWith("BBA_")).ToArray();
		// 11 with the boatyard On; the Off test expects 10.
		Assert.Equal(11, boats.Length);
		Assert.All(boats, boat => Assert.Same(boat, zNetScene.GetPrefab(boat.name)));
		// A product of zero would mean one of the two stats was left unset.
		Assert.All(boats.Select(boat => boat.GetComponent<Ship>()).Where(ship => ship != null), ship => Assert.NotEqual(0f, ship.m_sailForceFactor * ship.m_backwardForce));
		Assert.All(boats.Select(boat => boat.GetComponentInChildren<Container>()).Where(container => container != null), container => Assert.NotEqual(0, container.m_width * container.m_height));
	}

	[Fact]
	public void ZNetSceneAwake_RegistersTheEffects()
	{
		StartPlugin();
		ZNetScene zNetScene = WakeScene("Karve");

		GameObject[] effects = zNetScene.m_prefabs.Where(prefab => prefab.name.StartsWith("bba_")).ToArray();
		Assert.Equal(27, effects.Length);
		Assert.All(effects, effect => Assert.Same(effect, zNetScene.GetPrefab(effect.name)));
		// Only effects that have a Renderer are checked.
		Assert.All(effects.Select(effect => effect.GetComponent<Renderer>()).Where(renderer => renderer != null), renderer => Assert.Same(Shader.Find("Custom/Water"), renderer.sharedMaterials[0].shader));
	}

	[Fact]
	public void ObjectDBAwake_RegistersTheItems()
	{
		StartPlugin();
		ObjectDB objectDB = WakeObjectDB("Wood");

		Assert.Equal(new[] { "Wood", "BBA_LargeHull", "BBA_Mast", "BBA_SmallHull" }, objectDB.m_items.Select(item => item.name));
		Assert.All(objectDB.m_items, item => Assert.Same(item, objectDB.GetItemPrefab(item.name)));
	}

	[Fact]
	public void EnableBoatyardOff_LeavesOnlyTheBoatyardOut()
	{
		File.WriteAllText(_configPath, "[General]\nEnable Boatyard = Off\n");
		StartPlugin();
		ZNetScene zNetScene = WakeScene("Karve");

		Assert.Null(zNetScene.GetPrefab("BBA_Boatyard"));
		// 1 game prefab + 10 boats without the boatyard + 27 effects = 38.
		Assert.Equal(1 + 10 + 27, zNetScene.m_prefabs.Count);
	}

	[Fact]
	public void Registrations_WaitForTheGame()
	{
		StartPlugin();
		// Clearing the instances makes the game look unwoken, so the registrations called by hand
		// should add nothing.
		ZNetScene.instance = null;
		ObjectDB.instance = null;
		RegisterPrefabsToZNetScene.Init();
		RegisterPrefabsToZNetScene.Effects();
		RegisterPrefabsToObjectDB.Init();

		// A scene with no game prefabs also runs the patched Awake, so an empty list shows the
		// registrations also wait while the game's list is empty.
		Assert.Empty(WakeScene().m_prefabs);
		Assert.Empty(WakeObjectDB().m_items);
	}
}
