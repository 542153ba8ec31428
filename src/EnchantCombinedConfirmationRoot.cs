/*
 * Confirmation panel that shows the chosen base and material items side by side, with a combined
 * button that can be shown or hidden.
 */
using UnityEngine;

public class EnchantCombinedConfirmationRoot : MonoBehaviour {
	[SerializeField] Composition2BasePanel basePanel = null;
	[SerializeField] Composition2BasePanel materialPanel = null;
    [SerializeField] GameObject combinedButton = null;

   public void Show() {
        this.gameObject.SetActive(true);
    }

   public void Hide() {
        this.gameObject.SetActive(false);
    }

   public void SetBaseItem(CompositionItem info) {
       basePanel.SetBaseItem(info);
   }

   public void SetMaterialItem(CompositionItem info) {
       // The material panel is the same panel type, so it is filled through SetBaseItem as well.
       materialPanel.SetBaseItem(info);
   }

   public void ClearAll() {
       basePanel.SetBaseItem(null);
       materialPanel.SetBaseItem(null);
   }

   public void SetCombinedButtonVisible(bool value) {
       combinedButton.SetActive(value);
   }
}
