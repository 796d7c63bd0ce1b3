using DG.Tweening;
using Sydelio.Common;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The floating score label that ScoreJumpPool spawns.
/// </summary>
public class ScoreController : MonoBehaviour
{
    [SerializeField]
    private Text _txtScore;
    [SerializeField]
    private float _jumpHeight = 0.5f;
    [SerializeField]
    private float _jumpTime = 0.6f;

    /// <summary>
    /// Shows "+score" at position, floats it up and returns it to the pool.
    /// </summary>
    public void ShowScore(int score, Vector3 position)
    {
        _txtScore.text = "+" + score;
        transform.position = position;
        transform.DOMove(position + Vector3.up * _jumpHeight, _jumpTime).OnComplete(() =>
        {
            Singleton<ScoreJumpPool>.Instance.Pool.Despawn(transform);
        });
    }
}
