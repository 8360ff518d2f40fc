using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Game.Core {
    /// <summary>
    /// Plays the Pressed trigger, then raises onClick 0.1 seconds later so the animation shows
    /// first.
    /// </summary>
    public class AnimatedButton : UIBehaviour, IPointerClickHandler{
        private Animator animator;
        private bool processingPress;

        public bool interactable = true;
        
        #region Events

        [System.Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        [SerializeField]
        private ButtonClickedEvent m_onClick = new ButtonClickedEvent();
        #endregion
        // Properties
        public ButtonClickedEvent onClick {
            get { return m_onClick; }
            set { m_onClick = value; }
        }
        protected override void Start() {
            base.Start();
            // The Animator must be on the same object, since Press uses it without a check.
            animator = GetComponent<Animator>();
        }
        /// <summary>
        /// Only left clicks on an interactable button count; further clicks are dropped until the
        /// pending onClick has run.
        /// </summary>
        public virtual void OnPointerClick(PointerEventData eventData) {
            if (eventData.button != PointerEventData.InputButton.Left || !interactable)
                return;

            if (!processingPress) {
                processingPress = true; // sets a boolean so that press cannot be called again
                Press();
            }
        }
        // Helper to switch between idle and pressed animation states
        void Press() {
            if (!IsActive()) {
                processingPress = false;
                return;
            }

            animator.SetTrigger("Pressed"); // triggers the press animation state
            StartCoroutine(InvokeOnClickAction()); // starts the onClick code with a little delay
        }
        IEnumerator InvokeOnClickAction() {
            yield return new WaitForSeconds(0.1f);
            m_onClick.Invoke();
            processingPress = false;
        }
    }
}
