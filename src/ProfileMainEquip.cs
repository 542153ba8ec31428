/*
 * Shows the equipped item for seven profile slots: tops, legs, shoes, head, glove, club and the
 * first accessory. Awake walks fixed child paths under this object and caches each widget's
 * GameObject and its UISprite or UILabel. The public Set…AttachPointInfo methods later write into
 * those cached widgets. Each setter reads the slot's MainCharacterItem and looks up its master
 * item through MasterDataManager, plus its skill for the five clothing slots. It then fills the
 * cost, name, rarity sprite and skill widgets. Every setter writes all of its slot's widgets on
 * each call, so an empty slot clears whatever an earlier call showed.
 */
using UnityEngine;
using Eagle.UI;
using IxreLix.Network;

public class ProfileMainEquip : UIBehaviour
{
    /// <summary>
    /// Binds every widget by exact hierarchy path, replacing any reference assigned to the
    /// serialized fields in the inspector. If a path is missing, FindChild returns null and reading
    /// .gameObject on it throws, so the remaining lookups in Awake never run.
    /// </summary>
    private void Awake()
    {
        // Tops, legs, shoes, head and glove each bind seven widgets. The skill icon, skill level
        // label, level sprite and skill name sit under "<Slot> Skill Root", while the rarity
        // sprite, equip name and cost label sit directly under "<Slot> Root".
        topsIconObj = this.transform.FindChild("Tops Root/Tops Skill Root/Tops Icon Texture").gameObject;
        topsIconSpr = topsIconObj.GetComponent<UISprite>();

        topsSkillLvObj = this.transform.FindChild("Tops Root/Tops Skill Root/Tops Skill Lv Label").gameObject;
        topsSkillLvLabel = topsSkillLvObj.GetComponent<UILabel>();

        topsLvObj = this.transform.FindChild("Tops Root/Tops Skill Root/Tops Lv").gameObject;
        topsLvSpr = topsLvObj.GetComponent<UISprite>();

        topsSkillObj = this.transform.FindChild("Tops Root/Tops Skill Root/Tops Skill Label").gameObject;
        topsSkillLabel = topsSkillObj.GetComponent<UILabel>();

        topsIconRareObj = this.transform.FindChild("Tops Root/Tops RareLv").gameObject;
        topsIconRareSpr = topsIconRareObj.GetComponent<UISprite>();

        topsEquipObj = this.transform.FindChild("Tops Root/Tops Equip Label").gameObject;
        topsEquipLabel = topsEquipObj.GetComponent<UILabel>();

        topsCostObj = this.transform.FindChild("Tops Root/Tops Cost Label").gameObject;
        topsCostLabel = topsCostObj.GetComponent<UILabel>();



        // Legs uses the same seven-widget layout as tops, only with the "Legs" prefix on every
        // path segment.
        legsIconObj = this.transform.FindChild("Legs Root/Legs Skill Root/Legs Icon Texture").gameObject;
        legsIconSpr = legsIconObj.GetComponent<UISprite>();

        legsSkillLvObj = this.transform.FindChild("Legs Root/Legs Skill Root/Legs Skill Lv Label").gameObject;
        legsSkillLvLabel = legsSkillLvObj.GetComponent<UILabel>();

        legsLvObj = this.transform.FindChild("Legs Root/Legs Skill Root/Legs Lv").gameObject;
        legsLvSpr = legsLvObj.GetComponent<UISprite>();

        legsSkillObj = this.transform.FindChild("Legs Root/Legs Skill Root/Legs Skill Label").gameObject;
        legsSkillLabel = legsSkillObj.GetComponent<UILabel>();

        legsIconRareObj = this.transform.FindChild("Legs Root/Legs RareLv").gameObject;
        legsIconRareSpr = legsIconRareObj.GetComponent<UISprite>();

        legsEquipObj = this.transform.FindChild("Legs Root/Legs Equip Label").gameObject;
        legsEquipLabel = legsEquipObj.GetComponent<UILabel>();

        legsCostObj = this.transform.FindChild("Legs Root/Legs Cost Label").gameObject;
        legsCostLabel = legsCostObj.GetComponent<UILabel>();



        // The shoes fields are bound to children under "Sheos Root" with that exact spelling, so
        // the object names in the prefab must match it character for character or Awake throws
        // here.
        shoesIconObj = this.transform.FindChild("Sheos Root/Sheos Skill Root/Sheos Icon Texture").gameObject;
        shoesIconSpr = shoesIconObj.GetComponent<UISprite>();

        shoesSkillLvObj = this.transform.FindChild("Sheos Root/Sheos Skill Root/Sheos Skill Lv Label").gameObject;
        shoesSkillLvLabel = shoesSkillLvObj.GetComponent<UILabel>();

        shoesLvObj = this.transform.FindChild("Sheos Root/Sheos Skill Root/Sheos Lv").gameObject;
        shoesLvSpr = shoesLvObj.GetComponent<UISprite>();

        shoesSkillObj = this.transform.FindChild("Sheos Root/Sheos Skill Root/Sheos Skill Label").gameObject;
        shoesSkillLabel = shoesSkillObj.GetComponent<UILabel>();

        shoesIconRareObj = this.transform.FindChild("Sheos Root/Sheos RareLv").gameObject;
        shoesIconRareSpr = shoesIconRareObj.GetComponent<UISprite>();

        shoesEquipObj = this.transform.FindChild("Sheos Root/Sheos Equip Label").gameObject;
        shoesEquipLabel = shoesEquipObj.GetComponent<UILabel>();

        shoesCostObj = this.transform.FindChild("Sheos Root/Sheos Cost Label").gameObject;
        shoesCostLabel = shoesCostObj.GetComponent<UILabel>();



        // Head follows the same seven-widget layout, under "Head Root".
        headIconObj = this.transform.FindChild("Head Root/Head Skill Root/Head Icon Texture").gameObject;
        headIconSpr = headIconObj.GetComponent<UISprite>();

        headSkillLvObj = this.transform.FindChild("Head Root/Head Skill Root/Head Skill Lv Label").gameObject;
        headSkillLvLabel = headSkillLvObj.GetComponent<UILabel>();

        headLvObj = this.transform.FindChild("Head Root/Head Skill Root/Head Lv").gameObject;
        headLvSpr = headLvObj.GetComponent<UISprite>();

        headSkillObj = this.transform.FindChild("Head Root/Head Skill Root/Head Skill Label").gameObject;
        headSkillLabel = headSkillObj.GetComponent<UILabel>();

        headIconRareObj = this.transform.FindChild("Head Root/Head RareLv").gameObject;
        headIconRareSpr = headIconRareObj.GetComponent<UISprite>();

        headEquipObj = this.transform.FindChild("Head Root/Head Equip Label").gameObject;
        headEquipLabel = headEquipObj.GetComponent<UILabel>();

        headCostObj = this.transform.FindChild("Head Root/Head Cost Label").gameObject;
        headCostLabel = headCostObj.GetComponent<UILabel>();



        // Glove is the last slot with skill widgets; its paths follow the same pattern under
        // "Glove Root".
        gloveIconObj = this.transform.FindChild("Glove Root/Glove Skill Root/Glove Icon Texture").gameObject;
        gloveIconSpr = gloveIconObj.GetComponent<UISprite>();

        gloveSkillLvObj = this.transform.FindChild("Glove Root/Glove Skill Root/Glove Skill Lv Label").gameObject;
        gloveSkillLvLabel = gloveSkillLvObj.GetComponent<UILabel>();

        gloveLvObj = this.transform.FindChild("Glove Root/Glove Skill Root/Glove Lv").gameObject;
        gloveLvSpr = gloveLvObj.GetComponent<UISprite>();

        gloveSkillObj = this.transform.FindChild("Glove Root/Glove Skill Root/Glove Skill Label").gameObject;
        gloveSkillLabel = gloveSkillObj.GetComponent<UILabel>();

        gloveIconRareObj = this.transform.FindChild("Glove Root/Glove RareLv").gameObject;
        gloveIconRareSpr = gloveIconRareObj.GetComponent<UISprite>();

        gloveEquipObj = this.transform.FindChild("Glove Root/Glove Equip Label").gameObject;
        gloveEquipLabel = gloveEquipObj.GetComponent<UILabel>();

        gloveCostObj = this.transform.FindChild("Glove Root/Glove Cost Label").gameObject;
        gloveCostLabel = gloveCostObj.GetComponent<UILabel>();



        // Club binds only the rarity sprite, equip label and cost label. It has no skill widgets,
        // which is why SetClubAttachPointInfo writes no skill values.
        clubIconRareObj = this.transform.FindChild("Club Root/Club RareLv").gameObject;
        clubIconRareSpr = clubIconRareObj.GetComponent<UISprite>();

        clubEquipObj = this.transform.FindChild("Club Root/Club Equip Label").gameObject;
        clubEquipLabel = clubEquipObj.GetComponent<UILabel>();

        clubCostObj = this.transform.FindChild("Club Root/Club Cost Label").gameObject;
        clubCostLabel = clubCostObj.GetComponent<UILabel>();



        // The first accessory slot binds the same three widgets as club, under "Acce1 Root".
        acce1IconRareObj = this.transform.FindChild("Acce1 Root/Acce1 RareLv").gameObject;
        acce1IconRareSpr = acce1IconRareObj.GetComponent<UISprite>();

        acce1EquipObj = this.transform.FindChild("Acce1 Root/Acce1 Equip Label").gameObject;
        acce1EquipLabel = acce1EquipObj.GetComponent<UILabel>();

        acce1CostObj = this.transform.FindChild("Acce1 Root/Acce1 Cost Label").gameObject;
        acce1CostLabel = acce1CostObj.GetComponent<UILabel>();
    }

