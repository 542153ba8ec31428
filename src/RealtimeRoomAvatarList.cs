/*
 * Builds and places a podium-mounted avatar for each non-null player in a shared player list,
 * keyed by user id. Init stores the list and an empty map, then OnUpdatedPlayerList reconciles the
 * map with the list: it adds podiums for new players and destroys those whose ids have left. Every
 * change re-places all podiums at the locator matching each player's list index.
 * PlayResultAnimation runs the camera animation first and starts the podium animations only from
 * its callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Eagle;
using IxreLix.Network;

public class RealtimeRoomAvatarList : MonoBehaviour
{
    [SerializeField]
    private GameObject avatarPrefab;
    [SerializeField]
    private List<Transform> avatarLocator;
    [SerializeField]
    private List<GameObject> rankPrefabs;
    [SerializeField]
    private Animation resultCameraAnimation;

    /// <summary>
    /// Maps user id to its spawned podium; an id never holds two podiums because Add skips ids
    /// already present.
    /// </summary>
    private IDictionary<int, Podium> playerIdPodiumDictionary;
    /// <summary>
    /// The same list instance handed to Init, so later changes by the caller are seen here; a
    /// player's slot index picks its locator.
    /// </summary>
    private IList<RealtimePlayer> playerList;

    public void Init(IList<RealtimePlayer> playerList)
    {
        this.playerList = playerList;
        this.playerIdPodiumDictionary = new Dictionary<int, Podium>();
        // Creates podiums for the players already in the list at init time.
        this.OnUpdatedPlayerList();
    }

    public void PlayResultAnimation(Action callback)
    {
        // The podium phase is wrapped in the camera coroutine's callback, so it starts only after
        // the camera animation reports back.
        StartCoroutine(this.PlayResultCameraAnimation(() =>
        {
            this.PlayResultPodiumAnimation(callback);
        }));
    }

    private IEnumerator PlayResultCameraAnimation(Action callback)
    {
        return this.resultCameraAnimation.Play(callback);
    }

    private void PlayResultPodiumAnimation(Action callback)
    {
        List<Podium> podiumList = new List<Podium>(playerIdPodiumDictionary.Values);
        bool started = false;

        podiumList.ForEach(podium =>
        {
            Animation anim = podium.PlayAnimation();
            // Only the first podium that returns a non-null animation gets the callback; later
            // podiums still play but don't trigger it, and if none returns an animation the
            // callback is not invoked.
            if(!started && anim != null)
            {
                StartCoroutine(anim.WaitForPlaying(callback));
                started = true;
            }
        });
    }

    public void OnUpdatedPlayerList()
    {
        // Add ignores null slots and ids already mapped, so repeated calls only create podiums for
        // newly arrived players.
        foreach (RealtimePlayer p in playerList)
        {
            Add(p);
        }
        // Drops ids that are mapped but absent from the non-null players; ToList snapshots them
        // first because Remove changes the dictionary. Example: map {1,2,3}, list [1,null,3]
        // removes 2.
        playerIdPodiumDictionary.Keys
            .Except(playerList.Where(p => p != null).Select(p => p.UserId))
            .ToList()
            .ForEach(id => Remove(id));
    }

    private void Add(RealtimePlayer player, Action onGenerated = null)
    {
        if (player == null || playerIdPodiumDictionary.ContainsKey(player.UserId)) return;
        Podium podium = CreateAvatar(player.EquipmentInfo, player.Gender, player.Rank);
        playerIdPodiumDictionary.Add(player.UserId, podium);
        // Placement depends on every player's index, so all podiums are re-placed after each
        // addition.
        RelocateAvatars();
    }

    private void Remove(int playerId)
    {
        Podium podium;
        if (playerIdPodiumDictionary.TryGetValue(playerId, out podium))
        {
            // Removal destroys the podium object, takes the id out of the map and re-places the
            // remaining podiums.
            Destroy(podium.gameObject);
            playerIdPodiumDictionary.Remove(playerId);
            RelocateAvatars();
        }
    }

    public void Clear()
    {
        foreach (Podium podium in this.playerIdPodiumDictionary.Values)
        {
            Destroy(podium.gameObject);
        }
        // Emptied after the loop, because changing a dictionary while enumerating its values
        // throws.
        this.playerIdPodiumDictionary.Clear();
    }

    private Podium CreateAvatar(CharacterEquipmentInfo equipmentInfo, GENDER gender, int rank, Action onGenerated = null)
    {
        // Rank picks a prefab by 1-based position; rank 0, negative or above the count falls back
        // to the last one. Example: three prefabs, rank 2 uses index 1, rank 5 uses the last.
        GameObject rankPrefab = rankPrefabs.Last();
        if(0 < rank && rank <= rankPrefabs.Count)
        {
            rankPrefab = rankPrefabs[rank - 1];
        }
        GameObject podium = (GameObject)Instantiate(rankPrefab);
        GameObject obj = (GameObject)Instantiate(avatarPrefab);
        Podium pod = podium.GetComponent<Podium>();
        // The avatar object is attached to the podium before its model is generated.
        pod.RideOn(obj);
        AvatarModel avatar = obj.GetComponentInChildren<AvatarModel>();
        avatar.Gender = gender;
        avatar.GenerateAvatar(equipmentInfo, onGenerated, false);
        avatar.SendMessage("SetMotionHomePose");
        return pod;
    }

    private void RelocateAvatars()
    {
        // Pairs each slot with its index, so the player in slot i goes to avatarLocator[i]; null
        // slots leave their locator unused.
        playerList.Select((v, i) => new {Player = v, Index = i})
            .ToList()
            .ForEach((obj) =>
            {
                if(obj.Player == null)
                {
                    return;
                }
                Transform locator = this.avatarLocator[obj.Index];
                if(locator == null)
                {
                    return;
                }
                Podium podium;
                if(playerIdPodiumDictionary.TryGetValue(obj.Player.UserId, out podium))
                {
                    SetAvatarLocator(locator, podium.transform);
                }
            });
    }

    private static void SetAvatarLocator(Transform locator, Transform objTrans)
    {
        Transform obj = objTrans;
        // Reparents to the locator's parent and copies the local position, so the podium sits
        // where the locator does; rotation and scale are not copied.
        obj.parent = locator.parent;
        obj.localPosition = locator.localPosition;
    }
}
