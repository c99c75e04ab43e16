/*
 * Holds one game's shared state, which other scripts read and change through it. That state covers
 * stock counts, day and wave counters, per-side unit and line tallies, and per-tile map arrays
 * kept in pairs: the array without a suffix describes the negative-x side and the one ending in 2
 * the positive-x side. Unit prefabs are spawned into a 2000-slot table, and each unit script is
 * given its slot index through setS. saveChara and saveObject write the state with ES3 under fixed
 * keys. On load, loadCharaX and loadCharaRL must run before loadCharaN, and loadObject rebuilds
 * map objects through the HaiSys component found in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameSys : MonoBehaviour
{
        /// <summary>
        /// Looked up in Awake; loadObject calls it for every structure it recreates, so loadObject
        /// cannot run before Awake has assigned it.
        /// </summary>
        private HaiSys hs;
        /// <summary>
        /// Receives setFSon(1) from loadObject whenever a loaded map contains a tile with code 33.
        /// </summary>
        private TopGameSystem tgs;

        /// <summary>
        /// Cursor to the slot the next spawner fills. chaNnext moves it on after each spawn,
        /// loadChaN sets it from outside, and saveChara writes it out after the other character
        /// arrays.
        /// </summary>
        private int chaN;

        /// <summary>
        /// Changed only by pASIBARo and mASIBARo. It is not among the saved values; loadObject adds
        /// one for each scaffold tile whose ASIBAno code is 5 or 8, so a load only rebuilds it from
        /// those codes on top of its current value.
        /// </summary>
        private int ASIBARo;
        /// <summary>
        /// Moved only by pYAGURAar and mYAGURAar, and neither written by saveObject nor read by
        /// loadObject.
        /// </summary>
        private int YAGURAar;
        /// <summary>
        /// Holds 0 or 1; MenuONOFF flips it and Menu returns it.
        /// </summary>
        private int menuOn;

        /// <summary>
        /// Stored by setwaittime, returned by rtime, and saved and restored with the map state
        /// under "savetime".
        /// </summary>
        private float time;

        /// <summary>
        /// Holds 0 or 1, flipped by setRAct; loadObject assigns the saved value directly instead of
        /// toggling.
        /// </summary>
        private int RAct = 0;

        private int LAct = 0;

        /// <summary>
        /// Tallies of ArU units given side 1 (RAr) and side 0 (LAr). goArU compares them to choose
        /// a side and raises one; setRAr and setLAr add their argument.
        /// </summary>
        private int RAr;
        private int LAr;
        /// <summary>
        /// The same pair of tallies for TateU units, compared and raised by goTateU and adjusted by
        /// setRKo and setLKo.
        /// </summary>
        private int RKo;
        private int LKo;

        /// <summary>
        /// Only ever added to here: setFScount adds its argument, and loadObject adds one for each
        /// code-33 tile it meets after restoring the saved count.
        /// </summary>
        private int FScount;

        /// <summary>
        /// Stored and returned only; not part of the saved state.
        /// </summary>
        private int FSs = 0;

        /// <summary>
        /// Set to 1 by loadObject when it finds a code-33 tile, and saved and restored under
        /// "saveFSon".
        /// </summary>
        private int FSon = 0;

        /// <summary>
        /// Stored, returned, and saved and restored with the map under "saveDGf".
        /// </summary>
        private int DGf = 0;
        private int daywave;
        private int Wcount;

        private int StaStar;

        /// <summary>
        /// Awake reads this to decide whether to mark the starting wall tiles; setToto and rToto
        /// store and return it, and it is not saved here.
        /// </summary>
        private int Toto;

        private float SPEEDp;

        private float ACTp;

        private int MAXHPp = 0;

        /// <summary>
        /// Stored and returned only; neither value is written by saveObject.
        /// </summary>
        private int DGMAPN;
        private int ZSMAPN;

        private float UniZ;
        private float cameX = 0f;

        private int PCAct = 0;

        /// <summary>
        /// Set to 1 by saveCall and back to 0 by saveEnd; this class does no saving when it
        /// changes, and only rsaveCall exposes it.
        /// </summary>
        private int Savecall = 0;

        /// <summary>
        /// Mirrors the time-scale state: 1 after pauseCall sets Time.timeScale to 0, and 0 after
        /// pauseEnd restores it to 1.
        /// </summary>
        private int Pause = 0;
        /// <summary>
        /// Goes from 0 to 1 in GAMEENDCall; no method in this class sets it back.
        /// </summary>
        private int GAMEEND = 0;

        /// <summary>
        /// Cost-preview labels written by the cost methods. The mapping is t1a for Zinzai, t2a for
        /// Mokuzai, t3a for Syoku and t4a for Sekizai.
        /// </summary>
        private Text t1a;
        private Text t2a;
        private Text t3a;
        private Text t4a;

        /// <summary>
        /// Prefabs set in the Inspector. Each spawner instantiates one of them, and the type code
        /// stored in charaN lets loadCharaN pick the same prefab again.
        /// </summary>
        public GameObject RoU;
        public GameObject ArU;
        public GameObject TateU;
        public GameObject KenU;
        public GameObject MuU;
        public GameObject KsU;
        public GameObject FSKsU;
        public GameObject DnU;
        public GameObject ZsU;
        public GameObject SuU;
        public GameObject MMSU;
        public GameObject BSuU;
        public GameObject SuGU;
        public GameObject KuU;
        public GameObject Ku2U;
        /// <summary>
        /// Instantiated by goFS at height 6 and not entered in the slot table, so it is neither
        /// saved by saveChara nor recreated by loadCharaN.
        /// </summary>
        public GameObject Fs;

        /// <summary>
        /// The five arrays below run in parallel, indexed by slot number. This one holds the live
        /// instance per slot, or null for a slot never used or released by freeChara.
        /// </summary>
        private GameObject[] chara = new GameObject[2000];
        /// <summary>
        /// Type code per slot. 0 means free, and chaNnext treats any value of 1 or more as taken.
        /// The spawners use codes 1 to 15, and loadCharaN recreates exactly those codes.
        /// </summary>
        private int[] charaN = new int[2000];
        /// <summary>
        /// Positions per slot, copied from the live objects only inside saveChara. loadCharaN
        /// places each recreated unit at its entry.
        /// </summary>
        private Vector3[] charaX = new Vector3[2000];
        /// <summary>
        /// Side flag per slot, 1 or 0. Only the spawners that choose or are given a side write it;
        /// goRoU, goMuU, goSuU and the others with no side leave the entry as it was.
        /// </summary>
        private int[] charaRL = new int[2000];
        /// <summary>
        /// Written by units through setHP with their slot index. saveChara saves it, but it is read
        /// back in loadObject, not in loadCharaN.
        /// </summary>
        private int[] charaHP = new int[2000];

        /// <summary>
        /// Staging arrays that loadObject reads saved tile codes into. MAPdeta keeps the older map
        /// while the rebuild runs, and the end of loadObject makes both names refer to the loaded
        /// arrays.
        /// </summary>
        private int[] memoMAPdeta = new int[200];
        private int[] memoMAPdeta2 = new int[200];

        /// <summary>
        /// Tile code per tile index on each side. loadObject places tile j at about x = -(0.64 j +
        /// 0.32) for the first array and +(0.64 j + 0.32) for the second.
        /// </summary>
        private int[] MAPdeta = new int[200];
        private int[] MAPdeta2 = new int[200];

        /// <summary>
        /// Tile HP per index, set by cMAPHP and cMAPHP2 and restored directly by loadObject without
        /// staging.
        /// </summary>
        private int[] MAPdetaHP = new int[200];
        private int[] MAPdetaHP2 = new int[200];

        /// <summary>
        /// Counts added to by cMAPASIBA and cMAPASIBA2 rather than assigned. They are not saved;
        /// loadObject adds one for each scaffold tile whose ASIBAno code is 5 or 8.
        /// </summary>
        private int[] MAPdetaASIBA = new int[200];
        private int[] MAPdetaASIBA2 = new int[200];
        /// <summary>
        /// What stands on a tile whose map code is 100. loadObject dispatches on this code to
        /// decide what to recreate on that scaffold.
        /// </summary>
        private int[] ASIBAno = new int[200];
        private int[] ASIBAno2 = new int[200];

        /// <summary>
        /// Assigned by cMAPYAGURA and cMAPYAGURA2; neither array is among the values saveObject
        /// writes.
        /// </summary>
        private int[] MAPdetaYAGURA = new int[200];
        private int[] MAPdetaYAGURA2 = new int[200];

        /// <summary>
        /// Flags set to 1 by clearObj and back to 0 by clearObjOK, both taking a signed index.
        /// Saved and restored with the map.
        /// </summary>
        private int[] MAPzibaku = new int[200];
        private int[] MAPzibaku2 = new int[200];

        /// <summary>
        /// Wall values per tile. When loadObject recreates walls, it only does so for entries above
        /// 10.
        /// </summary>
        private int[] MAPKabe = new int[200];
        private int[] MAPKabe2 = new int[200];

        /// <summary>
        /// Daytime is assigned by setDaytime, while Days is added to by setDays; both start at 1
        /// and are saved with the map.
        /// </summary>
        private int Daytime = 1;
        private int Days = 1;

        /// <summary>
        /// Starts at 1 and only changes by addition through setEnemylevel.
        /// </summary>
        private int Enemylevel = 1;

        /// <summary>
        /// Level 1 to 5. loadObject calls the matching setKyoten method on the HaiSys component for
        /// levels 2 to 5, and none for level 1.
        /// </summary>
        private int KLevel = 1;

        /// <summary>
        /// Assigned by setRLine and setLLine, and saved and restored with the map.
        /// </summary>
        private int RLine = 3;
        private int LLine = 3;

        /// <summary>
        /// Assigned by their setters and saved with the map; the MAX pair below is not saved.
        /// </summary>
        private int EnRLine = 1;
        private int EnLLine = 1;

        /// <summary>
        /// Stored and returned only; saveObject does not write either value, so a load keeps
        /// whatever they held.
        /// </summary>
        private int EnRLineMAX = 1;
        private int EnLLineMAX = 1;

        /// <summary>
        /// Fifty entries per side, reached through the signed index of setEnHP and rEnHP, and saved
        /// with the map.
        /// </summary>
        private int[] EnHousHP = new int[50];
        private int[] EnHousHP2 = new int[50];

        private int NowStage = 1;

        /// <summary>
        /// Fixed maximum HP per level, returned by rK1MAXHP to rK5MAXHP; nothing in this class
        /// changes them.
        /// </summary>
        private int K1HP = 20;
        private int K2HP = 30;
        private int K3HP = 50;
        private int K4HP = 70;
        private int K5HP = 100;

        /// <summary>
        /// Starting stock. loadObject uses the same four numbers as fallbacks when the save has no
        /// entry for a resource.
        /// </summary>
        private int Zinzai = 3;
        private int Syoku = 10;
        private int Mokuzai = 10;
        private int Sekizai = 0;

        /// <summary>
        /// Resolves collaborators by object name. GameObject.Find only returns active objects and
        /// returns null otherwise, so each named object must exist and be active when this runs, or
        /// the GetComponent call on the null result throws.
        /// </summary>
        void Awake()
        {
                tgs = GameObject.Find("TopGameSystem").GetComponent<TopGameSystem>();
                hs = GameObject.Find("HaiSys").GetComponent<HaiSys>();
                t1a = GameObject.Find("Text1a").GetComponent<Text>();
                t2a = GameObject.Find("Text2a").GetComponent<Text>();
                t3a = GameObject.Find("Text3a").GetComponent<Text>();
                t4a = GameObject.Find("Text4a").GetComponent<Text>();

                // When Toto is 0, wall tile 3 on both sides gets the value 1. loadObject later
                // replaces both wall arrays wholesale and only rebuilds walls for values above 10,
                // so this 1 creates no object there.
                if(Toto == 0)
                {
                    MAPKabe[3] = 1;
                    MAPKabe2[3] = 1;
                }
        }

        public void setSPEEDp(float a)
        {
            SPEEDp = a;
        }

        public float rSPEEDp()
        {
            return SPEEDp;
        }

        public void setACTp(float a)
        {
            ACTp = a;
        }

        public float rACTp()
        {
            return ACTp;
        }

        public void setMAXHPp(int a)
        {
            MAXHPp = a;
        }

        public int rMAXHPp()
        {
            return MAXHPp;
        }

        public void setdaywave(int a)
        {
          daywave = a;
        }

        public int rdaywave()
        {
          return daywave;
        }

        /// <summary>
        /// Stores the wave count, saved under "saveWcount".
        /// </summary>
        public void setcount(int a)
        {
          Wcount = a;
        }

        public int rcount()
        {
          return Wcount;
        }

        /// <summary>
        /// The slot index is the one a unit received through setS; loaded units get the same index
        /// back, so their loaded HP stays matched.
        /// </summary>
        public void setHP(int a, int b)
        {
          charaHP[a] = b;
        }

        public int rHP(int a)
        {
          return charaHP[a];
        }

        /// <summary>
        /// Signed index: a negative a writes EnHousHP at its magnitude, while zero or positive
        /// writes EnHousHP2 at a. For example, -4 writes EnHousHP[4], 4 writes EnHousHP2[4], and 0
        /// writes EnHousHP2[0]. Magnitudes must stay within 0 to 49.
        /// </summary>
        public void setEnHP(int a, int b)
        {
            if (a < 0)
            {
                a = a * -1;
                EnHousHP[a] = b;
            }
            else
            {
                EnHousHP2[a] = b;
            }
        }

        /// <summary>
        /// Reads with the same signed mapping as setEnHP, so a value written with index -4 is read
        /// back with -4.
        /// </summary>
        public int rEnHP(int a)
        {
            if (a < 0)
            {
                a = a * -1;
                return EnHousHP[a];
            }
            else
            {
                return EnHousHP2[a];
            }
        }

        public void setToto(int a)
        {
            Toto = a;
        }

        public int rToto()
        {
            return Toto;
        }

        /// <summary>
        /// Only raises the flag; the actual writing happens in saveChara and saveObject.
        /// </summary>
        public void saveCall()
        {
          Savecall = 1;
        }

        public void saveEnd()
        {
          Savecall = 0;
        }

        public int rsaveCall()
        {
          return Savecall;
        }

        /// <summary>
        /// A time scale of 0 freezes Time.deltaTime-based movement and physics, while Update calls
        /// keep arriving, so scripts that must stop during a pause can check rPause.
        /// </summary>
        public void pauseCall()
        {
          Pause = 1;
          Time.timeScale = 0f;
        }

        /// <summary>
        /// Sets the time scale back to exactly 1, replacing any other scale that was in effect.
        /// </summary>
        public void pauseEnd()
        {
          Pause = 0;
          Time.timeScale = 1f;
        }

        public int rPause()
        {
          return Pause;
        }

        /// <summary>
        /// One-way switch; rGameEnd returns 1 from then on.
        /// </summary>
        public void GAMEENDCall()
        {
          GAMEEND = 1;
        }

        public int rGameEnd()
        {
          return GAMEEND;
        }

        public void setNowStage(int a)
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

        public void setUniZ(float a)
        {
            UniZ = a;
        }

        public float rUniZ()
        {
            return UniZ;
        }

        public void setCameX(float a)
        {
            cameX = a;
        }

        public float rCameX()
        {
            return cameX;
        }

        /// <summary>
        /// Adds rather than assigns. With FScount at 2, setFScount(1) leaves 3, and a negative
        /// argument lowers it.
        /// </summary>
        public void setFScount(int a)
        {
            FScount = FScount + a;
        }

        public int rFScount()
        {
            return FScount;
        }

        public void setFSs(int a)
        {
            FSs = a;
        }

        public int rFSs()
        {
            return FSs;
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

        public void setDGMAPN(int a)
        {
            DGMAPN = a;
        }

        public int rDGMAPN()
        {
                return DGMAPN;
        }

        public void setZSMAPN(int a)
        {
            ZSMAPN = a;
        }

        public int rZSMAPN()
        {
                return ZSMAPN;
        }

        public void setPCAct(int a)
        {
            PCAct = a;
        }

        public int rPCAct()
        {
                return PCAct;
        }

        public void setDaytime(int a)
        {
                Daytime = a;
        }

        public int rDaytime()
        {
                return Daytime;
        }

        public void setwaittime(float a)
        {
                time = a;
        }

        public float rtime()
        {
                return time;
        }

        /// <summary>
        /// Adds to the day count. With Days at 1, setDays(1) gives 2.
        /// </summary>
        public void setDays(int a)
        {
                Days = Days + a;
        }

        public int rDays()
        {
                return Days;
        }

        /// <summary>
        /// Adds to the level, which starts at 1.
        /// </summary>
        public void setEnemylevel(int a)
        {
                Enemylevel = Enemylevel + a;
        }

        public int rEnemylevel()
        {
                return Enemylevel;
        }

        /// <summary>
        /// These four add their argument. The spawners also raise RAr, LAr, RKo and LKo directly
        /// when they pick a side.
        /// </summary>
        public void setRAr(int a)
        {
          RAr = RAr + a;
        }

        public void setLAr(int a)
        {
          LAr = LAr + a;
        }

        public void setRKo(int a)
        {
          RKo = RKo + a;
        }

        public void setLKo(int a)
        {
          LKo = LKo + a;
        }

        public int rRAr()
        {
          return RAr;
        }

        public int rLAr()
        {
          return LAr;
        }

        public int rRKo()
        {
          return RKo;
        }

        public int rLKo()
        {
          return LKo;
        }

        /// <summary>
        /// Unlike the tallies above, the line values are assigned outright.
        /// </summary>
        public void setRLine(int a)
        {
                RLine = a;
        }

        public void setLLine(int a)
        {
                LLine = a;
        }

        public int rRLine()
        {
                return RLine;
        }

        public int rLLine()
        {
                return LLine;
        }

        public void setEnRLine(int a)
        {
                EnRLine = a;
        }

        public void setEnLLine(int a)
        {
                EnLLine = a;
        }

        public int rEnRLine()
        {
                return EnRLine;
        }

        public int rEnLLine()
        {
                return EnLLine;
        }

        public void setEnRLineMAX(int a)
        {
                EnRLineMAX = a;
        }

        public void setEnLLineMAX(int a)
        {
                EnLLineMAX = a;
        }

        public int rEnRLineMAX()
        {
                return EnRLineMAX;
        }

        public int rEnLLineMAX()
        {
                return EnLLineMAX;
        }

        /// <summary>
        /// Flips between 0 and 1 on each call, so two calls return the flag to where it started.
        /// </summary>
        public void setRAct()
        {
            if (RAct == 0)
            {
                RAct = 1;
            }
            else
            {
                RAct = 0;
            }
        }

        public void setLAct()
        {
            if (LAct == 0)
            {
                LAct = 1;
            }
            else
            {
                LAct = 0;
            }
        }

        public int rRAct()
        {
          return RAct;
        }

        public int rLAct()
        {
          return LAct;
        }

        public void setKLevel(int a)
        {
          KLevel = a;
        }

        public int rKLevel()
        {
          return KLevel;
        }

        /// <summary>
        /// Shows the amount with a leading minus in the first label, so an argument of 5 shows
        /// "-5". costD empties it again.
        /// </summary>
        public void costZinzai(int a)
        {
          t1a.text = "-" + a;
        }

        /// <summary>
        /// Writes the third label, while costMokuzai writes the second, so the label order differs
        /// from the order of the stock fields.
        /// </summary>
        public void costSyoku(int a)
        {
          t3a.text = "-" + a;
        }

        public void costMokuzai(int a)
        {
          t2a.text = "-" + a;
        }

        public void costSekizai(int a)
        {
          t4a.text = "-" + a;
        }

        /// <summary>
        /// Empties all four preview labels at once.
        /// </summary>
        public void costD()
        {
          t1a.text = "";
          t2a.text = "";
          t3a.text = "";
          t4a.text = "";
        }

        /// <summary>
        /// The four stock setters add their argument, so spending is done with negative values; no
        /// lower bound is applied.
        /// </summary>
        public void setZinzai(int a)
        {
                Zinzai = Zinzai + a;
        }

        public void setSyoku(int a)
        {
                Syoku = Syoku + a;
        }

        public void setMokuzai(int a)
        {
                Mokuzai = Mokuzai + a;
        }

        public void setSekizai(int a)
        {
                Sekizai = Sekizai + a;
        }

        public int rZinzai()
        {
          return Zinzai;
        }

        public int rSyoku()
        {
          return Syoku;
        }

        public int rMokuzai()
        {
          return Mokuzai;
        }

        public int rSekizai()
        {
          return Sekizai;
        }

        /// <summary>
        /// Assigns a tile code. The index is a plain 0 to 199 position, not the signed index used
        /// by clearObj or setEnHP.
        /// </summary>
        public void MAPd(int a, int b)
        {
                MAPdeta[a] = b;
        }

        public void MAPd2(int a, int b)
        {
                MAPdeta2[a] = b;
        }

        public int rMAPd(int a)
        {
                return MAPdeta[a];
        }

        public int rMAPd2(int a)
        {
                return MAPdeta2[a];
        }

        /// <summary>
        /// Assigns tile HP at a plain index, like MAPd.
        /// </summary>
        public void cMAPHP(int a, int b)
        {
                MAPdetaHP[a] = b;
        }

        public void cMAPHP2(int a, int b)
        {
                MAPdetaHP2[a] = b;
        }

        public int rMAPHP(int a)
        {
                return MAPdetaHP[a];
        }

        public int rMAPHP2(int a)
        {
                return MAPdetaHP2[a];
        }

        /// <summary>
        /// Adds b to the count instead of assigning it; loadObject calls it with 1 once per
        /// qualifying scaffold tile.
        /// </summary>
        public void cMAPASIBA(int a, int b)
        {
                MAPdetaASIBA[a] = MAPdetaASIBA[a] + b;
        }

        public void cMAPASIBA2(int a, int b)
        {
                MAPdetaASIBA2[a] = MAPdetaASIBA2[a] + b;
        }

        public int rMAPASIBA(int a)
        {
                return MAPdetaASIBA[a];
        }

        public int rMAPASIBA2(int a)
        {
                return MAPdetaASIBA2[a];
        }

        /// <summary>
        /// Counter step used by loadObject alongside cMAPASIBA and cMAPASIBA2, with one shared
        /// count for both sides.
        /// </summary>
        public void pASIBARo()
        {
                ASIBARo++;
        }

        public void mASIBARo()
        {
                ASIBARo--;
        }

        public int rASIBARo()
        {
                return ASIBARo;
        }

        /// <summary>
        /// Assigns the code of what stands on a scaffold tile, which loadObject reads when the
        /// tile's map code is 100.
        /// </summary>
        public void setASIBAno(int a, int b)
        {
                ASIBAno[a] = b;
        }

        public void setASIBAno2(int a, int b)
        {
                ASIBAno2[a] = b;
        }

        public int rASIBAno(int a)
        {
                return ASIBAno[a];
        }

        public int rASIBAno2(int a)
        {
                return ASIBAno2[a];
        }

        /// <summary>
        /// Assigns, unlike cMAPASIBA, which adds.
        /// </summary>
        public void cMAPYAGURA(int a, int b)
        {
                MAPdetaYAGURA[a] = b;
        }

        public void cMAPYAGURA2(int a, int b)
        {
                MAPdetaYAGURA2[a] = b;
        }

        public int rMAPYAGURA(int a)
        {
                return MAPdetaYAGURA[a];
        }

        public int rMAPYAGURA2(int a)
        {
                return MAPdetaYAGURA2[a];
        }

        public void pYAGURAar()
        {
                YAGURAar++;
        }

        public void mYAGURAar()
        {
                YAGURAar--;
        }

        public int rYAGURAar()
        {
                return YAGURAar;
        }

        /// <summary>
        /// Returns a fixed maximum; the five methods differ only in the level they read.
        /// </summary>
        public int rK1MAXHP()
        {
            return K1HP;
        }

        public int rK2MAXHP()
        {
            return K2HP;
        }

        public int rK3MAXHP()
        {
            return K3HP;
        }

        public int rK4MAXHP()
        {
            return K4HP;
        }

        public int rK5MAXHP()
        {
            return K5HP;
        }

        /// <summary>
        /// Assigns a wall value. loadObject recreates a wall only where the stored value is above
        /// 10.
        /// </summary>
        public void cMAPKabe(int a, int b)
        {
                MAPKabe[a] = b;
        }

        public void cMAPKabe2(int a, int b)
        {
                MAPKabe2[a] = b;
        }

        public int rMAPKabe(int a)
        {
                return MAPKabe[a];
        }

        public int rMAPKabe2(int a)
        {
                return MAPKabe2[a];
        }

        /// <summary>
        /// Any value other than 0 becomes 0, and 0 becomes 1.
        /// </summary>
        public void MenuONOFF()
        {
                if (menuOn == 0)
                {
                        menuOn = 1;
                }
                else
                {
                        menuOn = 0;
                }
        }

        public int Menu()
        {
                return menuOn;
        }

        /// <summary>
        /// Signed index like setEnHP: negative a flags MAPzibaku at its magnitude, while zero or
        /// positive flags MAPzibaku2.
        /// </summary>
        public void clearObj(int a)
        {
                if (a < 0)
                {
                        a = a * -1;
                        MAPzibaku[a] = 1;
                }
                else
                {
                        MAPzibaku2[a] = 1;
                }
        }

        /// <summary>
        /// Clears the flag that clearObj set, using the same signed mapping.
        /// </summary>
        public void clearObjOK(int a)
        {
                if (a < 0)
                {
                        a = a * -1;
                        MAPzibaku[a] = 0;
                }
                else
                {
                        MAPzibaku2[a] = 0;
                }
        }

        /// <summary>
        /// Reads the flag with the same signed mapping, returning 1 after clearObj and 0 after
        /// clearObjOK.
        /// </summary>
        public int RclearObj(int a)
        {
                if (a < 0)
                {
                        a = a * -1;
                        return MAPzibaku[a];
                }
                else
                {
                        return MAPzibaku2[a];
                }
        }

        /// <summary>
        /// Marks the slot free so chaNnext can reuse it. It does not destroy the instance and
        /// leaves charaX, charaRL and charaHP for that slot unchanged until the next spawn
        /// overwrites them.
        /// </summary>
        public void freeChara(int a)
        {
          chara[a] = null;
          charaN[a] = 0;
        }

        /// <summary>
        /// Advances at least one slot, so the slot just filled is skipped, and wraps from 1999 to
        /// 0. For example, with chaN at 1998, slot 1999 taken and slot 0 free, it stops at 0. The
        /// loop only ends when some slot is free.
        /// </summary>
        private void chaNnext()
        {
          do
          {
                  chaN++;
                  // Wrapping keeps the cursor inside the 2000-entry arrays.
                  if (chaN >= 2000)
                  {
                          chaN = 0;
                  }
          } while (charaN[chaN] >= 1);
        }

        public void goRoU(float a)
        {
            // Every spawner fills slot chaN, so chaN must point at a free slot on entry. chaNnext
            // runs last to restore that. Each one passes the slot index to the unit script via
            // setS, which the unit uses to report back through freeChara, setHP and rHP.
            chara[chaN] = Instantiate(RoU);
            chara[chaN].transform.position = new Vector3(a, 0f, 0f);
            // Code 1 is what loadCharaN later maps back to the RoU prefab.
            charaN[chaN] = 1;
            chara[chaN].GetComponent<RoS>().setS(chaN);
            chaNnext();


        }

        /// <summary>
        /// Keeps ArU units spread over both sides by giving each new one to the side with fewer,
        /// and records that side in charaRL so loadCharaN can pass it back.
        /// </summary>
        public void goArU(float a)
        {
            chara[chaN] = Instantiate(ArU);
            chara[chaN].transform.position = new Vector3(a, 0f, 0f);
            charaN[chaN] = 2;
            chara[chaN].GetComponent<ArS>().setS(chaN);
            // Ties go to side 0. With RAr and LAr both 2, the unit takes side 0 and LAr becomes 3;
            // the next unit sees 2 < 3 and takes side 1.
            if (RAr < LAr)
            {
                charaRL[chaN] = 1;
                RAr++;
                chara[chaN].GetComponent<ArS>().setRL(1);
            }
            else
            {
                charaRL[chaN] = 0;
                LAr++;
                chara[chaN].GetComponent<ArS>().setRL(0);
            }

            chaNnext();


        }

        /// <summary>
        /// Same as goArU except that the side comes from the spawn position rather than from the
        /// tallies.
        /// </summary>
        public void goFSArU(float a)
        {
            chara[chaN] = Instantiate(ArU);
            chara[chaN].transform.position = new Vector3(a, 0f, 0f);
            charaN[chaN] = 2;
            chara[chaN].GetComponent<ArS>().setS(chaN);
            // Positive x gives side 1, while zero or negative gives side 0. For example, a = 1.5
            // gives side 1 and raises RAr; a = 0 gives side 0.
            if (chara[chaN].transform.position.x > 0f)
            {
                charaRL[chaN] = 1;
                RAr++;
                chara[chaN].GetComponent<ArS>().setRL(1);
            }
            else
            {
                charaRL[chaN] = 0;
                LAr++;
                chara[chaN].GetComponent<ArS>().setRL(0);
            }

            chaNnext();


        }

        /// <summary>
        /// Same balancing as goArU, using the RKo and LKo tallies and the KonoS component, with
        /// code 3.
        /// </summary>
        public void goTateU(float a)
        {
            chara[chaN] = Instantiate(TateU);
            chara[chaN].transform.position = new Vector3(a, 0f, 0f);
            charaN[chaN] = 3;
            chara[chaN].GetComponent<KonoS>().setS(chaN);
            if (RKo < LKo)
            {
                charaRL[chaN] = 1;
                RKo++;
                chara[chaN].GetComponent<KonoS>().setRL(1);
            }
            else
            {
                charaRL[chaN] = 0;
                LKo++;
                chara[chaN].GetComponent<KonoS>().setRL(0);
            }

            chaNnext();


        }

        /// <summary>
        /// Side is chosen at random, so neither tally is changed.
        /// </summary>
        public void goKenU(float a)
        {
            chara[chaN] = Instantiate(KenU);
            chara[chaN].transform.position = new Vector3(a, 0f, 0f);
            charaN[chaN] = 4;
            chara[chaN].GetComponent<KenS>().setS(chaN);
            // Random.Range with int bounds excludes the upper bound, so the roll is 1 or 2 and each
            // side has an even chance.
            switch (Random.Range(1, 3))
            {
                case 1:
                    charaRL[chaN] = 1;
                    chara[chaN].GetComponent<KenS>().setRL(1);
                    break;
                case 2:
                    charaRL[chaN] = 0;
                    chara[chaN].GetComponent<KenS>().setRL(0);
                    break;
            }

            chaNnext();


        }

        /// <summary>
        /// No side is assigned or recorded for code 5.
        /// </summary>
        public void goMuU(float a)
        {
            chara[chaN] = Instantiate(MuU);
            chara[chaN].transform.position = new Vector3(a, 0f, 0f);
            charaN[chaN] = 5;
            chara[chaN].GetComponent<MuS>().setS(chaN);
            chaNnext();


        }

    /// <summary>
    /// b is the side. It goes to SKS.setS together with the slot, and into charaRL so loadCharaN
    /// can hand the same value back.
    /// </summary>
    public void goSkU(float a, int b)
    {
      chara[chaN] = Instantiate(KsU);
      chara[chaN].transform.position = new Vector3(a, 0f, 0f);
      chara[chaN].GetComponent<SKS>().setS(b,chaN);
      charaRL[chaN] = b;
            charaN[chaN] = 6;
            chaNnext();


    }

    /// <summary>
    /// Overload without a side: it uses the FSKsU prefab and code 7, and does not write charaRL.
    /// </summary>
    public void goSkU(float a)
    {
        chara[chaN] = Instantiate(FSKsU);
        chara[chaN].transform.position = new Vector3(a, 0f, 0f);
        chara[chaN].GetComponent<FSSKS>().setS(chaN);
        charaN[chaN] = 7;
        chaNnext();


    }

        /// <summary>
        /// Fixed side 1 for code 8; goDuUL below is the side-0 twin sharing the same prefab and
        /// code.
        /// </summary>
        public void goDuUR(float a)
        {
            chara[chaN] = Instantiate(DnU);
            chara[chaN].transform.position = new Vector3(a, 0f, 0f);
            charaN[chaN] = 8;
            chara[chaN].GetComponent<DarkNS>().setS(chaN);
            charaRL[chaN] = 1;
            chara[chaN].GetComponent<DarkNS>().setRL(1);
            chaNnext();


        }

        /// <summary>
        /// Fixed side 0, otherwise identical to goDuUR.
        /// </summary>
        public void goDuUL(float a)
        {
            chara[chaN] = Instantiate(DnU);
            chara[chaN].transform.position = new Vector3(a, 0f, 0f);
            charaN[chaN] = 8;
            chara[chaN].GetComponent<DarkNS>().setS(chaN);
            charaRL[chaN] = 0;
            chara[chaN].GetComponent<DarkNS>().setRL(0);
            chaNnext();


        }

        /// <summary>
        /// Records side 0 in charaRL without calling any side setter on ZSS; loadCharaN does not
        /// pass a side to ZSS either.
        /// </summary>
        public void goZsU(float a)
        {
            chara[chaN] = Instantiate(ZsU);
            chara[chaN].transform.position = new Vector3(a, 0f, 0f);
            charaN[chaN] = 9;
            chara[chaN].GetComponent<ZSS>().setS(chaN);
            charaRL[chaN] = 0;
            chaNnext();


        }

        /// <summary>
        /// Codes 10 to 13 (this method and the three below) each pair one prefab with one component
        /// and take no side.
        /// </summary>
        public void goSuU(float a)
        {
            chara[chaN] = Instantiate(SuU);
            chara[chaN].transform.position = new Vector3(a, 0f, 0f);
            charaN[chaN] = 10;
            chara[chaN].GetComponent<SuS>().setS(chaN);
            chaNnext();


        }

        public void goMMSU(float a)
        {
            chara[chaN] = Instantiate(MMSU);
            chara[chaN].transform.position = new Vector3(a, 0f, 0f);
            charaN[chaN] = 11;
            chara[chaN].GetComponent<MMSS>().setS(chaN);
            chaNnext();


        }

        public void goBSuU(float a)
        {
            chara[chaN] = Instantiate(BSuU);
            chara[chaN].transform.position = new Vector3(a, 0f, 0f);
            charaN[chaN] = 12;
            chara[chaN].GetComponent<BSS>().setS(chaN);
            chaNnext();


        }

        public void goSuGU(float a)
        {
            chara[chaN] = Instantiate(SuGU);
            chara[chaN].transform.position = new Vector3(a, 0f, 0f);
            charaN[chaN] = 13;
            chara[chaN].GetComponent<SuGS>().setS(chaN);
            chaNnext();


        }

        /// <summary>
        /// goKuU and goKu2U share the BBs component but use codes 14 and 15, which is how
        /// loadCharaN tells their prefabs apart.
        /// </summary>
        public void goKuU(float a)
        {
            chara[chaN] = Instantiate(KuU);
            chara[chaN].transform.position = new Vector3(a, 0f, 0f);
            charaN[chaN] = 14;
            chara[chaN].GetComponent<BBs>().setS(chaN);
            chaNnext();


        }

        public void goKu2U(float a)
        {
            chara[chaN] = Instantiate(Ku2U);
            chara[chaN].transform.position = new Vector3(a, 0f, 0f);
            charaN[chaN] = 15;
            chara[chaN].GetComponent<BBs>().setS(chaN);
            chaNnext();


        }

    /// <summary>
    /// Not entered in the slot table and given no index, so nothing here tracks, saves or recreates
    /// it.
    /// </summary>
    public void goFS(float a)
    {
        Instantiate(Fs).transform.position = new Vector3(a, 6f, 0f);


    }

    public void loadCharaN(int[] a)
        {
                // Takes ownership of the passed array. The caller's array becomes the live slot
                // table, and later writes by freeChara and the spawners change it.
                charaN = a;

                // For each slot with code 1 to 15, this instantiates the matching prefab, passes
                // slot index i, and places it at charaX[i]. For units with a side, it also passes
                // charaRL[i], so both arrays must already be the loaded ones. Slots with any other
                // code, including 0, are left untouched.
                for (int i = 0; i < 2000; i++)
                {
                        // Unlike the spawners, the side tallies RAr, LAr, RKo and LKo are not
                        // raised here; loadObject restores them separately.
                        switch (charaN[i])
                        {
                                case 1:
                                        chara[i] = Instantiate(RoU);
                                        chara[i].GetComponent<RoS>().setS(i);
                                        chara[i].transform.position = charaX[i];
                                        break;

                                case 2:
                                        chara[i] = Instantiate(ArU);
                                        chara[i].GetComponent<ArS>().setS(i);
                                        chara[i].GetComponent<ArS>().setRL(charaRL[i]);
                                        chara[i].transform.position = charaX[i];
                                        break;

                                case 3:
                                        chara[i] = Instantiate(TateU);
                                        chara[i].GetComponent<KonoS>().setS(i);
                                        chara[i].GetComponent<KonoS>().setRL(charaRL[i]);
                                        chara[i].transform.position = charaX[i];
                                        break;

                                case 4:
                                        chara[i] = Instantiate(KenU);
                                        chara[i].GetComponent<KenS>().setS(i);
                                        chara[i].GetComponent<KenS>().setRL(charaRL[i]);
                                        chara[i].transform.position = charaX[i];
                                        break;

                                case 5:
                                        chara[i] = Instantiate(MuU);
                                        chara[i].GetComponent<MuS>().setS(i);
                                        chara[i].transform.position = charaX[i];
                                        break;

                                // SKS receives the side and the slot together, as in goSkU(float,
                                // int).
                                case 6:
                                        chara[i] = Instantiate(KsU);
                                        chara[i].transform.position = charaX[i];
                                        chara[i].GetComponent<SKS>().setS(charaRL[i],i);
                                        break;

                                case 7:
                                        chara[i] = Instantiate(FSKsU);
                                        chara[i].GetComponent<FSSKS>().setS(i);
                                        chara[i].transform.position = charaX[i];
                                        break;

                                case 8:
                                        chara[i] = Instantiate(DnU);
                                        chara[i].GetComponent<DarkNS>().setS(i);
                                        chara[i].GetComponent<DarkNS>().setRL(charaRL[i]);
                                        chara[i].transform.position = charaX[i];
                                        break;

                                case 9:
                                        chara[i] = Instantiate(ZsU);
                                        chara[i].GetComponent<ZSS>().setS(i);
                                        chara[i].transform.position = charaX[i];
                                        break;

                                case 10:
                                        chara[i] = Instantiate(SuU);
                                        chara[i].GetComponent<SuS>().setS(i);
                                        chara[i].transform.position = charaX[i];
                                        break;

                                case 11:
                                        chara[i] = Instantiate(MMSU);
                                        chara[i].GetComponent<MMSS>().setS(i);
                                        chara[i].transform.position = charaX[i];
                                        break;

                                case 12:
                                        chara[i] = Instantiate(BSuU);
                                        chara[i].GetComponent<BSS>().setS(i);
                                        chara[i].transform.position = charaX[i];
                                        break;

                                case 13:
                                        chara[i] = Instantiate(SuGU);
                                        chara[i].GetComponent<SuGS>().setS(i);
                                        chara[i].transform.position = charaX[i];
                                        break;

                                case 14:
                                        chara[i] = Instantiate(KuU);
                                        chara[i].GetComponent<BBs>().setS(i);
                                        chara[i].transform.position = charaX[i];
                                        break;

                                case 15:
                                        chara[i] = Instantiate(Ku2U);
                                        chara[i].GetComponent<BBs>().setS(i);
                                        chara[i].transform.position = charaX[i];
                                        break;
                        }
                }


        }

    /// <summary>
    /// Replaces the array reference, so it must be called before loadCharaN, which reads positions
    /// from it.
    /// </summary>
    public void loadCharaX(Vector3[] a)
        {
                charaX = a;
        }

        /// <summary>
        /// Also must come before loadCharaN, which passes these side flags to the recreated units.
        /// </summary>
        public void loadCharaRL(int[] a)
        {
                charaRL = a;
        }

        /// <summary>
        /// Sets the cursor directly. saveChara writes chaN after chaNnext has already moved it past
        /// the last spawn, so a saved value names the slot that was free at save time.
        /// </summary>
        public void loadChaN(int a)
        {
                chaN = a;
        }

        /// <summary>
        /// Refreshes charaX from each slot holding a live object, then writes the character arrays
        /// and the cursor.
        /// </summary>
        public void saveChara()
        {
            // Unity's == treats destroyed objects as null, so such slots are skipped and keep the
            // position stored earlier.
            for (int i = 0; i < 2000; i++)
            {
                    if (chara[i] != null)
                    {
                        charaX[i] = chara[i].transform.position;
                    }
            }

                // Only "saveCharaHP" is read back inside this class, by loadObject. loadCharaN,
                // loadCharaX, loadCharaRL and loadChaN take values of the same types as the other
                // four keys.
                ES3.Save<int[]>("saveCharaN", charaN);
                ES3.Save<Vector3[]>("saveCharaX", charaX);
                ES3.Save<int[]>("saveCharaRL", charaRL);
                ES3.Save<int[]>("saveCharaHP", charaHP);

            // Saved after the loop, so the value is the cursor at the moment of saving.
            ES3.Save<int>("saveChaN", chaN);

        }

        /// <summary>
        /// Every key written here must match the key loadObject reads. MAPdetaASIBA, ASIBARo and
        /// the YAGURA arrays are not written; loadObject rebuilds the scaffold counts from ASIBAno
        /// instead.
        /// </summary>
        public void saveObject()
        {

            // MAPdeta is saved as the current map; loadObject loads it into memoMAPdeta first.
            ES3.Save<int[]>("saveMAPdeta", MAPdeta);
            ES3.Save<int[]>("saveMAPdeta2", MAPdeta2);

            ES3.Save<int[]>("saveMAPdetaHP", MAPdetaHP);
            ES3.Save<int[]>("saveMAPdetaHP2", MAPdetaHP2);

            ES3.Save<int[]>("saveASIBAno", ASIBAno);
            ES3.Save<int[]>("saveASIBAno2", ASIBAno2);

            ES3.Save<int[]>("saveMAPzibaku", MAPzibaku);
            ES3.Save<int[]>("saveMAPzibaku2", MAPzibaku2);

            ES3.Save<int[]>("saveMAPKabe", MAPKabe);
            ES3.Save<int[]>("saveMAPKabe2", MAPKabe2);

            // Single values follow the arrays; their order does not matter to ES3, since each
            // value is read back by key.
            ES3.Save<int>("saveDaytime", Daytime);

            ES3.Save<float>("savetime", time);

            ES3.Save<int>("saveDays", Days);

            ES3.Save<int>("saveEnemylevel", Enemylevel);

            ES3.Save<int>("saveKLevel", KLevel);

            ES3.Save<int>("saveRAct", RAct);
            ES3.Save<int>("saveLAct", LAct);

            ES3.Save<int>("saveRLine", RLine);
            ES3.Save<int>("saveLLine", LLine);

            ES3.Save<int>("saveRAr", RAr);
            ES3.Save<int>("saveLAr", LAr);

            ES3.Save<int>("saveRKo", RKo);
            ES3.Save<int>("saveLKo", LKo);

            ES3.Save<int>("saveEnRLine", EnRLine);
            ES3.Save<int>("saveEnLLine", EnLLine);

            ES3.Save<int>("saveFScount", FScount);

            ES3.Save<int>("saveFSon", FSon);

            ES3.Save<int[]>("saveEnHousHP", EnHousHP);
            ES3.Save<int[]>("saveEnHousHP2", EnHousHP2);

            ES3.Save<int>("saveDGf", DGf);

            ES3.Save<int>("savedaywave", daywave);
            ES3.Save<int>("saveWcount", Wcount);

            // These four keys are the ones loadObject reads with fallback values.
            ES3.Save<int>("saveZinzai", Zinzai);
            ES3.Save<int>("saveSyoku", Syoku);
            ES3.Save<int>("saveMokuzai", Mokuzai);
            ES3.Save<int>("saveSekizai", Sekizai);

        }
        /// <summary>
        /// Restores what saveObject wrote plus saveChara's HP array, then recreates map structures
        /// through hs. Tile codes are staged in memoMAPdeta so that MAPdeta still holds the
        /// previous map during the rebuild, and the final two assignments make the loaded map
        /// current.
        /// </summary>
        public void loadObject()
        {
            // Staged, not assigned to MAPdeta; the case-5 checks below compare against the older
            // MAPdeta.
            memoMAPdeta = ES3.Load<int[]>("saveMAPdeta");
            memoMAPdeta2 = ES3.Load<int[]>("saveMAPdeta2");

            // Loaded straight into the live arrays; the rebuild below does not read them.
            MAPdetaHP = ES3.Load<int[]>("saveMAPdetaHP");
            MAPdetaHP2 = ES3.Load<int[]>("saveMAPdetaHP2");

            // Must be loaded before the rebuild loop, whose case 100 dispatches on these codes.
            ASIBAno = ES3.Load<int[]>("saveASIBAno");
            ASIBAno2 = ES3.Load<int[]>("saveASIBAno2");

            MAPzibaku = ES3.Load<int[]>("saveMAPzibaku");
            MAPzibaku2 = ES3.Load<int[]>("saveMAPzibaku2");

            // Loaded before the wall loop below, which reads both arrays.
            MAPKabe = ES3.Load<int[]>("saveMAPKabe");
            MAPKabe2 = ES3.Load<int[]>("saveMAPKabe2");

            Daytime = ES3.Load<int>("saveDaytime");

            time = ES3.Load<float>("savetime");

            Days = ES3.Load<int>("saveDays");

            Enemylevel = ES3.Load<int>("saveEnemylevel");

            KLevel = ES3.Load<int>("saveKLevel");

            // Assigned directly rather than through setRAct, which would toggle the flag.
            RAct = ES3.Load<int>("saveRAct");
            LAct = ES3.Load<int>("saveLAct");

            RLine = ES3.Load<int>("saveRLine");
            LLine = ES3.Load<int>("saveLLine");

            // Restoring the tallies here matters because loadCharaN does not raise them when it
            // recreates units.
            RAr = ES3.Load<int>("saveRAr");
            LAr = ES3.Load<int>("saveLAr");

            RKo = ES3.Load<int>("saveRKo");
            LKo = ES3.Load<int>("saveLKo");

            EnRLine = ES3.Load<int>("saveEnRLine");
            EnLLine = ES3.Load<int>("saveEnLLine");

            FScount = ES3.Load<int>("saveFScount");

            FSon = ES3.Load<int>("saveFSon");

            EnHousHP = ES3.Load<int[]>("saveEnHousHP");
            EnHousHP2 = ES3.Load<int[]>("saveEnHousHP2");

            // The HP values line up with their units because loadCharaN gives each unit the same
            // slot index it had when saved.
            charaHP = ES3.Load<int[]>("saveCharaHP");

            DGf = ES3.Load<int>("saveDGf");

            daywave = ES3.Load<int>("savedaywave");
            Wcount = ES3.Load<int>("saveWcount");

            // The fallbacks equal the field initializers, so a save without these keys starts with
            // fresh-game stock.
            Zinzai = ES3.Load<int>("saveZinzai", 3);
            Syoku = ES3.Load<int>("saveSyoku", 10);
            Mokuzai = ES3.Load<int>("saveMokuzai", 10);
            Sekizai = ES3.Load<int>("saveSekizai", 0);

            // Level 1, or any value outside 2 to 5, makes no call.
            switch (KLevel)
            {
                case 2:
                    hs.setKyoten2();
                        break;
                case 3:
                    hs.setKyoten3();
                        break;
                case 4:
                    hs.setKyoten4();
                        break;
                case 5:
                    hs.setKyoten5();
                        break;
            }
            // Only values above 10 recreate a wall, placed at the tile edge, x = ∓0.64 i. For
            // example, i = 5 gives -3.2 on the first array's side and 3.2 on the other. Values
            // from 1 to 10, such as the 1 that Awake writes, create nothing.
            for (int i = 0; i < 200; ++i)
            {
                if (MAPKabe[i] > 10)
                {
                    hs.setBKabe1(-0.64f * i);
                }
                if (MAPKabe2[i] > 10)
                {
                    hs.setBKabe1(0.64f * i);
                }
            }
            // Reused: it first holds the tile code and, under case 100, the ASIBAno code.
            int code = 0;
            for (int j = 0; j < 200; j++)
            {
                // k = 0 reads the first map and passes the negative index j * -1 with a negative
                // x; k = 1 reads the second map with positive values. At j = 3 a tile centre is at
                // -2.24 or 2.24. At j = 0 both sides pass index 0.
                for (int k = 0; k < 2; k++)
                {
                    if (k == 0)
                    {
                        code = memoMAPdeta[j];
                    }
                    else
                    {
                        code = memoMAPdeta2[j];
                    }

                    switch (code)
                    {
                        // Code 4 places setUEKI at the tile centre.
                        case 4:
                            if (k == 0)
                            {
                                hs.setUEKI(j * -1, j * -0.64f - 0.32f);
                            }
                            else
                            {
                                hs.setUEKI(j, j * 0.64f + 0.32f);
                            }
                            break;
                        // Code 5 is placed only where the older map does not already have code 5
                        // at that index.
                        case 5:
                            if (k == 0)
                            {
                                // MAPdeta still holds the pre-load map here, because the swap to
                                // the loaded arrays happens only after the loop.
                                if (MAPdeta[j] != 5)
                                {
                                    hs.setUEKImap(j * -1, j * -0.64f - 0.32f);
                                }
                            }
                            else if (MAPdeta2[j] != 5)
                            {
                                hs.setUEKImap(j, j * 0.64f + 0.32f);
                            }
                            break;
                        // Codes 6 and 7 both recreate through setSAKUMOTU at the tile centre.
                        case 6:
                            if (k == 0)
                            {
                                hs.setSAKUMOTU(j * -1, j * -0.64f - 0.32f);
                            }
                            else
                            {
                                hs.setSAKUMOTU(j, j * 0.64f + 0.32f);
                            }
                            break;
                        case 7:
                            if (k == 0)
                            {
                                hs.setSAKUMOTU(j * -1, j * -0.64f - 0.32f);
                            }
                            else
                            {
                                hs.setSAKUMOTU(j, j * 0.64f + 0.32f);
                            }
                            break;
                        // Codes 8 and 9 recreate nothing at this point, as do codes such as 1 to 3
                        // and 24 to 26, which have no case.
                        case 8:
                        case 9:

                            break;
                        // Codes 10 and 16 to 32 place objects at the tile edge, j * 0.64, without
                        // the 0.32 centre offset; at j = 3 this is 1.92 rather than 2.24.
                        case 10:
                            if (k == 0)
                            {
                                hs.setYAGURA1(j * -1, j * -0.64f);
                            }
                            else
                            {
                                hs.setYAGURA1(j, j * 0.64f);
                            }
                            break;
                        // Codes 11 to 15 call loadKabe1 to loadKabe5 respectively, at the tile
                        // centre.
                        case 11:
                            if (k == 0)
                            {
                                hs.loadKabe1(j * -1, j * -0.64f - 0.32f);
                            }
                            else
                            {
                                hs.loadKabe1(j, j * 0.64f + 0.32f);
                            }
                            break;
                        case 12:
                            if (k == 0)
                            {
                                hs.loadKabe2(j * -1, j * -0.64f - 0.32f);
                            }
                            else
                            {
                                hs.loadKabe2(j, j * 0.64f + 0.32f);
                            }
                            break;
                        case 13:
                            if (k == 0)
                            {
                                hs.loadKabe3(j * -1, j * -0.64f - 0.32f);
                            }
                            else
                            {
                                hs.loadKabe3(j, j * 0.64f + 0.32f);
                            }
                            break;
                        case 14:
                            if (k == 0)
                            {
                                hs.loadKabe4(j * -1, j * -0.64f - 0.32f);
                            }
                            else
                            {
                                hs.loadKabe4(j, j * 0.64f + 0.32f);
                            }
                            break;
                        case 15:
                            if (k == 0)
                            {
                                hs.loadKabe5(j * -1, j * -0.64f - 0.32f);
                            }
                            else
                            {
                                hs.loadKabe5(j, j * 0.64f + 0.32f);
                            }
                            break;
                        // Code 16 uses setYAGURA1in, distinct from the setYAGURA1 of code 10.
                        case 16:
                            if (k == 0)
                            {
                                hs.setYAGURA1in(j * -1, j * -0.64f);
                            }
                            else
                            {
                                hs.setYAGURA1in(j, j * 0.64f);
                            }
                            break;
                        // Codes 17 to 20 map to setYAGURA2 to setYAGURA5, with code 19 going
                        // through setYAGURA4load.
                        case 17:
                            if (k == 0)
                            {
                                hs.setYAGURA2(j * -1, j * -0.64f);
                            }
                            else
                            {
                                hs.setYAGURA2(j, j * 0.64f);
                            }
                            break;
                        case 18:
                            if (k == 0)
                            {
                                hs.setYAGURA3(j * -1, j * -0.64f);
                            }
                            else
                            {
                                hs.setYAGURA3(j, j * 0.64f);
                            }
                            break;
                        case 19:
                            if (k == 0)
                            {
                                // The load-specific variant for code 19; the other levels use
                                // their plain setters.
                                hs.setYAGURA4load(j * -1, j * -0.64f);
                            }
                            else
                            {
                                hs.setYAGURA4load(j, j * 0.64f);
                            }
                            break;
                        case 20:
                            if (k == 0)
                            {
                                hs.setYAGURA5(j * -1, j * -0.64f);
                            }
                            else
                            {
                                hs.setYAGURA5(j, j * 0.64f);
                            }
                            break;
                        // Codes 21 and 22 both recreate through setIE, while code 23 uses
                        // setIEhai.
                        case 21:
                            if (k == 0)
                            {
                                hs.setIE(j * -1, j * -0.64f);
                            }
                            else
                            {
                                hs.setIE(j, j * 0.64f);
                            }
                            break;
                        case 22:
                            if (k == 0)
                            {
                                hs.setIE(j * -1, j * -0.64f);
                            }
                            else
                            {
                                hs.setIE(j, j * 0.64f);
                            }
                            break;
                        // From here, each odd/even pair splits into a plain setter and its "hai"
                        // variant: 27/28 NIKU, 29/30 SAKA and 31/32 PAN.
                        case 23:
                            if (k == 0)
                            {
                                hs.setIEhai(j * -1, j * -0.64f);
                            }
                            else
                            {
                                hs.setIEhai(j, j * 0.64f);
                            }
                            break;
                        // Code 27 calls setNIKU at the tile edge; code 28 below calls setNIKUhai.
                        case 27:
                            if (k == 0)
                            {
                                hs.setNIKU(j * -1, j * -0.64f);
                            }
                            else
                            {
                                hs.setNIKU(j, j * 0.64f);
                            }
                            break;
                        case 28:
                            if (k == 0)
                            {
                                hs.setNIKUhai(j * -1, j * -0.64f);
                            }
                            else
                            {
                                hs.setNIKUhai(j, j * 0.64f);
                            }
                            break;
                        // Codes 29 and 30 call setSAKA and setSAKAhai at the tile edge.
                        case 29:

                            if (k == 0)
                            {
                                hs.setSAKA(j * -1, j * -0.64f);
                            }
                            else
                            {
                                hs.setSAKA(j, j * 0.64f);
                            }
                            break;
                        case 30:

                            if (k == 0)
                            {
                                hs.setSAKAhai(j * -1, j * -0.64f);
                            }
                            else
                            {
                                hs.setSAKAhai(j, j * 0.64f);
                            }
                            break;
                        // Codes 31 and 32 call setPAN and setPANhai at the tile edge.
                        case 31:

                            if (k == 0)
                            {
                                hs.setPAN(j * -1, j * -0.64f);
                            }
                            else
                            {
                                hs.setPAN(j, j * 0.64f);
                            }
                            break;
                        case 32:

                            if (k == 0)
                            {
                                hs.setPANhai(j * -1, j * -0.64f);
                            }
                            else
                            {
                                hs.setPANhai(j, j * 0.64f);
                            }
                            break;
                        case 33:

                            if (k == 0)
                            {
                                // The first loaded FS tile of a fortress completes its capture:
                                // FScount goes up by one on top of the value restored from
                                // "saveFScount", as the fortress itself does when it rises.
                                FScount++;
                                FSon = 1;
                                tgs.setFSon(1);

                                // Clears the fortress's eight tiles, j to j+7, in the loaded map
                                // that the final swap keeps, so the tiles after j do not count it
                                // again. The left map is indexed by the positive distance j.
                                for (int f = 0; f < 8; f++)
                                {
                                    memoMAPdeta[j + f] = 0;
                                }
                            }
                            else
                            {
                                // Mirror of the first side on memoMAPdeta2. With j = 40, indexes
                                // 40 to 47 become 0, so the loop reads no 33 at 41 to 47 when it
                                // reaches them.
                                FScount++;
                                FSon = 1;
                                tgs.setFSon(1);
                                for (int f = 0; f < 8; f++)
                                {
                                    memoMAPdeta2[j + f] = 0;
                                }
                            }
                            break;
                        // A scaffold tile: the code in ASIBAno at the same index chooses what is
                        // recreated on it.
                        case 100:
                            if (k == 0)
                            {
                                // Safe to overwrite here, since the outer switch has already
                                // chosen this case.
                                code = ASIBAno[j];
                                switch (code)
                                {
                                    // Same older-map check as the top-level case 5, then the
                                    // scaffold counts are raised. This and code 8 are the only
                                    // ways those unsaved counts come back.
                                    case 5:
                                        if (MAPdeta[j] != 5)
                                        {
                                            hs.setUEKImap(j * -1, j * -0.64f - 0.32f);
                                        }
                                        cMAPASIBA(j, 1);
                                        pASIBARo();
                                        break;
                                    // These codes recreate nothing and raise no count.
                                    case 6:
                                    case 7:
                                    case 9:
                                    case 16:

                                    case 22:
                                    case 23:

                                    case 24:
                                    case 25:

                                    case 26:

                                    case 28:
                                    case 30:

                                        break;
                                    // Code 8 only raises the counts; nothing is placed.
                                    case 8:
                                        cMAPASIBA(j, 1);
                                        pASIBARo();
                                        break;
                                    // Scaffold variants pass a number to setASIBA2: code 10 gives
                                    // 1, 17 gives 2, 18 gives 3, 19 gives 4, 20 gives 5, 21 gives
                                    // 6, 27 gives 7, 29 gives 8 and 31 gives 9.
                                    case 10:
                                        hs.setASIBA2(j * -1, j * -0.64f - 0.32f, 1);
                                        break;
                                    // Codes 11 to 15 on a scaffold call setKabe1 with levels 1 to
                                    // 5, unlike the top-level codes 11 to 15, which use loadKabe1
                                    // to loadKabe5.
                                    case 11:
                                        hs.setKabe1(j * -1, j * -0.64f - 0.32f, 1);
                                        break;
                                    case 12:
                                        hs.setKabe1(j * -1, j * -0.64f - 0.32f, 2);
                                        break;
                                    case 13:
                                        hs.setKabe1(j * -1, j * -0.64f - 0.32f, 3);
                                        break;
                                    case 14:
                                        hs.setKabe1(j * -1, j * -0.64f - 0.32f, 4);
                                        break;
                                    case 15:
                                        hs.setKabe1(j * -1, j * -0.64f - 0.32f, 5);
                                        break;
                                    case 17:
                                        hs.setASIBA2(j * -1, j * -0.64f - 0.32f, 2);
                                        break;
                                    case 18:
                                        hs.setASIBA2(j * -1, j * -0.64f - 0.32f, 3);
                                        break;
                                    case 19:
                                        hs.setASIBA2(j * -1, j * -0.64f - 0.32f, 4);
                                        break;
                                    case 20:
                                        hs.setASIBA2(j * -1, j * -0.64f - 0.32f, 5);
                                        break;
                                    case 21:
                                        hs.setASIBA2(j * -1, j * -0.64f - 0.32f, 6);
                                        break;
                                    case 27:
                                        hs.setASIBA2(j * -1, j * -0.64f - 0.32f, 7);
                                        break;
                                    case 29:
                                        hs.setASIBA2(j * -1, j * -0.64f - 0.32f, 8);
                                        break;
                                    case 31:
                                        hs.setASIBA2(j * -1, j * -0.64f - 0.32f, 9);
                                        break;
                                    // Codes 202 to 205 pass only the numbers 2 to 5, with no index
                                    // or position.
                                    case 202:
                                        hs.setASIBA3(2);
                                        break;
                                    case 203:
                                        hs.setASIBA3(3);
                                        break;
                                    case 204:
                                        hs.setASIBA3(4);
                                        break;
                                    case 205:
                                        hs.setASIBA3(5);
                                        break;
                                    // Code 300 places setASIBA4 at the tile edge rather than the
                                    // centre.
                                    case 300:
                                        hs.setASIBA4(j * -1, j * -0.64f);
                                        break;
                                }
                                // Leaves the outer case 100; the else branch below ends with its
                                // own break.
                                break;
                            }
                            else
                            {
                                // Mirror for the second side using ASIBAno2 and cMAPASIBA2, while
                                // ASIBARo is shared by both sides.
                                code = ASIBAno2[j];
                                switch (code)
                                {
                                    // Compared against the older MAPdeta2, which the final swap
                                    // has not yet replaced.
                                    case 5:
                                        if (MAPdeta2[j] != 5)
                                        {
                                            hs.setUEKImap(j, j * 0.64f + 0.32f);
                                        }
                                        cMAPASIBA2(j, 1);
                                        pASIBARo();
                                        break;
                                    case 6:
                                    case 7:
                                    case 9:
                                    case 16:
                                    case 22:

                                    case 23:

                                    case 24:
                                    case 25:

                                    case 26:

                                    case 28:
                                    case 30:

                                        break;
                                    case 8:
                                        cMAPASIBA2(j, 1);
                                        pASIBARo();
                                        break;
                                    case 10:
                                        hs.setASIBA2(j, j * 0.64f + 0.32f, 1);
                                        break;
                                    case 11:
                                        hs.setKabe1(j, j * 0.64f + 0.32f, 1);
                                        break;
                                    case 12:
                                        hs.setKabe1(j, j * 0.64f + 0.32f, 2);
                                        break;
                                    case 13:
                                        hs.setKabe1(j, j * 0.64f + 0.32f, 3);
                                        break;
                                    case 14:
                                        hs.setKabe1(j, j * 0.64f + 0.32f, 4);
                                        break;
                                    case 15:
                                        hs.setKabe1(j, j * 0.64f + 0.32f, 5);
                                        break;
                                    case 17:
                                        hs.setASIBA2(j, j * 0.64f + 0.32f, 2);
                                        break;
                                    case 18:
                                        hs.setASIBA2(j, j * 0.64f + 0.32f, 3);
                                        break;
                                    case 19:
                                        hs.setASIBA2(j, j * 0.64f + 0.32f, 4);
                                        break;
                                    case 20:
                                        hs.setASIBA2(j, j * 0.64f + 0.32f, 5);
                                        break;
                                    case 21:
                                        hs.setASIBA2(j, j * 0.64f + 0.32f, 6);
                                        break;
                                    case 27:
                                        hs.setASIBA2(j, j * 0.64f + 0.32f, 7);
                                        break;
                                    case 29:
                                        hs.setASIBA2(j, j * 0.64f + 0.32f, 8);
                                        break;
                                    case 31:
                                        hs.setASIBA2(j, j * 0.64f + 0.32f, 9);
                                        break;
                                    case 202:
                                        hs.setASIBA3(2);
                                        break;
                                    case 203:
                                        hs.setASIBA3(3);
                                        break;
                                    case 204:
                                        hs.setASIBA3(4);
                                        break;
                                    case 205:
                                        hs.setASIBA3(5);
                                        break;
                                    case 300:
                                        hs.setASIBA4(j, j * 0.64f);
                                        break;
                                }
                                break;
                            }
                    }
                }
            }
            // After this, MAPdeta and memoMAPdeta are the same array object, so later MAPd writes
            // also show in memoMAPdeta until the next load replaces it.
            MAPdeta = memoMAPdeta;
            MAPdeta2 = memoMAPdeta2;
        }

}
