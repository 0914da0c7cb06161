/*
 * On Awake, deactivates and immediately destroys the referenced object, then removes this
 * component.
 */
using UnityEngine;

public class UIManagerRemover : MonoBehaviour
{
    public GameObject _uimanager;
    void Awake() {
        _uimanager.gameObject.SetActive( false );
        DestroyImmediate( _uimanager.gameObject, false );
        Destroy( this );
    }

	void Start () {
	
	}
}
