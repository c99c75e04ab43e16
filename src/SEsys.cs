/*
 * Queues sound requests in a ten-slot ring and plays them on later frames. playSE stores a clip id
 * and a world x. Update drains every pending entry, playing it only when that x is within 9 units
 * of this object or equals 9999, the value Key uses for sounds that always play. Arrow, rocket,
 * Kono and case 10 sounds are capped at four each per 0.1-second window, so many shots at once
 * don't stack up.
 */
using UnityEngine;

public class SEsys : MonoBehaviour
{
    // SEaudioファイルの参照
    public AudioClip PCACT;
    public AudioClip Arrow;
    public AudioClip Ro;
    public AudioClip Kono;
    public AudioClip Ken;
    public AudioClip SK;    // 怪獣のうめき声
    public AudioClip SBoll;
    public AudioClip MMS;
    public AudioClip BRACK;
    public AudioClip ArGo;
    public AudioClip RoGo;
    public AudioClip KonoGo;
    public AudioClip ActGo;
    public AudioClip ASIBAset;
    public AudioClip KABEd;
    public AudioClip BOMd;
    public AudioClip Meteo;
    public AudioClip OKopt;
    public AudioClip opt;
    public AudioClip Sakumotu;
    public AudioClip Box;

    AudioSource au;
    // 再生待ちのSEリスト
    private int[] seList = new int[10];
    private float[] seListX = new float[10];
    private int ListN;
    private int ListNmade;
    private int waitN;
    private int RoC;
    private int ArC;
    private int KonoC;
    private int SuC;
    private float waittime;

    // Use this for initialization
    void Start()
    {
        au = this.GetComponent<AudioSource>();

    }

    // Update is called once per frame
    void Update()
    {
        // All four per-type counters reset together every 0.1 seconds, which starts a new window
        // of up to four plays each.
        waittime += Time.deltaTime;
        if (waittime >= 0.1f)
        {
            RoC = 0;
            ArC = 0;
            KonoC = 0;
            SuC = 0;
            waittime = 0;
        }
        // SE List内だけを見る、音が鳴ったらリストから削除する
        for (int i = 0; i < 12; i++)
        {
            // 待ちが無い場合は抜ける
            if (waitN <= 0)
            {
                // The loop stops once the queue is empty, so most frames play fewer than twelve
                // entries.
                break;
            }
            // 離れ過ぎている場合、音が鳴らない
            if (Mathf.Abs(this.transform.position.x - seListX[ListNmade]) < 9 || seListX[ListNmade] == 9999)
            {
                // SE変数に入っている数で判断する
                // 1 : 大砲
                // 2 : 矢
                // 3 : ロケット
                // 4 : コノ
                // 5 : 剣
                // 6 : 殺
                // 16 : ロケットの種
                // 17 : 矢の種
                // 18 : コノの種
                // 20 : アクションの種
                // 21 : 足場設置
                // 22 : 壁壊し
                // 23 : 爆弾
                // 24 : 隕石の種

                switch (seList[ListNmade])
                {
                    // Example: with this object at x 3, a request at x 10 (distance 7) plays,
                    // while one at x 15 is skipped but still removed. Ids with no case, such as 0,
                    // are consumed silently.
                    case 1:
                        au.PlayOneShot(PCACT);
                        break;
                    case 2:
                        if (ArC < 4)
                        {
                            au.PlayOneShot(Arrow);
                            ArC++;
                        }
                        break;
                    case 3:
                        if (RoC < 4)
                        {
                            // Rockets are audible only within 2 units, yet each one still counts
                            // toward the cap of four even when it is not played.
                            if (Mathf.Abs(this.transform.position.x - seListX[ListNmade]) < 2)
                            {
                                au.PlayOneShot(Ro, 0.8f);
                            }
                            RoC++;
                        }
                        break;
                    case 4:
                        if (KonoC < 4)
                        {
                            au.PlayOneShot(Kono);
                            KonoC++;
                        }
                        break;
                    case 5:
                        au.PlayOneShot(Ken);
                        break;
                    case 6:
                        au.PlayOneShot(SK);
                        break;
                    case 10:
                        if (SuC < 4)
                        {
                            au.PlayOneShot(SBoll, 0.8f);
                            SuC++;
                        }
                        break;
                    case 11:
                        au.PlayOneShot(MMS);
                        break;
                    case 12:
                        au.PlayOneShot(BRACK, 0.8f);
                        break;
                    case 16:
                        au.PlayOneShot(RoGo);
                        break;
                    case 17:
                        au.PlayOneShot(ArGo);
                        break;
                    case 18:
                        au.PlayOneShot(KonoGo);
                        break;
                    case 20:
                        au.PlayOneShot(ActGo);
                        break;
                    case 21:
                        // A volume scale of 2.0 makes the foothold and crop sounds louder than the
                        // default 1.
                        au.PlayOneShot(ASIBAset, 2.0f);
                        break;
                    case 22:
                        au.PlayOneShot(KABEd);
                        break;
                    case 23:
                        au.PlayOneShot(BOMd);
                        break;
                    case 24:
                        au.PlayOneShot(Meteo);
                        break;
                    case 25:
                        au.PlayOneShot(OKopt);
                        break;
                    case 26:
                        au.PlayOneShot(opt);
                        break;
                    case 27:
                        au.PlayOneShot(Sakumotu, 2.0f);
                        break;
                    case 28:
                        au.PlayOneShot(Box);
                        break;

                }
            }
            // The entry is cleared and dequeued whether or not it played, so requests that are too
            // far away are dropped, not delayed.
            seList[ListNmade] = 0;
            waitN--;
            ListNmade++;
            if (ListNmade >= 10)
            {
                ListNmade = 0;
            }
        }

    }
    // 音声をリストに入れる
    public void playSE(int s1, float X)
    {
        // The caller supplies 9999 as X to bypass the distance check.
        seList[ListN] = s1;
        seListX[ListN] = X;
        waitN++;
        ListN++;
        if (ListN >= 10)
        {
            ListN = 0;
        }
    }
}
