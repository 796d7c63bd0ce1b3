using System;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// The root objects of the game's one scene, as the scene holds them, in the order their Awake needs.
    /// </summary>
    public static class Scene
    {
        private static readonly Type[] Roots =
        {
            typeof(DataConfig),
            typeof(BulletPool),
            typeof(DroneBulletPool),
            typeof(EnemyBulletPool),
            typeof(EnemyPool),
            typeof(EffectPool),
            typeof(ImageEfxPool),
            typeof(ScoreJumpPool),
        };

        /// <summary>Starts the program anew: clears the engine, then builds the scene and runs its first frame.</summary>
        public static void Build()
        {
            EngineLoop.Reset();
            var camera = new GameObject("Main Camera", typeof(Camera));
            camera.tag = "MainCamera";
            camera.transform.position = new Vector3(0, 0, -10);
            foreach (var type in Roots)
            {
                new GameObject(type.Name, type);
            }
            EngineLoop.Frame(1f / 60f);
        }
    }
}
