// Stand-in for Xft.XWeaponTrail (X-WeaponTrail): makes the object its trail mesh would be drawn on, and draws nothing.
using UnityEngine;

namespace Xft
{
    public class XWeaponTrail : MonoBehaviour
    {
        public GameObject mMeshObj;

        private void Awake()
        {
            if (mMeshObj == null)
            {
                mMeshObj = new GameObject("_XWeaponTrailMesh: " + gameObject.name);
                mMeshObj.transform.SetParent(transform, false);
            }
        }
    }
}
