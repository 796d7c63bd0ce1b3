/*
 * Binds a slider ranging from 1 to 2 to GameConfig.Sensitive and applies each change to the
 * player's PlayerMovement.MaxMoveSpeed when a player exists; OnEnable resyncs the slider with the
 * stored value.
 */
using UnityEngine;
using UnityEngine.UI;
using Sydelio;

public class SensitiveScript : MonoBehaviour
{
    [SerializeField] private Slider _slider;
    private void Awake()
    {
        if (_slider == null )
        {
            _slider = GetComponent<Slider>();
        }

        _slider.minValue = 1f;
        _slider.maxValue = 2f;
        // The value is set before the listener is added, so this first assignment does not write
        // back or touch the player.
        _slider.value = GameConfig.Sensitive;
        _slider.onValueChanged.AddListener((value =>
        {
            GameConfig.Sensitive = value;
            if (PlayerController.Instance != null)
            {
                PlayerController.Instance.GetComponent<PlayerMovement>().MaxMoveSpeed = GameConfig.Sensitive;
            }
        }));
    }

    private void OnEnable()
    {
        _slider.value = GameConfig.Sensitive;
    }
}
