/*
 * Response shapes for the version check and login calls; LogoutResponse and TapGameStartResponse
 * carry no fields.
 */
namespace IxreLix.Network
{
	public class CheckVersionResponse
	{
		
		public string ApiUrl;
		
		public string AssetUrl;
	}

	public class LoginResponse
	{
		
		public UserInfo UserInfo;
	}

	public class LogoutResponse
	{
	}

	public class SanitizeCharacterNameResponse
	{
		
		public string SanitizedName;
	}

	public class TapGameStartResponse
	{
	}

	public class VideoEventLogResponse
	{
		public string Status;
	}
}
