/*
 * Base class for popups. Awake caches the Animator, and Start raises onOpen. Close raises onClose,
 * tells the parent scene, then either plays "Close" and destroys the object after a delay or
 * destroys it at once when there is no Animator.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using Game.Scene;
using System.Collections.Generic;

namespace Game.Core
{
    public class Popup : MonoBehaviour
    {
        [HideInInspector]
        public BaseScene parentScene;

        public UnityEvent onOpen;
        public UnityEvent onClose;

        private Animator animator;

        protected virtual void Awake()
        {
            animator = GetComponent<Animator>();
        }

        protected virtual void Start()
        {
            onOpen.Invoke();
        }

        public void Close()
        {
            onClose.Invoke();
            if (parentScene != null)
            {
                parentScene.ClosePopup();
            }
            if (animator != null)
            {
                animator.Play("Close");
                StartCoroutine(DestroyPopup());
            } else {
                Destroy(gameObject);
            }
        }
        protected virtual IEnumerator DestroyPopup() {
            // The 0.5 second wait lets the "Close" animation play before the object is removed.
            yield return new WaitForSeconds(0.5f);
            Destroy(gameObject);
        }
    }
}
