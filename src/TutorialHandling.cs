/*
 * Runs a step-by-step touch-controls tutorial from a set of public step flags. Update tests the
 * flags in a fixed order and acts on the first one that is set. When the shared OnlyOnce gate is
 * open, it types that step's localized prompt, speaks it when the language is English, moves the
 * highlight from the previous step's control to the current one, and closes the gate. Apart from
 * the dog step's fallback, this class never changes the step flags, so moving between steps
 * depends on whatever sets them and on the gate being reopened. The final step hands over to the
 * game-complete handler after a delay.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Crosstales.RTVoice;
using ControlFreak2;
using UnityEngine.Advertisements;

public class TutorialHandling : MonoBehaviour
{
    /// <summary>
    /// TextObj must carry both a TypeWriterEffect and a UI Text, because every step passes the Text
    /// to the typewriter.
    /// </summary>
    public GameObject ParentTutorialObj, TextObj;
    /// <summary>
    /// Entries are used in step order, 0 to 11. Each step highlights its own entry and resets the
    /// one before it, so a misordered array leaves the wrong control highlighted. Entries 8 and 10
    /// need a Button, and the others need an Animator plus either a TouchButtonSpriteAnimator child
    /// or an Image.
    /// </summary>
    public GameObject[] TutorialObjs;
    /// <summary>
    /// Needs at least 14 slots. Each step overwrites its slot with the freshly localized prompt
    /// before showing it, so values set in the inspector are replaced.
    /// </summary>
    public string[] Text;
    public GameObject EnemyForDogAttack;
    /// <summary>
    /// Only the first set flag, in the order Update tests them, takes effect; ShootTheTarget and
    /// ShootTheTarget2 share one step. GameComplete is tested last and acts only while the gate is
    /// open.
    /// </summary>
    public bool MoveTheJoystick, DragTheFinger, MoveTheJoystickAndDragTheFinger, ShootTheTarget, ShootTheTarget2, ZoomButton, ChangeGun, Setting, SensitivityAdjust, AgainSetting,
                Gernade, Jump, WalkRun, DogAttackButton, GameComplete;
    /// <summary>
    /// Static and shared. Update clears it once a step's setup has run, and the next step shows
    /// only after something sets it true again: OnlyOnceTrue, the right mouse button, or the end of
    /// the dog step.
    /// </summary>
    public static bool OnlyOnce;
    /// <summary>
    /// Assigned in Start, so it is null until this component's Start has run.
    /// </summary>
    public static TutorialHandling Instance = null;
    /// <summary>
    /// Must carry SmoothMouseLook: the dog step turns mouse look off to fix the view, and the
    /// completion step turns it back on.
    /// </summary>
    public GameObject FPSCam;
    /// <summary>
    /// When false, the dog step does no setup and jumps straight to completion.
    /// </summary>
    public bool DogIsInGame;

    void Start()
    {
        Instance = this;
        // Opening the gate here lets whichever step is active set itself up on the first Update.
        OnlyOnce = true;
    }
    /// <summary>
    /// Reopens the gate after a delay instead of at once: 1 second normally, 10 seconds once
    /// GameComplete is set. Each call schedules its own Invoke, so two calls within the delay both
    /// fire, and each only sets OnlyOnce to true.
    /// </summary>
    public void OnlyOnceTrue()
    {
        if (GameComplete)
        {
            // Invoke finds the method by its exact, case-sensitive name, so the string must match
            // OnlyOncetrue with its lower-case t; naming OnlyOnceTrue instead would only schedule
            // another delay.
            Invoke("OnlyOncetrue", 10f);
        }
        else
        {
            Invoke("OnlyOncetrue", 1f);
        }
        
    }
    void OnlyOncetrue()
    {
        OnlyOnce = true;
       
    }

    void Update()
    {
        // The right mouse button reopens the gate at once. Because the step checks follow in this
        // same Update, the current step's setup runs again on this frame.
        if(Input.GetMouseButtonDown(1))
        {
            OnlyOnce = true;

        }

        // Every branch guards its setup with OnlyOnce. While the gate is closed, Update does
        // nothing for the active step, so each setup runs once per opening of the gate.
        if (MoveTheJoystick)
        {
            if (OnlyOnce)
            {
                // The prompt is looked up through the Localize component on this same GameObject
                // and cached in Text[0] before it is typed.
                Text[0] = GetComponent<Localize>().LocalizeText("movethejoystick");
                TextObj.GetComponent<TypeWriterEffect>().ShowText(Text[0], TextObj.GetComponent<UnityEngine.UI.Text>());
                // Speech is used only for English; other languages get the typed prompt alone.
                // Silence comes first so the previous step's speech is cut off rather than
                // overlapping.
                if (Localize.currentLanguage == "English")
                {
                    Speaker.Silence();
                    Speaker.Speak(Text[0]);
                }
                TutorialObjs[0].gameObject.SetActive(true);
                TutorialObjs[0].GetComponent<Animator>().Play("MoveTheJoystick");
                OnlyOnce = false;
            }

          

        }

        else if (DragTheFinger)
        {
            if (OnlyOnce)
            {
                Text[1] = GetComponent<Localize>().LocalizeText("dragthefinger");
                TextObj.GetComponent<TypeWriterEffect>().ShowText(Text[1], TextObj.GetComponent<UnityEngine.UI.Text>());
                if (Localize.currentLanguage == "English")
                {
                    Speaker.Silence();
                    Speaker.Speak(Text[1]);
                }
                // Hides the joystick hint left over from the previous step before showing the
                // pointing hand.
                TutorialObjs[0].gameObject.SetActive(false);
                TutorialObjs[1].gameObject.SetActive(true);
                TutorialObjs[1].GetComponent<Animator>().Play("PointingHand");
                OnlyOnce = false;
            }
 

        }

        else if (MoveTheJoystickAndDragTheFinger)
        {
            if (OnlyOnce)
            {
                Text[2] = GetComponent<Localize>().LocalizeText("movethejoystickanddragthefinger");
                TextObj.GetComponent<TypeWriterEffect>().ShowText(Text[2], TextObj.GetComponent<UnityEngine.UI.Text>());
                if (Localize.currentLanguage == "English")
                {
                    Speaker.Silence();
                    Speaker.Speak(Text[2]);
                }
                // This step runs both hand hints at the same time, so both objects are shown and
                // both animations are restarted.
                TutorialObjs[0].gameObject.SetActive(true);
                TutorialObjs[1].gameObject.SetActive(true);
                TutorialObjs[0].GetComponent<Animator>().Play("MoveTheJoystick");
                TutorialObjs[1].GetComponent<Animator>().Play("PointingHand");
                OnlyOnce = false;
            }
          

        }

        else if (ShootTheTarget || ShootTheTarget2)
        {
            if (OnlyOnce)
            {
                Text[3] = GetComponent<Localize>().LocalizeText("pressfirebutton");
                TextObj.GetComponent<TypeWriterEffect>().ShowText(Text[3], TextObj.GetComponent<UnityEngine.UI.Text>());
                if (Localize.currentLanguage == "English")
                {
                    Speaker.Silence();
                    Speaker.Speak(Text[3]);
                }
                // Hides both hand hints. From here on, each step highlights an on-screen control
                // by enabling its Animator and tinting it red.
                TutorialObjs[0].gameObject.SetActive(false);
                TutorialObjs[1].gameObject.SetActive(false);
                TutorialObjs[2].GetComponent<Animator>().enabled = true;
                TutorialObjs[2].GetComponentInChildren<TouchButtonSpriteAnimator>().spriteNeutral.color = Color.red;
                OnlyOnce = false;
            }


          
        }

        else if (ZoomButton)
        {
            if (OnlyOnce)
            {
                Text[4] = GetComponent<Localize>().LocalizeText("presszoombutton");
                TextObj.GetComponent<TypeWriterEffect>().ShowText(Text[4], TextObj.GetComponent<UnityEngine.UI.Text>());
                if (Localize.currentLanguage == "English")
                {
                    Speaker.Silence();
                    Speaker.Speak(Text[4]);
                }
                // Undoes the fire button's highlight by restoring white, stopping its Animator and
                // resetting the scale to 1. A disabled Animator leaves properties at their last
                // animated values, so the scale must be set by hand.
                TutorialObjs[2].GetComponentInChildren<TouchButtonSpriteAnimator>().spriteNeutral.color = Color.white;
                TutorialObjs[2].GetComponent<Animator>().enabled = false;
                TutorialObjs[2].transform.localScale = new Vector3(1, 1, 1);

                TutorialObjs[3].GetComponent<Animator>().enabled = true;
                TutorialObjs[3].GetComponentInChildren<TouchButtonSpriteAnimator>().spriteNeutral.color = Color.red;
                OnlyOnce = false;
            }
            
        }

        else if (ChangeGun)
        {
            if (OnlyOnce)
            {
                Text[5] = GetComponent<Localize>().LocalizeText("presschangeweaponbutton");
                TextObj.GetComponent<TypeWriterEffect>().ShowText(Text[5], TextObj.GetComponent<UnityEngine.UI.Text>());
                if (Localize.currentLanguage == "English")
                {
                    Speaker.Silence();
                    Speaker.Speak(Text[5]);
                }
                TutorialObjs[3].GetComponent<Animator>().enabled = false;
                TutorialObjs[3].GetComponentInChildren<TouchButtonSpriteAnimator>().spriteNeutral.color = Color.white;
                TutorialObjs[3].transform.localScale = new Vector3(1, 1, 1);

                TutorialObjs[4].GetComponent<Animator>().enabled = true;
                TutorialObjs[4].GetComponentInChildren<TouchButtonSpriteAnimator>().spriteNeutral.color = Color.red;
                OnlyOnce = false;
            }


        }
    

        else if (Setting)
        {
            if (OnlyOnce)
            {
                Text[6] = GetComponent<Localize>().LocalizeText("presssettingbutton");
                TextObj.GetComponent<TypeWriterEffect>().ShowText(Text[6], TextObj.GetComponent<UnityEngine.UI.Text>());
                if (Localize.currentLanguage == "English")
                {
                    Speaker.Silence();
                    Speaker.Speak(Text[6]);
                }
                TutorialObjs[4].GetComponent<Animator>().enabled = false;
                TutorialObjs[4].transform.localScale = new Vector3(1, 1, 1);
                TutorialObjs[4].GetComponentInChildren<TouchButtonSpriteAnimator>().spriteNeutral.color = Color.white;
                // The settings control only gets its Animator enabled here; unlike the other
                // controls, it is not tinted red.
                TutorialObjs[5].GetComponent<Animator>().enabled = true;
                OnlyOnce = false;
            }
           

        }

        else if (SensitivityAdjust)
        {
            if (OnlyOnce)
            {
                Text[7] = GetComponent<Localize>().LocalizeText("pressAdjustSensitivityKnob");
                TextObj.GetComponent<TypeWriterEffect>().ShowText(Text[7], TextObj.GetComponent<UnityEngine.UI.Text>());
                if (Localize.currentLanguage == "English")
                {
                    Speaker.Silence();
                    Speaker.Speak(Text[7]);
                }
                TutorialObjs[5].GetComponent<Animator>().enabled = false;
                TutorialObjs[5].transform.GetComponent<Image>().color = Color.white;
                // The settings control is set back to a fixed non-uniform scale rather than 1, and
                // entry 7 gets the same values in the grenade step. A change to either control's
                // layout has to be matched in these numbers.
                TutorialObjs[5].transform.localScale = new Vector3(0.3250892f, 1.710623f, 1.644426f);
                TutorialObjs[6].GetComponent<Animator>().enabled = true;

                TutorialObjs[6].GetComponent<Image>().color = Color.red;
                OnlyOnce = false;
            }
            

        }

        else if (AgainSetting)
        {
            if (OnlyOnce)
            {
                Text[8] = GetComponent<Localize>().LocalizeText("pressAgainSensitiviybutton");
                TextObj.GetComponent<TypeWriterEffect>().ShowText(Text[8], TextObj.GetComponent<UnityEngine.UI.Text>());
                if (Localize.currentLanguage == "English")
                {
                    Speaker.Silence();
                    Speaker.Speak(Text[8]);
                }
                TutorialObjs[6].GetComponent<Animator>().enabled = false;
                TutorialObjs[6].transform.GetComponent<Image>().color = Color.white;
                // The sensitivity knob is reset to a uniform 1.5, not 1.
                TutorialObjs[6].transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                TutorialObjs[7].GetComponent<Animator>().enabled = true;

                // Entry 7 is tinted through the Image on its first child rather than on itself, so
                // that child must exist and carry an Image.
                TutorialObjs[7].transform.GetChild(0).GetComponent<Image>().color = Color.red;
                OnlyOnce = false;
            }
            

        }

        else if (Gernade)
        {
            if (OnlyOnce)
            {
                Text[9] = GetComponent<Localize>().LocalizeText("pressgrenadebutton");
                TextObj.GetComponent<TypeWriterEffect>().ShowText(Text[9], TextObj.GetComponent<UnityEngine.UI.Text>());
                if (Localize.currentLanguage == "English")
                {
                    Speaker.Silence();
                    Speaker.Speak(Text[9]);
                }
                TutorialObjs[7].GetComponent<Animator>().enabled = false;
                TutorialObjs[7].transform.GetChild(0).GetComponent<Image>().color = Color.white;
                TutorialObjs[7].transform.localScale = new Vector3(0.3250892f, 1.710623f, 1.644426f);
                TutorialObjs[8].GetComponent<Animator>().enabled = true;
                // ColorBlock is a struct, so the copy has to be edited and then assigned back to
                // Button.colors for the new colour to apply.
                ColorBlock cb = TutorialObjs[8].gameObject.GetComponent<Button>().colors;
                cb.normalColor = Color.red;
                TutorialObjs[8].gameObject.GetComponent<Button>().colors = cb;
                OnlyOnce = false;
            }
            

        }
        

        else if (Jump)
        {
            if (OnlyOnce)
            {
                Text[10] = GetComponent<Localize>().LocalizeText("pressjumpbutton");
                TextObj.GetComponent<TypeWriterEffect>().ShowText(Text[10], TextObj.GetComponent<UnityEngine.UI.Text>());
                if (Localize.currentLanguage == "English")
                {
                    Speaker.Silence();
                    Speaker.Speak(Text[10]);
                }
                TutorialObjs[8].GetComponent<Animator>().enabled = false;
                ColorBlock cb = TutorialObjs[8].gameObject.GetComponent<Button>().colors;
                cb.normalColor = Color.white;
                TutorialObjs[8].gameObject.GetComponent<Button>().colors = cb;
                TutorialObjs[8].transform.localScale = new Vector3(1, 1, 1);
                TutorialObjs[9].GetComponent<Animator>().enabled = true;
                TutorialObjs[9].GetComponentInChildren<TouchButtonSpriteAnimator>().spriteNeutral.color = Color.red;
                OnlyOnce = false;
            }
            

        }

        else if (WalkRun)
        {
            if (OnlyOnce)
            {
                Text[11] = GetComponent<Localize>().LocalizeText("presswalkbutton");
                TextObj.GetComponent<TypeWriterEffect>().ShowText(Text[11], TextObj.GetComponent<UnityEngine.UI.Text>());
                if (Localize.currentLanguage == "English")
                {
                    Speaker.Silence();
                    Speaker.Speak(Text[11]);
                }
                TutorialObjs[9].GetComponent<Animator>().enabled = false;
                TutorialObjs[9].GetComponentInChildren<TouchButtonSpriteAnimator>().spriteNeutral.color = Color.white;
                TutorialObjs[9].transform.localScale = new Vector3(1, 1, 1);
                TutorialObjs[10].GetComponent<Animator>().enabled = true;
                ColorBlock cb = TutorialObjs[10].gameObject.GetComponent<Button>().colors;
                cb.normalColor = Color.red;
                TutorialObjs[10].gameObject.GetComponent<Button>().colors = cb;
                OnlyOnce = false;
            }
           


        }

        else if (DogAttackButton)
        {
            // The setup runs only when the dog is present; DogSigth.DogAttack then ends the step.
            // The else branch ends it at once in a game without a dog.
            if (OnlyOnce && DogIsInGame)
            {
                // Hides the fire button control from the earlier step during the dog step.
                TutorialObjs[2].transform.gameObject.SetActive(false);
                EnemyForDogAttack.gameObject.SetActive(true);
                DogScript.Instance.transform.localPosition = new Vector3(83.1f, -1.085f, 128f);
                // The dog stays a child of the player while the player is moved to (83.1, -1.085,
                // 128) and turned to 90 degrees of yaw. It therefore ends at the local offset
                // (-0.549, 0, -1.564) beside the player's new position and facing.
                DogScript.Instance.transform.parent = FPSPlayer.Instance.transform;
                DogScript.Instance.transform.position = Vector3.zero;
                DogScript.Instance.transform.localPosition = new Vector3(-0.549f, 0, -1.564f);
                FPSPlayer.Instance.transform.position = new Vector3(83.1f, -1.085f, 128f);
                FPSPlayer.Instance.transform.rotation = Quaternion.identity;
                FPSPlayer.Instance.transform.localEulerAngles = new Vector3(0, 90, 0);
                // Mouse look is switched off so it cannot overwrite the camera angle set on the
                // next line; the completion branch switches it back on.
                FPSCam.GetComponent<SmoothMouseLook>().enabled = false;
                FPSCam.transform.localEulerAngles = new Vector3(0, 90, 0);
                // Detaching only after the player has been moved leaves the dog at its new spot,
                // free of the player's later motion.
                DogScript.Instance.transform.parent = null;
                Text[12] = GetComponent<Localize>().LocalizeText("pressdogbutton");
                TextObj.GetComponent<TypeWriterEffect>().ShowText(Text[12], TextObj.GetComponent<UnityEngine.UI.Text>());
                if (Localize.currentLanguage == "English")
                {
                    Speaker.Silence();
                    Speaker.Speak(Text[12]);
                }
                TutorialObjs[10].GetComponent<Animator>().enabled = false;
                ColorBlock cb = TutorialObjs[10].gameObject.GetComponent<Button>().colors;
                cb.normalColor = Color.white;
                TutorialObjs[10].gameObject.GetComponent<Button>().colors = cb;
                TutorialObjs[11].GetComponent<Animator>().enabled = true;
                OnlyOnce = false;
            }
            else if (!DogIsInGame)
            {
                TutorialObjs[10].GetComponent<Animator>().enabled = false;
                ColorBlock cb = TutorialObjs[10].gameObject.GetComponent<Button>().colors;
                cb.normalColor = Color.white;
                TutorialObjs[10].gameObject.GetComponent<Button>().colors = cb;
                // Clearing DogAttackButton and setting GameComplete with the gate open means that
                // on the next Update no earlier flag matches, so the completion branch runs. With
                // the dog present but the gate closed, neither dog branch runs and the step waits.
                DogAttackButton = false;
                GameComplete = true;
                OnlyOnce = true;
                print("INS");
            }
            
           

        }

        else if (GameComplete && OnlyOnce)
        {
            // Reached only when no step flag is set and the gate is open. It restores mouse look,
            // shows the final prompt and schedules the handover.
            FPSCam.GetComponent<SmoothMouseLook>().enabled = true;
            print("Complete");
            TextObj.gameObject.SetActive(true);
            Text[13] = GetComponent<Localize>().LocalizeText("equibenemyweapons");
            TextObj.GetComponent<TypeWriterEffect>().ShowText(Text[13], TextObj.GetComponent<UnityEngine.UI.Text>());
            if (Localize.currentLanguage == "English")
            {
                Speaker.Silence();
                Speaker.Speak(Text[13]);
            }
            // Hands over after 6 seconds. Closing the gate on the next line stops this branch from
            // scheduling the handover again on every frame.
            Invoke("GameComplet", 6f);
            OnlyOnce = false;
        }
    }

    /// <summary>
    /// Called by name from the completion branch, so GameOverAndCompleteHandler.Instance must exist
    /// by the time the delay ends.
    /// </summary>
    void GameComplet()
    {
        GameOverAndCompleteHandler.Instance.GameCompleteFunc();
    }


}
