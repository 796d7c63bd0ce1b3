using UnityEngine;

public class LayerSprites : MonoBehaviour
{
    [SerializeField] LineRenderer _line;
    [SerializeField] int _numSprites;
    [SerializeField] int _curIndex;
    [SerializeField] float _timeSwitch = 0.02f;

    private float _countTime;


    // Update is called once per frame
    void Update()
    {
        UpdateLaserAnim();
    }
    /// <summary>
    /// The index runs from 0 to _numSprites inclusive before wrapping. _numSprites must be above
    /// zero.
    /// </summary>
    void UpdateLaserAnim()
    {
        _countTime += Time.deltaTime;
        if (_countTime >= _timeSwitch)
        {
            // Leftover time past _timeSwitch is dropped, not carried into the next step.
            _countTime = 0;
            _curIndex += 1;
            if (_curIndex > _numSprites)
            {
                _curIndex = 0;
            }

            // The offset is a share of the texture: 8 sprites, index 3 gives offset 0.375. Reading
            // material gives this renderer its own copy.
            _line.material.mainTextureOffset = new Vector2(_line.material.mainTextureOffset.x, (float)_curIndex / _numSprites);
        }
    }
    void UpdateLaserAnim2()
    {
        _countTime += Time.deltaTime;
        if (_countTime >= _timeSwitch)
        {
            _countTime = 0;
            _curIndex += 1;
            if (_curIndex > _numSprites)
            {
                _curIndex = 0;
            }

            // sharedMaterial changes every renderer using that material, not just this line.
            _line.sharedMaterial.mainTextureOffset = new Vector2(_line.sharedMaterial.mainTextureOffset.x, (float)_curIndex / _numSprites);
        }
    }
}