    /// <summary>
    /// Each GameObject and component pair is filled together in Awake; the setters below read only
    /// the component half.
    /// </summary>
    private GameObject topsIconObj;
    [SerializeField]
    private UISprite topsIconSpr;

    /// <summary>
    /// Receives the owned item's skill level as text, or an empty string when the item has no
    /// skill.
    /// </summary>
    private GameObject topsSkillLvObj;
    [SerializeField]
    private UILabel topsSkillLvLabel;

    /// <summary>
    /// At runtime only this sprite's alpha is changed and never its sprite name, so it appears and
    /// disappears together with the skill icon.
    /// </summary>
    private GameObject topsLvObj;
    [SerializeField]
    private UISprite topsLvSpr;

    /// <summary>
    /// Receives the skill's name from the skill master data.
    /// </summary>
    private GameObject topsSkillObj;
    [SerializeField]
    private UILabel topsSkillLabel;

    /// <summary>
    /// Its sprite name is built from the item's rarity in the setter, so the atlas must contain a
    /// sprite for each rarity value used.
    /// </summary>
    private GameObject topsIconRareObj;
    [SerializeField]
    private UISprite topsIconRareSpr;

    /// <summary>
    /// Shows the master item's name, or nothing when the slot is empty.
    /// </summary>
    private GameObject topsEquipObj;
    [SerializeField]
    private UILabel topsEquipLabel;

