/// <summary>
/// A full-screen UI that can be hidden while another one is over it, and shown again afterwards.
/// </summary>
public interface ISuspendable
{
	bool Opened { get; }

	ISuspendable Suspend();

	ISuspendable Resume();

	/// <summary>False once the UI is gone, so it cannot be shown again.</summary>
	bool Resumable();
}
