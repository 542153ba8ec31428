/*
 * Loads the game's master data asset and publishes each of its tables into SharedObjectManager,
 * then serves typed lookups from there. A lazily created singleton, kept across scene loads, is
 * the entry point. UpdateMasterData loads the asset asynchronously, and LoadLocalMasterData reads
 * it straight from the project in editor builds; both hand it to LoadMasterDataAsset. Get and the
 * item, item series and skill helpers read tables back from SharedObjectManager by class name, so
 * they find a table only after one of the two loaders has registered it.
 */
using Eagle;
using System;
using System.Diagnostics;
using UnityEngine;

public class MasterDataManager : MonoBehaviour
{
	/// <summary>
	/// Set only by the Instance getter; Awake does not assign it.
	/// </summary>
	private static MasterDataManager instance = null;
	public static MasterDataManager Instance{
		get{ 
            // The first access creates a new GameObject carrying this component and an analytics
            // session, and later accesses reuse it.
            if (instance == null) {
                GameObject tmpGameObject = new GameObject( "MasterDataManager" );
                instance = tmpGameObject.AddComponent<MasterDataManager>();

                // 解析用にFoxSessionを付ける
                tmpGameObject.AddComponent<FoxAnalyticsSession>();
            }
            return instance;
        }
	}
	
	private void Awake() {
        // Keeps this GameObject, including its analytics session, alive across scene loads.
        DontDestroyOnLoad(this);
	}
	
	public void UpdateMasterData(System.Action onComplete = null) {
        AssetLoader.LoadAsync( "MasterData", AssetKind.MasterData, ( LoadObject load ) => {
            // On an error message the callback throws, so no table is registered and onComplete is
            // not called.
            if ( !string.IsNullOrEmpty( load.ErrorMsg ) )
            {
                throw new Exception( "[MASTER DATA]" + load.ErrorMsg );
            }

            // The main asset is cast with as, so an asset of another type reaches
            // LoadMasterDataAsset as null.
            LoadMasterDataAsset( (load.GetMainAsset() as MasterDataAsset) );
            if ( onComplete != null )
            {
                onComplete();
            }
        } );
	}

