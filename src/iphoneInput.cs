/*
 * Implements Inputer by passing Unity's device touches straight through and converting each one to
 * MyInput.Touch.
 */
using UnityEngine;
using UnityInput = UnityEngine.Input;

class iphoneInput : Inputer
{
    static public iphoneInput Get
    {
        get { return new iphoneInput(); }
    }
    public int touchCount
    {
        get { return UnityInput.touchCount; }
    }
    public MyInput.Touch[] touches
    {
        get
        {
            return MyInput.Input.ToMyTouch(UnityInput.touches);
        }
    }
    public MyInput.Touch GetTouch(int index)
    {
        // The implicit operator creates a new MyInput.Touch.
        return UnityInput.GetTouch(index);
    }
}
