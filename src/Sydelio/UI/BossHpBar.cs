using UnityEngine;
using UnityEngine.UI;

namespace Sydelio.UI
{
    /// <summary>
    /// The boss health bar of the game page.
    /// </summary>
    public class BossHpBar : MonoBehaviour
    {
        [SerializeField] private Slider _slider;

        public void UpdateHp(float currentHp, float maxHp)
        {
            _slider.maxValue = maxHp;
            _slider.value = currentHp;
        }
    }
}
