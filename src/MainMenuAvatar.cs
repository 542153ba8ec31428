using System;
using UnityEngine;
using IxreLix.Network;
using CharacterInfo = IxreLix.Network.CharacterInfo;

/// <summary>
/// One avatar standing on the main menu: a character dressed in its equipment. A tap on it (OnClick
/// from the 3D UI camera) raises onClickAvatar.
/// </summary>
public class MainMenuAvatar : MonoBehaviour
{
	[SerializeField]
	private AvatarModel model;

	public event Action<MainMenuAvatar> onClickAvatar;

	public AvatarModel Model
	{
		get { return model; }
	}

	public CharacterInfo CharacterInfo { get; private set; }

	public CharacterEquipmentInfo EquipmentInfo { get; private set; }

	/// <summary>Builds the character's avatar; Model.IsAvatarGenerated turns true once it stands.</summary>
	public void Setup(CharacterInfo character, CharacterEquipmentInfo equipment)
	{
		CharacterInfo = character;
		EquipmentInfo = equipment;
		model.Gender = (GENDER)character.Gender;
		model.GenerateAvatar(equipment);
	}

	private void OnClick()
	{
		if (onClickAvatar != null)
		{
			onClickAvatar(this);
		}
	}
}
