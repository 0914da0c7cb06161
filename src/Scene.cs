/*
 * Contract for scenes that are notified when they become active or inactive.
 */
using UnityEngine;

public interface Scene {
	void OnActivated();
	void OnDeactivated();
}
