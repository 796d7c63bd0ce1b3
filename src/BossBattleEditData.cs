/*
 * Boss tuning asset with one edit-data field per boss. Every boss class inherits Key, NameBoss,
 * FireRate, DecsRateShoot and IncsHealthPoint from the base and adds its own attack-type settings.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "BossBattleEditData", menuName = "Datas/BossBattleEditData")]
public class BossBattleEditData : ScriptableObject
{
    /// <summary>
    /// Each field starts as a new instance, so a newly created asset has an entry for every boss.
    /// </summary>
    public Boss1EditData Boss1EData = new Boss1EditData();

    public Boss2EditData Boss2EData = new Boss2EditData();

    public Boss3EditData Boss3EData = new Boss3EditData();

    public Boss4EditData Boss4EData = new Boss4EditData();

    public Boss5EditData Boss5EData = new Boss5EditData();

    public Boss6EditData Boss6EData = new Boss6EditData();

    public Boss7EditData Boss7EData = new Boss7EditData();

    public Boss8EditData Boss8EData = new Boss8EditData();

    public Boss9EditData Boss9EData = new Boss9EditData();

    public Boss10EditData Boss10EData = new Boss10EditData();

    public Boss11EditData Boss11EData = new Boss11EditData();

    public Boss13EditData Boss13EData = new Boss13EditData();
}

[System.Serializable]
public class BossBattleEditDataBase
{
    [Space(10)] public int Key;

    public string NameBoss;

    public float FireRate;

    public float DecsRateShoot;

    public float IncsHealthPoint;
}

[System.Serializable]
public class Boss1EditData : BossBattleEditDataBase
{
    /// <summary>
    /// Each Type field holds the settings for one attack pattern of this boss.
    /// </summary>
    public NumOfBulletAndFireRate Type1;
    public FireRate Type2;
}
[System.Serializable]
public class Boss2EditData : BossBattleEditDataBase
{
    public TimeFireAndFireRate Type1;
    /// <summary>
    /// Types 2 and 3 take only a laser lifetime each, while type 1 uses a TimeFireAndFireRate
    /// value.
    /// </summary>
    public float Type2TimeLifeLazer;
    public float Type3TimeLifeLazer;
}
[System.Serializable]
public class Boss3EditData : BossBattleEditDataBase
{
    public NumOfBulletAndFireRate Type1;
    public CircleTypeNumberCircleAndNumOfBulletInACircleAndFireRate Type2;
    public NumOfBulletAndFireRate Type3;
}
