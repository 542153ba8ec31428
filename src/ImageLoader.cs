using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Puts images into UITextures: icons and detail images from Resources by their path, and images
/// downloaded by URL. There is no image server here: a URL gives a blank texture, set (and the
/// callback run) one frame after the request, as a download would arrive later. Loaded textures are
/// cached by path or URL until ClearImageCache.
/// </summary>
public static class ImageLoader
{
	/// <summary>Runs the URL loads; lives across scene loads.</summary>
	private class Loader : MonoBehaviour
	{
	}

	private static readonly Dictionary<string, Texture> cache = new Dictionary<string, Texture>();
	private static Loader loader;
	// A URL load started before the last CancelLoadImages has a smaller number and is dropped.
	private static int generation;

	public static void LoadItemIcon(string path, UITexture texture)
	{
		LoadResource(path, texture);
	}

	public static void LoadItemDetailImage(string path, UITexture texture)
	{
		LoadResource(path, texture);
	}

	public static void LoadSkillIcon(string path, UITexture texture)
	{
		LoadResource(path, texture);
	}

	public static void LoadChatStampIcon(string path, UITexture texture)
	{
		LoadResource(path, texture);
	}

	/// <summary>
	/// Loads the image at url into texture; onLoaded (may be null) runs once it is set. A load that
	/// CancelLoadImages cancels sets nothing and does not call back.
	/// </summary>
	public static void LoadImageToTexture(string url, UITexture texture, Action onLoaded)
	{
		if (loader == null)
		{
			GameObject obj = new GameObject("ImageLoader");
			UnityEngine.Object.DontDestroyOnLoad(obj);
			loader = obj.AddComponent<Loader>();
		}
		loader.StartCoroutine(LoadUrl(url, texture, onLoaded, generation));
	}

	/// <summary>
	/// Drops every URL load still under way (e.g. those of a scene being left).
	/// </summary>
	public static void CancelLoadImages()
	{
		generation++;
	}

	public static void ClearImageCache()
	{
		cache.Clear();
	}

	/// <summary>No path (a blank stamp slot) shows no image.</summary>
	private static void LoadResource(string path, UITexture texture)
	{
		if (string.IsNullOrEmpty(path))
		{
			texture.mainTexture = null;
			return;
		}
		Texture image;
		if (!cache.TryGetValue(path, out image) || image == null)
		{
			image = Resources.Load<Texture>(path);
			cache[path] = image;
		}
		texture.mainTexture = image;
	}

	private static IEnumerator LoadUrl(string url, UITexture texture, Action onLoaded, int requestGeneration)
	{
		yield return null;
		if (requestGeneration != generation)
		{
			yield break;
		}
		Texture image;
		if (!cache.TryGetValue(url, out image) || image == null)
		{
			image = new Texture2D(1, 1, TextureFormat.ARGB32, false);
			image.name = url;
			cache[url] = image;
		}
		if (texture != null)
		{
			texture.mainTexture = image;
		}
		if (onLoaded != null)
		{
			onLoaded();
		}
	}
}
