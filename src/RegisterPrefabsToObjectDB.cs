/*
 * Once ObjectDB is awake, adds the large hull, mast and small hull prefabs from PrefabsSetup to
 * it; those fields must already be loaded.
 */
using BoatAdditions.Utils;
using UnityEngine;

namespace BoatAdditions.Functions;

public static class RegisterPrefabsToObjectDB
{
	private static ObjectDB _objectDB => ObjectDB.instance;

	public static void Init()
	{
		if (!Helper.ObjectDBAwake()) return;
		Helper.AddClonedObject(_objectDB, PrefabsSetup._largeHull!, preloadObject: true);
		Helper.AddClonedObject(_objectDB, PrefabsSetup._mast!, preloadObject: true);
		Helper.AddClonedObject(_objectDB, PrefabsSetup._smallHull!, preloadObject: true);
	}
}