    /// <summary>
    /// Shows the master item's cost converted to text.
    /// </summary>
    private GameObject topsCostObj;
    [SerializeField]
    private UILabel topsCostLabel;

    private GameObject legsIconObj;
    [SerializeField]
    private UISprite legsIconSpr;

    private GameObject legsSkillLvObj;
    [SerializeField]
    private UILabel legsSkillLvLabel;

    private GameObject legsLvObj;
    [SerializeField]
    private UISprite legsLvSpr;

    private GameObject legsSkillObj;
    [SerializeField]
    private UILabel legsSkillLabel;

    private GameObject legsIconRareObj;
    [SerializeField]
    private UISprite legsIconRareSpr;

    private GameObject legsEquipObj;
    [SerializeField]
    private UILabel legsEquipLabel;

    private GameObject legsCostObj;
    [SerializeField]
    private UILabel legsCostLabel;

    private GameObject shoesIconObj;
    [SerializeField]
    private UISprite shoesIconSpr;

    private GameObject shoesSkillLvObj;
    [SerializeField]
    private UILabel shoesSkillLvLabel;

    private GameObject shoesLvObj;
    [SerializeField]
    private UISprite shoesLvSpr;

    private GameObject shoesSkillObj;
    [SerializeField]
    private UILabel shoesSkillLabel;

