/// <summary>
/// The forced-update notice of the client.
/// </summary>
public class UpdateDialog
{
	/// <summary>
	/// True while this client must be updated before it goes on: SceneSelector then loads no scene.
	/// </summary>
	public static bool NeedUpdate;
}
