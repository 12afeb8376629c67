/*
 * Forwards animation event calls to the player script held in VariableMgr.PlayerScript, and each
 * frame steers the character's gaze through the SmoothLookAnim on the same object. Most handlers
 * take a "start" or "end" string and call the matching pair of player methods. Others call a
 * single player method, pass their string straight through, or pass a fixed number to
 * SetWeponThrow. Update picks one look target by priority and, when none applies, keeps the focus
 * point just ahead of the head.
 */
using UnityEngine;

public class AoiAnimationEvent : MonoBehaviour
{
    /// <summary>
    /// Fetched in Start, so Update relies on a SmoothLookAnim being on this GameObject.
    /// </summary>
    SmoothLookAnim smoothLook;
    /// <summary>
    /// True while a look target is being tracked, so that EndLook is called only once when the
    /// conditions for looking stop.
    /// </summary>
    bool bLookF;

    // Use this for initialization
    void Start()
    {
        bLookF = false;
        smoothLook = GetComponent<SmoothLookAnim>();
    }

    public void AnimationSit(string str)
    {
        // Only the exact strings "start" and "end" trigger a call; any other value, including
        // null, does nothing.
        if (str == "start")
        {
            VariableMgr.PlayerScript.AnimSit_Start();
        }
        if (str == "end")
        {
            VariableMgr.PlayerScript.AnimSit_End();
        }

    }

    public void AnimationBed(string str)
    {
        if (str == "start")
        {
            VariableMgr.PlayerScript.AnimBed_Start();
        }
        if (str == "end")
        {
            VariableMgr.PlayerScript.AnimBed_End();
        }
    }

    public void AnimationDokidoki(string str)
    {
        if (str == "start")
        {
            VariableMgr.PlayerScript.AnimDokidoki_Start();
        }
        if (str == "end")
        {
            VariableMgr.PlayerScript.AnimDokidoki_End();
        }

    }

    public void AnimDash(string str)
    {
        if (str == "start")
        {
            VariableMgr.PlayerScript.AnimDash_Start();
        }
        if (str == "end")
        {
            VariableMgr.PlayerScript.AnimDash_End();
        }

    }

    public void AnimPickUp(string str)
    {
        if (str == "start")
        {
            VariableMgr.PlayerScript.AnimPickUp_Start();
        }
        if (str == "end")
        {
            VariableMgr.PlayerScript.AnimPickUp_End();
        }
    }

    public void AnimNageru(string str)
    {
        if (str == "start")
        {
            VariableMgr.PlayerScript.AnimNageru_Start();
        }
        if (str == "end")
        {
            VariableMgr.PlayerScript.AnimNageru_End();
        }
    }

    public void AttackAnimation(string str)
    {
        if (str == "start")
        {
            VariableMgr.PlayerScript.AttackAnimation_Start();
        }
        if (str == "end")
        {
            VariableMgr.PlayerScript.AttackAnimation_End();
        }
    }

    public void ShovelAnimation()
    {
        VariableMgr.PlayerScript.AnimShovel();
    }

    public void MopAnimation()
    {
        VariableMgr.PlayerScript.AnimMop();
    }

    /// <summary>
    /// The string is passed on unchanged instead of being matched against "start" or "end".
    /// </summary>
    public void AnimationAttackPK(string str)
    {
        VariableMgr.PlayerScript.Anim_AttackPK(str);
    }

    public void PresentAnimation(string str)
    {
        if (str == "start")
        {
            VariableMgr.PlayerScript.Anim_Present_Start();
        }
        if (str == "end")
        {
            VariableMgr.PlayerScript.Anim_Present_End();
        }
    }

    public void GunAnimation(string str)
    {
        if (str == "start")
        {
            VariableMgr.PlayerScript.AnimGun_Start();
        }
        if (str == "end")
        {
            VariableMgr.PlayerScript.AnimGun_End();
        }
    }

    public void AnimDrink(string str)
    {
        if (str == "start")
        {
            VariableMgr.PlayerScript.AnimDrink_Start();
        }
        if (str == "end")
        {
            VariableMgr.PlayerScript.AnimDrink_End();
        }
    }

    public void FollowMeAnimation()
    {
        VariableMgr.PlayerScript.AnimFollowMe();
    }

    public void ByeByeAnimation()
    {
        VariableMgr.PlayerScript.AnimByeBye();
    }

    public void OhayouAnimation()
    {
        VariableMgr.PlayerScript.AnimOhayou();
    }

    public void CallAnimation()
    {
        VariableMgr.PlayerScript.AnimCall();
    }

    public void AnimKiss(string str)
    {
        VariableMgr.PlayerScript.AnimKiss(str);
    }

    public void ClubAnimation()
    {
        VariableMgr.PlayerScript.AnimClub();
    }

    public void StopAnimation()
    {
        VariableMgr.PlayerScript.AnimStop();
    }

    /// <summary>
    /// ThrowAnimation, BasketThrowAnimation and SoccerAnimation differ only in the number they
    /// pass: 1, 2 or 3.
    /// </summary>
    public void ThrowAnimation()
    {
        VariableMgr.PlayerScript.SetWeponThrow(1);
    }

    public void BasketThrowAnimation()
    {
        VariableMgr.PlayerScript.SetWeponThrow(2);
    }

    public void SoccerAnimation()
    {
        VariableMgr.PlayerScript.SetWeponThrow(3);
    }

    public void AnimMagic(string str)
    {
        // The str argument is not forwarded.
        VariableMgr.PlayerScript.AnimMagic();
    }

    // Update is called once per frame
    void Update()
    {
        // This branch comes first, so looking at the main camera takes priority over the
        // ShitaiTrans target.
        if (VariableMgr.PlayerScript.pickpont.IsPush())
        {
            smoothLook.Look(Camera.main.transform, 0.5f);
            bLookF = true;
        }
        else if (VariableMgr.PlayerScript.ShitaiLookF && VariableMgr.PlayerScript.WeponNo == 0)
        {
            // A Unity Transform tests false when it is null or destroyed, and in that case the
            // look is ended instead.
            if (VariableMgr.PlayerScript.ShitaiTrans)
            {
                smoothLook.Look(VariableMgr.PlayerScript.ShitaiTrans, 0.5f);
                bLookF = true;
            }
            else
            {
                bLookF = false;
                smoothLook.EndLook(0.5f);

            }
        }
        else if (bLookF)
        {
            // Clearing the flag here means EndLook runs on the first frame after the look
            // conditions stop, not on every later frame.
            bLookF = false;
            smoothLook.EndLook(0.5f);
        }

        // With no active target, the focus point follows the head, which is not the case while a
        // target is being looked at.
        if (!bLookF)
        {
            Transform headTrans = VariableMgr.PlayerScript.GetHeadTransform();
            // Transform.forward is unit length, so the focus point sits one unit in front of the
            // head along its facing direction.
            smoothLook.SetFocusPosition(headTrans.position + headTrans.forward);
        }
    }
}
