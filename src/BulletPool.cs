/*
 * A BasePool subclass named for bullets, with no members of its own.
 */
using UnityEngine;
using SpaceShooter;

public class BulletPool : BasePool<BulletPool> { }
