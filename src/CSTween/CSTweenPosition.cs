/*
 * Moves a RectTransform's local position from From to To along the shared tween ratio, advancing
 * the timer before applying the position each frame.
 */
using UnityEngine;

namespace CSTween
{
    public class CSTweenPosition : CSTweenBase
    {
        public Vector3 From;
        public Vector3 To;

        private RectTransform rectTransform;
        public RectTransform Form
        {
            get
            {
                // The RectTransform is looked up on first use and kept for later calls; SetValue
                // skips the write when none is found.
                if (object.ReferenceEquals(rectTransform, null))
                    rectTransform = GetComponent<RectTransform>();
                return rectTransform;
            }
        }

        void Start()
        {

        }

        protected override void SetValue()
        {

            if (Form != null)
            {
                Form.localPosition = Vector3.Lerp(From, To, CurrentRatio);
            }
        }

        void Update()
        {

            TimeStep(Time.deltaTime);
            SetValue();
        }
    }
}
