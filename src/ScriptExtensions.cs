/*
 * Runs a task on a MonoBehaviour whose object may be inactive. It detaches the object from its
 * parent, activates it if needed, runs the task, then restores the parent and the active flag.
 */
using UnityEngine;
using System;

public static class ScriptExtensions
{
    public static void DoActiveTask( this MonoBehaviour script, Action task ) {
        var parent = script.transform.parent;
        var activeSelf = script.gameObject.activeSelf;

        if( !script.gameObject.activeInHierarchy ) {
            script.transform.parent = null;
            if( !script.gameObject.activeSelf ) {
                script.gameObject.SetActive( true );
            }

            task();

            script.transform.parent = parent;
            if( !activeSelf ) {
                script.gameObject.SetActive( false );
            }
        } else {
            task();
        }
    }
}
