/*
 * The OK button hands off to the lobby's reward popup when it holds a valid reward, otherwise
 * closes; closing returns the lobby to its main state, runs a one-shot callback, destroys this
 * hierarchy and unloads unused assets.
 */
using System;
using UnityEngine;

public class LastWeekRankingList : MonoBehaviour {

    public UIScrollList _list;
    public LastWeekRankingListItem _listItem;
    public GlobalText _loading;
    Action _completed;

    void OnDestroy() {
        _list = null;
        _listItem = null;
        _loading = null;
    }

    /// <summary>
    /// GetComponentsInChildren includes this object's own Transform and inactive children, so the
    /// whole hierarchy is destroyed.
    /// </summary>
    void Destroy() {
        Transform[] objs = gameObject.GetComponentsInChildren<Transform>(true);

        foreach( Transform t in objs ) {
            Destroy(t.gameObject);
        }
    }

    void OkButtonClicked() {
        Speaker.instance.Play(SoundTags.Button);

        if( LobbyControl.instance._rewardPopup.validReward ) {
            LobbyControl.instance._rewardPopup.ShowRewardPopup();
        }
        else {
            ClosePopup();
        }
    }

    public void ClosePopup() {
        LobbyControl.instance.SetState(LobbyState.Main);

        if( _completed != null ) {
            _completed();
            // Cleared so a repeated ClosePopup does not rerun the callback.
            _completed = null;
        }

        Destroy();
        Resources.UnloadUnusedAssets();
    }

    public void SetCompleteDelegate(Action completed) {
        _completed = completed;
    }
}
