/*
 * Runs a time-based tween. The timer adds up frame time, and CurrentRatio turns the time past
 * Delay into a 0..1 input that Interp then reshapes. Subclasses apply that ratio in SetValue. Play
 * and Reverse reset the timer, enable the component and apply the start value at once. When time
 * passes Delay plus Duration, the component disables itself and fires the finished or reversed
 * event.
 */
using UnityEngine;
using UnityEngine.Events;

namespace CSTween
{
    public abstract class CSTweenBase : MonoBehaviour
    {
        public AnimationCurve Interp = new AnimationCurve(new Keyframe(0, 0, 1, 1), new Keyframe(1, 1, 1, 1));

        public float Duration = 1;
        public float Delay = 0;

        private float currentTime = 0;

        private float TotalTime
        {
            get
            {
                return Duration + Delay;
            }
        }

        private bool isReverse = false;

        protected abstract void SetValue();

        public UnityEvent FinishedAction;
        public UnityEvent ReversedAction;

        public float CurrentRatio
        {
            get
            {
                // Before Delay the numerator is negative and clamps to 0. For example, Delay 0.5,
                // Duration 1 and time 1.0 give 0.5, and past the end it stays at 1.
                float result = Mathf.Clamp01((currentTime - Delay) / Duration);
                if (isReverse)
                {
                    result = 1 - result;
                }

                return Interp.Evaluate(result);
            }
        }

        public void TimeStep(float elapsed)
        {
            currentTime += elapsed;
            if (currentTime > TotalTime)
            {
                // Disabling stops Unity from calling Update, so the tween halts until Play or
                // Reverse enables it again.
                enabled = false;
                if (isReverse)
                {
                    if (ReversedAction != null)
                        ReversedAction.Invoke();
                }
                else
                {
                    if (FinishedAction != null)
                        FinishedAction.Invoke();
                }
            }
        }

        public void Play()
        {
            currentTime = 0;
            isReverse = false;
            enabled = true;
            SetValue();
        }

        public void Reverse()
        {
            currentTime = 0;
            isReverse = true;
            enabled = true;
            SetValue();
        }

        void Start()
        {

        }

        void Update()
        {
            TimeStep(Time.deltaTime);
        }
    }
}
