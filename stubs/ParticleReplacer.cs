// Stand-in for ParticleReplacerManager, a helper library that can't be had here: only FixShip, which the plug-in
// calls.
using UnityEngine;

namespace ParticleReplacerManager;

public static class ParticleReplacer
{
	/// <summary>Gives the particle renderers on the ship the game's particle shader.</summary>
	public static void FixShip(GameObject ship)
	{
		foreach (ParticleSystemRenderer renderer in ship.GetComponentsInChildren<ParticleSystemRenderer>())
			foreach (Material material in renderer.sharedMaterials) material.shader = Shader.Find("Custom/Particle");
	}
}