    private GameObject shoesIconRareObj;
    [SerializeField]
    private UISprite shoesIconRareSpr;

    private GameObject shoesEquipObj;
    [SerializeField]
    private UILabel shoesEquipLabel;

    private GameObject shoesCostObj;
    [SerializeField]
    private UILabel shoesCostLabel;

    private GameObject headIconObj;
    [SerializeField]
    private UISprite headIconSpr;

    private GameObject headSkillLvObj;
    [SerializeField]
    private UILabel headSkillLvLabel;

    private GameObject headLvObj;
    [SerializeField]
    private UISprite headLvSpr;

    private GameObject headSkillObj;
    [SerializeField]
    private UILabel headSkillLabel;

    private GameObject headIconRareObj;
    [SerializeField]
    private UISprite headIconRareSpr;

    private GameObject headEquipObj;
    [SerializeField]
    private UILabel headEquipLabel;

    private GameObject headCostObj;
    [SerializeField]
    private UILabel headCostLabel;

    private GameObject gloveIconObj;
    [SerializeField]
    private UISprite gloveIconSpr;

    private GameObject gloveSkillLvObj;
    [SerializeField]
    private UILabel gloveSkillLvLabel;

    private GameObject gloveLvObj;
    [SerializeField]
    private UISprite gloveLvSpr;

    private GameObject gloveSkillObj;
    [SerializeField]
    private UILabel gloveSkillLabel;

    private GameObject gloveIconRareObj;
    [SerializeField]
    private UISprite gloveIconRareSpr;

    private GameObject gloveEquipObj;
    [SerializeField]
    private UILabel gloveEquipLabel;

    private GameObject gloveCostObj;
    [SerializeField]
    private UILabel gloveCostLabel;

    /// <summary>
    /// Club keeps only rarity, name and cost widgets; it has no skill icon, level or skill name
    /// fields.
    /// </summary>
    private GameObject clubIconRareObj;
    [SerializeField]
    private UISprite clubIconRareSpr;

    private GameObject clubEquipObj;
    [SerializeField]
    private UILabel clubEquipLabel;

    private GameObject clubCostObj;
    [SerializeField]
    private UILabel clubCostLabel;

    /// <summary>
    /// The first accessory has the same three widgets as club.
    /// </summary>
    private GameObject acce1IconRareObj;
    [SerializeField]
    private UISprite acce1IconRareSpr;

    private GameObject acce1EquipObj;
    [SerializeField]
    private UILabel acce1EquipLabel;

    private GameObject acce1CostObj;
    [SerializeField]
    private UILabel acce1CostLabel;



