/*
 * Structure with a 20-segment HP gauge whose hit points are kept in GameSys map data. On the first
 * Update after setS it spawns the HPge gauge at the given x and height 0.3, sets HP to 100 plus
 * gs.rMAXHPp(), and, unless setLoad was called first, writes HP to the cell and calls goSkU; the
 * animator bool SKSgo is switched on. Later frames redraw the gauge from the stored HP, and
 * RclearObj restores full HP rather than destroying the object.
 */
using UnityEngine;

public class YAGURA4 : MonoBehaviour
{

    private GameSys gs;
    public GameObject HPge;
    private GameObject hp;
    private HPge0 com;
    private Animator anime;
    private int MAPN;
    private float mx;
    private int setnew = 0;
    //1=MAPデータ設定
    //2=作動処理用
    private int Dame = 0;
    /// <summary>
    /// Set by setLoad; it must be called before the first Update after setS to skip writing HP and
    /// calling goSkU.
    /// </summary>
    private int Load = 0;
    private int HP = 100;
    private int memoHP = 100;

    void Start()
    {
        gs = GameObject.Find("GameSys").GetComponent<GameSys>();
        anime = GetComponent<Animator>();
    }

    void Update()
    {

        if (setnew == 1)
        {//データ記録
            setnew = 2;
            hp = Instantiate(HPge);
            hp.transform.position = new Vector3(mx, 0.3f, 0);
            com = hp.GetComponent<HPge0>();
            com.setHPge(20);
            HP += gs.rMAXHPp();
            // Fixed reference: the gauge is redrawn only on frames where the stored HP differs
            // from this starting value.
            memoHP = HP;
            if (Load == 0)
            {
                if (MAPN < 0)
                {
                    gs.cMAPHP(MAPN * -1, HP);
                }
                else
                {
                    gs.cMAPHP2(MAPN, HP);
                }
                gs.goSkU(mx, MAPN);
            }
            anime.SetBool("SKSgo", true);
        }
        else if (setnew == 2)
        {//HP処理
            bool changed = false;
            if (MAPN < 0)
            {
                if (gs.rMAPHP(MAPN * -1) != memoHP)
                {
                    changed = true;
                }
            }
            else
            {
                if (gs.rMAPHP2(MAPN) != memoHP)
                {
                    changed = true;
                }
            }
            if (changed)
            {//ダメージ
                // Stored HP minus pending damage from getDame, clamped at 0, is rounded up to
                // twentieths of HP. Example: HP 100 and stored 45 give 9 segments; stored 1 still
                // gives 1, so the gauge reads 0 and SKSgo turns off only at exactly 0.
                int nokori = 0;
                if (MAPN < 0)
                {
                    nokori = gs.rMAPHP(MAPN * -1) - Dame;
                }
                else
                {
                    nokori = gs.rMAPHP2(MAPN) - Dame;
                }

                if (nokori <= 0)
                {
                    nokori = 0;
                }
                nokori = Mathf.CeilToInt((20f * nokori) / HP);
                com.setHPge(nokori);
                if (nokori == 0)
                {
                    anime.SetBool("SKSgo", false);
                }
                // Pending damage is consumed by a single redraw.
                Dame = 0;
            }
        }
        // Checked every frame whatever setnew is; the object stays and is restored to full HP, a
        // full gauge and SKSgo on.
        if (gs.RclearObj(MAPN) == 1)
        {//復活
            gs.clearObjOK(MAPN);
            com.setHPge(20);
            if (MAPN < 0)
            {
                gs.cMAPHP(MAPN * -1, HP);
            }
            else
            {
                gs.cMAPHP2(MAPN, HP);
            }
            anime.SetBool("SKSgo", true);
            gs.goSkU(mx, MAPN);
        }
    }
    public void setLoad()
    {
        Load = 1;
    }
    public void setS(int a, float b)
    {//位置決定とMAPデータ記録用
        MAPN = a;
        mx = b;
        setnew = 1;
    }
    public void getDame(int a)
    {//HP処理用
        Dame = a;
    }
}