    /// <summary>
    /// MasterDataを読み込んでSharedObjectManagerに格納する
    /// </summary>
    /// <param name="asset"></param>
    private void LoadMasterDataAsset( MasterDataAsset asset )
    {
		// 拡張前のMasterDataはそのまま実行
		SharedObjectManager.Register( asset.GetCourseTable() );
		// Each table is registered on its own line, and Get later finds a table by its class's
		// short name, so a table that is not registered here cannot be reached through Get or the
		// helpers below.
		SharedObjectManager.Register( asset.GetEventTable() );
		SharedObjectManager.Register( asset.GetEventRewardTable() );
		SharedObjectManager.Register( asset.GetGachaTable() );
		SharedObjectManager.Register( asset.GetGachaLineupTable() );
		SharedObjectManager.Register( asset.GetGachaDrawTypeTable() );
		SharedObjectManager.Register( asset.GetHoleTable() );
		SharedObjectManager.Register( asset.GetHoleSetTable() );
		SharedObjectManager.Register( asset.GetItemTable() );
		SharedObjectManager.Register( asset.GetItemSeriesTable() );
		SharedObjectManager.Register( asset.GetLevelTable() );
		SharedObjectManager.Register( asset.GetMergeLevelupTable() );
		SharedObjectManager.Register( asset.GetMergeParameterUpgradeTable() );
		SharedObjectManager.Register( asset.GetMergeConstantTable() );
		SharedObjectManager.Register( asset.GetNPCWindowTable() );
		SharedObjectManager.Register( asset.GetParameterEnchantTable() );
		SharedObjectManager.Register( asset.GetParameterEnchantRandomSeedTable() );
		SharedObjectManager.Register( asset.GetScenarioTable() );
		SharedObjectManager.Register( asset.GetShotCurveTable() );
		SharedObjectManager.Register( asset.GetSkillTable() );
		// ガチャ実装用に差し替え
		SharedObjectManager.Register( asset.GetItemLineupTable() );
		// プレイヤーランク追加
		SharedObjectManager.Register( asset.GetPlayerRankTable() );
		// ログインメッセージ
		SharedObjectManager.Register( asset.GetLoginMessageTable() );
		// プレイポイント
		SharedObjectManager.Register( asset.GetPlayPointTable() );
		SharedObjectManager.Register( asset.GetPlayerParameterPlayPointTable() );
		// コースエフェクト
		SharedObjectManager.Register( asset.GetCourseEffectTable() );
		SharedObjectManager.Register( asset.GetPlayerParameterEffectTable() );
		// 賞品
		SharedObjectManager.Register( asset.GetRewardTable() );
		
	
		SharedObjectManager.Register( asset.GetInformationBannerTable() );
		
		SharedObjectManager.Register( asset.GetDefaultCharacterNameTable() );
		
		// 森実装用　交換所テーブル
		SharedObjectManager.Register( asset.GetTradeShopLineupTable() );
			
		// チーム対抗用テーブル
		SharedObjectManager.Register (asset.GetTeamEventTable ());
		SharedObjectManager.Register (asset.GetTeamEventRewardTable ());
		
		SharedObjectManager.Register (asset.GetAppRewardTable());
		SharedObjectManager.Register (asset.GetRankingRewardTable());
		
		// トライアルイベントデータ
		SharedObjectManager.Register (asset.GetTrialStageTable());
		SharedObjectManager.Register (asset.GetTrialStageScenarioTable());
		SharedObjectManager.Register( asset.GetCourseGroundParamTable() );
		SharedObjectManager.Register( asset.GetItemEffectTable() );
		SharedObjectManager.Register( asset.GetTrialEventTable() );
		SharedObjectManager.Register( asset.GetTrialEventStageTable() );
		SharedObjectManager.Register( asset.GetTrialEventStageScenarioTable() );
		
		// ナイトメアイベントデータ
		SharedObjectManager.Register( asset.GetNightmareEventTable() );
		SharedObjectManager.Register( asset.GetNightmareStageTable() );
		SharedObjectManager.Register( asset.GetNightmareStageHoleTable() );
		SharedObjectManager.Register( asset.GetNightmareRewardTable() );
		
		//ログインボーナス
		SharedObjectManager.Register( asset.GetLoginBonusTable() );
		
		
		//再戦用ホールセット
		SharedObjectManager.Register( asset.GetReplayBattleHoleSetTable() );
		
		// イベントバッジ
		SharedObjectManager.Register( asset.GetEventBadgeTable() );
		
		//New バッジ
		SharedObjectManager.Register( asset.GetNewBadgeTable() );
		
		// リアルタイムイベントデータ
		SharedObjectManager.Register( asset.GetRealtimeHoleTable() );
		SharedObjectManager.Register( asset.GetRealtimeHoleSetTable() );
				
		// ギミックデータ追加
		SharedObjectManager.Register (asset.GetGimmickTable());
		SharedObjectManager.Register (asset.GetGimmickLotteryTable());
		
		//装備セットテーブルの取得
		SharedObjectManager.Register (asset.GetEquipmentSetTable());
		SharedObjectManager.Register (asset.GetEquipmentSetItemTable());
    }

	public Type Get<Type>() where Type : class
	{
		// The generic parameter is named Type, so typeof(Type).Name is the requested class's name
		// without its namespace, for example "ItemTable" for Get<ItemTable>(). An object stored
		// under that name but of another type comes back as null through the as cast.
		return SharedObjectManager.Get( typeof(Type).Name ) as Type;
	}

	/// <summary>
	/// 対象のItemDataを取得する
	/// </summary>
	public ITEM_DATA GetItemData( int masterItemCode )
	{
		// Needs ItemTable to have been registered by one of the loaders first; otherwise table is
		// null and calling Get on it throws.
		ItemTable table = Get<ItemTable>();
		ITEM_DATA data = table.Get( masterItemCode );
		return data;
	}

	/// <summary>
	/// 対象のItemSeriesを取得する
	/// </summary>
	public ITEM_SERIES_DATA GetItemSeriesData( int masterItemSeriesCode )
	{
		// Like GetItemData, this depends on ItemSeriesTable having been registered beforehand.
		ItemSeriesTable table = Get<ItemSeriesTable>();
		ITEM_SERIES_DATA data = table.Get( masterItemSeriesCode );
		return data;
	}

	public SKILL_DATA GetSkillData( int skillCode)
	{
		// Like GetItemData, this depends on SkillTable having been registered beforehand.
		SkillTable table = Get<SkillTable>();
		SKILL_DATA data = table.Get( skillCode );
		return data;
	}

	/// <summary>
	/// マスターデータの取得を行う
	/// </summary>
	[Conditional("UNITY_EDITOR")]
	public void LoadLocalMasterData() {
		// Because of the Conditional attribute, calls to this method are removed wherever
		// UNITY_EDITOR is not defined. The path is a project path, read through
		// Resources.LoadAssetAtPath, which works only in the editor.
		string masterDataPath = "Assets/AssetBundles/MasterData.asset";
		MasterDataAsset asset = (Resources.LoadAssetAtPath( masterDataPath, typeof(MasterDataAsset) )) as MasterDataAsset;
        LoadMasterDataAsset( asset );
	}
}
