/*
 * Scrolls a renderer's main texture upward by advancing its offset each frame at _speed times the
 * _gameSpeed multiplier. Speeds come from AssignVariable, or from Awake when _isDefault is set.
 * OnEnable resets the offset, and each OnStartAttack eases the multiplier back to 1.
 */
using DG.Tweening;
using Sydelio;
using Sydelio.Common;

using UnityEngine;

public class BackgroundScroll : MonoBehaviour
{
    private Renderer _render;
    private float _speed;
    private readonly string _mainTex = "_MainTex";
    [SerializeField] private bool _isDefault;
    private Sprite _sprite;
    private float _gameSpeed = 1f;
    /// <summary>
    /// Only this overload reactivates the object, and it swaps the SpriteRenderer's sprite only for
    /// a non-null sprite.
    /// </summary>
    public void AssignVariable(Sprite sprite = null, float speed = 0, float gameSpeed = 0)
    {
        if (!this.gameObject.activeInHierarchy)
        {
            this.gameObject.SetActive(true);
        }

        _speed = speed;
        _gameSpeed = gameSpeed;
        if (sprite != null)
        {
            _sprite = sprite;
            GetComponent<SpriteRenderer>().sprite = _sprite;
        }
    }
    public void AssignVariable(float speed = 0, float gameSpeed = 0)
    {
        _speed = speed;
        _gameSpeed = gameSpeed;
    }
    private void OnEnable()
    {
        _render.material.SetTextureOffset(_mainTex, Vector2.zero);
    }
    private void Awake()
    {
        if (_isDefault)
        {
            // The null first argument selects the sprite overload, which doesn't touch _render, so
            // it can run before _render is cached.
            AssignVariable(null, 0.08f, 1);
        }
        _render = GetComponent<Renderer>();

        EventDispatcher.AddListener<GameEvent.OnStartAttack>(OnStartAttack);
    }

    private void OnDestroy()
    {
        EventDispatcher.RemoveListener<GameEvent.OnStartAttack>(OnStartAttack);
    }
    private void OnStartAttack(GameEvent.OnStartAttack eventParam)
    {
        DOVirtual.Float(_gameSpeed, 1, 1.5f, (value) => _gameSpeed = value);
    }

    private void Update()
    {
        // The offset grows by _gameSpeed × _speed per second. With 0.08 and 1, it moves 0.08 UV
        // units per second, one full texture length every 12.5 seconds.
        _render.material.SetTextureOffset(_mainTex, _gameSpeed * _speed * Vector2.up * Time.deltaTime + _render.material.GetTextureOffset(_mainTex));
    }
}
