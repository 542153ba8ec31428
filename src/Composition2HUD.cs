using System.Collections.Generic;
using UnityEngine;
using Eagle;
using IxreLix.Network;
using Solleren.IteratorTasks;

/// <summary>
/// The composition screen. The item card list is told through eENCHANTSTATE whether it is listing
/// for a plain composition or for an enchant. Here it enchants: a base is picked from the character's
/// items, then a material; the preview shows what each parameter may gain and the gold it costs; the
/// combined button sends the enchant, and the effect shows the enchanted item, after which a new
/// base can be picked.
/// </summary>
public class Composition2HUD : MonoBehaviour {

    public enum eENCHANTSTATE : byte {
        Normal,
        Enchant,
    }

    /// <summary>
    /// Items below this rarity take no part in an enchant (both lists hide the UnderRarity2 filter).
    /// </summary>
    public const int EnchantMinRarity = 3;

    [SerializeField] private EnchantSelectItemRoot selectItemRoot = null;
    [SerializeField] private EnchantParameterPanel parameterPanel = null;
    [SerializeField] private EnchantCombinedConfirmationRoot confirmationRoot = null;
    [SerializeField] private EnchantAnimation enchantAnimation = null;

    private List<CharacterItemInfo> items = new List<CharacterItemInfo>();
    private EnchantSelectItemRoot.eSELECTITEMSTATE selectState;
    private CompositionItem baseItem;
    private CompositionItem materialItem;

    private void Start() {
        enchantAnimation.onEffectPlayFinish += OnEnchantEffectEnd;
        enchantAnimation.gameObject.SetActive(false);
        selectItemRoot.Show();
        LoadItems();
    }

    private void LoadItems() {
        WebAPI webAPI = WebAPIManager.GetInstance().WebAPI;
        Task task = webAPI.Interface.ListCharacterItemsAsync(WebAPIManager.GetInstance().CharacterInfo.Id).OnComplete(t => {
            if (t.IsCompleted) {
                items = t.Result.Items;
                SelectBase();
                SceneSelector.CloseNowLoading();
            }
        });
        webAPI.StartTask(task, LoadItems);
    }

    /// <summary>
    /// A base carries a skill and is worn on the body (no club, no accessory: the base list hides
    /// those filters and the no-skill one).
    /// </summary>
    private static bool IsBaseItem(CharacterItemInfo item) {
        ITEM_DATA data = item.GetItemData();
        return data.rarity >= EnchantMinRarity && data.HasSkill && data.attachPoint != (int)ATTACH_POINT.CLUB && data.attachPoint != (int)ATTACH_POINT.ACCESSORY;
    }

    /// <summary>
    /// A material is a piece of equipment without a skill (the material list hides the skill filter).
    /// </summary>
    private static bool IsMaterialItem(CharacterItemInfo item) {
        ITEM_DATA data = item.GetItemData();
        return data.rarity >= EnchantMinRarity && !data.HasSkill && data.GetMainParamType() != MAIN_PARAMETER.NONE;
    }

    private void SelectBase() {
        baseItem = null;
        materialItem = null;
        selectState = EnchantSelectItemRoot.eSELECTITEMSTATE.Base;
        selectItemRoot.SetState(selectState);
        selectItemRoot.SetItemData(items.FindAll(IsBaseItem));
        confirmationRoot.ClearAll();
        confirmationRoot.SetCombinedButtonVisible(false);
        parameterPanel.SetState(EnchantParameterPanel.ePARAMETERSTATE.None);
        parameterPanel.HideNow();
    }

    /// <summary>
    /// Message of a tapped card: the base first, then the material (a later tap changes it).
    /// </summary>
    private void OnClickSelectableItemCard(CharacterItemInfo item) {
        CompositionItem chosen = new CompositionItem(item, item.GetItemData());
        if (selectState == EnchantSelectItemRoot.eSELECTITEMSTATE.Base) {
            baseItem = chosen;
            confirmationRoot.SetBaseItem(baseItem);
            bool enchanted = item.GetEnchantParamType() != MAIN_PARAMETER.NONE;
            parameterPanel.SetState(enchanted ? EnchantParameterPanel.ePARAMETERSTATE.ParamExist : EnchantParameterPanel.ePARAMETERSTATE.ParamDescription);
            if (enchanted) {
                parameterPanel.SetExistParamPanelValues(item);
            }
            parameterPanel.Show();
            selectState = EnchantSelectItemRoot.eSELECTITEMSTATE.Material;
            selectItemRoot.SetState(selectState);
            selectItemRoot.SetItemData(items.FindAll(IsMaterialItem), baseItem);
            return;
        }
        materialItem = chosen;
        selectItemRoot.UpdateItemData(materialItem);
        confirmationRoot.SetMaterialItem(materialItem);
        ShowPreview();
        confirmationRoot.SetCombinedButtonVisible(true);
        confirmationRoot.Show();
    }

