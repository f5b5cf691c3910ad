/*
 * Each frame, moves the color of the Graphic on the same GameObject back and forth between a and
 * b.
 */
using UnityEngine;
using UnityEngine.UI;

namespace frame8.ScrollRectItemsAdapter.Util
{
	public class SimpleImageColorBouncer : MonoBehaviour
    {
        Graphic _Graphic;

        [Range(0.001f, 10f), SerializeField]
        float _PeriodInSeconds = .3f;

        public Color a, b;

        void Start()
        {
            _Graphic = GetComponent<Graphic>();
        }

        void Update()
        {
            // The sine is mapped from [-1,1] to [0,1], so one full a-to-b-to-a cycle takes 2π
            // times _PeriodInSeconds, about 1.9 s at the default 0.3.
            _Graphic.color = Color.Lerp(a, b, (Mathf.Sin(Time.time / _PeriodInSeconds) + 1) / 2f);
        }
    }
}
