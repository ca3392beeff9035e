/*
 * Gives visual and audio feedback for a button through IButtonEvent. It plays a click sound when
 * the press ends over the button, plays the Hold and LiftOut animator states on press and release,
 * and shows avatar sprite 1 while pressed and sprite 0 once released.
 */
using UnityEngine;

namespace UIButton
{
    public class ButtonEffect : MonoBehaviour,IButtonEvent
    {
        Animator anim;
        [SerializeField] ButtonAvatar buttonAvatar;
        [SerializeField] string soundClick;
        private void Awake() {
            // The Animator is optional; without one, the animation steps are skipped.
            anim = GetComponent<Animator>();
        }

        public void OnEvent(TypeEvent typeEvent)
        {
            if(typeEvent == TypeEvent.upOver)
                AudioManager.PlaySoundStatic(soundClick);
            if(anim != null){
                if(typeEvent == TypeEvent.down){
                    if(gameObject.activeInHierarchy)
                        anim.Play("Hold");
                }
                if(typeEvent == TypeEvent.up){
                    if(gameObject.activeInHierarchy)
                        anim.Play("LiftOut");
                }
            }
            if(buttonAvatar != null){
                if(typeEvent == TypeEvent.down){
                    buttonAvatar.SetSprite(1);
                }
                if(typeEvent == TypeEvent.up){
                    buttonAvatar.SetSprite(0);
                }
            }
        }
    }
}
