/*
 * Opens the transhipment window in one of two modes. Outside the title scene the user can both
 * save a transhipment password and restore an account, while at the title only restore is offered.
 * The API helper's methods are passed straight in as the UI's callbacks, and user and character
 * info are read at the moment the window opens.
 */
using IxreLix;
using IxreLix.Network;
using Eagle;
using Solleren.IteratorTasks;

namespace Transhipment
{
    public class TranshipmentPresenter : SingletonMonoBehaviour<TranshipmentPresenter>
    {
        public void ShowWindow()
        {
            // Being in the title scene turns password saving off, leaving only restore.
            ShowWindow (!SceneSelector.IsTitle ());
        }

        public void ShowWindow(bool canSavePassword)
        {
            TranshipmentUI ui = TranshipmentUI.Create();
            if (canSavePassword)
            {
                ShowCanSavePasswordWindow(ui);
            }
            else
            {
                ShowRestoreOnlyWindow(ui);
            }
        }

        private void ShowCanSavePasswordWindow(TranshipmentUI ui)
        {
            ui.Show(
                TranshipmentAPIHelper.UserInfo(),
                TranshipmentAPIHelper.CharacterInfo(),
                TranshipmentAPIHelper.SaveTranshipmentPassword,
				TranshipmentAPIHelper.ConfirmAccount,
				TranshipmentAPIHelper.RestoreAccount
            );
        }

        private void ShowRestoreOnlyWindow(TranshipmentUI ui)
        {
			ui.Show(
				TranshipmentAPIHelper.ConfirmAccount,
				TranshipmentAPIHelper.RestoreAccount
			);
        }
    }
}
