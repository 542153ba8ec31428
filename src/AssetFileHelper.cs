using System.IO;

/// <summary>
/// Paths of the asset bundles that go with another.
/// </summary>
public static class AssetFileHelper
{
	/// <summary>
	/// The course's texture bundle, "Textures" beside the hole's scene bundle: "GolfCourses/Course1/Hole01"
	/// gives "GolfCourses/Course1/Textures" (a path that does not contain the scene's).
	/// </summary>
	public static string GetCourseTexturePath(string scenePath)
	{
		string directory = Path.GetDirectoryName(scenePath);
		if (string.IsNullOrEmpty(directory))
		{
			return "Textures";
		}
		return directory.Replace('\\', '/') + "/Textures";
	}
}
