/*
 * Animates three UI fill bars so that each glides toward a per-weapon target value instead of
 * jumping to it. Each frame, Update reads the shared weapon index from
 * Button_Which_Show_Weapon_OneByOne.CounterForWeapon and picks the matching range array. It then
 * moves Bar1, Bar2 and Bar3 toward elements 0, 1 and 2 of that array at a fixed rate, snapping a
 * bar onto its target if it overshoots. The two static flags Up and Down are shared by every
 * instance and act as a direction lock between bars. While
 * CanvasPanelHandler.Instance.PrimaryWeapon is inactive, only weapon indices 0 to 3 are animated.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A MonoBehaviour, so Unity calls Update once per frame while the component is enabled. There is
/// no Start or Awake, so every field must be assigned in the inspector before the first frame.
/// </summary>
public class WeaponInfo : MonoBehaviour
{
    /// <summary>
    /// The three bars are filled Images. Bar1, Bar2 and Bar3 always take their targets from
    /// elements 0, 1 and 2 of the selected range array. fillAmount is their only property this code
    /// reads or writes.
    /// </summary>
    public Image Bar1;
    public Image Bar2;
    public Image Bar3;
    /// <summary>
    /// Seconds a bar needs to sweep the full 0-to-1 span, because each frame it moves by (1 / time)
    /// * Time.deltaTime. With time = 0 the step becomes infinite, and the overshoot check then sets
    /// the bar straight to its target in one frame.
    /// </summary>
    public float time;
    /// <summary>
    /// Static, so one pair of flags is shared by every WeaponInfo in the scene. A bar may only
    /// shrink while Up is false and only grow while Down is false. A bar that moves sets its own
    /// direction flag, which then blocks the opposite direction for every later bar and frame until
    /// something clears it. If both flags are true, no branch below can move any bar.
    /// </summary>
    public static bool Up = false, Down;
    /// <summary>
    /// One array per weapon index: Weapon1Range serves CounterForWeapon 0, and so on up to
    /// Weapon7Range for index 6. Each array needs at least three entries, one per bar, or an
    /// IndexOutOfRangeException is thrown once that weapon is selected. Values should lie in the
    /// 0-to-1 span that fillAmount uses.
    /// </summary>
    public float[] Weapon1Range, Weapon2Range, Weapon3Range, Weapon4Range, Weapon5Range, Weapon6Range, Weapon7Range;

    /// <summary>
    /// Per-frame step. It makes no more than one small move per bar per frame, so reaching a target
    /// takes many frames. The current values live only in the Images' fillAmount, and no separate
    /// progress counter is kept.
    /// </summary>
    void Update()
    {
        // CanvasPanelHandler.Instance must already exist when the first frame runs. The branch
        // depends on whether the primary-weapon object is active in the hierarchy, not on whether
        // it is enabled by itself.
        if (CanvasPanelHandler.Instance.PrimaryWeapon.gameObject.activeInHierarchy == true)
        {
            // These index checks are separate ifs, not else-ifs, but only one can match because
            // the counter holds a single value during this frame.
            if (Button_Which_Show_Weapon_OneByOne.CounterForWeapon == 0)
            {
                // Exact float comparison. It works only because both branches below snap the bar
                // onto the target when they pass it. Without the snap, steps of deltaTime would
                // almost never land exactly on the target, and the bar would jitter around it
                // forever.
                if (Bar1.fillAmount != Weapon1Range[0])
                {
                    // Shrinking branch. Requiring Up to be false means no bar can shrink while any
                    // bar in the scene is in the middle of growing.
                    if (Bar1.fillAmount > Weapon1Range[0] && Up == false)
                    {
                        // Set before this bar moves, so Bar2 and Bar3, checked later in this same
                        // frame, already see Down as true and cannot start growing.
                        Down = true;
                        // Worked case: time = 0.5 and deltaTime = 0.016 give a step of 0.032. A
                        // bar at 0.9 with target 0.6 goes through 0.868 and so on, reaching 0.612
                        // after nine frames. On the tenth frame it would drop to 0.58.
                        Bar1.fillAmount -= (1 / time) * Time.deltaTime;

                        // In that tenth frame 0.58 falls below 0.6, so the bar is set to exactly
                        // 0.6. The != test above then stays false, and this bar stops moving.
                        if (Bar1.fillAmount < Weapon1Range[0])
                        {
                            Bar1.fillAmount = Weapon1Range[0];
                        }
                    }

                    // Checked after the shrinking branch, for the same bar. If the bar just
                    // shrank, it now sits at or above the target, and Down is true, so this branch
                    // cannot also fire in the same frame.
                    if (Bar1.fillAmount < Weapon1Range[0] && Down == false)
                    {
                        Up = true;
                        // Worked case: time = 2 and deltaTime = 0.02 give 0.01 per frame. Moving
                        // from 0.25 to 0.3 takes about five frames. Float rounding may leave the
                        // bar a hair under 0.3, which costs one more frame before the snap below
                        // catches it.
                        Bar1.fillAmount += (1 / time) * Time.deltaTime;

                        // Overshoot check for growth. It is the counterpart of the shrink clamp
                        // and guarantees that the exact equality test ends the animation.
                        if (Bar1.fillAmount > Weapon1Range[0])
                        {
                            Bar1.fillAmount = Weapon1Range[0];
                        }
                    }
                }

                // Bar2 follows element 1. Because Bar1 was handled first in this frame, its
                // direction flag already limits this bar. For example, if Bar1 shrank, Down is now
                // true, and Bar2 can only shrink toward a lower target or stay where it is.
                if (Bar2.fillAmount != Weapon1Range[1])
                {
                    // The same lock applies here: if Bar1 grew this frame, Up is true and Bar2
                    // cannot shrink, even when its target is lower.
                    if (Bar2.fillAmount > Weapon1Range[1] && Up == false)
                    {
                        Down = true;
                        Bar2.fillAmount -= (1 / time) * Time.deltaTime;

                        if (Bar2.fillAmount < Weapon1Range[1])
                        {
                            Bar2.fillAmount = Weapon1Range[1];
                        }
                    }

                    // If the decrease above just snapped Bar2 onto its target, fillAmount equals
                    // the target here, so the less-than test fails and nothing else happens to
                    // this bar this frame.
                    if (Bar2.fillAmount < Weapon1Range[1] && Down == false)
                    {
                        Up = true;
                        Bar2.fillAmount += (1 / time) * Time.deltaTime;

                        if (Bar2.fillAmount > Weapon1Range[1])
                        {
                            Bar2.fillAmount = Weapon1Range[1];
                        }
                    }
                }

                // Bar3 is handled last, so it is the bar most affected by flags set by Bar1 and
                // Bar2 earlier in the same frame.
                if (Bar3.fillAmount != Weapon1Range[2])
                {
                    if (Bar3.fillAmount > Weapon1Range[2] && Up == false)
                    {
                        Down = true;
                        // Same rate as the other bars, so bars with equal distances to cover
                        // finish together, and a bar with twice the distance takes twice as long.
                        Bar3.fillAmount -= (1 / time) * Time.deltaTime;

                        if (Bar3.fillAmount < Weapon1Range[2])
                        {
                            Bar3.fillAmount = Weapon1Range[2];
                        }
                    }

                    // Because the flags are static, a bar of another WeaponInfo instance that set
                    // Up or Down also decides whether this branch may run.
                    if (Bar3.fillAmount < Weapon1Range[2] && Down == false)
                    {
                        Up = true;
                        Bar3.fillAmount += (1 / time) * Time.deltaTime;

                        if (Bar3.fillAmount > Weapon1Range[2])
                        {
                            Bar3.fillAmount = Weapon1Range[2];
                        }
                    }
                }
            }

        // Index 1 selects Weapon2Range. The per-bar logic is the same as for index 0; only the
        // target array changes.
        if (Button_Which_Show_Weapon_OneByOne.CounterForWeapon == 1)
        {
            // Switching weapons changes only the targets, not the current fill. The bars start
            // from wherever the previous weapon left them and glide from there.
            if (Bar1.fillAmount != Weapon2Range[0])
            {
                if (Bar1.fillAmount > Weapon2Range[0] && Up == false)
                {
                    Down = true;
                    Bar1.fillAmount -= (1 / time) * Time.deltaTime;

                    if (Bar1.fillAmount < Weapon2Range[0])
                    {
                        Bar1.fillAmount = Weapon2Range[0];
                    }
                }

                if (Bar1.fillAmount < Weapon2Range[0] && Down == false)
                {
                    Up = true;
                    Bar1.fillAmount += (1 / time) * Time.deltaTime;

                    if (Bar1.fillAmount > Weapon2Range[0])
                    {
                        Bar1.fillAmount = Weapon2Range[0];
                    }
                }
            }

            // Bar2 of weapon two uses Weapon2Range[1]. An array shorter than two entries throws
            // here, one shorter than three throws at the next bar.
            if (Bar2.fillAmount != Weapon2Range[1])
            {
                if (Bar2.fillAmount > Weapon2Range[1] && Up == false)
                {
                    Down = true;
                    Bar2.fillAmount -= (1 / time) * Time.deltaTime;

                    if (Bar2.fillAmount < Weapon2Range[1])
                    {
                        Bar2.fillAmount = Weapon2Range[1];
                    }
                }

                if (Bar2.fillAmount < Weapon2Range[1] && Down == false)
                {
                    Up = true;
                    Bar2.fillAmount += (1 / time) * Time.deltaTime;

                    if (Bar2.fillAmount > Weapon2Range[1])
                    {
                        Bar2.fillAmount = Weapon2Range[1];
                    }
                }
            }

            // Element 2 of Weapon2Range is the last value this weapon uses; extra entries in the
            // array are never read.
            if (Bar3.fillAmount != Weapon2Range[2])
            {
                if (Bar3.fillAmount > Weapon2Range[2] && Up == false)
                {
                    Down = true;
                    Bar3.fillAmount -= (1 / time) * Time.deltaTime;

                    if (Bar3.fillAmount < Weapon2Range[2])
                    {
                        Bar3.fillAmount = Weapon2Range[2];
                    }
                }

                if (Bar3.fillAmount < Weapon2Range[2] && Down == false)
                {
                    Up = true;
                    Bar3.fillAmount += (1 / time) * Time.deltaTime;

                    if (Bar3.fillAmount > Weapon2Range[2])
                    {
                        Bar3.fillAmount = Weapon2Range[2];
                    }
                }
            }
        }

        // Index 2 selects Weapon3Range for all three bars.
        if (Button_Which_Show_Weapon_OneByOne.CounterForWeapon == 2)
        {
            // If the target already equals the current fill, for instance because two weapons
            // share a value, the whole block for this bar is skipped and no flag is touched.
            if (Bar1.fillAmount != Weapon3Range[0])
            {
                if (Bar1.fillAmount > Weapon3Range[0] && Up == false)
                {
                    Down = true;
                    Bar1.fillAmount -= (1 / time) * Time.deltaTime;

                    if (Bar1.fillAmount < Weapon3Range[0])
                    {
                        Bar1.fillAmount = Weapon3Range[0];
                    }
                }

                if (Bar1.fillAmount < Weapon3Range[0] && Down == false)
                {
                    Up = true;
                    Bar1.fillAmount += (1 / time) * Time.deltaTime;

                    if (Bar1.fillAmount > Weapon3Range[0])
                    {
                        Bar1.fillAmount = Weapon3Range[0];
                    }
                }
            }

            // The middle bar of weapon three follows Weapon3Range[1] under the same direction lock
            // as before.
            if (Bar2.fillAmount != Weapon3Range[1])
            {
                if (Bar2.fillAmount > Weapon3Range[1] && Up == false)
                {
                    Down = true;
                    Bar2.fillAmount -= (1 / time) * Time.deltaTime;

                    if (Bar2.fillAmount < Weapon3Range[1])
                    {
                        Bar2.fillAmount = Weapon3Range[1];
                    }
                }

                if (Bar2.fillAmount < Weapon3Range[1] && Down == false)
                {
                    Up = true;
                    Bar2.fillAmount += (1 / time) * Time.deltaTime;

                    if (Bar2.fillAmount > Weapon3Range[1])
                    {
                        Bar2.fillAmount = Weapon3Range[1];
                    }
                }
            }

            // Bar3 of weapon three follows Weapon3Range[2].
            if (Bar3.fillAmount != Weapon3Range[2])
            {
                if (Bar3.fillAmount > Weapon3Range[2] && Up == false)
                {
                    Down = true;
                    Bar3.fillAmount -= (1 / time) * Time.deltaTime;

                    if (Bar3.fillAmount < Weapon3Range[2])
                    {
                        Bar3.fillAmount = Weapon3Range[2];
                    }
                }

                if (Bar3.fillAmount < Weapon3Range[2] && Down == false)
                {
                    Up = true;
                    Bar3.fillAmount += (1 / time) * Time.deltaTime;

                    if (Bar3.fillAmount > Weapon3Range[2])
                    {
                        Bar3.fillAmount = Weapon3Range[2];
                    }
                }
            }
        }

        // Index 3 selects Weapon4Range. This is the highest index that is animated in both panel
        // states.
        if (Button_Which_Show_Weapon_OneByOne.CounterForWeapon == 3)
        {
            // Each bar is compared against its own target independently, so one bar may already be
            // at rest while another is still moving.
            if (Bar1.fillAmount != Weapon4Range[0])
            {
                if (Bar1.fillAmount > Weapon4Range[0] && Up == false)
                {
                    Down = true;
                    Bar1.fillAmount -= (1 / time) * Time.deltaTime;

                    if (Bar1.fillAmount < Weapon4Range[0])
                    {
                        Bar1.fillAmount = Weapon4Range[0];
                    }
                }

                if (Bar1.fillAmount < Weapon4Range[0] && Down == false)
                {
                    Up = true;
                    Bar1.fillAmount += (1 / time) * Time.deltaTime;

                    if (Bar1.fillAmount > Weapon4Range[0])
                    {
                        Bar1.fillAmount = Weapon4Range[0];
                    }
                }
            }

            // Bar2 of weapon four follows Weapon4Range[1].
            if (Bar2.fillAmount != Weapon4Range[1])
            {
                if (Bar2.fillAmount > Weapon4Range[1] && Up == false)
                {
                    Down = true;
                    Bar2.fillAmount -= (1 / time) * Time.deltaTime;

                    if (Bar2.fillAmount < Weapon4Range[1])
                    {
                        Bar2.fillAmount = Weapon4Range[1];
                    }
                }

                if (Bar2.fillAmount < Weapon4Range[1] && Down == false)
                {
                    Up = true;
                    Bar2.fillAmount += (1 / time) * Time.deltaTime;

                    if (Bar2.fillAmount > Weapon4Range[1])
                    {
                        Bar2.fillAmount = Weapon4Range[1];
                    }
                }
            }

            // Bar3 of weapon four follows Weapon4Range[2].
            if (Bar3.fillAmount != Weapon4Range[2])
            {
                if (Bar3.fillAmount > Weapon4Range[2] && Up == false)
                {
                    Down = true;
                    Bar3.fillAmount -= (1 / time) * Time.deltaTime;

                    if (Bar3.fillAmount < Weapon4Range[2])
                    {
                        Bar3.fillAmount = Weapon4Range[2];
                    }
                }

                if (Bar3.fillAmount < Weapon4Range[2] && Down == false)
                {
                    Up = true;
                    Bar3.fillAmount += (1 / time) * Time.deltaTime;

                    if (Bar3.fillAmount > Weapon4Range[2])
                    {
                        Bar3.fillAmount = Weapon4Range[2];
                    }
                }
            }
        }

        // Index 4 selects Weapon5Range. This index is animated only while the primary-weapon panel
        // is active.
        if (Button_Which_Show_Weapon_OneByOne.CounterForWeapon == 4)
        {
            // Worked case: if Bar1 reads 0.4 and Weapon5Range[0] is 0.4, this check is false and
            // Bar1 keeps its value even while the other two bars move.
            if (Bar1.fillAmount != Weapon5Range[0])
            {
                if (Bar1.fillAmount > Weapon5Range[0] && Up == false)
                {
                    Down = true;
                    Bar1.fillAmount -= (1 / time) * Time.deltaTime;

                    if (Bar1.fillAmount < Weapon5Range[0])
                    {
                        Bar1.fillAmount = Weapon5Range[0];
                    }
                }

                if (Bar1.fillAmount < Weapon5Range[0] && Down == false)
                {
                    Up = true;
                    Bar1.fillAmount += (1 / time) * Time.deltaTime;

                    if (Bar1.fillAmount > Weapon5Range[0])
                    {
                        Bar1.fillAmount = Weapon5Range[0];
                    }
                }
            }

            // Bar2 of weapon five follows Weapon5Range[1].
            if (Bar2.fillAmount != Weapon5Range[1])
            {
                if (Bar2.fillAmount > Weapon5Range[1] && Up == false)
                {
                    Down = true;
                    Bar2.fillAmount -= (1 / time) * Time.deltaTime;

                    if (Bar2.fillAmount < Weapon5Range[1])
                    {
                        Bar2.fillAmount = Weapon5Range[1];
                    }
                }

                if (Bar2.fillAmount < Weapon5Range[1] && Down == false)
                {
                    Up = true;
                    Bar2.fillAmount += (1 / time) * Time.deltaTime;

                    if (Bar2.fillAmount > Weapon5Range[1])
                    {
                        Bar2.fillAmount = Weapon5Range[1];
                    }
                }
            }

            // Bar3 of weapon five follows Weapon5Range[2].
            if (Bar3.fillAmount != Weapon5Range[2])
            {
                if (Bar3.fillAmount > Weapon5Range[2] && Up == false)
                {
                    Down = true;
                    Bar3.fillAmount -= (1 / time) * Time.deltaTime;

                    if (Bar3.fillAmount < Weapon5Range[2])
                    {
                        Bar3.fillAmount = Weapon5Range[2];
                    }
                }

                if (Bar3.fillAmount < Weapon5Range[2] && Down == false)
                {
                    Up = true;
                    Bar3.fillAmount += (1 / time) * Time.deltaTime;

                    if (Bar3.fillAmount > Weapon5Range[2])
                    {
                        Bar3.fillAmount = Weapon5Range[2];
                    }
                }
            }
        }

        // Index 5 selects Weapon6Range, again only while the panel is active.
        if (Button_Which_Show_Weapon_OneByOne.CounterForWeapon == 5)
        {
            if (Bar1.fillAmount != Weapon6Range[0])
            {
                if (Bar1.fillAmount > Weapon6Range[0] && Up == false)
                {
                    Down = true;
                    Bar1.fillAmount -= (1 / time) * Time.deltaTime;

                    if (Bar1.fillAmount < Weapon6Range[0])
                    {
                        Bar1.fillAmount = Weapon6Range[0];
                    }
                }

                if (Bar1.fillAmount < Weapon6Range[0] && Down == false)
                {
                    Up = true;
                    Bar1.fillAmount += (1 / time) * Time.deltaTime;

                    if (Bar1.fillAmount > Weapon6Range[0])
                    {
                        Bar1.fillAmount = Weapon6Range[0];
                    }
                }
            }

            // Bar2 of weapon six follows Weapon6Range[1].
            if (Bar2.fillAmount != Weapon6Range[1])
            {
                if (Bar2.fillAmount > Weapon6Range[1] && Up == false)
                {
                    Down = true;
                    Bar2.fillAmount -= (1 / time) * Time.deltaTime;

                    if (Bar2.fillAmount < Weapon6Range[1])
                    {
                        Bar2.fillAmount = Weapon6Range[1];
                    }
                }

                if (Bar2.fillAmount < Weapon6Range[1] && Down == false)
                {
                    Up = true;
                    Bar2.fillAmount += (1 / time) * Time.deltaTime;

                    if (Bar2.fillAmount > Weapon6Range[1])
                    {
                        Bar2.fillAmount = Weapon6Range[1];
                    }
                }
            }

            // Bar3 of weapon six follows Weapon6Range[2].
            if (Bar3.fillAmount != Weapon6Range[2])
            {
                if (Bar3.fillAmount > Weapon6Range[2] && Up == false)
                {
                    Down = true;
                    Bar3.fillAmount -= (1 / time) * Time.deltaTime;

                    if (Bar3.fillAmount < Weapon6Range[2])
                    {
                        Bar3.fillAmount = Weapon6Range[2];
                    }
                }

                if (Bar3.fillAmount < Weapon6Range[2] && Down == false)
                {
                    Up = true;
                    Bar3.fillAmount += (1 / time) * Time.deltaTime;

                    if (Bar3.fillAmount > Weapon6Range[2])
                    {
                        Bar3.fillAmount = Weapon6Range[2];
                    }
                }
            }
        }

                // Index 6 selects Weapon7Range and is the highest index handled. A negative
                // counter, or one above 6, matches no block, so the bars keep their current fill.
                if (Button_Which_Show_Weapon_OneByOne.CounterForWeapon == 6)
                {
                    // Bar1 of weapon seven follows Weapon7Range[0].
                    if (Bar1.fillAmount != Weapon7Range[0])
                    {
                        if (Bar1.fillAmount > Weapon7Range[0] && Up == false)
                        {
                            Down = true;
                            Bar1.fillAmount -= (1 / time) * Time.deltaTime;

                            if (Bar1.fillAmount < Weapon7Range[0])
                            {
                                Bar1.fillAmount = Weapon7Range[0];
                            }
                        }

                        if (Bar1.fillAmount < Weapon7Range[0] && Down == false)
                        {
                            Up = true;
                            Bar1.fillAmount += (1 / time) * Time.deltaTime;

                            if (Bar1.fillAmount > Weapon7Range[0])
                            {
                                Bar1.fillAmount = Weapon7Range[0];
                            }
                        }
                    }

                    // Bar2 of weapon seven follows Weapon7Range[1].
                    if (Bar2.fillAmount != Weapon7Range[1])
                    {
                        if (Bar2.fillAmount > Weapon7Range[1] && Up == false)
                        {
                            Down = true;
                            Bar2.fillAmount -= (1 / time) * Time.deltaTime;

                            if (Bar2.fillAmount < Weapon7Range[1])
                            {
                                Bar2.fillAmount = Weapon7Range[1];
                            }
                        }

                        if (Bar2.fillAmount < Weapon7Range[1] && Down == false)
                        {
                            Up = true;
                            Bar2.fillAmount += (1 / time) * Time.deltaTime;

                            if (Bar2.fillAmount > Weapon7Range[1])
                            {
                                Bar2.fillAmount = Weapon7Range[1];
                            }
                        }
                    }

                    // Bar3 of weapon seven follows Weapon7Range[2]. This is the last bar updated
                    // in the active-panel branch.
                    if (Bar3.fillAmount != Weapon7Range[2])
                    {
                        if (Bar3.fillAmount > Weapon7Range[2] && Up == false)
                        {
                            Down = true;
                            Bar3.fillAmount -= (1 / time) * Time.deltaTime;

                            if (Bar3.fillAmount < Weapon7Range[2])
                            {
                                Bar3.fillAmount = Weapon7Range[2];
                            }
                        }

                        if (Bar3.fillAmount < Weapon7Range[2] && Down == false)
                        {
                            Up = true;
                            Bar3.fillAmount += (1 / time) * Time.deltaTime;

                            if (Bar3.fillAmount > Weapon7Range[2])
                            {
                                Bar3.fillAmount = Weapon7Range[2];
                            }
                        }
                    }
                }


    }

    else
    {
            // Inactive-panel branch. For indices 0 to 3 it uses the same arrays, the same rate and
            // the same flags as the active branch, so the bars reach the same values whichever
            // state the panel is in.
            if (Button_Which_Show_Weapon_OneByOne.CounterForWeapon == 0)
            {
                // Bars keep animating while the panel is hidden. If the panel is shown again, they
                // continue from their current fill rather than restarting.
                if (Bar1.fillAmount != Weapon1Range[0])
                {
                    if (Bar1.fillAmount > Weapon1Range[0] && Up == false)
                    {
                        Down = true;
                        Bar1.fillAmount -= (1 / time) * Time.deltaTime;

                        if (Bar1.fillAmount < Weapon1Range[0])
                        {
                            Bar1.fillAmount = Weapon1Range[0];
                        }
                    }

                    if (Bar1.fillAmount < Weapon1Range[0] && Down == false)
                    {
                        Up = true;
                        Bar1.fillAmount += (1 / time) * Time.deltaTime;

                        if (Bar1.fillAmount > Weapon1Range[0])
                        {
                            Bar1.fillAmount = Weapon1Range[0];
                        }
                    }
                }

                // Bar2 of weapon one follows Weapon1Range[1] in this branch too.
                if (Bar2.fillAmount != Weapon1Range[1])
                {
                    if (Bar2.fillAmount > Weapon1Range[1] && Up == false)
                    {
                        Down = true;
                        Bar2.fillAmount -= (1 / time) * Time.deltaTime;

                        if (Bar2.fillAmount < Weapon1Range[1])
                        {
                            Bar2.fillAmount = Weapon1Range[1];
                        }
                    }

                    if (Bar2.fillAmount < Weapon1Range[1] && Down == false)
                    {
                        Up = true;
                        Bar2.fillAmount += (1 / time) * Time.deltaTime;

                        if (Bar2.fillAmount > Weapon1Range[1])
                        {
                            Bar2.fillAmount = Weapon1Range[1];
                        }
                    }
                }

                // Bar3 of weapon one follows Weapon1Range[2].
                if (Bar3.fillAmount != Weapon1Range[2])
                {
                    if (Bar3.fillAmount > Weapon1Range[2] && Up == false)
                    {
                        Down = true;
                        Bar3.fillAmount -= (1 / time) * Time.deltaTime;

                        if (Bar3.fillAmount < Weapon1Range[2])
                        {
                            Bar3.fillAmount = Weapon1Range[2];
                        }
                    }

                    if (Bar3.fillAmount < Weapon1Range[2] && Down == false)
                    {
                        Up = true;
                        Bar3.fillAmount += (1 / time) * Time.deltaTime;

                        if (Bar3.fillAmount > Weapon1Range[2])
                        {
                            Bar3.fillAmount = Weapon1Range[2];
                        }
                    }
                }
            }

            // Index 1 selects Weapon2Range while the panel is inactive.
            if (Button_Which_Show_Weapon_OneByOne.CounterForWeapon == 1)
            {
                if (Bar1.fillAmount != Weapon2Range[0])
                {
                    if (Bar1.fillAmount > Weapon2Range[0] && Up == false)
                    {
                        Down = true;
                        Bar1.fillAmount -= (1 / time) * Time.deltaTime;

                        if (Bar1.fillAmount < Weapon2Range[0])
                        {
                            Bar1.fillAmount = Weapon2Range[0];
                        }
                    }

                    if (Bar1.fillAmount < Weapon2Range[0] && Down == false)
                    {
                        Up = true;
                        Bar1.fillAmount += (1 / time) * Time.deltaTime;

                        if (Bar1.fillAmount > Weapon2Range[0])
                        {
                            Bar1.fillAmount = Weapon2Range[0];
                        }
                    }
                }

                // Bar2 of weapon two follows Weapon2Range[1].
                if (Bar2.fillAmount != Weapon2Range[1])
                {
                    if (Bar2.fillAmount > Weapon2Range[1] && Up == false)
                    {
                        Down = true;
                        Bar2.fillAmount -= (1 / time) * Time.deltaTime;

                        if (Bar2.fillAmount < Weapon2Range[1])
                        {
                            Bar2.fillAmount = Weapon2Range[1];
                        }
                    }

                    if (Bar2.fillAmount < Weapon2Range[1] && Down == false)
                    {
                        Up = true;
                        Bar2.fillAmount += (1 / time) * Time.deltaTime;

                        if (Bar2.fillAmount > Weapon2Range[1])
                        {
                            Bar2.fillAmount = Weapon2Range[1];
                        }
                    }
                }

                // Bar3 of weapon two follows Weapon2Range[2].
                if (Bar3.fillAmount != Weapon2Range[2])
                {
                    if (Bar3.fillAmount > Weapon2Range[2] && Up == false)
                    {
                        Down = true;
                        Bar3.fillAmount -= (1 / time) * Time.deltaTime;

                        if (Bar3.fillAmount < Weapon2Range[2])
                        {
                            Bar3.fillAmount = Weapon2Range[2];
                        }
                    }

                    if (Bar3.fillAmount < Weapon2Range[2] && Down == false)
                    {
                        Up = true;
                        Bar3.fillAmount += (1 / time) * Time.deltaTime;

                        if (Bar3.fillAmount > Weapon2Range[2])
                        {
                            Bar3.fillAmount = Weapon2Range[2];
                        }
                    }
                }
            }

            // Index 2 selects Weapon3Range while the panel is inactive.
            if (Button_Which_Show_Weapon_OneByOne.CounterForWeapon == 2)
            {
                if (Bar1.fillAmount != Weapon3Range[0])
                {
                    if (Bar1.fillAmount > Weapon3Range[0] && Up == false)
                    {
                        Down = true;
                        Bar1.fillAmount -= (1 / time) * Time.deltaTime;

                        if (Bar1.fillAmount < Weapon3Range[0])
                        {
                            Bar1.fillAmount = Weapon3Range[0];
                        }
                    }

                    if (Bar1.fillAmount < Weapon3Range[0] && Down == false)
                    {
                        Up = true;
                        Bar1.fillAmount += (1 / time) * Time.deltaTime;

                        if (Bar1.fillAmount > Weapon3Range[0])
                        {
                            Bar1.fillAmount = Weapon3Range[0];
                        }
                    }
                }

                // Bar2 of weapon three follows Weapon3Range[1].
                if (Bar2.fillAmount != Weapon3Range[1])
                {
                    if (Bar2.fillAmount > Weapon3Range[1] && Up == false)
                    {
                        Down = true;
                        Bar2.fillAmount -= (1 / time) * Time.deltaTime;

                        if (Bar2.fillAmount < Weapon3Range[1])
                        {
                            Bar2.fillAmount = Weapon3Range[1];
                        }
                    }

                    if (Bar2.fillAmount < Weapon3Range[1] && Down == false)
                    {
                        Up = true;
                        Bar2.fillAmount += (1 / time) * Time.deltaTime;

                        if (Bar2.fillAmount > Weapon3Range[1])
                        {
                            Bar2.fillAmount = Weapon3Range[1];
                        }
                    }
                }

                // Bar3 of weapon three follows Weapon3Range[2].
                if (Bar3.fillAmount != Weapon3Range[2])
                {
                    if (Bar3.fillAmount > Weapon3Range[2] && Up == false)
                    {
                        Down = true;
                        Bar3.fillAmount -= (1 / time) * Time.deltaTime;

                        if (Bar3.fillAmount < Weapon3Range[2])
                        {
                            Bar3.fillAmount = Weapon3Range[2];
                        }
                    }

                    if (Bar3.fillAmount < Weapon3Range[2] && Down == false)
                    {
                        Up = true;
                        Bar3.fillAmount += (1 / time) * Time.deltaTime;

                        if (Bar3.fillAmount > Weapon3Range[2])
                        {
                            Bar3.fillAmount = Weapon3Range[2];
                        }
                    }
                }
            }

            // Index 3 is the last index this branch handles. With the panel inactive and the
            // counter at 4, 5 or 6, no block runs and the bars stay at whatever fill they had.
            if (Button_Which_Show_Weapon_OneByOne.CounterForWeapon == 3)
            {
                if (Bar1.fillAmount != Weapon4Range[0])
                {
                    if (Bar1.fillAmount > Weapon4Range[0] && Up == false)
                    {
                        Down = true;
                        Bar1.fillAmount -= (1 / time) * Time.deltaTime;

                        if (Bar1.fillAmount < Weapon4Range[0])
                        {
                            Bar1.fillAmount = Weapon4Range[0];
                        }
                    }

                    if (Bar1.fillAmount < Weapon4Range[0] && Down == false)
                    {
                        Up = true;
                        Bar1.fillAmount += (1 / time) * Time.deltaTime;

                        if (Bar1.fillAmount > Weapon4Range[0])
                        {
                            Bar1.fillAmount = Weapon4Range[0];
                        }
                    }
                }

                // Bar2 of weapon four follows Weapon4Range[1].
                if (Bar2.fillAmount != Weapon4Range[1])
                {
                    if (Bar2.fillAmount > Weapon4Range[1] && Up == false)
                    {
                        Down = true;
                        Bar2.fillAmount -= (1 / time) * Time.deltaTime;

                        if (Bar2.fillAmount < Weapon4Range[1])
                        {
                            Bar2.fillAmount = Weapon4Range[1];
                        }
                    }

                    if (Bar2.fillAmount < Weapon4Range[1] && Down == false)
                    {
                        Up = true;
                        Bar2.fillAmount += (1 / time) * Time.deltaTime;

                        if (Bar2.fillAmount > Weapon4Range[1])
                        {
                            Bar2.fillAmount = Weapon4Range[1];
                        }
                    }
                }

                // Bar3 of weapon four follows Weapon4Range[2]. This is the final bar update of the
                // frame, after which Up and Down carry over unchanged to the next frame.
                if (Bar3.fillAmount != Weapon4Range[2])
                {
                    if (Bar3.fillAmount > Weapon4Range[2] && Up == false)
                    {
                        Down = true;
                        Bar3.fillAmount -= (1 / time) * Time.deltaTime;

                        if (Bar3.fillAmount < Weapon4Range[2])
                        {
                            Bar3.fillAmount = Weapon4Range[2];
                        }
                    }

                    if (Bar3.fillAmount < Weapon4Range[2] && Down == false)
                    {
                        Up = true;
                        Bar3.fillAmount += (1 / time) * Time.deltaTime;

                        if (Bar3.fillAmount > Weapon4Range[2])
                        {
                            Bar3.fillAmount = Weapon4Range[2];
                        }
                    }
                }
            }

    }
    
    }
}
