/*
 * Ends the fight in a win. CallDie plays the death animation, frees the game state, resets game
 * speed to 1 and marks the boss dead. The die event shows the death effect, and the win is
 * declared three seconds after the death animation completes.
 */
using Spine;
using Spine.Unity;
using UnityEngine;

public class DragonBoss_Die : MonoBehaviour
{
    [SerializeField, SpineAnimation] private string stateDie;
    [SerializeField, SpineEvent] private string eventDie;
    private DragonBoss_Control dragonBoss_Control;
    [SerializeField] private GameObject dieEff;

    private void Awake()
    {
        dragonBoss_Control = GetComponent<DragonBoss_Control>();
    }

    private void Start()
    {
        dragonBoss_Control.AddComplete(OnComplete);
        dragonBoss_Control.AddEvent(OnEvent);
    }

    private void OnEvent(TrackEntry trackEntry, Spine.Event e)
    {
        if (e.Data.Name == eventDie)
        {
            dieEff.SetActive(true);
        }
    }

    private void OnComplete(TrackEntry trackEntry)
    {
        if(trackEntry.Animation.Name == stateDie)
        {
            // Invoke looks up CallWinGame by name, so the method must keep that name.
            Invoke("CallWinGame", 3);
        }
    }

    public bool isDie { get; set; }

    public void CallDie()
    {
        dragonBoss_Control.CallAnimation(stateDie, false);
        Extension.gamePlay_Control(this).gameState = GamePlay_GameState.GameState.free;
        Extension.gamePlay_Control(this).speedGame = 1f;
        // BodyManager and Action read this flag to ignore later breaks and to skip the lose path.
        isDie = true;
        mainCamera.Camera_Sub.Instance.Vibrate(2.8f);
    }

    private void CallWinGame()
    {
        Extension.gamePlay_Control(this).WinGame();
    }
}
