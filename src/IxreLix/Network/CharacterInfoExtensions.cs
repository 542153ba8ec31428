/*
 * Copies a CharacterInfo by writing it to a string and parsing that back.
 */
namespace IxreLix.Network
{
	public static class CharacterInfoExtensions
	{
		public static CharacterInfo DeepCopy(this CharacterInfo characterInfo)
		{
			return CharacterInfo.Parse(characterInfo.ToString());
		}

	}
}
