using SpaceShooter;

/// <summary>
/// Singleton pool for image effects.
/// </summary>
public class ImageEfxPool : BasePool<ImageEfxPool> { }
