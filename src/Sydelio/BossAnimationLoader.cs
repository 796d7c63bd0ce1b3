/*
 * Loads boss animation prefabs from Resources on demand and caches them by key. Each key reaches
 * Resources.Load at most once. The by-index method maps a zero-based index onto the same keys and
 * the same cache.
 */
using System.Collections.Generic;
using Sydelio.Common;
using UnityEngine;

namespace Sydelio {
    public class BossAnimationLoader : Service<BossAnimationLoader> {
        private const string ResourcePath = "Prefabs/AnimationBosses/";
        private const string ResourcePathEditor = "Assets/SpaceShooter/Resources/Prefabs/AnimationBosses/";

        public Dictionary<int, GameObject> animationBosses;
        private const string _aniName = "Animation";


        private BossAnimationLoader () { }

        public override void OnAwake() {
            animationBosses = new Dictionary<int, GameObject>();
        }


        public GameObject LoadAnimationBossByKey(int key)
        {
            if (animationBosses.ContainsKey(key))
                return animationBosses[key];

            string sKey = _aniName;
            // Keys below 10 are zero-padded to two digits, so key 7 loads "Animation07" and key 12
            // loads "Animation12".
            if (key < 10)
                sKey += "0" + key;
            else
                sKey += key.ToString();

            var obj = Resources.Load<GameObject>(ResourcePath + sKey);
            // Resources.Load returns null for a missing path, and that null is cached too, so a
            // missing prefab is not looked up again.
            animationBosses.Add(key, obj);
            return obj;
        }


        public GameObject LoadAnimationBossByIndex(int index)
        {
            // The zero-based index becomes a one-based key, so index 4 and key 5 share one cache
            // entry.
            int key = index + 1;
            if (animationBosses.ContainsKey(key))
                return animationBosses[key];

            string sKey = _aniName;
            if (key < 10)
                sKey += "0" + key;
            else
                sKey += key.ToString();

            var obj = Resources.Load<GameObject>(ResourcePath + sKey);
            animationBosses.Add(key, obj);
            return obj;
        }

    }
}
