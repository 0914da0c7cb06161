/*
 * Holds one completion callback set by SetCompleteDelegate. Closing runs it once, clears it so
 * later closes skip it, then hides the object.
 */
using System;
using UnityEngine;

public class Tutorials : MonoBehaviour
{
    private System.Action _completed;

    public void SetCompleteDelegate( System.Action completed ) {
        _completed = completed;
    }

    void OnCloseButtonClicked() {
        Debug.Log( "OnCloseButtonClicked" );

        #region DO completed
        if( _completed != null ) {
            _completed();
            _completed = null;
        }
        #endregion

        gameObject.SetActive( false );
    }
}