    /// <summary>
    /// Fills the tops widgets from info.MainCharacterItem. info itself is read without a null
    /// check, so it must not be null; a null MainCharacterItem instead means the slot is empty.
    /// </summary>
    public void SetTopsAttachPointInfo(CharacterAttachPointInfo info)
    {
        // These defaults describe an empty slot: blank texts and alpha 0. The alpha hides the
        // rarity and skill sprites without deactivating their objects.
        string cost               = string.Empty;
        string equipName          = string.Empty;
        string rareName           = string.Empty;
        float rareAlpha           = 0f;

        string skillIconPath      = string.Empty;
        string skillName          = string.Empty;
        float skillIconAlpha      = 0f;
        string skillLv            = string.Empty;


        if(info.MainCharacterItem != null)
        {
            // The owned item is resolved to its master row by code, and that row is read without a
            // null check.
            ITEM_DATA master_item = MasterDataManager.Instance.GetItemData(info.MainCharacterItem.MasterItemCode);

            equipName               = master_item.name;
            cost                    = master_item.cost.ToString();

            // The rarity number is appended to a fixed prefix to choose the sprite, e.g. rarity 3
            // gives "Icon Rare3".
            rareName                = "Icon Rare" + master_item.rarity;
            rareAlpha               = 1f;

            // A skill code of 0 or below means the item has no skill. The skill widgets then keep
            // their blank, invisible defaults even though the item's name, cost and rarity are
            // shown.
            if(master_item.skillCode > 0)
            {
                SKILL_DATA skill_data = MasterDataManager.Instance.GetSkillData(master_item.skillCode);
                skillIconPath       = skill_data.SpriteName;
                skillName           = skill_data.name;
                skillIconAlpha      = 1f;
                // The level comes from the owned item instance, not from master data, so two
                // copies of the same item can show different levels.
                skillLv             = info.MainCharacterItem.SkillLevel.ToString();
            }
        }

        // Every widget is written on every call, which is what erases the previous item's values
        // when the slot becomes empty.
        topsCostLabel.text          = cost;
        topsEquipLabel.text         = equipName;

        topsIconRareSpr.spriteName  = rareName;
        topsIconRareSpr.alpha       = rareAlpha;

        topsIconSpr.spriteName      = skillIconPath;
        topsIconSpr.alpha           = skillIconAlpha;
        topsSkillLabel.text         = skillName;
        // The level sprite shares the skill icon's alpha, so the level badge shows only when a
        // skill is present.
        topsLvSpr.alpha             = skillIconAlpha;
        topsSkillLvLabel.text       = skillLv;
    }


    /// <summary>
    /// Same flow as the tops setter but writes the legs widgets. The per-slot setters are separate
    /// copies, so a change to one must be repeated in the others.
    /// </summary>
    public void SetLegsAttachPointInfo(CharacterAttachPointInfo info)
    {
        string cost               = string.Empty;
        string equipName          = string.Empty;
        string rareName           = string.Empty;
        float rareAlpha           = 0f;

        string skillIconPath      = string.Empty;
        string skillName          = string.Empty;
        float skillIconAlpha      = 0f;
        string skillLv            = string.Empty;


        if(info.MainCharacterItem != null)
        {
            // As for tops, a missing master row for this code would fail here, before any widget
            // is written.
            ITEM_DATA master_item = MasterDataManager.Instance.GetItemData(info.MainCharacterItem.MasterItemCode);

            equipName               = master_item.name;
            cost                    = master_item.cost.ToString();

            rareName                = "Icon Rare" + master_item.rarity;
            rareAlpha               = 1f;

            // Items without a skill still show name, cost and rarity, but the skill icon, name and
            // level stay hidden.
            if(master_item.skillCode > 0)
            {
                SKILL_DATA skill_data = MasterDataManager.Instance.GetSkillData(master_item.skillCode);
                skillIconPath       = skill_data.SpriteName;
                skillName           = skill_data.name;
                skillIconAlpha      = 1f;
                skillLv             = info.MainCharacterItem.SkillLevel.ToString();
            }
        }

        // The legs widgets are overwritten in full each time, so calling this with an empty slot
        // clears them.
        legsCostLabel.text          = cost;
        legsEquipLabel.text         = equipName;

        legsIconRareSpr.spriteName  = rareName;
        legsIconRareSpr.alpha       = rareAlpha;

        legsIconSpr.spriteName      = skillIconPath;
        legsIconSpr.alpha           = skillIconAlpha;
        legsSkillLabel.text         = skillName;
        legsLvSpr.alpha             = skillIconAlpha;
        legsSkillLvLabel.text       = skillLv;
    }


