/*
 * Registers the prefabs loaded by PrefabsSetup, plus a set of effect prefabs loaded from the same
 * bundle, with the ZNetScene instance, then applies ShipStats to the ship prefabs. Init and
 * Effects both return without doing anything until Helper.ZNetSceneAwake reports true. Both rely
 * on PrefabsSetup.Init having run first, because the null-forgiving operators only silence the
 * compiler: a null field still throws at its first member access, such as GetComponent or
 * LoadAsset. Init and Effects do not depend on each other.
 */
using BoatAdditions.Utils;
using UnityEngine;

namespace BoatAdditions.Functions;

public static class RegisterPrefabsToZNetScene
{
	/// <summary>
	/// Read on every access rather than cached, so it gives whatever instance exists at call time;
	/// ZNetSceneAwake is checked before it is used.
	/// </summary>
	private static ZNetScene _zNetScene => ZNetScene.instance;

	public static void Init()
	{
		if (!Helper.ZNetSceneAwake()) return;
		// The boatyard is the only prefab gated by configuration. With the toggle set to anything
		// other than On it is skipped, while every other prefab below is registered
		// unconditionally.
		if (Plugin._enableBoatyard.Value == Toggle.On) Helper.AddClonedObject(_zNetScene, PrefabsSetup._boatyard!, preloadObject: true);
		Helper.AddClonedObject(_zNetScene, PrefabsSetup._canoe!, preloadObject: true);
		// ShipStats runs after registration and receives components taken from the PrefabsSetup
		// prefab objects; the canoe gets only its Ship tuned, with no Container call.
		ShipStats.Canoe(PrefabsSetup._canoe!.GetComponent<Ship>());
		// The cargo crate, both hulls and the mast are registered without any ShipStats call.
		Helper.AddClonedObject(_zNetScene, PrefabsSetup._cargoCrate!, preloadObject: true);
		Helper.AddClonedObject(_zNetScene, PrefabsSetup._knarr!, preloadObject: true);
		ShipStats.Knarr(PrefabsSetup._knarr!.GetComponent<Ship>());
		// GetComponentInChildren also searches the root object and returns null when it finds no
		// active Container, so the Container overload of ShipStats receives that value as is.
		ShipStats.Knarr(PrefabsSetup._knarr!.GetComponentInChildren<Container>());
		// The large hull, and further down the mast and small hull, are the same prefabs that
		// RegisterPrefabsToObjectDB adds to ObjectDB, so they end up registered in both.
		Helper.AddClonedObject(_zNetScene, PrefabsSetup._largeHull!, preloadObject: true);
		Helper.AddClonedObject(_zNetScene, PrefabsSetup._largeRaft!, preloadObject: true);
		ShipStats.LargeRaft(PrefabsSetup._largeRaft!.GetComponent<Ship>());
		ShipStats.LargeRaft(PrefabsSetup._largeRaft!.GetComponentInChildren<Container>());
		Helper.AddClonedObject(_zNetScene, PrefabsSetup._mast!, preloadObject: true);
		Helper.AddClonedObject(_zNetScene, PrefabsSetup._outriggerKarve!, preloadObject: true);
		ShipStats.OutriggerKarve(PrefabsSetup._outriggerKarve!.GetComponent<Ship>());
		ShipStats.OutriggerKarve(PrefabsSetup._outriggerKarve!.GetComponentInChildren<Container>());
		Helper.AddClonedObject(_zNetScene, PrefabsSetup._outriggerSkeid!, preloadObject: true);
		ShipStats.OutriggerSkeid(PrefabsSetup._outriggerSkeid!.GetComponent<Ship>());
		ShipStats.OutriggerSkeid(PrefabsSetup._outriggerSkeid!.GetComponentInChildren<Container>());
		Helper.AddClonedObject(_zNetScene, PrefabsSetup._smallHull!, preloadObject: true);
		Helper.AddClonedObject(_zNetScene, PrefabsSetup._snekkja!, preloadObject: true);
		ShipStats.Snekkja(PrefabsSetup._snekkja!.GetComponent<Ship>());
		ShipStats.Snekkja(PrefabsSetup._snekkja!.GetComponentInChildren<Container>());
	}

