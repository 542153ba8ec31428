/*
 * Gimmick that removes every item the player's avatar has equipped and later restores them.
 * OnReadyForPlayer saves the equipment held by WebAPIManager, regenerates the avatar from an
 * emptied copy, then recalculates parameters and resets the HUD. WaitForReadyAvatar regenerates
 * the avatar from the saved equipment, so it relies on OnReadyForPlayer having run first, since
 * original is set only there.
 */
using IxreLix.Network;
using Eagle;

public class NudeGimmick : GimmickBase
{
    private CharacterEquipmentInfo original;

    public NudeGimmick(GimmickInvoker invoker)
    {
        this.invoker = invoker;
    }

    public override void OnReadyForPlayer()
    {
        RemoveAll();
        Player.RecalcParameters();
        Hud.ResetGUI();
    }

    private void RemoveAll()
    {
        original = WebAPIManager.GetInstance().CharacterEquipmentInfo;
        // newInfo is parsed from the text of original, so the slots cleared below belong to
        // newInfo and the saved original stays intact for restoring.
        CharacterEquipmentInfo newInfo = CharacterEquipmentInfo.Parse(original.ToString());
        
        newInfo.Head.MainCharacterItem = null;
        newInfo.UpperBody.MainCharacterItem = null;
        newInfo.LowerBody.MainCharacterItem = null;
        newInfo.Hands.MainCharacterItem = null;
        newInfo.Feet.MainCharacterItem = null;
        newInfo.Club.MainCharacterItem = null;
        newInfo.Accessory.MainCharacterItem = null;

        newInfo.Head.SubCharacterItems.FillNull();
        newInfo.UpperBody.SubCharacterItems.FillNull();
        newInfo.LowerBody.SubCharacterItems.FillNull();
        newInfo.Hands.SubCharacterItems.FillNull();
        newInfo.Feet.SubCharacterItems.FillNull();
        newInfo.Club.SubCharacterItems.FillNull();
        newInfo.Accessory.SubCharacterItems.FillNull();

        // OnGenerated is the completion callback for avatar generation; it sets up the appearance
        // and registers the model's animation events again.
        Player.Model.GenerateAvatar(newInfo, OnGenerated, false);
        Player.EquipmentInfo = newInfo;
    }

    public override void WaitForReadyAvatar()
    {
        Player.Model.GenerateAvatar(original, OnGenerated, false);
        Player.EquipmentInfo = original;
    }

    private void OnGenerated()
    {
        Player.SetupAppearance();
        Hud.Controller.RegisterAvatarAnimationEvent(Player.Model);
    }
}