    /// <summary>
    /// Fills the shoes widgets bound under "Sheos Root" from the slot's main item, following the
    /// tops flow step for step.
    /// </summary>
    public void SetShoesAttachPointInfo(CharacterAttachPointInfo info)
    {
        string cost = string.Empty;
        string equipName = string.Empty;
        string rareName = string.Empty;
        float rareAlpha = 0f;

        string skillIconPath = string.Empty;
        string skillName = string.Empty;
        float skillIconAlpha = 0f;
        string skillLv = string.Empty;


        if (info.MainCharacterItem != null)
        {
            ITEM_DATA master_item = MasterDataManager.Instance.GetItemData(info.MainCharacterItem.MasterItemCode);

            equipName = master_item.name;
            cost = master_item.cost.ToString();

            // The sprite name is "Icon Rare" followed by the rarity, e.g. rarity 5 gives "Icon
            // Rare5".
            rareName = "Icon Rare" + master_item.rarity;
            rareAlpha = 1f;

            if (master_item.skillCode > 0)
            {
                SKILL_DATA skill_data = MasterDataManager.Instance.GetSkillData(master_item.skillCode);
                skillIconPath = skill_data.SpriteName;
                skillName = skill_data.name;
                skillIconAlpha = 1f;
                skillLv = info.MainCharacterItem.SkillLevel.ToString();
            }
        }

        shoesCostLabel.text = cost;
        shoesEquipLabel.text = equipName;

        shoesIconRareSpr.spriteName = rareName;
        shoesIconRareSpr.alpha = rareAlpha;

        shoesIconSpr.spriteName = skillIconPath;
        shoesIconSpr.alpha = skillIconAlpha;
        shoesSkillLabel.text = skillName;
        // The level sprite's visibility is tied to whether a skill was found, not to whether an
        // item is equipped.
        shoesLvSpr.alpha = skillIconAlpha;
        shoesSkillLvLabel.text = skillLv;
    }


    /// <summary>
    /// Fills the head widgets the same way: master item lookup, then a skill lookup only when
    /// skillCode is positive.
    /// </summary>
    public void SetHeadAttachPointInfo(CharacterAttachPointInfo info)
    {
        string cost = string.Empty;
        string equipName = string.Empty;
        string rareName = string.Empty;
        float rareAlpha = 0f;

        string skillIconPath = string.Empty;
        string skillName = string.Empty;
        float skillIconAlpha = 0f;
        string skillLv = string.Empty;


        if (info.MainCharacterItem != null)
        {
            ITEM_DATA master_item = MasterDataManager.Instance.GetItemData(info.MainCharacterItem.MasterItemCode);

            equipName = master_item.name;
            cost = master_item.cost.ToString();

            rareName = "Icon Rare" + master_item.rarity;
            rareAlpha = 1f;

            if (master_item.skillCode > 0)
            {
                SKILL_DATA skill_data = MasterDataManager.Instance.GetSkillData(master_item.skillCode);
                skillIconPath = skill_data.SpriteName;
                skillName = skill_data.name;
                skillIconAlpha = 1f;
                // The skill level is converted to text here, so the label shows the raw number
                // with no prefix.
                skillLv = info.MainCharacterItem.SkillLevel.ToString();
            }
        }

        headCostLabel.text = cost;
        headEquipLabel.text = equipName;

        headIconRareSpr.spriteName = rareName;
        headIconRareSpr.alpha = rareAlpha;

        headIconSpr.spriteName = skillIconPath;
        headIconSpr.alpha = skillIconAlpha;
        headSkillLabel.text = skillName;
        headLvSpr.alpha = skillIconAlpha;
        headSkillLvLabel.text = skillLv;
    }


