/*
 * Looks up a fixed set of named icon objects once at start, keeps them in fields and hides them
 * all. Each public Icon or set method moves one icon to the given x on a fixed row and shows it: y
 * 0.64 for the lower row, 1.18 for the upper row, and -0.4 for the two Hani objects. IconD and
 * IconDM hide two overlapping groups, and notHani1 and notHani2 hide one object each. Start must
 * run before any other method is called, because the fields stay null until then.
 */
using UnityEngine;

public class Icon : MonoBehaviour
{
    // アイコンオブジェクト
    private GameObject Ar;
    private GameObject Ro;
    private GameObject Mu;
    private GameObject Tate;
    private GameObject Up;
    private GameObject Ge;
    private GameObject Opt;
    private GameObject Hani1;   // 伸びハニー
    private GameObject Hani2;   // 抜け殻ハニー
    private GameObject Ie;
    private GameObject Sa;
    private GameObject Ki;
    private GameObject Ya;
    private GameObject Ka;
    private GameObject Kisi;    // 騎士
    private GameObject Mahou;   // 魔法陣
    private GameObject sHP;
    private GameObject sAct;
    private GameObject sSp;
    private GameObject Hatena;  // はてな
    private GameObject DG;      // ダークナイト
    private GameObject ZO;      // ゾンビ
                            // 初期化する
    void Start()
    {
        // GameObject.Find only returns active objects, so every icon must be active in the scene
        // when Start runs; a missing one makes the following SetActive throw. Once hidden, an icon
        // can no longer be found by name, which is why each reference is kept in a field.
        Ar = GameObject.Find("iconAr");
        Ar.SetActive(false);
        Ro = GameObject.Find("iconRo");
        Ro.SetActive(false);
        Mu = GameObject.Find("iconMu");
        Mu.SetActive(false);
        Tate = GameObject.Find("iconTate");
        Tate.SetActive(false);
        Up = GameObject.Find("iconUp");
        Up.SetActive(false);
        Ge = GameObject.Find("iconGe");
        Ge.SetActive(false);
        Opt = GameObject.Find("iconOpt");
        Opt.SetActive(false);
        Hani1 = GameObject.Find("iconHani1");
        Hani1.SetActive(false);
        Hani2 = GameObject.Find("iconHani2");
        Hani2.SetActive(false);
        Ie = GameObject.Find("iconIe");
        Ie.SetActive(false);
        Sa = GameObject.Find("iconSa");
        Sa.SetActive(false);
        Ki = GameObject.Find("iconKi");
        Ki.SetActive(false);
        Ya = GameObject.Find("iconYagura");
        Ya.SetActive(false);
        Ka = GameObject.Find("iconKabe");
        Ka.SetActive(false);
        Kisi = GameObject.Find("iconKisi");
        Kisi.SetActive(false);
        Mahou = GameObject.Find("iconMahou");
        Mahou.SetActive(false);
        sHP = GameObject.Find("iconShopHP");
        sHP.SetActive(false);
        sAct = GameObject.Find("iconShopAct");
        sAct.SetActive(false);
        sSp = GameObject.Find("iconShopSp");
        sSp.SetActive(false);

        Hatena = GameObject.Find("iconHatena");
        Hatena.SetActive(false);
        DG = GameObject.Find("iconDark");
        DG.SetActive(false);
        ZO = GameObject.Find("iconZonbi");
        ZO.SetActive(false);
    }
    // 各アイコンを表示する
    public void IconAr(float a)
    {
        // Only x comes from the caller; y and z are fixed, so every lower-row icon shares the 0.64
        // height.
        Ar.transform.position = new Vector3(a, 0.64f, 0);
        Ar.SetActive(true);
    }
    public void IconRo(float a)
    {
        Ro.transform.position = new Vector3(a, 0.64f, 0);
        Ro.SetActive(true);
    }
    public void IconTate(float a)
    {
        Tate.transform.position = new Vector3(a, 0.64f, 0);
        Tate.SetActive(true);
    }
    public void IconKisi(float a)
    {
        Kisi.transform.position = new Vector3(a, 0.64f, 0);
        Kisi.SetActive(true);
    }
    public void IconMahou(float a)
    {
        Mahou.transform.position = new Vector3(a, 0.64f, 0);
        Mahou.SetActive(true);
    }
    public void IconMu(float a)
    {
        Mu.transform.position = new Vector3(a, 0.64f, 0);
        Mu.SetActive(true);
    }
    public void IconsHP(float a)
    {
        sHP.transform.position = new Vector3(a, 0.64f, 0);
        sHP.SetActive(true);
    }
    public void IconsAct(float a)
    {
        sAct.transform.position = new Vector3(a, 0.64f, 0);
        sAct.SetActive(true);
    }
    public void IconsSp(float a)
    {
        sSp.transform.position = new Vector3(a, 0.64f, 0);
        sSp.SetActive(true);
    }
    public void IconDG(float a)
    {
        DG.transform.position = new Vector3(a, 0.64f, 0);
        DG.SetActive(true);

    }
    public void IconZO(float a)
    {
        ZO.transform.position = new Vector3(a, 0.64f, 0);
        ZO.SetActive(true);

    }
    public void IconUp(float a)
    {
        Up.transform.position = new Vector3(a, 0.64f, 0);
        Up.SetActive(true);
    }
    public void IconGe(float a)
    {
        Ge.transform.position = new Vector3(a, 0.64f, 0);
        Ge.SetActive(true);
    }
    public void IconGe2(float a)
    {
        // Ge and Opt each have a lower-row and an upper-row variant, and both variants move the
        // same object, so the last call decides where it shows.
        Ge.transform.position = new Vector3(a, 1.18f, 0);
        Ge.SetActive(true);
    }
    public void IconGeY(float a)
    {
        // Changes only the vertical scale and does not activate the icon; for example 0.5 halves
        // Ge's height wherever it was last placed.
        Ge.transform.localScale = new Vector3(1, a, 1);
    }
    public void IconOpt(float a)
    {
        Opt.transform.position = new Vector3(a, 0.64f, 0);
        Opt.SetActive(true);
    }
    public void IconOpt2(float a)
    {
        Opt.transform.position = new Vector3(a, 1.18f, 0);
        Opt.SetActive(true);
    }
    public void IconSa(float a)
    {
        // Sa and Ki have only upper-row setters here, so they always appear at y 1.18.
        Sa.transform.position = new Vector3(a, 1.18f, 0);
        Sa.SetActive(true);
    }
    public void IconKi(float a)
    {
        Ki.transform.position = new Vector3(a, 1.18f, 0);
        Ki.SetActive(true);
    }
    public void IconKa(float a)
    {
        Ka.transform.position = new Vector3(a, 0.64f, 0);
        Ka.SetActive(true);
    }
    public void IconYa(float a)
    {
        Ya.transform.position = new Vector3(a, 0.64f, 0);
        Ya.SetActive(true);
    }
    public void IconIe(float a)
    {
        Ie.transform.position = new Vector3(a, 0.64f, 0);
        Ie.SetActive(true);
    }
    // 伸びハニー設置
    public void setHani1(float a)
    {
        // Both Hani objects use the lower -0.4 row, below the icon rows.
        Hani1.transform.position = new Vector3(a, -0.4f, 0);
        Hani1.SetActive(true);
    }
    // 抜け殻ハニー設置
    public void setHani2(float a)
    {
        Hani2.transform.position = new Vector3(a, -0.4f, 0);
        Hani2.SetActive(true);
    }
    // 伸びハニー削除
    public void notHani1()
    {
        // Hides without moving, so the next setHani1 call sets the position again anyway.
        Hani1.SetActive(false);
    }
    // 抜け殻ハニー削除
    public void notHani2()
    {
        Hani2.SetActive(false);
    }

    // アイテムアイコンを全て消す
    public void IconD()
    {
        // Ge and Opt are hidden here and also in IconDM, so either method clears them.
        Ar.SetActive(false);
        Ro.SetActive(false);
        Tate.SetActive(false);
        Ge.SetActive(false);
        Opt.SetActive(false);
        Up.SetActive(false);
        Kisi.SetActive(false);
        Mahou.SetActive(false);
        Mu.SetActive(false);
        sHP.SetActive(false);
        sAct.SetActive(false);
        sSp.SetActive(false);

        Hatena.SetActive(false);
        DG.SetActive(false);
        ZO.SetActive(false);
    }
    // 敵のアイコンを全て消す
    public void IconDM()
    {
        // Besides the upper-row icons this also hides both Hani objects, which IconD leaves alone.
        Sa.SetActive(false);
        Ki.SetActive(false);
        Ka.SetActive(false);
        Ya.SetActive(false);
        Ie.SetActive(false);
        Ge.SetActive(false);
        Opt.SetActive(false);

        Hani1.SetActive(false);
        Hani2.SetActive(false);
    }


}
