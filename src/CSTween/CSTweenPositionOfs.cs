/*
 * Slides a RectTransform into its placed position. Start takes the current local position as the
 * end point and that point plus Offset as the start point. Each frame then advances the timer and
 * lerps between the two.
 */
using UnityEngine;

namespace CSTween
{
    public class CSTweenPositionOfs : CSTweenBase
    {
        Vector3 From;
        Vector3 To;
        public Vector3 Offset;

        private RectTransform rectTransform;
        public RectTransform Form
        {
            get
            {
                if (object.ReferenceEquals(rectTransform, null))
                    rectTransform = GetComponent<RectTransform>();
                return rectTransform;
            }
        }

        protected override void SetValue()
        {
            if (Form != null)
            {
                Form.localPosition = Vector3.Lerp(From, To, CurrentRatio);
            }
        }

        void Start()
        {
            // Both endpoints are fixed once here, so later changes to Offset or to the position do
            // not move them.
            To = transform.localPosition;
            From = To + Offset;
        }

        void Update()
        {
            TimeStep(Time.deltaTime);
            SetValue();
        }
    }
}