    /// <summary>
    /// Fills the glove widgets, the last of the five setters that also handle a skill.
    /// </summary>
    public void SetGloveAttachPointInfo(CharacterAttachPointInfo info)
    {
        string cost = string.Empty;
        string equipName = string.Empty;
        string rareName = string.Empty;
        float rareAlpha = 0f;

        string skillIconPath = string.Empty;
        string skillName = string.Empty;
        float skillIconAlpha = 0f;
        string skillLv = string.Empty;


        if (info.MainCharacterItem != null)
        {
            ITEM_DATA master_item = MasterDataManager.Instance.GetItemData(info.MainCharacterItem.MasterItemCode);

            equipName = master_item.name;
            cost = master_item.cost.ToString();

            rareName = "Icon Rare" + master_item.rarity;
            rareAlpha = 1f;

            // Skill data is fetched only in this branch, so an item with skill code 0 makes no
            // skill lookup at all.
            if (master_item.skillCode > 0)
            {
                SKILL_DATA skill_data = MasterDataManager.Instance.GetSkillData(master_item.skillCode);
                skillIconPath = skill_data.SpriteName;
                skillName = skill_data.name;
                skillIconAlpha = 1f;
                skillLv = info.MainCharacterItem.SkillLevel.ToString();
            }
        }

        gloveCostLabel.text = cost;
        gloveEquipLabel.text = equipName;

        gloveIconRareSpr.spriteName = rareName;
        gloveIconRareSpr.alpha = rareAlpha;

        gloveIconSpr.spriteName = skillIconPath;
        gloveIconSpr.alpha = skillIconAlpha;
        gloveSkillLabel.text = skillName;
        gloveLvSpr.alpha = skillIconAlpha;
        gloveSkillLvLabel.text = skillLv;
    }


    /// <summary>
    /// Club items show only cost, name and rarity. Even if the master item carries a skill code,
    /// nothing skill-related is read or displayed.
    /// </summary>
    public void SetClubAttachPointInfo(CharacterAttachPointInfo info)
    {
        string cost = string.Empty;
        string equipName = string.Empty;
        string rareName = string.Empty;
        float rareAlpha = 0f;


        if (info.MainCharacterItem != null)
        {
            ITEM_DATA master_item = MasterDataManager.Instance.GetItemData(info.MainCharacterItem.MasterItemCode);

            equipName = master_item.name;
            cost = master_item.cost.ToString();

            rareName = "Icon Rare" + master_item.rarity;
            rareAlpha = 1f;
        }

        // With no item, the rarity alpha stays 0 and both labels are blank, hiding all three club
        // widgets.
        clubCostLabel.text = cost;
        clubEquipLabel.text = equipName;

        clubIconRareSpr.spriteName = rareName;
        clubIconRareSpr.alpha = rareAlpha;
    }


    /// <summary>
    /// The first accessory shows only cost, name and rarity, using the same item lookup as the club
    /// setter.
    /// </summary>
    public void SetAcce1AttachPointInfo(CharacterAttachPointInfo info)
    {
        string cost = string.Empty;
        string equipName = string.Empty;
        string rareName = string.Empty;
        float rareAlpha = 0f;


        if (info.MainCharacterItem != null)
        {
            ITEM_DATA master_item = MasterDataManager.Instance.GetItemData(info.MainCharacterItem.MasterItemCode);

            equipName = master_item.name;
            cost = master_item.cost.ToString();

            rareName = "Icon Rare" + master_item.rarity;
            rareAlpha = 1f;
        }

        // All three widgets are written on every call, so an empty accessory slot clears the
        // previous item.
        acce1CostLabel.text = cost;
        acce1EquipLabel.text = equipName;

        acce1IconRareSpr.spriteName = rareName;
        acce1IconRareSpr.alpha = rareAlpha;
    }
}
