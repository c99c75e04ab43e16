/*
 * Applies a stat bonus on the frame after setS, takes it back when getDame is called, then
 * destroys itself once GameSys reports its map slot clear. setS stores the slot MAPN and the bonus
 * kind num (ACTp, SPEEDp or MAXHPp), and setnew steps from 1 to 2 to 3 so each stage runs once. On
 * damage the animator is removed, the sprite becomes S1 and the object moves to the OBWAIT layer.
 */
using UnityEngine;


public class ie2 : MonoBehaviour
{

    GameSys gs;
    Animator anime;
    int MAPN = 0;   
    int setnew = 0; 
    int Dame = 0;   
    int mode = 0;   
    float waittime = 0f;
    int num = 0;
    SpriteRenderer SR;
    public Sprite S1;


    void Start()
    {
        gs = GameObject.Find("GameSys").GetComponent<GameSys>();    
        SR = gameObject.GetComponent<SpriteRenderer>(); 
        anime = gameObject.GetComponent<Animator>();    
    }
   
    void Update()
    {
       
        if (setnew == 1)
        {
            switch (num)
            {
                case 1: gs.setACTp(gs.rACTp() + 0.1f); break;
                case 2: gs.setSPEEDp(gs.rSPEEDp() + 0.1f); break;
                case 3: gs.setMAXHPp(gs.rMAXHPp() + 1); break;
            }
            setnew = 2;
        }
        else if (setnew == 2 && Dame == 1)
        {
            Destroy(anime);
            SR.sprite = S1;
            gameObject.layer = LayerMask.NameToLayer("OBWAIT");
            Dame = 0;
            setnew = 3;

            switch (num)
            {
                case 1:
               
                    gs.setACTp(gs.rACTp() - 0.1f); 
                    
                    // A negative MAPN goes to MAPd as its absolute value, so -5 calls MAPd(5, 28);
                    // zero or positive goes to MAPd2.
                    if (MAPN < 0)
                        gs.MAPd((MAPN * -1), 28);
                    else
                        gs.MAPd2((MAPN), 28);

                    break;

                case 2:

                    gs.setSPEEDp(gs.rSPEEDp() - 0.1f);

                    if (MAPN < 0)
                        gs.MAPd((MAPN * -1), 30);
                    else
                        gs.MAPd2((MAPN), 30);

                    break;
                case 3:

                    gs.setMAXHPp(gs.rMAXHPp() - 1);

                    if (MAPN < 0)
                        gs.MAPd((MAPN * -1), 32);
                    else
                        gs.MAPd2((MAPN), 32);

                    break;
            }
        }
        else if (setnew == 3)
        {
        
            // Stays at stage 3, checking every frame, until RclearObj returns 1.
            if (gs.RclearObj(MAPN) == 1) 
            {
                gs.clearObjOK(MAPN);
                Destroy(this.gameObject);
            }
        }
        

    }


    public void setS(int a, int b)
    {
        MAPN = a;
        num = b;
        setnew = 1;
    }

    public void getDame()
    {
        Dame = 1;
        
    }

}
