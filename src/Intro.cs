/*
 * Intro sequence. Each mouse click plays the next animator state, from "step2" up to "step9", and
 * the music switches when step 6 is reached. OnComplete sets complete, OnStep clears the text, and
 * DarkSkull plays a sound.
 */
using UnityEngine;
using TMPro;

public class Intro : MonoBehaviour {
    public bool complete { get; set; }
    [SerializeField]
    private Animator anim;
    [SerializeField]
    private TextMeshPro text;
    private int step = 2;

    void Start () {
        AudioManager.PlayMusicStatic("IntroMusic1");
	}

    string GetText(int step) {
        return language.LanguageManager.GetText("textIntro" + step);
    }

    void OnStep(int step) {
        text.text = "";
    }
    void OnComplete() {
        complete = true;
    }

    void DarkSkull() {
        AudioManager.PlaySoundStatic ("DarkSkull");
    }
    void Update () {
        if (Input.GetMouseButtonDown(0)) {
            if (step == 6) {
                AudioManager.PlayMusicStatic("IntroMusic2");
            }
            // step starts at 2, so eight clicks play step2 through step9; after that, clicks do
            // nothing.
            if (step < 10) {
                anim.Play("step" + step);
                step += 1;
            }
        }
	}
}
