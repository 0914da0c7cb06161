/*
 * Modal message dialog that is a singleton, created from a prefab on first access. The static Show
 * methods deactivate one of the two layout objects, fill in the message, place the dialog in front
 * of the first UI camera, and store OK and deny callbacks. bOnDialog is static and shared, and
 * IsShowing reads it. If the camera does not render layer 0, SetMask is applied, and the close
 * handlers undo it with ResetMask.
 */
using UnityEngine;


public class YesNoDialog
: CaramelBehaviour
{
	public SpriteText message;
	public SpriteText _errCode;
	public Transform _yesNoStyle;
	public Transform _okayStyle;

	private System.Action _okay		= null;
	private System.Action _deny 	= null;
	
	/// <summary>
	/// This flag is static, so all instances share it. It is set by the show methods and cleared by
	/// OnOkay, OnDeny and Hide.
	/// </summary>
	private static bool bOnDialog = false;
	
	private bool layerChanged = false;

	private static YesNoDialog _instance = null;
	/// <summary>
	/// If no instance exists yet, this loads and instantiates the prefab, and Awake also records
	/// the new object. Start then deactivates it until a show method runs.
	/// </summary>
	public static YesNoDialog instance { get {
		if (!_instance) {
			GameObject temp = Resources.Load("Prefabs/YesNoDialog") as GameObject;
			temp = Instantiate(temp) as GameObject;
			_instance = temp.GetComponent<YesNoDialog>();
		}
		
		return _instance;
	}}

	void Awake()
	{
		_instance = this;
	}
	
	void Start()
	{
		gameObject.SetActive(false);
	}
	
	public static void ShowOkay(string msg, System.Action okay, System.Action deny)
	{
		Transform t = instance._yesNoStyle;
		t.parent = null;
		// ShowOkay and ShowErr deactivate the yes/no layout, and ShowYesNo deactivates the okay
		// layout. The transform is briefly detached and then reattached at the dialog's origin.
		if (t.gameObject.activeSelf) {
			t.gameObject.SetActive(false);
		}
		instance._Show (msg, okay, deny);
		t.parent = instance.transform;
		t.localPosition = Vector3.zero;
		bOnDialog = true;
	}

	public static void ShowErr(string msg, string errCode, System.Action okay, System.Action deny)
	{
		Transform t = instance._yesNoStyle;
		t.parent = null;
		if (t.gameObject.activeSelf) {
			t.gameObject.SetActive(false);
		}
		instance._ShowErr (msg, errCode, okay, deny);
		t.parent = instance.transform;
		t.localPosition = Vector3.zero;
		bOnDialog = true;
	}
	
	public static void ShowYesNo(string msg, System.Action okay, System.Action deny)
	{
		Transform t = instance._okayStyle;
		t.parent = null;
		if (t.gameObject.activeSelf) {
			t.gameObject.SetActive(false);
		}
		instance._Show (msg, okay, deny);
		t.parent = instance.transform;
		t.localPosition = Vector3.zero;
		bOnDialog = true;
	}

	private void _Show(string msg, System.Action okay, System.Action deny)
	{
		EZCameraSettings info = UIManager.instance.uiCameras[0];
		// Bit 0 is the Default layer. layerChanged is true only when the camera mask excludes it,
		// so that OnOkay and OnDeny call ResetMask only when SetMask was used here.
		layerChanged = ((int)info.mask & (1<<0)) == 0;
		if(layerChanged)
			SetMask(1<<LayerMask.NameToLayer("Default"));
		
		_okay		= okay;
		_deny		= deny;
		
		Camera cam = UIManager.instance.uiCameras[0].camera;
		Vector3 pos = cam.transform.position;
		// This places the dialog 5 units further along world z than the UI camera.
		pos.z += 5f;
		transform.position = pos;
		gameObject.SetActive(true);
		message.Text = msg;
		_errCode.Text = string.Empty;
		bOnDialog = true;
	}
	
	private void _ShowErr(string msg, string errCode, System.Action okay, System.Action deny)
	{
		EZCameraSettings info = UIManager.instance.uiCameras[0];
		layerChanged = ((int)info.mask & (1<<0)) == 0;
		if(layerChanged)
			SetMask(1<<LayerMask.NameToLayer("Default"));
		
		_okay		= okay;
		_deny		= deny;
		
		Camera cam = UIManager.instance.uiCameras[0].camera;
		Vector3 pos = cam.transform.position;
		pos.z += 5f;
		transform.position = pos;
		gameObject.SetActive(true);
		message.Text = msg;
		_errCode.Text = errCode;
		bOnDialog = true;
	}
	
	void OnDeny()
	{
		// The dialog is hidden and the mask is restored before the callback runs. bOnDialog is
		// cleared only after the callback returns.
		gameObject.SetActive(false);
		if(layerChanged)
		{
			ResetMask(1<<LayerMask.NameToLayer("Default"));
			layerChanged = false;
		}
		if (_deny != null)
			_deny();
		bOnDialog = false;
	}
	
	void OnOkay()
	{
		gameObject.SetActive(false);
		if(layerChanged)
		{
			ResetMask(1<<LayerMask.NameToLayer("Default"));
			layerChanged = false;
		}
		if (_okay != null)
			_okay();
		bOnDialog = false;
	}
	
	public void Hide()
	{
		// Hide drops both callbacks without calling them and does not call ResetMask.
		_okay 		= null;
		_deny		= null;
	
		gameObject.SetActive(false);
		
		bOnDialog = false;
	}
	
	public bool IsShowing()
	{
		return bOnDialog;
	}

	public void Show(string msg, System.Action okay, System.Action deny)
	{
		// Unlike _Show, this always calls SetMask and never sets layerChanged, so the close
		// handlers do not call ResetMask for it. It also places the dialog 10 units along z
		// instead of 5.
		SetMask(1<<LayerMask.NameToLayer("Default"));
		
		_okay		= okay;
		_deny		= deny;
		
		Camera cam = UIManager.instance.uiCameras[0].camera;
		Vector3 pos = cam.transform.position;
		pos.z += 10f;
		transform.position = pos;
		gameObject.SetActive(true);
		message.Text = msg;
		_errCode.Text = string.Empty;
		bOnDialog = true;
	}
}
