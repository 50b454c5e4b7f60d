/*
 * Makes the left mouse button act as a single touch through Inputer. LateUpdate tracks the tap
 * count, press time and drag state each frame. The touches property builds one MyInput.Touch from
 * that state, taking its phase from the button state.
 */
using UnityEngine;
using UnityInput = UnityEngine.Input;

class MouseInput : MonoBehaviour, Inputer
{
    //Time controller
    static public float TapSpeed = 0.5f;
    /// <summary>
    /// This is how many pixels the cursor must move from the press point before a hold counts as a
    /// drag.
    /// </summary>
    static public float DragSensity = 1;
    /// <summary>
    /// This is the largest distance between presses that still counts toward the same multi-tap.
    /// </summary>
    static public float TapDistancse = 10f;

    static public MouseInput Get
    {
        get 
        {
            // Each access creates another GameObject with its own component.
            GameObject obj = new GameObject("TouchSimulator");
            return obj.AddComponent<MouseInput>();
        }
    }

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    public int touchCount
    {
        get 
        { 
            // This returns 1 on the press frame, the frames while held and the release frame.
            return (UnityInput.GetMouseButton(0) || UnityInput.GetMouseButtonUp(0) ||  UnityInput.GetMouseButtonDown(0)) ? 1 : 0; 
        }
    }
    public MyInput.Touch[] touches
    {
        get
        {
            Vector3 position = UnityInput.mousePosition;
            // The Canceled value is always either overwritten or left unused by the early return.
            TouchPhase phase = TouchPhase.Canceled;
            if (UnityInput.GetMouseButtonDown(0))
            {
                drag = false;
                phase = TouchPhase.Began;
            }
            else if (UnityInput.GetMouseButtonUp(0))
            {
                drag = false;
                phase = TouchPhase.Ended;
            }
            else if (UnityInput.GetMouseButton(0))
                phase = drag ? TouchPhase.Moved : TouchPhase.Stationary;
            else
                return new MyInput.Touch[0];

            // deltaTime is the time since the press that began the current tap.
            MyInput.Touch touch = new MyInput.Touch(0, new Vector2(position.x, position.y), drag ? UnityInput.mousePosition - lastposition : Vector3.zero, Time.time - time, tapCount, phase);
            return new MyInput.Touch[] { touch };
        }
    }
    public MyInput.Touch GetTouch(int index)
    {
        // The index is ignored, so this always returns the single mouse touch.
        return touches[0];
    }

    private float time = 0;
    private int tapCount = 0;
    private Vector3 lastposition = Vector3.zero;
    private Vector3 startClickPosition = Vector3.zero;
    private bool drag =false;
    private Vector3 lastClickPosition = Vector3.zero;
    void LateUpdate()
    {
        if (UnityInput.GetMouseButtonDown(0))
        {
            startClickPosition = UnityInput.mousePosition;
            // For example, a press 0.3 s after the previous one and 5 px from the last release
            // point raises tapCount to 2.
            if ((Time.time - time < TapSpeed) && Vector3.Distance(startClickPosition, lastClickPosition) <= TapDistancse)
            {
                ++tapCount;
            }
            else
                tapCount = 1;

            time = Time.time;
            lastposition = startClickPosition;
        }
        else if (UnityInput.GetMouseButton(0))
        {
            // If the cursor stops, the drag start moves to the current point and drag is cleared,
            // so pausing ends a drag.
            if (lastposition == UnityInput.mousePosition)
            {
                startClickPosition = lastposition;
                drag = false;
            }
            else
            {
                lastposition = UnityInput.mousePosition;
                if (!drag && Vector3.Distance(lastposition, startClickPosition) > DragSensity)
                    drag = true;
            }
        }
        else if (UnityInput.GetMouseButtonUp(0))
        {
            lastClickPosition = startClickPosition;
            lastposition = Vector3.zero;
            startClickPosition = Vector3.zero;
            drag = false;

            // A release more than TapSpeed after the press resets the tap count, so a long hold
            // does not start a multi-tap.
            if (Time.time - time > TapSpeed)
            {
                tapCount = 0;
                time = 0;
            }
        }
    }
}
