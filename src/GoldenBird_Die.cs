using UnityEngine;

/// <summary>
/// Bird death handler: shakes the camera for the length of the death animation and removes the bird
/// from the on-map enemy count when that animation completes.
/// </summary>
public class GoldenBird_Die : CharacterOneHp_Die
{
    protected override void Start()
    {
        base.Start();
        character_Control.AddEventComplete(OnComplete);
    }

    private void OnComplete(Spine.TrackEntry trackEntry)
    {
        if (trackEntry.Animation.Name == stateDie)
        {
            // This balances the increment made in GoldenBird_Activation.Init.
            Extension.gamePlay_Control(this).countAllEnemiesInMap--;
        }
    }

    protected override void OnEndStateDie()
    {
        mainCamera.Camera_Sub.Instance.Vibrate(character_Control.GetDuration(stateDie));
    }
}
