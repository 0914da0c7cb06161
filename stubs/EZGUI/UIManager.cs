// Stand-in for the UI kit's UIManager (kit not available here): the one UIManager of the scene keeps its UI
// cameras and its input lock. Nothing is read from a touch screen.
using System.Collections.Generic;
using UnityEngine;

public class EZCameraSettings
{
	public Camera camera;
	public LayerMask mask;
}

public class UIManager : MonoBehaviour
{
	static UIManager s_instance;

	public EZCameraSettings[] uiCameras = new EZCameraSettings[0];
	int m_lockCount;

	public static UIManager instance
	{
		get { return s_instance; }
	}

	// Stand-in: true while LockInput has been called more often than UnlockInput.
	public bool inputLocked
	{
		get { return m_lockCount > 0; }
	}

	protected void Awake()
	{
		if (s_instance == null)
			s_instance = this;
	}

	protected void OnDestroy()
	{
		if (s_instance == this)
			s_instance = null;
	}

	public void AddCamera(Camera cam, LayerMask mask, float depth, int index)
	{
		EZCameraSettings settings = new EZCameraSettings();
		settings.camera = cam;
		settings.mask = mask;
		List<EZCameraSettings> list = new List<EZCameraSettings>(uiCameras);
		list.Insert(Mathf.Clamp(index, 0, list.Count), settings);
		uiCameras = list.ToArray();
	}

	public void RemoveCamera(int index)
	{
		if (index < 0 || index >= uiCameras.Length)
			return;
		List<EZCameraSettings> list = new List<EZCameraSettings>(uiCameras);
		list.RemoveAt(index);
		uiCameras = list.ToArray();
	}

	public void LockInput()
	{
		m_lockCount++;
	}

	public void UnlockInput()
	{
		if (m_lockCount > 0)
			m_lockCount--;
	}
}
