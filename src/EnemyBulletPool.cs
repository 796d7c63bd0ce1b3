/// <summary>
/// A BasePool subclass named for enemy bullets, with no members of its own.
/// </summary>
public class EnemyBulletPool : SpaceShooter.BasePool<EnemyBulletPool> { }
