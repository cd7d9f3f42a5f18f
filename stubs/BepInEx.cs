// Stand-in for BepInEx, the plug-in loader: only the members that the plug-in calls. The plug-in's config file
// is BepInEx/config/<GUID>.cfg under the working folder.
using System.IO;
using System.Reflection;
using BepInEx.Configuration;
using UnityEngine;

namespace BepInEx;

[System.AttributeUsage(System.AttributeTargets.Class)]
public class BepInPlugin : System.Attribute
{
	public BepInPlugin(string GUID, string Name, string Version)
	{
		this.GUID = GUID;
	}

	public string GUID { get; }
}

public abstract class BaseUnityPlugin : MonoBehaviour
{
	protected BaseUnityPlugin()
	{
		Config = new ConfigFile(Path.Combine("BepInEx", "config", GetType().GetCustomAttribute<BepInPlugin>().GUID + ".cfg"));
	}

	public ConfigFile Config { get; }
}
