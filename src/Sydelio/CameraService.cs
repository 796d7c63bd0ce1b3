/*
 * Caches the main camera and its position on awake. ShakeCamera ignores calls while a shake runs,
 * shakes x and y by size for time, then puts the camera back. GetWidth gives half the orthographic
 * view width.
 */
using UnityEngine;
using DG.Tweening;
using Sydelio.Common;

namespace Sydelio
{
    public class CameraService : Service<CameraService>
    {
        private bool _isShaking;
        private Camera mainCamera;
        private Vector3 originCamPosition;

        private CameraService() { }

        public override void OnAwake()
        {
            mainCamera = Camera.main;
            originCamPosition = mainCamera.transform.position;
        }

        public void ShakeCamera(float size = 0.5f, float time = 0.5f)
        {
            if (_isShaking)
                return;

            _isShaking = true;

            // Fetches the camera again if the cached one is gone.
            if (!mainCamera)
            {
                mainCamera = Camera.main;
            }
            mainCamera.DOShakePosition(time, new Vector3(size, size, 0)).OnComplete(() =>
            {
                _isShaking = false;
                // Restores the position captured in OnAwake, so any camera move made since then is
                // undone.
                mainCamera.transform.position = originCamPosition;
            });
        }
        public float GetWidth()
        {
            // For example, an orthographic size of 5 and an aspect of 0.5625 give 2.8125.
            return mainCamera.orthographicSize * mainCamera.aspect;
        }
    }
}
