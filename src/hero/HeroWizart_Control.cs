/*
 * Adds the wizard's teleport state to the controller. isTele reads HeroWizart_Movement, and
 * canMove is false for the whole teleport. DestroyCharacter also clears the teleport flag so it
 * does not outlive the character.
 */
using UnityEngine;

namespace hero
{
    public class HeroWizart_Control : Hero_Control
    {
        HeroWizart_Movement heroWizart_Movement;

        protected override void Awake()
        {
            base.Awake();
            heroWizart_Movement = GetComponent<HeroWizart_Movement>();
        }

        public override bool canMove
        {
            get
            {
                return base.canMove && !isTele;
            }
        }

        public override void DestroyCharacter()
        {
            base.DestroyCharacter();
            heroWizart_Movement.ResetParam();
        }

        public bool isTele
        {
            get
            {
                return heroWizart_Movement.isTele;
            }
        }
    }
}
