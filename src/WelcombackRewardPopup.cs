/*
 * Popup showing a welcome-back reward count in a formatted message; OK tears down its whole
 * hierarchy and unloads unused assets.
 */
using UnityEngine;

public class WelcombackRewardPopup : MonoBehaviour {
	public GlobalText _message;

	void OnDestroy() {
		_message = null;
	}

	void Destroy() {
		Transform[] ts = gameObject.GetComponentsInChildren<Transform>(true);
		foreach(Transform t in ts) {
			UnityEngine.Object.Destroy(t.gameObject);
		}
	}

	public void SetReward(int nReward) {
		_message.Text = string.Format(desc.WelcomebackReward, nReward);
	}

	void OnOKButtonClicked() {
		ClosePopup();
	}

	public void ClosePopup() {
		Destroy();
		Resources.UnloadUnusedAssets();
	}
}
