// Stand-in for UnityEngine.UI.Slider: a value kept between minValue and maxValue; a change invokes onValueChanged;
// a drag moves the value by the share of the slider's width that the pointer moved.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Slider : Selectable, IDragHandler
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float>
        {
        }

        private float _minValue;
        private float _maxValue = 1f;
        private float _value;

        public SliderEvent onValueChanged { get; set; } = new SliderEvent();

        public float minValue
        {
            get => _minValue;
            set
            {
                if (_minValue == value) return;
                _minValue = value;
                Set(_value);
            }
        }

        public float maxValue
        {
            get => _maxValue;
            set
            {
                if (_maxValue == value) return;
                _maxValue = value;
                Set(_value);
            }
        }

        public float value
        {
            get => _value;
            set => Set(value);
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (!isActiveAndEnabled || !interactable) return;
            // Unity sets the value from where the pointer lies along the handle area; this stub
            // moves it by the drag's horizontal delta instead.
            Set(_value + eventData.delta.x / ((RectTransform)transform).rect.width * (_maxValue - _minValue));
        }

        private void Set(float input)
        {
            float clamped = Mathf.Clamp(input, _minValue, _maxValue);
            if (_value == clamped) return;
            _value = clamped;
            onValueChanged.Invoke(clamped);
        }
    }
}
