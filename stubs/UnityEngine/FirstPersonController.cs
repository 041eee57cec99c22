// Stand-in for Standard Assets' FirstPersonController: cursor locking and ResetCamera only; no
// walking or mouse look.
using UnityEngine;

namespace UnityStandardAssets.Characters.FirstPerson
{
    public class MouseLook
    {
        public void SetCursorLock(bool value)
        {
            Cursor.lockState = value ? CursorLockMode.Locked : CursorLockMode.None;
        }
    }

    public class FirstPersonController : MonoBehaviour
    {
        public MouseLook m_MouseLook = new MouseLook();

        void Start()
        {
            m_MouseLook.SetCursorLock(true);
        }

        /// <summary>
        /// Turns the person's camera back to straight ahead.
        /// </summary>
        public void ResetCamera()
        {
            gameObject.GetComponentInChildren<Camera>().transform.localRotation = Quaternion.identity;
        }
    }
}
