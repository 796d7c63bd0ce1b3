/// <summary>
/// A BasePool subclass named for drone bullets, with no members of its own.
/// </summary>
public class DroneBulletPool : SpaceShooter.BasePool<DroneBulletPool> { }
