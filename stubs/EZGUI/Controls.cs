// Stand-in for the UI kit's controls (kit not available here): ControlBase, AutoSpriteControlBase, UIButton,
// UIStateToggleBtn, UIProgressBar, UISlider and the kit's input types. Controls keep their state; there is no
// touch screen, so the start taps a button through the stand-in entry point Tap() and drags a slider through
// Drag(float), which call methodToInvoke on scriptWithMethodToInvoke (by reflection) and the value-changed delegate.
using UnityEngine;

public interface IUIObject
{
	GameObject gameObject { get; }
}

public interface IUIListObject : IUIObject
{
	int Index { get; }
}

public delegate void EZValueChangedDelegate(IUIObject obj);

public delegate void EZInputDelegate(ref POINTER_INFO ptr);

public struct POINTER_INFO
{
	public enum INPUT_EVENT
	{
		TAP,
		RELEASE,
		RELEASE_OFF,
		DRAG
	}

	public INPUT_EVENT evt;
	public bool isTap;
}

public abstract class ControlBase : MonoBehaviour, IUIObject
{
	public virtual void Start()
	{
	}

	public virtual void OnEnable()
	{
	}

	public virtual void OnDisable()
	{
	}

	public virtual void OnDestroy()
	{
	}
}

public abstract class AutoSpriteControlBase : AutoSpriteBase, IUIObject
{
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = "";
	protected EZValueChangedDelegate changeDelegate;
	bool m_controlIsEnabled = true;

	public virtual bool controlIsEnabled
	{
		get { return m_controlIsEnabled; }
		set { m_controlIsEnabled = value; }
	}

	public void SetValueChangedDelegate(EZValueChangedDelegate del)
	{
		changeDelegate = del;
	}

	// Stand-in entry point: a tap on the control. A hidden or disabled control ignores it.
	public void Tap()
	{
		if (IsHidden() || !controlIsEnabled)
			return;
		Pressed();
		InvokeTarget();
	}

	protected virtual void Pressed()
	{
	}

	protected void InvokeTarget()
	{
		if (changeDelegate != null)
			changeDelegate(this);
		if (scriptWithMethodToInvoke == null || string.IsNullOrEmpty(methodToInvoke))
			return;
		// Found and called as the engine calls its messages (an exception is printed and the game goes on).
		if (Host.Method(scriptWithMethodToInvoke.GetType(), methodToInvoke, 0) == null)
			Debug.LogWarning(name + ": no method " + methodToInvoke + " on " + scriptWithMethodToInvoke.GetType().Name);
		else
			Host.Call(scriptWithMethodToInvoke, methodToInvoke);
	}
}

public class UIButton : AutoSpriteControlBase
{
	public enum CONTROL_STATE
	{
		NORMAL,
		OVER,
		ACTIVE,
		DISABLED
	}

	CONTROL_STATE m_state;

	public override bool controlIsEnabled
	{
		get { return base.controlIsEnabled; }
		set { SetControlState(value ? CONTROL_STATE.NORMAL : CONTROL_STATE.DISABLED); }
	}

	public void SetControlState(CONTROL_STATE s)
	{
		base.controlIsEnabled = s != CONTROL_STATE.DISABLED;
		if (s == m_state)
			return;
		CONTROL_STATE prev = m_state;
		m_state = s;
		Highlight((int)s, (int)prev);
	}

	public virtual void Highlight(int newState, int prevState)
	{
	}

	protected override void Pressed()
	{
		SetControlState(CONTROL_STATE.ACTIVE);
		SetControlState(CONTROL_STATE.NORMAL);
	}
}

public class UIStateToggleBtn : AutoSpriteControlBase
{
	int m_state;

	public int StateNum
	{
		get { return m_state; }
	}

	public void SetState(int s)
	{
		m_state = s;
	}

	// Stand-in toggles have two states; a tap goes to the next one.
	protected override void Pressed()
	{
		m_state = (m_state + 1) % 2;
	}
}

public class UIProgressBar : AutoSpriteControlBase
{
	public SpriteRoot[] filledLayers = new SpriteRoot[0];
	float m_value;

	public float Value
	{
		get { return m_value; }
		set { m_value = Mathf.Clamp(value, 0f, 1f); }
	}
}

public class UISlider : AutoSpriteControlBase
{
	public float defaultValue;
	float m_value;

	public float Value
	{
		get { return m_value; }
		set { m_value = Mathf.Clamp(value, 0f, 1f); }
	}

	// Stand-in entry point: the thumb dragged to value (0..1).
	public void Drag(float value)
	{
		if (IsHidden() || !controlIsEnabled)
			return;
		Value = value;
		InvokeTarget();
	}
}