    /// <summary>
    /// The material's rarity gives the range and the gold; the range is shown on each parameter the
    /// enchant may pick, i.e. those the base does not have.
    /// </summary>
    private void ShowPreview() {
        PARAMETER_ENCHANT_DATA enchant = MasterDataManager.Instance.Get<ParameterEnchantTable>().All().Find(d => d.material_rarity == materialItem.itemMaster.rarity);
        parameterPanel.ClearParamAndGoldLabels();
        foreach (PARAMETER_ENCHANT_RANDOM_SEED_DATA seed in MasterDataManager.Instance.Get<ParameterEnchantRandomSeedTable>().All()) {
            MAIN_PARAMETER type = (MAIN_PARAMETER)seed.param_type;
            if (seed.weight <= 0 || type == baseItem.itemMaster.GetMainParamType() || type == baseItem.itemMaster.GetSubParamType()) {
                continue;
            }
            switch (type) {
                case MAIN_PARAMETER.SKILL_POWER: parameterPanel.SetSkillPowerRange(enchant.min_value, enchant.max_value); break;
                case MAIN_PARAMETER.POWER: parameterPanel.SetPowerRange(enchant.min_value, enchant.max_value); break;
                case MAIN_PARAMETER.CONTROL: parameterPanel.SetControlRange(enchant.min_value, enchant.max_value); break;
                case MAIN_PARAMETER.SPIN: parameterPanel.SetSpinRange(enchant.min_value, enchant.max_value); break;
                case MAIN_PARAMETER.STABILITY: parameterPanel.SetStabilityRange(enchant.min_value, enchant.max_value); break;
            }
        }
        parameterPanel.SetGold(enchant.gold);
    }

    /// <summary>
    /// Button: sends the enchant. A refusal (too little gold) leaves the choice as it is.
    /// </summary>
    private void OnClickCombined() {
        confirmationRoot.SetCombinedButtonVisible(false);
        WebAPI webAPI = WebAPIManager.GetInstance().WebAPI;
        Task task = webAPI.Interface.EnchantEquipmentAsync(WebAPIManager.GetInstance().CharacterInfo.Id, baseItem.characterItem.Id, materialItem.characterItem.Id).OnComplete(t => {
            if (!t.IsCompleted) {
                confirmationRoot.SetCombinedButtonVisible(true);
                return;
            }
            WebAPIManager.GetInstance().CharacterEquipmentInfo = t.Result.CharacterEquipmentInfo;
            items.RemoveAll(i => i.Id == baseItem.characterItem.Id || i.Id == materialItem.characterItem.Id);
            items.Add(t.Result.CharacterItemInfo);
            selectItemRoot.Hide();
            enchantAnimation.gameObject.SetActive(true);
            enchantAnimation.SetParam(new EnchantCompositonResultInfo { item = t.Result.CharacterItemInfo, baseItem = baseItem, materialItem = materialItem });
        });
        webAPI.StartTask(task);
    }

    private void OnEnchantEffectEnd() {
        enchantAnimation.gameObject.SetActive(false);
        selectItemRoot.Show();
        SelectBase();
    }

    /// <summary>
    /// Back: from the material list to the base list, from the base list to the main menu.
    /// </summary>
    private void OnPressReturnButton() {
        if (selectState == EnchantSelectItemRoot.eSELECTITEMSTATE.Material && !enchantAnimation.gameObject.activeSelf) {
            SelectBase();
            return;
        }
        SceneSelector.LoadMainMenu();
    }

    private void OnAndroidBackButton(AndroidBackListener listener) {
        listener.EventReceived = true;
        OnPressReturnButton();
    }
}
