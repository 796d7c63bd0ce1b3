/*
 * Keeps one static life counter for revives, shared across the whole game and capped by _maxLife;
 * InitData resets it to zero lives out of three.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LifeCard
{
    private static int _maxLife = 3;
    private static int _currentLife;

    public static Action UseItem;

    public static int GetMaxLife()
    {
        return _maxLife;
    }

    public static int GetCurrentLife()
    {
        return _currentLife;
    }

    public static void UseLife()
    {
        // Spending a life does nothing at zero, so UseItem only fires when a life is actually
        // taken.
        if (IsCanRevive())
        {
            _currentLife -= 1;
            if (UseItem != null) UseItem();
        }
    }

    public static bool IncreaseLife()
    {
        // Refuses and returns false once the cap is reached, for example at 3 of 3.
        if (_currentLife >= _maxLife) return false;
        _currentLife += 1;
        return true;
    }
    public static bool IsCanRevive()
    {
        return _currentLife > 0;
    }

    public static void InitData()
    {
        _maxLife = 3;
        _currentLife = 0;
    }

    public static void ClearAllLife()
    {
        _currentLife = 0;
    }
}
