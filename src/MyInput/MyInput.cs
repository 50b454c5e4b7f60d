using UnityEngine;
using UnityInput = UnityEngine.Input;
using System.Linq;

namespace MyInput
{
    /// <summary>
    /// Input class
    /// </summary>
    public static class Input
    {
        /// <summary>
        /// Null until Initialize runs; every member below throws before then.
        /// </summary>
        private static Inputer inputer;

        /// <summary>
        /// Initialize the inputer
        /// </summary>
        public static void Initialize()
        {
            // Repeat calls keep the first inputer.
            if (inputer != null) return;

            // The mouse acts as one finger in the editor; device touches elsewhere.
            inputer = Application.isEditor ? (Inputer)MouseInput.Get : iphoneInput.Get;
        }

        /// <summary>
        /// Returns the number of touches currently in the world.
        /// </summary>
        public static int touchCount
        {
            get
            {
                return inputer.touchCount;
            }
        }
        /// <summary>
        /// Returns array of Touches.
        /// </summary>
        public static Touch[] touches
        {
            get
            {
                return inputer.touches;
            }
        }
        /// <summary>
        /// Returns object representing the state of the finger with the given index.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public static Touch GetTouch(int index)
        {
            return inputer.GetTouch(index);
        }

        public static bool Initialized
        {
            get { return inputer != null; }
        }

        /// <summary>
        /// Extension method returning a new array of wrappers in the same order and length.
        /// </summary>
        public static Touch[] ToMyTouch(this UnityEngine.Touch[] touch)
        {
            Touch[] result = new Touch[touch.Length];
            for (int i = 0; i < result.Length; i++)
            {
                // The implicit conversion builds a new Touch for each element.
                result[i] = touch[i];
            }

            return result;
        }
    }

    /// <summary>
    /// A structure representing a touch.
    /// </summary>
    /// <remarks>You cannot directly modify properties of a Touch.</remarks>
    public class Touch
    {
        private int _fingerId;
        private Vector2 _position;
        private Vector2 _deltaPosition;
        private float _deltaTime;
        private int _tapCount;
        private TouchPhase _phase;

        internal Touch(int fingerId, Vector2 position, Vector2 deltaPosition, float deltaTime, int tapCount, TouchPhase phase)
        {
            _fingerId = fingerId;
            _position = position;
            _deltaPosition = deltaPosition;
            _deltaTime = deltaTime;
            _tapCount = tapCount;
            _phase = phase;
        }

        /// <summary>
        /// Needed by the object initializer in the conversion; on its own it leaves every field at
        /// its default.
        /// </summary>
        public Touch()
        {
        }

        /// <summary>
        /// Finger identifier.
        /// </summary>
        public int fingerId
        {
            get { return _fingerId; }
        }
        /// <summary>
        /// Position of the screen.
        /// </summary>
        public Vector2 position
        {
            get { return _position; }
        }
        /// <summary>
        /// Position delta from last frame.
        /// </summary>
        public Vector2 deltaPosition
        {
            get { return _deltaPosition; }
        }
        /// <summary>
        /// Amount of time passed since last frame.
        /// </summary>
        public float deltaTime
        {
            get { return _deltaTime; }
        }
        /// <summary>
        /// Number of taps.
        /// </summary>
        public int tapCount
        {
            get { return _tapCount; }
        }
        /// <summary>
        /// Describes the phase of the touch.
        /// </summary>
        public TouchPhase phase
        {
            get { return _phase; }
        }

        /// <summary>
        /// Copies all six values from Unity's touch.
        /// </summary>
        public static implicit operator Touch(UnityEngine.Touch touch)
        {
            return new Touch
            {
                _fingerId = touch.fingerId,
                _position = touch.position,
                _deltaPosition = touch.deltaPosition,
                _deltaTime = touch.deltaTime,
                _tapCount = touch.tapCount,
                _phase = touch.phase
            };
        }
    }

}
