// Stand-in for BepInEx's config file: Bind reads a key's value from the file, and writes the default there when
// the key is missing.
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace BepInEx.Configuration;

public class ConfigFile
{
	private readonly string _path;

	public ConfigFile(string path)
	{
		_path = path;
	}

	public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description)
	{
		string line = File.Exists(_path) ? File.ReadLines(_path).FirstOrDefault(line => line.StartsWith(key + " =")) : null;
		if (line != null) return new ConfigEntry<T> { Value = (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(line[(key.Length + 2)..].Trim()) };
		Directory.CreateDirectory(Path.GetDirectoryName(_path));
		File.AppendAllText(_path, $"[{section}]\n\n## {description}\n{key} = {defaultValue}\n\n");
		return new ConfigEntry<T> { Value = defaultValue };
	}
}

public class ConfigEntry<T>
{
	public T Value { get; init; }
}
