/*
 * Holds shared progress on an object kept across scene loads. Other scripts find it by the name
 * TopGameSystem and use its set and r accessor pairs. saveMain writes NowStage, StaStar, the staC
 * clear array and the HAIBOKU, sta5C, FSon and DGf flags to ES3 under fixed keys. roadMain reads
 * the same keys back with defaults for missing entries.
 */
using UnityEngine;

public class TopGameSystem : MonoBehaviour
{
    private int NowStage=1; //現在のステージ番号

    /// <summary>
    /// staC is indexed by the stage number callers pass in; the stage buttons use 1 to 8. Neither
    /// setStaC nor rStaC checks the range, so an index of 15 or more throws an
    /// IndexOutOfRangeException.
    /// </summary>
    private int[] staC = new int[15];//保存用ステージクリア記録配列
    /// <summary>
    /// This class never writes to staL. Its only use is as the default passed to ES3.Load for
    /// savestaC.
    /// </summary>
    private int[] staL = new int[15];//配列リセット用

    private int Toto;//trainingからの戻りか判定
    private int StaStar;//スタートしたか判定
    private int HAIBOKU;//展望台で背のくらくらくらを見たか判定
    private int sta5C;//展望台でスケボを影を見たか
    private int FSon;//FallSon
    private int DGf;//DG
    private int CCC;//Ctoトップ結果画面に戻るかどうか
    private int SUp;//リザルトでスキップくらくらくらしたか
    private int F;//リスタートしたかどうか
    private int Ropt;//左下の選択肢をみたかどうか

    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
    }
    /// <summary>
    /// Toto, CCC, SUp, F and Ropt are not saved here. Toto is kept under "saveToto" by its writers
    /// and read back by TopStart; the others start at 0 on every launch.
    /// </summary>
    public void saveMain()//細かいあれ保存
    {
        ES3.Save("saveNowStage", NowStage);
        ES3.Save("saveStaStar", StaStar);
        // The whole array is saved as one entry, so roadMain replaces staC as a whole rather than
        // merging it stage by stage.
        ES3.Save("savestaC", staC);
        ES3.Save("saveHAIBOKU", HAIBOKU);
        ES3.Save("savesta5C", sta5C);
        ES3.Save("saveFSon", FSon);
        ES3.Save("saveDGf", DGf);
    }
    public void roadMain()//細かいあれ読み込み
    {
        // When a key has never been saved, NowStage falls back to 1 and every flag falls back to
        // 0, the same values a fresh instance starts with.
        NowStage = ES3.Load("saveNowStage", 1);
        StaStar = ES3.Load("saveStaStar", 0);
        staC = ES3.Load("savestaC", staL);
        HAIBOKU = ES3.Load("saveHAIBOKU", 0);
        sta5C = ES3.Load("savesta5C", 0);
        FSon = ES3.Load("saveFSon", 0);
        DGf = ES3.Load("saveDGf", 0);
    }
    public void setToto(int a)
    {
        Toto = a;
    }
    public int rToto()
    {
        return Toto;
    }

    public void setHAIBOKU()
    {
        HAIBOKU = 1;
    }
    public int rHAIBOKU()
    {
        return HAIBOKU;
    }

    public void set5C()
    {
        sta5C = 1;
    }
    public int r5C()
    {
        return sta5C;
    }

    public void setNowStage(int a)//現在のステージ番号
    {
        NowStage = a;
    }
    public int rNowStage()
    {
        return NowStage;
    }

    public void setStaStar(int a)
    {
        StaStar = a;
    }
    public int rStaStar()
    {
        return StaStar;
    }

    public void setStaC(int a,int b)
    {
        staC[a] = b;
    }
    public int rStaC(int a)
    {
        return staC[a];
    }

    public void setCCC(int a)
    {
        CCC = a;
    }
    public int rCCC()
    {
        return CCC;
    }

    public void setSUp(int a)
    {
        SUp = a;
    }
    public int rSUp()
    {
        return SUp;
    }

    public void setF(int a)
    {
        F = a;
    }
    public int rF()
    {
        return F;
    }

    public void setRopt(int a)
    {
        Ropt = a;
    }
    public int rRopt()
    {
        return Ropt;
    }

    public void setFSon(int a)
    {
        FSon = a;
    }
    public int rFSon()
    {
        return FSon;
    }

    public void setDGF(int a)
    {
        DGf = a;
    }
    public int rDGF()
    {
        return DGf;
    }

}