	/// <summary>
	/// Loads twenty-seven effect prefabs from the bundle kept by PrefabsSetup and passes each to
	/// AddClonedObject. Unlike the ship prefabs, these are not held in fields: every call loads
	/// them again by exact name. A name missing from the bundle yields null from LoadAsset, which
	/// is passed on unchecked.
	/// </summary>
	public static void Effects()
	{
		if (!Helper.ZNetSceneAwake()) return;
		// Only this access carries the null-forgiving operator; the later loads reuse the field
		// after this first dereference.
		GameObject? bba_sfx_build_hammer_wood = PrefabsSetup._shipBundle!.LoadAsset<GameObject>("bba_sfx_build_hammer_wood");
		Helper.AddClonedObject(_zNetScene, bba_sfx_build_hammer_wood, preloadObject: true);
		GameObject? bba_sfx_chest_close = PrefabsSetup._shipBundle.LoadAsset<GameObject>("bba_sfx_chest_close");
		Helper.AddClonedObject(_zNetScene, bba_sfx_chest_close, preloadObject: true);
		GameObject? bba_sfx_chest_open = PrefabsSetup._shipBundle.LoadAsset<GameObject>("bba_sfx_chest_open");
		Helper.AddClonedObject(_zNetScene, bba_sfx_chest_open, preloadObject: true);
		GameObject? bba_sfx_gui_craftitem_workbench = PrefabsSetup._shipBundle.LoadAsset<GameObject>("bba_sfx_gui_craftitem_workbench");
		Helper.AddClonedObject(_zNetScene, bba_sfx_gui_craftitem_workbench, preloadObject: true);
		GameObject? bba_sfx_gui_craftitem_workbench_end = PrefabsSetup._shipBundle.LoadAsset<GameObject>("bba_sfx_gui_craftitem_workbench_end");
		Helper.AddClonedObject(_zNetScene, bba_sfx_gui_craftitem_workbench_end, preloadObject: true);
		GameObject? bba_sfx_gui_repairitem_workbench = PrefabsSetup._shipBundle.LoadAsset<GameObject>("bba_sfx_gui_repairitem_workbench");
		Helper.AddClonedObject(_zNetScene, bba_sfx_gui_repairitem_workbench, preloadObject: true);
		GameObject? bba_sfx_ship_destroyed = PrefabsSetup._shipBundle.LoadAsset<GameObject>("bba_sfx_ship_destroyed");
		Helper.AddClonedObject(_zNetScene, bba_sfx_ship_destroyed, preloadObject: true);
		GameObject? bba_sfx_ship_impact = PrefabsSetup._shipBundle.LoadAsset<GameObject>("bba_sfx_ship_impact");
		Helper.AddClonedObject(_zNetScene, bba_sfx_ship_impact, preloadObject: true);
		GameObject? bba_sfx_ship_waterimpact = PrefabsSetup._shipBundle.LoadAsset<GameObject>("bba_sfx_ship_waterimpact");
		Helper.AddClonedObject(_zNetScene, bba_sfx_ship_waterimpact, preloadObject: true);
		// The names prefixed vfx follow the sfx ones; both groups go through the same
		// load-then-register step.
		GameObject? bba_vfx_clubhit = PrefabsSetup._shipBundle.LoadAsset<GameObject>("bba_vfx_clubhit");
		Helper.AddClonedObject(_zNetScene, bba_vfx_clubhit, preloadObject: true);
		GameObject? bba_vfx_Damaged_Karve = PrefabsSetup._shipBundle.LoadAsset<GameObject>("bba_vfx_Damaged_Karve");
		Helper.AddClonedObject(_zNetScene, bba_vfx_Damaged_Karve, preloadObject: true);
		GameObject? bba_vfx_Damaged_Raft = PrefabsSetup._shipBundle.LoadAsset<GameObject>("bba_vfx_Damaged_Raft");
		Helper.AddClonedObject(_zNetScene, bba_vfx_Damaged_Raft, preloadObject: true);
		GameObject? bba_vfx_Damaged_VikingShip = PrefabsSetup._shipBundle.LoadAsset<GameObject>("bba_vfx_Damaged_VikingShip");
		Helper.AddClonedObject(_zNetScene, bba_vfx_Damaged_VikingShip, preloadObject: true);
		GameObject? bba_vfx_Destroyed_Karve = PrefabsSetup._shipBundle.LoadAsset<GameObject>("bba_vfx_Destroyed_Karve");
		Helper.AddClonedObject(_zNetScene, bba_vfx_Destroyed_Karve, preloadObject: true);
		GameObject? bba_vfx_Destroyed_Raft = PrefabsSetup._shipBundle.LoadAsset<GameObject>("bba_vfx_Destroyed_Raft");
		Helper.AddClonedObject(_zNetScene, bba_vfx_Destroyed_Raft, preloadObject: true);
		GameObject? bba_vfx_Destroyed_VikingShip = PrefabsSetup._shipBundle.LoadAsset<GameObject>("bba_vfx_Destroyed_VikingShip");
		Helper.AddClonedObject(_zNetScene, bba_vfx_Destroyed_VikingShip, preloadObject: true);
		GameObject? bba_vfx_Place_charcoalkiln = PrefabsSetup._shipBundle.LoadAsset<GameObject>("bba_vfx_Place_charcoalkiln");
		Helper.AddClonedObject(_zNetScene, bba_vfx_Place_charcoalkiln, preloadObject: true);
		GameObject? bba_vfx_Place_Karve = PrefabsSetup._shipBundle.LoadAsset<GameObject>("bba_vfx_Place_Karve");
		Helper.AddClonedObject(_zNetScene, bba_vfx_Place_Karve, preloadObject: true);
		GameObject? bba_vfx_Place_Raft = PrefabsSetup._shipBundle.LoadAsset<GameObject>("bba_vfx_Place_Raft");
		Helper.AddClonedObject(_zNetScene, bba_vfx_Place_Raft, preloadObject: true);
		GameObject? bba_vfx_Place_VikingShip = PrefabsSetup._shipBundle.LoadAsset<GameObject>("bba_vfx_Place_VikingShip");
		Helper.AddClonedObject(_zNetScene, bba_vfx_Place_VikingShip, preloadObject: true);
		GameObject? bba_vfx_Place_workbench = PrefabsSetup._shipBundle.LoadAsset<GameObject>("bba_vfx_Place_workbench");
		Helper.AddClonedObject(_zNetScene, bba_vfx_Place_workbench, preloadObject: true);
		GameObject? bba_vfx_SawDust = PrefabsSetup._shipBundle.LoadAsset<GameObject>("bba_vfx_SawDust");
		Helper.AddClonedObject(_zNetScene, bba_vfx_SawDust, preloadObject: true);
		GameObject? bba_vfx_WaterImpact_Karve = PrefabsSetup._shipBundle.LoadAsset<GameObject>("bba_vfx_WaterImpact_Karve");
		// The five water impact and splash effects, starting here, are the only effects passed
		// through Helper.SwapShader. It runs before registration, matching the order
		// PrefabsSetup.Init uses for the ship prefabs.
		Helper.SwapShader(bba_vfx_WaterImpact_Karve);
		Helper.AddClonedObject(_zNetScene, bba_vfx_WaterImpact_Karve, preloadObject: true);
		GameObject? bba_vfx_WaterImpact_Raft = PrefabsSetup._shipBundle.LoadAsset<GameObject>("bba_vfx_WaterImpact_Raft");
		Helper.SwapShader(bba_vfx_WaterImpact_Raft);
		Helper.AddClonedObject(_zNetScene, bba_vfx_WaterImpact_Raft, preloadObject: true);
		GameObject? bba_vfx_WaterImpact_VikingShip = PrefabsSetup._shipBundle.LoadAsset<GameObject>("bba_vfx_WaterImpact_VikingShip");
		Helper.SwapShader(bba_vfx_WaterImpact_VikingShip);
		Helper.AddClonedObject(_zNetScene, bba_vfx_WaterImpact_VikingShip, preloadObject: true);
		GameObject? bba_vfx_watersplash_karve = PrefabsSetup._shipBundle.LoadAsset<GameObject>("bba_vfx_watersplash_karve");
		Helper.SwapShader(bba_vfx_watersplash_karve);
		Helper.AddClonedObject(_zNetScene, bba_vfx_watersplash_karve, preloadObject: true);
		GameObject? bba_vfx_watersplash_longship = PrefabsSetup._shipBundle.LoadAsset<GameObject>("bba_vfx_watersplash_longship");
		Helper.SwapShader(bba_vfx_watersplash_longship);
		Helper.AddClonedObject(_zNetScene, bba_vfx_watersplash_longship, preloadObject: true);
	}
}
