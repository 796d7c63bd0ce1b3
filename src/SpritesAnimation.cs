/*
 * Cycles a SpriteRenderer through a sprite array, switching frames every _time seconds and
 * starting again from frame 0 on each enable.
 */
using UnityEngine;
public class SpritesAnimation : MonoBehaviour
{
    [SerializeField] Sprite[] _sprites;
    [SerializeField] float _time;
    [SerializeField] SpriteRenderer _render;
    [SerializeField] int _curIndex;
    [SerializeField] float _countTime;

    private void OnEnable()
    {
        _curIndex = 0;
        _render.sprite = _sprites[_curIndex];
    }

    // Update is called once per frame
    void Update()
    {
        // Each switch shows the current index and then advances it, so the first switch shows
        // frame 0 again, which OnEnable already set.
        if (_countTime >= _time)
            {
                _countTime = 0;
                _render.sprite = _sprites[_curIndex];
                _curIndex += 1;
                if (_curIndex >= _sprites.Length)
                {
                    _curIndex = 0;
                }
            }
            // _countTime is not reset in OnEnable, so time left from before a disable carries
            // over.
            _countTime += Time.deltaTime;
    }
}
