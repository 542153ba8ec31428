/*
 * Chooses a gacha draw effect when the object wakes. It reads the draw-type data stored in the
 * shared object store under Gacha's key, then instantiates one of two effect prefabs from its cost
 * type.
 */
using System;
using UnityEngine;
using Eagle;
public class GachaPerformanceController : MonoBehaviour {
    void Awake(){
        // Precondition: the stored entry must be a GACHA_DRAW_TYPE_DATA and present before Awake
        // runs.
        GACHA_DRAW_TYPE_DATA ggddata = (GACHA_DRAW_TYPE_DATA)Eagle.SharedObjectManager.Get(Gacha.sharedKeyGachaDrawTypeData);
        if (ggddata.cost_type == IxreLix.Network.GACHA_COST_TYPE.FREE) {
            // 無料ガチャ
            UnityEngine.Object.Instantiate(Resources.Load("UIs/GachaHUD/EP_gachaeffect01"));
            return;
        } else if (ggddata.cost_type == IxreLix.Network.GACHA_COST_TYPE.CP || ggddata.cost_type == IxreLix.Network.GACHA_COST_TYPE.TICKET || ggddata.cost_type == IxreLix.Network.GACHA_COST_TYPE.BOX_TICKET) {
            // プレミアムガチャ or コスメガチャ
            UnityEngine.Object.Instantiate(Resources.Load("UIs/GachaHUD/EP_gachaeffect03"));
            return;
        } else {
            // Any other cost type gets no effect, only an error log.
            Debug.LogError("[GACHA] Could not instantiate gacha with cost type " + ggddata.cost_type);
        }
    }
}
