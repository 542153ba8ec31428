/*
 * Loads one shot distance correction asset for each combination of club and ball kind, and indexes
 * them by club. A lazily created singleton that survives scene loads runs UpdateShotDistanceInfo,
 * which requests every name built by CreateClubAssetNameList, fails on any load error and passes
 * the results to LoadShotDistanceInfo. GetInfoByClub then reads the grouped map.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ShotDistanceInfoAssetの読み取り等を行うクラス
/// 近づいて手打ち、次にナイス打つのパラメータ補正を取得できる
/// </summary>
public class ShotDistanceInfoManager : MonoBehaviour {
    /// <summary>
    /// Maps each club to the infos, for all ball kinds, whose clubEnum names that club, in load
    /// order; it stays null until LoadShotDistanceInfo runs.
    /// </summary>
    private Dictionary<GolfClubEnum, List<ShotDistanceClubInfo>> shotDistanceInfoMap;
    private static ShotDistanceInfoManager instance = null;

    public static ShotDistanceInfoManager Instance
    {
        get {
            if (instance == null) {
                instance = new GameObject("ShotDistanceInfoManager").AddComponent<ShotDistanceInfoManager>();
            }

            return instance;
        }
    }

    private void Awake()
    {
        DontDestroyOnLoad(this);
    }

    /// <summary>
    /// ゲーム中に一回だけ，補正の読み込みを行う関数
    /// 補正ファイルをアセットから読み込みます
    /// </summary>
    public void UpdateShotDistanceInfo(System.Action onComplete = null) {
        AssetLoader.LoadAsync( CreateClubAssetNameList(), AssetKind.ClubInfo, ( List< LoadObject > load ) => {
            var messageArray = (
            from asset in load
            select asset.ErrorMsg
            into errorMsg
            where !string.IsNullOrEmpty( errorMsg )
            select errorMsg
            ).ToArray();
            // Every failed asset is reported together in one exception thrown from the callback,
            // and in that case nothing is stored and onComplete is not called.
            if ( messageArray.Count() != 0 )
            {
                throw new System.Exception( string.Format( "[SHOT DISTANCE INFO] {0}", string.Join( ", ", messageArray ) ) );
            }

            LoadShotDistanceInfo( load );
            if ( onComplete != null )
            {
                onComplete();
            }
        } );
    }

    public void LoadShotDistanceInfo( List< LoadObject > loadList )
    {
        shotDistanceInfoMap = (
            from assets in loadList
            select assets.GetMainAsset() as ShotDistanceClubInfo
            ).ToLookup(
                info => info.clubEnum
            ).ToDictionary(
                g => g.Key,
                g => g.ToList()
            );
    }

    public List<ShotDistanceClubInfo> GetInfoByClub(GolfClubEnum club)
    {
        // Asking for a club that has no loaded info throws KeyNotFoundException from the
        // dictionary indexer.
        return shotDistanceInfoMap[club];
    }

    private static string[] CreateClubAssetNameList() {
        var clubList = ( from GolfClubEnum club in System.Enum.GetValues(typeof(GolfClubEnum)) select club ).ToList();
        var ballList = (from BallKind ball in System.Enum.GetValues(typeof(BallKind)) select ball).ToList();

        // Club is the outer loop and ball kind the inner one, so 3 clubs and 2 ball kinds give 6
        // names in club order, each prefixed with ClubInfo/.
        return (
            from club in clubList
            from ball in ballList
            select
                ShotDistanceInfoAsset.ShotDistanceClubInfoName( club, ball )
            into name
            select
                "ClubInfo/" + name
                ).ToArray();
    }
}
