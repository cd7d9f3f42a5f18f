/*
 * Binds the boatyard setting, prepares the prefabs, then patches the game's ZNetScene and ObjectDB
 * so that their registrations run right after each one's own Awake. Awake must run before either
 * game object wakes, or the postfixes are not yet in place and nothing gets registered.
 */
using BepInEx;
using BepInEx.Configuration;
using BoatAdditions.Functions;
using HarmonyLib;

namespace BoatAdditions;

public enum Toggle
{
	Off,
	On
}

[BepInPlugin(PluginGUID, PluginName, PluginVersion)]
public class Plugin : BaseUnityPlugin
{
	public const string PluginGUID = "BoatAdditions";
	public const string PluginName = "BoatAdditions";
	public const string PluginVersion = "1.0.0";

	/// <summary>
	/// Holds null until Awake binds it, so nothing may read it before the plug-in wakes.
	/// </summary>
	public static ConfigEntry<Toggle> _enableBoatyard = null!;

	public void Awake()
	{
		_enableBoatyard = Config.Bind("General", "Enable Boatyard", Toggle.On, "Adds the boatyard to the game.");
		PrefabsSetup.Init();
		new Harmony(PluginGUID).PatchAll();
	}

	// The game's Awake is private, so it is named by string.
	[HarmonyPatch(typeof(ZNetScene), "Awake")]
	private static class ZNetSceneAwakePatch
	{
		/// <summary>
		/// The effects are registered after the boats, in the same postfix.
		/// </summary>
		private static void Postfix()
		{
			RegisterPrefabsToZNetScene.Init();
			RegisterPrefabsToZNetScene.Effects();
		}
	}

	[HarmonyPatch(typeof(ObjectDB), "Awake")]
	private static class ObjectDBAwakePatch
	{
		private static void Postfix() => RegisterPrefabsToObjectDB.Init();
	}
}
