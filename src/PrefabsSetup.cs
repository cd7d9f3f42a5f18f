/*
 * Loads one asset bundle embedded in the plugin assembly and keeps it, with eleven prefabs from
 * it, in public static fields that the registration classes read. Each prefab is adjusted in place
 * by the Helper and ParticleReplacer calls right after loading. Init therefore has to run before
 * any registration; until then every field is null.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using BoatAdditions.Utils;
using UnityEngine;

namespace BoatAdditions.Functions;

public static class PrefabsSetup
{
	/// <summary>
	/// Kept after Init so RegisterPrefabsToZNetScene.Effects can load further assets from the same
	/// bundle.
	/// </summary>
	public static AssetBundle? _shipBundle;
	public static GameObject? _boatyard;
	public static GameObject? _canoe;
	public static GameObject? _cargoCrate;
	public static GameObject? _knarr;
	public static GameObject? _largeHull;
	public static GameObject? _largeRaft;
	public static GameObject? _mast;
	public static GameObject? _outriggerKarve;
	public static GameObject? _outriggerSkeid;
	public static GameObject? _smallHull;
	public static GameObject? _snekkja;

	public static void Init()
	{
		_shipBundle = GetAssetBundleFromResources("shipbundle");
		// Each block loads one prefab by exact name and passes it to Helper.SwapShader. Only the
		// knarr, both outriggers and the snekkja also get CustomSail, six prefabs get FixShip, and
		// the cargo crate gets none of these calls.
		_boatyard = _shipBundle.LoadAsset<GameObject>("BBA_Boatyard");
		Helper.SwapShader(_boatyard);
		_canoe = _shipBundle.LoadAsset<GameObject>("BBA_Canoe");
		Helper.SwapShader(_canoe);
		ParticleReplacerManager.ParticleReplacer.FixShip(_canoe);	   
		_cargoCrate = _shipBundle.LoadAsset<GameObject>("BBA_CargoCrate");
		_knarr = _shipBundle.LoadAsset<GameObject>("BBA_Knarr");	
		Helper.SwapShader(_knarr);
		Helper.CustomSail(_knarr);
		ParticleReplacerManager.ParticleReplacer.FixShip(_knarr);
		_largeHull = _shipBundle.LoadAsset<GameObject>("BBA_LargeHull");
		Helper.SwapShader(_largeHull);
		_largeRaft = _shipBundle.LoadAsset<GameObject>("BBA_LargeRaft");
		Helper.SwapShader(_largeRaft);
		ParticleReplacerManager.ParticleReplacer.FixShip(_largeRaft);
		_mast = _shipBundle.LoadAsset<GameObject>("BBA_Mast");
		Helper.SwapShader(_mast);
		_outriggerKarve = _shipBundle.LoadAsset<GameObject>("BBA_OutriggerKarve");
		Helper.SwapShader(_outriggerKarve);
		Helper.CustomSail(_outriggerKarve);
		ParticleReplacerManager.ParticleReplacer.FixShip(_outriggerKarve);
		_outriggerSkeid = _shipBundle.LoadAsset<GameObject>("BBA_OutriggerSkeid");
		Helper.SwapShader(_outriggerSkeid);
		Helper.CustomSail(_outriggerSkeid);
		ParticleReplacerManager.ParticleReplacer.FixShip(_outriggerSkeid);
		_smallHull = _shipBundle.LoadAsset<GameObject>("BBA_SmallHull");
		Helper.SwapShader(_smallHull);
		_snekkja = _shipBundle.LoadAsset<GameObject>("BBA_Snekkja");
		Helper.SwapShader(_snekkja);
		Helper.CustomSail(_snekkja);
		ParticleReplacerManager.ParticleReplacer.FixShip(_snekkja);
	}

	private static AssetBundle GetAssetBundleFromResources(string filename)
	{
		Assembly execAssembly = Assembly.GetExecutingAssembly();
		// Single matches by suffix and throws if no resource name, or more than one, ends with the
		// given text, so a second embedded file with the same ending stops loading.
		string resourceName = execAssembly.GetManifestResourceNames().Single(str => str.EndsWith(filename));
		// The bundle reads its assets from the stream when they are loaded, so it stays open.
		Stream? stream = execAssembly.GetManifestResourceStream(resourceName);
		return AssetBundle.LoadFromStream(stream);
	}
}
