using DG.Tweening;
using UnityEngine;

/// <summary>
/// A boss's shield (tag "Shield"): it stops the player's bullets without taking damage, and
/// grows in and shrinks away with the boss's phases.
/// </summary>
public class BossShield : MonoBehaviour
{
    [SerializeField]
    private Vector3 _scale = Vector3.one;
    [SerializeField]
    private float _appearTime = 0.5f;

    /// <summary>
    /// The shield cannot be broken by damage; a hit only makes it pulse.
    /// </summary>
    public void TakeDamage(float dam, bool isIgnoreNoDamage = false)
    {
        transform.localScale = _scale * 0.95f;
        transform.DOScale(_scale, 0.1f);
    }

    public void DoAppear()
    {
        transform.DOKill();
        gameObject.SetActive(true);
        GetComponent<Collider2D>().enabled = true;
        transform.localScale = Vector3.zero;
        transform.DOScale(_scale, _appearTime);
    }

    public void DoDisappear()
    {
        transform.DOKill();
        GetComponent<Collider2D>().enabled = false;
        transform.DOScale(Vector3.zero, _appearTime).OnComplete(() =>
        {
            gameObject.SetActive(false);
            transform.localScale = _scale;
        });
    }
}
