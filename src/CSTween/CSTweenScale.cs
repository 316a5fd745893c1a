/*
 * Scales a RectTransform relative to the scale it had at Awake. From and To act as multipliers:
 * they are interpolated along the tween ratio and applied per axis to that captured base scale.
 */
using UnityEngine;

namespace CSTween
{
    public class CSTweenScale : CSTweenBase
    {
        public Vector3 From = Vector3.one;
        public Vector3 To = Vector3.one;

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

        private Vector3 _baseScale = Vector3.one;

        void Awake()
        {
            _baseScale = transform.localScale;
        }

        void Start()
        {

        }

        protected override void SetValue()
        {

            if (Form != null)
            {
                // Example: base (2,2,1), From (0,0,1), To (1,1,1) and ratio 0.5 give a lerp of
                // (0.5,0.5,1) and a final scale of (1,1,1).
                var r = Vector3.Lerp(From, To, CurrentRatio);
                r.x = r.x * _baseScale.x;
                r.y = r.y * _baseScale.y;
                r.z = r.z * _baseScale.z;
                Form.localScale = r;
            }
        }

        void Update()
        {
            TimeStep(Time.deltaTime);
            SetValue();
        }
    }
}
