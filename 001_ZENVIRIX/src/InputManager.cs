/*
 * Routes NGUI's UICamera click, double-click, press, drag and key callbacks into one persistent
 * state: the latest input kind, the object selected at that moment and the last key. StateUpdate
 * must run each frame to advance the long-press timer behind isToolTipActive, and ResetEvent
 * clears the kind, key and target. Lock hides the target from readers without clearing it.
 */
using UnityEngine;


public class InputManager : UnitySingletonPersistent<InputManager>
{
    private const float c_fTooltipCheckTime = 1f;

    float tooltipTime;
    bool isTooltipCheck;

    KeyCode keys;

    GameObject EventTargetObj;

    public GameObject KeyEventObject;
    public InputState inputState { get; private set; }

    public bool isToolTipActive
    {
        // True once the pointer has stayed pressed without dragging for more than one second of
        // StateUpdate time.
        get { return isTooltipCheck && tooltipTime > c_fTooltipCheckTime; }
    }

    bool isLock = false;

    void Start()
    {
        // Assigning replaces any handler previously set on these static UICamera delegates.
        UICamera.onClick = OnClick;
        UICamera.onDoubleClick = OnDoubleClick;
        UICamera.onPress = OnPress;
        UICamera.onDrag = OnDrag;
        UICamera.onKey = OnKey;

        KeyEventObject = new GameObject();
        KeyEventObject.name = "KeyEventObject";
        KeyEventObject.transform.parent = transform;

        isTooltipCheck = false;
    }

    void OnClick(GameObject go)
    {
        inputState = InputState.Click;
        EventTargetObj = UICamera.selectedObject;
    }
    void OnDoubleClick(GameObject go)
    {
        EventTargetObj = UICamera.selectedObject;
        inputState = InputState.Click;
    }

    void OnPress(GameObject go, bool isPressed)
    {
        if (isPressed)
        {
            inputState = InputState.Press;
            EventTargetObj = UICamera.selectedObject;
            // A repeated press while timing is already running keeps the elapsed time.
            if (!isTooltipCheck)
            {
                tooltipTime = 0;
            }
            isTooltipCheck = true;
        }
        else
        {
            inputState = InputState.UnPress;
            EventTargetObj = UICamera.selectedObject;
            tooltipTime = 0;
            isTooltipCheck = false;
        }
    }
    void OnDrag(GameObject go, Vector2 delta)
    {
        inputState = InputState.Drag;
        EventTargetObj = UICamera.selectedObject;

        // Dragging cancels the long-press timer.
        isTooltipCheck = false;
    }
    void OnKey(GameObject go, KeyCode key)
    {
        keys = key;
    }

    /// <summary>
    /// Adds deltaTime while mouse button 0 is held, stops adding once past one second, and clears
    /// the timer on release. While the button is held it also turns a None state back into Press,
    /// so a held press survives ResetEvent.
    /// </summary>
    public void StateUpdate()
    {
        if (isTooltipCheck)
        {
            if (Input.GetMouseButton(0))
            {
                if (tooltipTime <= c_fTooltipCheckTime)
		        {
                    tooltipTime += Time.deltaTime;
                }

                if (InputState.None == inputState)
                {
                    inputState = InputState.Press;
                    EventTargetObj = UICamera.selectedObject;
                }
            }
            else
            {
                tooltipTime = 0;
                isTooltipCheck = false;
            }
        }
    }

    public GameObject GetEventTargetObj
    {
        get 
        { 
            // While locked, reads return null, but the setter still writes the field.
            if (isLock) return null;

            return EventTargetObj; 
        }
        set { EventTargetObj = value; }
    }
    public bool IsKeyDown(KeyCode key)
    {
        // Only the most recent key is kept, so this is true just for the last key seen since
        // ResetEvent.
        return key == keys;
    }

    public void ResetEvent()
    {
        inputState = InputState.None;
        keys = KeyCode.None;
        EventTargetObj = null;
    }

    public void Lock()
    {
        isLock = true;
    }
    public void UnLock()
    {
        isLock = false;
    }

    public bool IsLock()
    {
        return isLock;
    }
}
