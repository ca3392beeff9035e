/*
 * Tracks which body parts of the boss have broken and turns those breaks into skins and the final
 * death. Each break reported by a part is added to a list. Breaking the center kills the boss,
 * while breaking a leg forces the loss-leg animation. Only when that animation completes is the
 * matching broken skin applied, a debris effect played and the camera shaken. Completion also
 * sends Active to every part again, so each part's activation gating is checked against the parts
 * that are now dead.
 */
using System.Collections.Generic;
using UnityEngine;
using Spine;
using Spine.Unity;

public class DragonBoss_BodyManager : MonoBehaviour
{
    private DragonBoss_Control dragonBoss_Control;
    [SerializeField, SpineSkin] private string skinNormal;
    [SerializeField, SpineSkin] private string skinDieLeftLeg;
    [SerializeField, SpineSkin] private string skinDieRightLeg;
    [SerializeField, SpineSkin] private string skinDieBothLeg;
    [SerializeField, SpineAnimation] private string stateLossLeg;

    [SerializeField] private Transform posLeftLeg;
    [SerializeField] private Transform posRightLeg;

    [SerializeField] private DragonBossBodyPart_Control[] parts;

    /// <summary>
    /// Keeps breaks in the order they happened, so the last entry shows which leg broke most
    /// recently.
    /// </summary>
    private List<BodyType> listBodyDieIndex = new List<BodyType>();

    public enum BodyType
    {
        legLeft,
        legRight,
        center
    }

    private void Awake()
    {
        dragonBoss_Control = GetComponent<DragonBoss_Control>();
    }

    private void Start()
    {
        dragonBoss_Control.AddComplete(OnComplete);
    }

    private void OnComplete(TrackEntry trackEntry)
    {
        if(trackEntry.Animation.Name == stateLossLeg)
        {
            if(listBodyDieIndex.Contains(BodyType.legLeft) && listBodyDieIndex.Contains(BodyType.legRight))
            {
                dragonBoss_Control.SetSkin(skinDieBothLeg);
                GameObject eff = CallEffect.Call(37);
                eff.SetActive(true);

                // Example: the left leg breaks first, then the right. The list is legLeft,
                // legRight, so the effect appears at the right leg, where the latest break
                // happened.
                if (listBodyDieIndex[listBodyDieIndex.Count - 1] == BodyType.legLeft)
                {
                    eff.transform.position = posLeftLeg.position + new Vector3(0, 0, -0.1f);
                } else if (listBodyDieIndex[listBodyDieIndex.Count - 1] == BodyType.legRight)
                {
                    eff.transform.position = posRightLeg.position + new Vector3(0, 0, -0.1f);
                }

                mainCamera.Camera_Sub.Instance.Vibrate(0.5f);
            } 
            else if(listBodyDieIndex.Contains(BodyType.legLeft))
            {
                GameObject eff = CallEffect.Call(37);
                eff.SetActive(true);
                eff.transform.position = posLeftLeg.position + new Vector3(0, 0, -0.1f);

                dragonBoss_Control.SetSkin(skinDieLeftLeg);
                mainCamera.Camera_Sub.Instance.Vibrate(0.5f);
            }
            else if (listBodyDieIndex.Contains(BodyType.legRight))
            {
                GameObject eff = CallEffect.Call(37);
                eff.SetActive(true);
                eff.transform.position = posRightLeg.position + new Vector3(0, 0, -0.1f);

                dragonBoss_Control.SetSkin(skinDieRightLeg);
                mainCamera.Camera_Sub.Instance.Vibrate(0.5f);
            }

            // Any part gated on other parts that are now all dead gets its collider enabled here.
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i].Active = true;
            }

        }
    }

    public void Init()
    {
        dragonBoss_Control.SetSkin(skinNormal);
    }

    public void SetDieBody(BodyType bodyType)
    {
        // Breaks reported after the boss has died are ignored, so a late leg break cannot start
        // the loss-leg animation over the death animation.
        if(!dragonBoss_Control.isDie)
        {
            listBodyDieIndex.Add(bodyType);

            if (listBodyDieIndex.Contains(BodyType.center))
            {
                dragonBoss_Control.Die();
                AudioManager.PlaySoundStatic("BossDragon_Die");
            }
            else
            {
                dragonBoss_Control.ForceAnimation(stateLossLeg, false);
                AudioManager.PlaySoundStatic("BossDragon_LossLeg");
            }
        }
    }

    public void ResetParam()
    {
        listBodyDieIndex.Clear();
    }
}
