/*
 * Fades UI Image and Text components by setting their alpha to a value interpolated between From
 * and To at the shared tween ratio. With Recursive set, it walks the whole child hierarchy. Each
 * frame advances the base timer first and then writes the alpha.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CSTween
{
    public class CSTweenAlpha : CSTweenBase
    {
        public float From;
        public float To;
        public bool Recursive = true;

        void Start()
        {

        }

        void Update()
        {
            TimeStep(Time.deltaTime);
            SetValue();
        }

        protected override void SetValue()
        {
            SetAlpha(transform, Mathf.Lerp(From, To, CurrentRatio));
        }

        void SetAlpha(Transform t, float alpha)
        {
            Image img = t.GetComponent<Image>();
            if (img != null)
            {
                // Color is a struct, so it is read, changed and assigned back; only the alpha
                // channel changes and RGB keeps its current value.
                Color c = img.color;
                c.a = alpha;
                img.color = c;
            }

            Text txt = t.GetComponent<Text>();
            if (txt != null)
            {
                Color c = txt.color;
                c.a = alpha;
                txt.color = c;
            }
            
            if (Recursive)
            {
                for (int i = 0; i < t.childCount; i++)
                {
                    SetAlpha(t.GetChild(i), alpha);
                }
            }
        }
    }
}
