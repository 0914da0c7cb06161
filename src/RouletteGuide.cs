/*
 * Guide panel that, when closed, invokes and clears its closed callback, then destroys itself.
 */
using UnityEngine;

public class RouletteGuide : MonoBehaviour
{
    public System.Action closed { get; set; }
    
    void Start()
    {
        
    }
    
    void OnCloseButtonClicked()
    {
        Logger.Log("OnCloseButtonClicked");
        
        if (closed != null)
        {
            closed();
        }
        
        closed = null;
        
        // The list includes the root and any inactive children, so the whole guide is destroyed.
        Transform[] children = gameObject.GetComponentsInChildren<Transform>(true);
        
        foreach (Transform t in children)
        {
            Destroy(t.gameObject);
        }
    }
}
