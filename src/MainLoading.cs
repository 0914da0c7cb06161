/*
 * Shows exactly one of three loading panels and records which one is up, so InitTextState can show
 * the same panel again later. Start opens in the verifying stage. Each stage method activates its
 * own transform's object and deactivates the other two.
 */
using UnityEngine;

public class MainLoading : MonoBehaviour
{
	public Transform loadingData;
	public Transform verifying;
	public Transform connectingServer;

	/// <summary>
	/// Zero until a stage method runs, and zero matches no LoadingState member, so InitTextState
	/// shows nothing in that case.
	/// </summary>
	private MainLoading.LoadingState _now;

	// Use this for initialization
	void Start ()
	{
		this.Verifying();
	}

	public void InitTextState() {
		switch(_now) {
		case MainLoading.LoadingState.Verify:
			Verifying();
			break;
		case MainLoading.LoadingState.ConnectServer:
			ConnectingServer();
			break;
		case MainLoading.LoadingState.LoadData:
			LoadingData();
			break;
		}
	}

	public void Verifying ()
	{
        Debug.Log("Verifying");
        this._now = MainLoading.LoadingState.Verify;
		this.verifying.gameObject.SetActive(true);
		this.loadingData.gameObject.SetActive(false);
		this.connectingServer.gameObject.SetActive(false);
	}

	public void ConnectingServer ()
	{
		this._now = MainLoading.LoadingState.ConnectServer;
		this.verifying.gameObject.SetActive(false);
		this.loadingData.gameObject.SetActive(false);
		this.connectingServer.gameObject.SetActive(true);
	}

	public void LoadingData ()
	{
		this._now = MainLoading.LoadingState.LoadData;
		this.verifying.gameObject.SetActive(false);
		this.loadingData.gameObject.SetActive(true);
		this.connectingServer.gameObject.SetActive(false);
	}

	public enum LoadingState
	{
		Verify = 1,
		ConnectServer,
		LoadData
	}
}
