/*
 * Makes a parallax background. While enabled, each scroll change shifts the background material's
 * _MainTex offset by how far the content moved since the last change, times _bgSpeed. For example,
 * content moving 100 units right shifts the offset by -3 in x.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Script parallax background in scrollview
/// </summary>
public class SelectLevelPageBg : MonoBehaviour
{
    [SerializeField]
    private float _bgSpeed = 0.03f;
    [SerializeField]
    private ScrollRect _scrollRect;
    [SerializeField]
    private Image _bg;

    private readonly string _mainTex = "_MainTex";
    private Vector2 _oldPosition;
    
    private void Awake()
    {
        _oldPosition = _scrollRect.content.position;
    }
    private void OnEnable()
    {
        _scrollRect.onValueChanged.AddListener(delta =>
        {
            _bg.material.SetTextureOffset(_mainTex, (_oldPosition - (Vector2)_scrollRect.content.position) * _bgSpeed + _bg.material.GetTextureOffset(_mainTex));
            // Scrolling while disabled counts toward the first shift after re-enabling, because
            // the old position is not refreshed in between.
            _oldPosition = _scrollRect.content.position;
        });
    }
    private void OnDisable()
    {
        // Removes every listener on the scroll event, not only the one added in OnEnable.
        _scrollRect.onValueChanged.RemoveAllListeners();
    }
    private void OnDestroy()
    {
        _scrollRect.onValueChanged.RemoveAllListeners();
        // Returns the material offset to zero when this object goes away.
        _bg.material.SetTextureOffset(_mainTex, Vector2.zero);
    }
}
