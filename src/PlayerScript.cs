/*
 * Awake publishes the player through VariableMgr. Animation events keep NowAnim current: paired
 * Start and End methods set an action and then return to Idle, and AnimKiss and Anim_AttackPK take
 * start or end as an argument. The single methods set an action that lasts until another event,
 * and AnimStop returns to Idle. SetWeponThrow spawns the held kind from the pool at the head and
 * empties the hand.
 */
using UnityEngine;

/// <summary>
/// The player: receives the character's animation events (through AoiAnimationEvent) and holds
/// what its head look reads.
/// </summary>
public class PlayerScript : MonoBehaviour
{
    public enum AnimState
    {
        Idle, Sit, Bed, Dokidoki, Dash, PickUp, Nageru, Attack, Present, Gun, Drink, Kiss, AttackPK,
        Shovel, Mop, Club, Magic, FollowMe, ByeBye, Ohayou, Call
    }

    public PoseButton pickpont;
    public bool ShitaiLookF = false;
    public Transform ShitaiTrans;
    public int WeponNo = 0;
    public Transform HeadTrans;
    // Thrown objects by kind: 1 ball, 2 basketball, 3 soccer ball.
    public GameObject[] WeponPrefab;
    // The action playing now.
    public AnimState NowAnim = AnimState.Idle;

    void Awake()
    {
        // The most recent player to wake replaces any earlier one.
        VariableMgr.PlayerScript = this;
    }

    public Transform GetHeadTransform()
    {
        return HeadTrans;
    }

    public void AnimSit_Start() { NowAnim = AnimState.Sit; }
    public void AnimSit_End() { NowAnim = AnimState.Idle; }
    public void AnimBed_Start() { NowAnim = AnimState.Bed; }
    public void AnimBed_End() { NowAnim = AnimState.Idle; }
    public void AnimDokidoki_Start() { NowAnim = AnimState.Dokidoki; }
    public void AnimDokidoki_End() { NowAnim = AnimState.Idle; }
    public void AnimDash_Start() { NowAnim = AnimState.Dash; }
    public void AnimDash_End() { NowAnim = AnimState.Idle; }
    public void AnimPickUp_Start() { NowAnim = AnimState.PickUp; }
    public void AnimPickUp_End() { NowAnim = AnimState.Idle; }
    public void AnimNageru_Start() { NowAnim = AnimState.Nageru; }
    public void AnimNageru_End() { NowAnim = AnimState.Idle; }
    public void AttackAnimation_Start() { NowAnim = AnimState.Attack; }
    public void AttackAnimation_End() { NowAnim = AnimState.Idle; }
    public void Anim_Present_Start() { NowAnim = AnimState.Present; }
    public void Anim_Present_End() { NowAnim = AnimState.Idle; }
    public void AnimGun_Start() { NowAnim = AnimState.Gun; }
    public void AnimGun_End() { NowAnim = AnimState.Idle; }
    public void AnimDrink_Start() { NowAnim = AnimState.Drink; }
    public void AnimDrink_End() { NowAnim = AnimState.Idle; }

    public void AnimKiss(string str)
    {
        StartOrEnd(str, AnimState.Kiss);
    }

    public void Anim_AttackPK(string str)
    {
        StartOrEnd(str, AnimState.AttackPK);
    }

    void StartOrEnd(string str, AnimState anim)
    {
        // The argument must be exactly start or end; any other string leaves NowAnim as it was.
        if (str == "start") NowAnim = anim;
        if (str == "end") NowAnim = AnimState.Idle;
    }

    public void AnimShovel() { NowAnim = AnimState.Shovel; }
    public void AnimMop() { NowAnim = AnimState.Mop; }
    public void AnimClub() { NowAnim = AnimState.Club; }
    public void AnimMagic() { NowAnim = AnimState.Magic; }
    public void AnimFollowMe() { NowAnim = AnimState.FollowMe; }
    public void AnimByeBye() { NowAnim = AnimState.ByeBye; }
    public void AnimOhayou() { NowAnim = AnimState.Ohayou; }
    public void AnimCall() { NowAnim = AnimState.Call; }
    public void AnimStop() { NowAnim = AnimState.Idle; }

    // The held weapon leaves the hand: one of its kind is taken from the pool at the head, facing
    // the player's way.
    public void SetWeponThrow(int no)
    {
        // Kinds are numbered from 1, so no 1 takes WeponPrefab[0], and no must lie between 1 and
        // the array's length. In the load scene all three entries are the same Ball, so any kind
        // spawns a copy of it.
        PoolManager.Spawn(WeponPrefab[no - 1], HeadTrans.position, transform.rotation);
        // The hand is emptied whatever kind was thrown.
        WeponNo = 0;
    }
}
