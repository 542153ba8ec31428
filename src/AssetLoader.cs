using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Loads asset bundles by path, one a frame, on an object of its own: master data and club info from the data
/// folder that ships with the game, the other kinds from the resources. Progress runs from 0 to 1; once every
/// bundle is in, the loader removes itself and hands the LoadObjects to the callback.
/// </summary>
public class AssetLoader : MonoBehaviour
{
	/// <summary>The data folder that ships with the game.</summary>
	public static string DataFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");

	public float Progress { get; private set; }

	public static AssetLoader LoadAsync(string path, AssetKind kind, Action<LoadObject> onLoaded)
	{
		return LoadAsync(new string[] { path }, kind, loaded => onLoaded(loaded[0]));
	}

	/// <summary>A bundle from the resources.</summary>
	public static AssetLoader LoadAsync(string path, Action<LoadObject> onLoaded)
	{
		return LoadAsync(path, AssetKind.AvatarParts, onLoaded);
	}

	public static AssetLoader LoadAsync(IEnumerable<string> paths, AssetKind kind, Action<List<LoadObject>> onLoaded)
	{
		AssetLoader loader = new GameObject("AssetLoader").AddComponent<AssetLoader>();
		loader.StartCoroutine(loader.Load(paths.ToList(), kind, onLoaded));
		return loader;
	}

	/// <summary>Stops the load; its callback is not called.</summary>
	public void CancelLoadAsync()
	{
		StopAllCoroutines();
		Destroy(gameObject);
	}

	IEnumerator Load(List<string> paths, AssetKind kind, Action<List<LoadObject>> onLoaded)
	{
		List<LoadObject> loaded = new List<LoadObject>();
		foreach (string path in paths)
		{
			yield return null;
			loaded.Add(Load(path, kind));
			Progress = (float)loaded.Count / paths.Count;
		}
		Destroy(gameObject);
		onLoaded(loaded);
	}

	static LoadObject Load(string path, AssetKind kind)
	{
		if (kind == AssetKind.MasterData && path == "MasterData")
		{
			if (!Directory.Exists(MasterDataAsset.Folder))
			{
				return new LoadObject(path, null, "no master data at " + MasterDataAsset.Folder);
			}
			return new LoadObject(path, ScriptableObject.CreateInstance<MasterDataAsset>(), null);
		}
		Type assetType = DataAssetType(path, kind);
		if (assetType != null)
		{
			return LoadDataAsset(path, assetType);
		}
		return new LoadObject(path, Resources.Load(path), null);
	}

	/// <summary>
	/// The class of an asset that ships as data files, or null for one from the resources: master data
	/// "Xxx" is an XxxAsset (PlayerParamMaster gives a PlayerParamMasterAsset), club info a
	/// ShotDistanceClubInfo.
	/// </summary>
	static Type DataAssetType(string path, AssetKind kind)
	{
		if (kind == AssetKind.MasterData)
		{
			return Type.GetType(path + "Asset");
		}
		if (kind == AssetKind.ClubInfo)
		{
			return typeof(ShotDistanceClubInfo);
		}
		return null;
	}

	/// <summary>
	/// An asset of the class filled from the data folder: its plain fields from the one row of
	/// &lt;path&gt;.csv, each of its list fields from &lt;path&gt;/&lt;field name&gt;.csv, one element a row.
	/// The columns are named after the fields.
	/// </summary>
	static LoadObject LoadDataAsset(string path, Type assetType)
	{
		string dataPath = Path.Combine(DataFolder, path);
		string file = dataPath + ".csv";
		if (!File.Exists(file) && !Directory.Exists(dataPath))
		{
			return new LoadObject(path, null, "no data at " + dataPath);
		}
		ScriptableObject asset = (ScriptableObject)Activator.CreateInstance(assetType, true);
		asset.name = Path.GetFileName(path);
		foreach (FieldInfo field in assetType.GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(List<>))
			{
				string listFile = Path.Combine(dataPath, field.Name + ".csv");
				if (File.Exists(listFile))
				{
					field.SetValue(asset, ReadList(listFile, field.FieldType));
				}
			}
		}
		if (File.Exists(file))
		{
			List<string[]> rows = CsvReader.ReadFile(file);
			if (rows.Count > 1)
			{
				SetFields(asset, rows[0], rows[1], file);
			}
		}
		return new LoadObject(path, asset, null);
	}

	/// <summary>A list of the list type, one element (of the element class) a row of the file.</summary>
	static IList ReadList(string file, Type listType)
	{
		Type elementType = listType.GetGenericArguments()[0];
		IList list = (IList)Activator.CreateInstance(listType);
		List<string[]> rows = CsvReader.ReadFile(file);
		for (int i = 1; i < rows.Count; i++)
		{
			object element = Activator.CreateInstance(elementType);
			SetFields(element, rows[0], rows[i], file);
			list.Add(element);
		}
		return list;
	}

	/// <summary>
	/// Sets each plain public field of the object from the cell of the column of its name: a number, a
	/// string, or an enum member by name or number. A field with no column logs an error and keeps its
	/// value, as does an empty cell.
	/// </summary>
	static void SetFields(object target, string[] header, string[] cells, string file)
	{
		foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (field.FieldType.IsGenericType)
			{
				continue;
			}
			int index = Array.IndexOf(header, field.Name);
			if (index < 0 || index >= cells.Length)
			{
				Debug.LogError("Table column not found! : " + field.Name + " (" + file + ")");
				continue;
			}
			string cell = cells[index];
			if (cell.Length == 0)
			{
				continue;
			}
			object value;
			if (field.FieldType.IsEnum)
			{
				value = Enum.Parse(field.FieldType, cell);
			}
			else
			{
				value = Convert.ChangeType(cell, field.FieldType, CultureInfo.InvariantCulture);
			}
			field.SetValue(target, value);
		}
	}
}
