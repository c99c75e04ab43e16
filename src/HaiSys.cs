/*
 * Spawns objects along the x axis by cloning the assigned prefabs with Instantiate, each at the
 * given x and a fixed y per kind. Most kinds shift x by a small offset whose direction depends on
 * the sign of a coordinate or index. Objects that must be removed later are kept in two 200-slot
 * arrays keyed by a signed index. Negative indexes go to MAPOD at their absolute value, and zero
 * or positive ones go to MAPOD2; DeObj destroys through the same mapping. Tracked objects receive
 * the signed index, and usually x, through their component's setS. The Kyoten methods keep one
 * replaceable instance in setK, so setKyoten1 must run before setKyoten2 to 5.
 */
using UnityEngine;

public class HaiSys : MonoBehaviour {
	/// <summary>
	/// Holds the single live Kyoten instance. It stays null until setKyoten1 runs, and setKyoten2
	/// to 5 destroy whatever it holds before storing the replacement.
	/// </summary>
	private GameObject setK;
	/// <summary>
	/// These public fields are serialized by Unity, so the prefabs are assigned in the Inspector.
	/// Each spawn call clones one of them, and an unassigned prefab makes Instantiate throw.
	/// </summary>
	public GameObject tailP;
	public GameObject tailP2;
	public GameObject SIGE1;
	public GameObject SIGE2;
	public GameObject KKK1;
	public GameObject KKK2;
	public GameObject KKK3;
	public GameObject KKK4;
	public GameObject Kite1;
	public GameObject Kite2;
	public GameObject Kite3;
	public GameObject BackK1;
	public GameObject BackK2;
	public GameObject BackSIGE1;
	public GameObject BackSIGE2;
	public GameObject BackSIGE3;
	public GameObject BackSIGE4;
	public GameObject BackOb1;
	public GameObject BackOb2;
	public GameObject BackOb3;
	public GameObject BackOb4;
	public GameObject BackOb5;
	public GameObject BackOb6;
	public GameObject mBackob1;
	public GameObject mBackob2;
	public GameObject mBackob3;
	public GameObject mBackob4;
	public GameObject mBackob5;
	public GameObject mBackob6;
	public GameObject mBackob7;
	public GameObject BKabe1;
	public GameObject ASIBA;
	public GameObject ASIBA2;
	public GameObject ASIBA3;
	public GameObject ASIBA4;
	public GameObject Kyoten1;
	public GameObject Kyoten2;
	public GameObject Kyoten3;
	public GameObject Kyoten4;
	public GameObject Kyoten5;
	public GameObject Saku;
	public GameObject Ueki;
	public GameObject Isi;
	public GameObject Fsko;
	public GameObject Box;
	public GameObject Noro;
	public GameObject DarkG;
	public GameObject Gf1;
	public GameObject Gf2;
	public GameObject ZonbiT;
	public GameObject Kabe;
	public GameObject Kabe2;
	public GameObject Kabe3;
	public GameObject Kabe4;
	public GameObject Kabe5;
	public GameObject Yagura1;
	public GameObject Yagura2;
	public GameObject Yagura3;
	public GameObject Kisi;
	public GameObject Mahou;
	public GameObject Ie;
	public GameObject Niku;
	public GameObject Saka;
	public GameObject Pan;
	public GameObject EnHousSu;
	public GameObject EnHousRoA;
	public GameObject EnHousRoB;
	public GameObject EnHousRoC;
	public GameObject EnHousRoD;
	public GameObject EnHousRoE;
	public GameObject EnHousTyoA;
	public GameObject EnHousTyoB;
	public GameObject EnHousTyoC;
	public GameObject EnHousDo;
	public GameObject EnHousSudaA;
	public GameObject EnHousSudaB;
	public GameObject EnHousHitu;
	public GameObject EnHousMAYA;



    /// <summary>
    /// Tracked objects for negative signed indexes, stored at the index's absolute value. Slot 0 is
    /// never written here because a negative index has an absolute value of at least 1. Usable
    /// indexes run from -199 to -1; -200 or lower throws IndexOutOfRangeException.
    /// </summary>
    private GameObject[] MAPOD = new GameObject[200];
	/// <summary>
	/// Tracked objects for indexes 0 to 199, so index 0 always lands here. Writing to an occupied
	/// slot replaces only the reference, and the earlier instance stays in the scene where DeObj
	/// can no longer reach it.
	/// </summary>
	private GameObject[] MAPOD2 = new GameObject[200];


	/// <summary>
	/// This spawn is untracked: no reference is kept, so DeObj cannot remove the object. It sits
	/// exactly at x, with no offset.
	/// </summary>
	public void settailP(float a)
    {
		GameObject obj = Instantiate (tailP);
		obj.transform.position = new Vector3 (a, -2.32f, 0);
	}
	public void settailP2(float a)
	{
		GameObject obj = Instantiate (tailP2);
		obj.transform.position = new Vector3 (a, -2.32f, 0);
	}
	/// <summary>
	/// SIGE1 and SIGE2 share y -0.72. KKK1 and KKK2 use -1.03, and KKK3 and KKK4 sit 0.01 lower.
	/// </summary>
	public void setSIGE1(float a)
	{
		GameObject obj = Instantiate (SIGE1);
		obj.transform.position = new Vector3 (a, -0.72f, 0);
	}
	public void setSIGE2(float a)
	{
		GameObject obj = Instantiate (SIGE2);
		obj.transform.position = new Vector3 (a, -0.72f, 0);
	}
	public void setKKK1(float a)
	{
		GameObject obj = Instantiate (KKK1);
		obj.transform.position = new Vector3 (a, -1.03f, 0);
	}
	public void setKKK2(float a)
	{
		GameObject obj = Instantiate (KKK2);
		obj.transform.position = new Vector3 (a, -1.03f, 0);
	}
	public void setKKK3(float a)
	{
		GameObject obj = Instantiate (KKK3);
		obj.transform.position = new Vector3 (a, -1.04f, 0);
	}
	public void setKKK4(float a)
	{
		GameObject obj = Instantiate (KKK4);
		obj.transform.position = new Vector3 (a, -1.04f, 0);
	}
	public void setKITE(float a)
	{
		// The int overload of Random.Range excludes its maximum, so the roll is 1, 2 or 3 and each
		// of the three switch cases is reachable.
		switch (Random.Range (1, 4)) {
		case 1:
			GameObject obj = Instantiate (Kite1);
			obj.transform.position = new Vector3 (a, 0.24f, 0);
			break;
		case 2:
			GameObject obj2 = Instantiate (Kite2);
			obj2.transform.position = new Vector3 (a, 0.24f, 0);
			break;
		case 3:
			GameObject obj3 = Instantiate (Kite3);
			obj3.transform.position = new Vector3 (a, 0.24f, 0);
			break;
		}
	}
	/// <summary>
	/// Shifts x toward zero by 0.64: a = -3 gives -2.36 and a = 3 gives 2.36. Zero takes the else
	/// branch, so a = 0 lands at -0.64.
	/// </summary>
	public void setBackK1(float a)
	{
		GameObject obj = Instantiate (BackK1);
		if(a < 0) {
			obj.transform.position = new Vector3 (a +0.64f, -0.4f, 0);
		}
		else{
			obj.transform.position = new Vector3 (a -0.64f, -0.4f, 0);
		}
	}
	public void setBackK2(float a)
	{
		GameObject obj = Instantiate (BackK2);
		if(a < 0) {
			obj.transform.position = new Vector3 (a +0.64f, -0.4f, 0);
		}
		else{
			obj.transform.position = new Vector3 (a -0.64f, -0.4f, 0);
		}
	}
	/// <summary>
	/// Uses the same toward-zero rule with a larger 0.96 shift, so a = -2 lands at -1.04. The four
	/// BackSIGE methods differ only in the prefab they clone.
	/// </summary>
	public void setBackSIGE1(float a)
	{
		GameObject obj = Instantiate (BackSIGE1);
		if (a < 0) {
			obj.transform.position = new Vector3 (a +0.96f, -0.72f, 0);
		} else {
			obj.transform.position = new Vector3 (a -0.96f, -0.72f, 0);
		}
	}
	public void setBackSIGE2(float a)
	{
		GameObject obj = Instantiate (BackSIGE2);
		if (a < 0) {
			obj.transform.position = new Vector3 (a +0.96f, -0.72f, 0);
		} else {
			obj.transform.position = new Vector3 (a -0.96f, -0.72f, 0);
		}
	}
	public void setBackSIGE3(float a)
	{
		GameObject obj = Instantiate (BackSIGE3);
		if (a < 0) {
			obj.transform.position = new Vector3 (a +0.96f, -0.72f, 0);
		} else {
			obj.transform.position = new Vector3 (a -0.96f, -0.72f, 0);
		}
	}
	public void setBackSIGE4(float a)
	{
		GameObject obj = Instantiate (BackSIGE4);
		if (a < 0) {
			obj.transform.position = new Vector3 (a +0.96f, -0.72f, 0);
		} else {
			obj.transform.position = new Vector3 (a -0.96f, -0.72f, 0);
		}
	}
	/// <summary>
	/// BackOb1, BackOb2 and BackOb5 shift toward zero. BackOb3, BackOb4 and BackOb6 shift away from
	/// it.
	/// </summary>
	public void setBackOb1(float a)
	{
		GameObject obj = Instantiate (BackOb1);
		if(a < 0) {
			obj.transform.position = new Vector3 (a + 0.64f, -0.4f, 0);
		}
		else{
			obj.transform.position = new Vector3 (a - 0.64f, -0.4f, 0);
		}
	}
	public void setBackOb2(float a)
	{
		GameObject obj = Instantiate (BackOb2);
		if(a < 0) {
			obj.transform.position = new Vector3 (a + 0.64f, -0.4f, 0);
		}
		else{
			obj.transform.position = new Vector3 (a - 0.64f, -0.4f, 0);
		}
	}
	/// <summary>
	/// Shifts away from zero by 0.32: a = -3 gives -3.32, a = 3 gives 3.32, and a = 0 gives 0.32.
	/// </summary>
	public void setBackOb3(float a)
	{
		GameObject obj = Instantiate (BackOb3);
		if(a < 0) {
			obj.transform.position = new Vector3 (a - 0.32f, -0.07f, 0);
		}
		else{
			obj.transform.position = new Vector3 (a + 0.32f, -0.07f, 0);
		}
	}
	/// <summary>
	/// Moves away from zero like BackOb3, but at the lower y of -0.4.
	/// </summary>
	public void setBackOb4(float a)
	{
		GameObject obj = Instantiate (BackOb4);
		if(a < 0) {
			obj.transform.position = new Vector3 (a - 0.32f, -0.4f, 0);
		}
		else{
			obj.transform.position = new Vector3 (a + 0.32f, -0.4f, 0);
		}
	}
	/// <summary>
	/// Moves toward zero, but only by 0.32, so a = 2 lands at 1.68.
	/// </summary>
	public void setBackOb5(float a)
	{
		GameObject obj = Instantiate (BackOb5);
		if(a < 0) {
			obj.transform.position = new Vector3 (a + 0.32f, -0.4f, 0);
		}
		else{
			obj.transform.position = new Vector3 (a - 0.32f, -0.4f, 0);
		}
	}
	/// <summary>
	/// Moves away from zero like BackOb3, at the same y of -0.07.
	/// </summary>
	public void setBackOb6(float a)
	{
		GameObject obj = Instantiate (BackOb6);
		if(a < 0) {
			obj.transform.position = new Vector3 (a - 0.32f, -0.07f, 0);
		}
		else{
			obj.transform.position = new Vector3 (a + 0.32f, -0.07f, 0);
		}
	}
	/// <summary>
	/// The seven mBackob methods share this rule: a 0.64 shift toward zero at y 0.24. They differ
	/// only in the prefab they clone.
	/// </summary>
	public void setmBackOb1(float a)
	{
		GameObject obj = Instantiate (mBackob1);
		if(a < 0) {
			obj.transform.position = new Vector3 (a + 0.64f, 0.24f, 0);
		}
		else{
			obj.transform.position = new Vector3 (a - 0.64f, 0.24f, 0);
		}
	}
	public void setmBackOb2(float a)
	{
		GameObject obj = Instantiate (mBackob2);
		if(a < 0) {
			obj.transform.position = new Vector3 (a + 0.64f, 0.24f, 0);
		}
		else{
			obj.transform.position = new Vector3 (a - 0.64f, 0.24f, 0);
		}
	}
	public void setmBackOb3(float a)
	{
		GameObject obj = Instantiate (mBackob3);
		if(a < 0) {
			obj.transform.position = new Vector3 (a + 0.64f, 0.24f, 0);
		}
		else{
			obj.transform.position = new Vector3 (a - 0.64f, 0.24f, 0);
		}
	}
	public void setmBackOb4(float a)
	{
		GameObject obj = Instantiate (mBackob4);
		if(a < 0) {
			obj.transform.position = new Vector3 (a + 0.64f, 0.24f, 0);
		}
		else{
			obj.transform.position = new Vector3 (a - 0.64f, 0.24f, 0);
		}
	}
	public void setmBackOb5(float a)
	{
		GameObject obj = Instantiate (mBackob5);
		if(a < 0) {
			obj.transform.position = new Vector3 (a + 0.64f, 0.24f, 0);
		}
		else{
			obj.transform.position = new Vector3 (a - 0.64f, 0.24f, 0);
		}
	}
	public void setmBackOb6(float a)
	{
		GameObject obj = Instantiate (mBackob6);
		if(a < 0) {
			obj.transform.position = new Vector3 (a + 0.64f, 0.24f, 0);
		}
		else{
			obj.transform.position = new Vector3 (a - 0.64f, 0.24f, 0);
		}
	}
	public void setmBackOb7(float a)
	{
		GameObject obj = Instantiate (mBackob7);
		if(a < 0) {
			obj.transform.position = new Vector3 (a + 0.64f, 0.24f, 0);
		}
		else{
			obj.transform.position = new Vector3 (a - 0.64f, 0.24f, 0);
		}
	}
	/// <summary>
	/// Moves away from zero by 0.32 at y -2.4, so a = -1 lands at -1.32.
	/// </summary>
	public void setBKabe1(float a)
	{
		GameObject obj = Instantiate (BKabe1);
		if (a < 0) {
			obj.transform.position = new Vector3 (a - 0.32f, -2.4f, 0);
		} else {
			obj.transform.position = new Vector3 (a + 0.32f, -2.4f, 0);
		}
	}
	/// <summary>
	/// This must be the first Kyoten call, because the later ones dereference setK. Calling it
	/// again overwrites setK without destroying the previous instance.
	/// </summary>
	public void setKyoten1()
	{
		setK = Instantiate (Kyoten1);
		setK.transform.position = new Vector3 (0, 0.88f, 0);
	}
	public void setKyoten2()
	{
		// setK must already hold an instance, or dereferencing it throws. Unity defers Destroy to
		// the end of the frame, so the old and new instances briefly coexist.
		Destroy (setK.gameObject);
		setK = Instantiate (Kyoten2);
		setK.transform.position = new Vector3 (0, 0.88f, 0);
	}
	public void setKyoten3()
	{
		Destroy (setK.gameObject);
		setK = Instantiate (Kyoten3);
		setK.transform.position = new Vector3 (0, 0.88f, 0);
	}
	public void setKyoten4()
	{
		Destroy (setK.gameObject);
		setK = Instantiate (Kyoten4);
		setK.transform.position = new Vector3 (0, 0.88f, 0);
	}
	public void setKyoten5()
	{
		Destroy (setK.gameObject);
		setK = Instantiate (Kyoten5);
		setK.transform.position = new Vector3 (0, 0.88f, 0);
	}

	/// <summary>
	/// Signed-index pattern shared by the tracked spawners below. For a = -7 the clone goes into
	/// MAPOD[7] and setS gets -7. For a = 7 it goes into MAPOD2[7] and setS gets 7, so the
	/// component always receives the original sign. int.MinValue negates to itself and still
	/// indexes out of range.
	/// </summary>
	public void setYAGURA1(int a,float b)
	{
		if (a < 0) {
			// Turns a negative index into its array slot. The setS call below multiplies by -1
			// again to hand back the original negative value.
			a = a * -1;
			MAPOD [a] = Instantiate (Yagura1);
			MAPOD [a].transform.position = new Vector3 (b, 0.56f, 0);
			MAPOD [a].GetComponent<YAGURA> ().setS (a*-1,b);
		} else {
			MAPOD2 [a] = Instantiate (Yagura1);
			MAPOD2 [a].transform.position = new Vector3 (b, 0.56f, 0);
			MAPOD2 [a].GetComponent<YAGURA> ().setS (a,b);
		}
	}
	/// <summary>
	/// Same as setYAGURA1 except that it finishes with setSIn instead of setS.
	/// </summary>
	public void setYAGURA1in(int a,float b)
	{
		if (a < 0) {
			a = a * -1;
			MAPOD [a] = Instantiate (Yagura1);
			MAPOD [a].transform.position = new Vector3 (b, 0.56f, 0);
			MAPOD [a].GetComponent<YAGURA> ().setSIn (a*-1,b);
		} else {
			MAPOD2 [a] = Instantiate (Yagura1);
			MAPOD2 [a].transform.position = new Vector3 (b, 0.56f, 0);
			MAPOD2 [a].GetComponent<YAGURA> ().setSIn (a,b);
		}
	}
	/// <summary>
	/// Same placement at y 0.56 as setYAGURA1; only the prefab and the component type fetched
	/// differ.
	/// </summary>
	public void setYAGURA2(int a,float b)
	{
		if (a < 0) {
			a = a * -1;
			MAPOD [a] = Instantiate (Yagura2);
			MAPOD [a].transform.position = new Vector3 (b, 0.56f, 0);
			MAPOD [a].GetComponent<YAGURA2> ().setS (a*-1,b);
		} else {
			MAPOD2 [a] = Instantiate (Yagura2);
			MAPOD2 [a].transform.position = new Vector3 (b, 0.56f, 0);
			MAPOD2 [a].GetComponent<YAGURA2> ().setS (a,b);
		}
	}
	public void setYAGURA3(int a,float b)
	{
		if (a < 0) {
			a = a * -1;
			MAPOD [a] = Instantiate (Yagura3);
			MAPOD [a].transform.position = new Vector3 (b, 0.56f, 0);
			MAPOD [a].GetComponent<YAGURA3> ().setS (a*-1,b);
		} else {
			MAPOD2 [a] = Instantiate (Yagura3);
			MAPOD2 [a].transform.position = new Vector3 (b, 0.56f, 0);
			MAPOD2 [a].GetComponent<YAGURA3> ().setS (a,b);
		}
	}
	/// <summary>
	/// Clones Kisi but fetches the YAGURA4 component, so that prefab must carry it. GetComponent
	/// returns null otherwise, and the setS call throws. Only negative-side instances are mirrored,
	/// through x scale -1.
	/// </summary>
	public void setYAGURA4(int a,float b)
	{
		if (a < 0) {
			a = a * -1;
			MAPOD [a] = Instantiate (Kisi);
			MAPOD [a].transform.position = new Vector3 (b, -0.08f, 0);
			MAPOD [a].transform.localScale = new Vector3 (-1, 1, 1);
			MAPOD [a].GetComponent<YAGURA4> ().setS (a*-1,b);
		} else {
			MAPOD2 [a] = Instantiate (Kisi);
			MAPOD2 [a].transform.position = new Vector3 (b, -0.08f, 0);
			MAPOD2 [a].GetComponent<YAGURA4> ().setS (a,b);
		}
	}
	/// <summary>
	/// Identical to setYAGURA4, except that setLoad is called on the component before setS.
	/// </summary>
	public void setYAGURA4load(int a,float b)
	{
		if (a < 0) {
			a = a * -1;
			MAPOD [a] = Instantiate (Kisi);
			MAPOD [a].transform.position = new Vector3 (b, -0.08f, 0);
			MAPOD [a].transform.localScale = new Vector3 (-1, 1, 1);
			MAPOD [a].GetComponent<YAGURA4> ().setLoad ();
			MAPOD [a].GetComponent<YAGURA4> ().setS (a*-1,b);
		} else {
			MAPOD2 [a] = Instantiate (Kisi);
			MAPOD2 [a].transform.position = new Vector3 (b, -0.08f, 0);
			MAPOD2 [a].GetComponent<YAGURA4> ().setLoad ();
			MAPOD2 [a].GetComponent<YAGURA4> ().setS (a,b);
		}
	}
	/// <summary>
	/// Clones Mahou with its YAGURA5 component. As with Kisi, only negative-side instances get x
	/// scale -1.
	/// </summary>
	public void setYAGURA5(int a,float b)
	{
		
		if (a < 0) {
			a = a * -1;
			MAPOD [a] = Instantiate (Mahou);
			MAPOD [a].transform.position = new Vector3 (b, -0.08f, 0);
			MAPOD [a].transform.localScale = new Vector3 (-1, 1, 1);
			MAPOD [a].GetComponent<YAGURA5> ().setS (a*-1,b);
		} else {
			MAPOD2 [a] = Instantiate (Mahou);
			MAPOD2 [a].transform.position = new Vector3 (b, -0.08f, 0);
			MAPOD2 [a].GetComponent<YAGURA5> ().setS (a,b);
		}
	}
	public void setIE(int a,float b)
	{
		if (a < 0) {
			a = a * -1;
			MAPOD [a] = Instantiate (Ie);
			MAPOD [a].transform.position = new Vector3 (b, -0.08f, 0);
			MAPOD [a].GetComponent<ie>().setS (a*-1,b);
		} else {
			MAPOD2 [a] = Instantiate (Ie);
			MAPOD2 [a].transform.position = new Vector3 (b, -0.08f, 0);
			MAPOD2 [a].GetComponent<ie>().setS (a,b);
		}
	}
	/// <summary>
	/// Builds the object exactly as setIE does, then calls getDame after setS.
	/// </summary>
	public void setIEhai(int a,float b)
	{
		if (a < 0) {
			a = a * -1;
			MAPOD [a] = Instantiate (Ie);
			MAPOD [a].transform.position = new Vector3 (b, -0.08f, 0);
			MAPOD [a].GetComponent<ie>().setS (a*-1,b);
            MAPOD[a].GetComponent<ie>().getDame();

        } else {
			MAPOD2 [a] = Instantiate (Ie);
			MAPOD2 [a].transform.position = new Vector3 (b, -0.08f, 0);
            MAPOD2[a].GetComponent<ie>().setS(a, b);
            MAPOD2[a].GetComponent<ie>().getDame();

        }
	}
	/// <summary>
	/// Niku, Saka and Pan share the ie2 component and are distinguished by the constant 1, 2 or 3.
	/// That constant goes where other spawners pass x, so b affects only the position.
	/// </summary>
	public void setNIKU(int a,float b)
	{
		if (a < 0) {
			a = a * -1;
			MAPOD [a] = Instantiate (Niku);
			MAPOD [a].transform.position = new Vector3 (b, -0.08f, 0);
			MAPOD [a].GetComponent<ie2>().setS (a*-1,1);
		} else {
			MAPOD2 [a] = Instantiate (Niku);
			MAPOD2 [a].transform.position = new Vector3 (b, -0.08f, 0);
			MAPOD2 [a].GetComponent<ie2>().setS (a,1);
		}
	}
	/// <summary>
	/// Same as setNIKU, plus a getDame call after setS. The SAKAhai and PANhai variants below
	/// repeat this pattern.
	/// </summary>
	public void setNIKUhai(int a,float b)
	{
		if (a < 0) {
			a = a * -1;
			MAPOD [a] = Instantiate (Niku);
			MAPOD [a].transform.position = new Vector3 (b, -0.08f, 0);
			MAPOD [a].GetComponent<ie2>().setS (a*-1,1);
            MAPOD[a].GetComponent<ie2>().getDame();

        } else {
			MAPOD2 [a] = Instantiate (Niku);
			MAPOD2 [a].transform.position = new Vector3 (b, -0.08f, 0);
			MAPOD2 [a].GetComponent<ie2>().setS (a,1);
            MAPOD2[a].GetComponent<ie2>().getDame();

        }
	}
	public void setSAKA(int a,float b)
	{
		if (a < 0) {
			a = a * -1;
			MAPOD [a] = Instantiate (Saka);
			MAPOD [a].transform.position = new Vector3 (b, -0.08f, 0);
			MAPOD [a].GetComponent<ie2>().setS (a*-1,2);
		} else {
			MAPOD2 [a] = Instantiate (Saka);
			MAPOD2 [a].transform.position = new Vector3 (b, -0.08f, 0);
			MAPOD2 [a].GetComponent<ie2>().setS (a,2);
		}
	}
	public void setSAKAhai(int a,float b)
	{
		if (a < 0) {
			a = a * -1;
			MAPOD [a] = Instantiate (Saka);
			MAPOD [a].transform.position = new Vector3 (b, -0.08f, 0);
			MAPOD [a].GetComponent<ie2>().setS (a*-1,2);
            MAPOD[a].GetComponent<ie2>().getDame();

        } else {
			MAPOD2 [a] = Instantiate (Saka);
			MAPOD2 [a].transform.position = new Vector3 (b, -0.08f, 0);
			MAPOD2 [a].GetComponent<ie2>().setS (a,2);
            MAPOD2[a].GetComponent<ie2>().getDame();

        }
	}
	public void setPAN(int a,float b)
	{
		if (a < 0) {
			a = a * -1;
			MAPOD [a] = Instantiate (Pan);
			MAPOD [a].transform.position = new Vector3 (b, -0.08f, 0);
			MAPOD [a].GetComponent<ie2>().setS (a*-1,3);
		} else {
			MAPOD2 [a] = Instantiate (Pan);
			MAPOD2 [a].transform.position = new Vector3 (b, -0.08f, 0);
			MAPOD2 [a].GetComponent<ie2>().setS (a,3);
		}
	}
	public void setPANhai(int a,float b)
	{
		if (a < 0) {
			a = a * -1;
			MAPOD [a] = Instantiate (Pan);
			MAPOD [a].transform.position = new Vector3 (b, -0.08f, 0);
			MAPOD [a].GetComponent<ie2>().setS (a*-1,3);
            MAPOD[a].GetComponent<ie2>().getDame();

        } else {
			MAPOD2 [a] = Instantiate (Pan);
			MAPOD2 [a].transform.position = new Vector3 (b, -0.08f, 0);
			MAPOD2 [a].GetComponent<ie2>().setS (a,3);
            MAPOD2[a].GetComponent<ie2>().getDame();

        }
	}



	/// <summary>
	/// Tracked at y -0.4, with the SaS component receiving the signed index and the unshifted x.
	/// </summary>
	public void setSAKUMOTU(int a,float b)
	{
		if (a < 0) {
			a = a * -1;
			MAPOD [a] = Instantiate (Saku);
			MAPOD [a].transform.position = new Vector3 (b, -0.4f, 0);
			MAPOD [a].GetComponent<SaS> ().setS (a*-1,b);
		} else {
			MAPOD2 [a] = Instantiate (Saku);
			MAPOD2 [a].transform.position = new Vector3 (b, -0.4f, 0);
			MAPOD2 [a].GetComponent<SaS> ().setS (a,b);
		}
	}
	public void setUEKI(int a,float b)
	{
		if (a < 0) {
			a = a * -1;
			MAPOD [a] = Instantiate (Ueki);
			MAPOD [a].transform.position = new Vector3 (b, -0.72f, 0);
			MAPOD [a].GetComponent<UEKIs> ().setS (a*-1,b);
		} else {
			MAPOD2 [a] = Instantiate (Ueki);
			MAPOD2 [a].transform.position = new Vector3 (b, -0.72f, 0);
			MAPOD2 [a].GetComponent<UEKIs> ().setS (a,b);
		}
	}
	/// <summary>
	/// Same as setUEKI, then calls setSSS after setS.
	/// </summary>
	public void setUEKImap(int a,float b)
	{
		if (a < 0) {
			a = a * -1;
			MAPOD [a] = Instantiate (Ueki);
			MAPOD [a].transform.position = new Vector3 (b, -0.72f, 0);
			MAPOD [a].GetComponent<UEKIs> ().setS (a*-1,b);
			MAPOD [a].GetComponent<UEKIs> ().setSSS ();
		} else {
			MAPOD2[a] = Instantiate (Ueki);
			MAPOD2[a].transform.position = new Vector3 (b, -0.72f, 0);
			MAPOD2[a].GetComponent<UEKIs> ().setS (a,b);
			MAPOD2 [a].GetComponent<UEKIs> ().setSSS ();
		}
	}
	/// <summary>
	/// Tracked at y -0.4 through the IsiS component, with no x offset.
	/// </summary>
	public void setISI(int a, float b)
	{
		if (a < 0) {
			a = a*-1;
			MAPOD [a] = Instantiate (Isi);
			MAPOD [a].transform.position = new Vector3 (b, -0.4f, 0);
			MAPOD [a].GetComponent<IsiS> ().setS (a*-1, b);
		} else {
			MAPOD2 [a] = Instantiate (Isi);
			MAPOD2 [a].transform.position = new Vector3 (b, -0.4f, 0);
			MAPOD2 [a].GetComponent<IsiS> ().setS (a, b);
		}
	}
	/// <summary>
	/// The shift direction follows the sign of a, not of b, and moves away from zero. a = -5, b =
	/// -2 lands at -2.32, and a = 5, b = 2 lands at 2.32. setS still receives the unshifted b along
	/// with c and d.
	/// </summary>
	public void setBOX(int a ,float b,int c,int d)
	{
		if (a < 0) {
			a = a * -1;
			MAPOD [a] = Instantiate (Box);
			MAPOD [a].transform.position = new Vector3 ((b - 0.32f), -0.72f, 0);
			MAPOD [a].GetComponent<BOX> ().setS (a*-1,b,c,d);
		} else {
			MAPOD2 [a] = Instantiate (Box);
			MAPOD2 [a].transform.position = new Vector3 ((b + 0.32f), -0.72f, 0);
			MAPOD2 [a].GetComponent<BOX> ().setS (a,b,c,d);
		}
	}
	/// <summary>
	/// Untracked. The shift follows the sign of b and moves 1.92 toward zero, so b = -4 lands at
	/// -2.08. a goes to setS unchanged and is never used as an array index.
	/// </summary>
	public void setFSKO(int a,float b)
	{
		GameObject obj = Instantiate (Fsko);
		if (b < 0){
			obj.transform.position = new Vector3 (b + 1.92f, 0.88f,0);
		}else{
			obj.transform.position = new Vector3 (b- 1.92f, 0.88f,0);
		}
		obj.GetComponent<FSKO> ().setS (a);
	}

	/// <summary>
	/// Untracked, shifted 0.32 toward zero at y -0.08. setGF1 and setGF2 below follow the same
	/// rule.
	/// </summary>
	public void setNORO(float b) {
		GameObject obj = Instantiate (Noro);
		if (b < 0) {
			obj.transform.position = new Vector3 (b + 0.32f,-0.08f, 0);
		} else {
			obj.transform.position = new Vector3 (b -0.32f,-0.08f, 0);
		}
	}

	public void setGF1(float b) {
		GameObject obj = Instantiate (Gf1);
		if (b < 0) {
			obj.transform.position = new Vector3 (b + 0.32f,-0.08f, 0);
		} else {
			obj.transform.position = new Vector3 (b -0.32f,-0.08f, 0);
		}
	}

	public void setGF2(float b) {
		GameObject obj = Instantiate (Gf2);
		if (b < 0) {
			obj.transform.position = new Vector3 (b + 0.32f,-0.08f, 0);
		} else {
			obj.transform.position = new Vector3 (b -0.32f,-0.08f, 0);
		}
	}

	/// <summary>
	/// Same as setNORO, but with a 0.64 shift, so b = 1 lands at 0.36.
	/// </summary>
	public void setDG(float b) {
		GameObject obj = Instantiate (DarkG);
		if (b < 0) {
			obj.transform.position = new Vector3 (b + 0.64f,-0.08f, 0);
		} else {
			obj.transform.position = new Vector3 (b -0.64f,-0.08f, 0);
		}
	}

	/// <summary>
	/// Shifted 0.32 toward zero, but placed at the higher y of 0.24.
	/// </summary>
	public void setZST(float b) {
		GameObject obj = Instantiate (ZonbiT);
		if (b < 0) {
			obj.transform.position = new Vector3 (b + 0.32f,0.24f, 0);
		} else {
			obj.transform.position = new Vector3 (b -0.32f,0.24f, 0);
		}
	}

	/// <summary>
	/// This three-argument overload clones ASIBA, not Kabe, and forwards c to the ASIBA component.
	/// C# chooses between it and the two-argument setKabe1 by argument count alone.
	/// </summary>
	public void setKabe1(int a,float b,int c)
	{
		if (a < 0) {
			a = a * -1;
			MAPOD [a] = Instantiate (ASIBA);
			MAPOD [a].transform.position = new Vector3 (b, -0.4f, 0);
			MAPOD [a].GetComponent<ASIBA> ().setS (a*-1,b,c);
		} else {
			MAPOD2 [a] = Instantiate (ASIBA);
			MAPOD2 [a].transform.position = new Vector3 (b, -0.4f, 0);
			MAPOD2 [a].GetComponent<ASIBA> ().setS (a,b,c);
		}
	}
	/// <summary>
	/// The shift follows the sign of a and moves 0.32 toward zero. Unlike setBOX, it passes the
	/// shifted x to setS, so a = -3, b = -5 gives -4.68 for both the position and setS.
	/// </summary>
	public void setASIBA2(int a,float b,int c)
	{
		if (a < 0) {
			a = a * -1;
			MAPOD [a] = Instantiate (ASIBA2);
			MAPOD [a].transform.position = new Vector3 (b +0.32f, -0.07f, 0);
			MAPOD [a].GetComponent<ASIBA2> ().setS (a * -1, b + 0.32f, c);
		} else {
			MAPOD2 [a] = Instantiate (ASIBA2);
			MAPOD2 [a].transform.position = new Vector3 (b - 0.32f, -0.07f, 0);
			MAPOD2 [a].GetComponent<ASIBA2> ().setS (a, b - 0.32f, c);
		}
	}
	/// <summary>
	/// Untracked and always placed at x 0, y 0.88; only c reaches the component.
	/// </summary>
	public void setASIBA3(int c)
	{
		GameObject obj = Instantiate (ASIBA3);
		obj.transform.position = new Vector3 (0, 0.88f, 0);
		obj.GetComponent<ASIBA3> ().setS (c);
	}
	/// <summary>
	/// Placed at b, y 0.88, and stored in neither array. setS receives a with its sign intact.
	/// </summary>
	public void setASIBA4(int a,float b)
	{
		GameObject obj = Instantiate (ASIBA4);
		if (a < 0) {
			obj.transform.position = new Vector3 (b+0, 0.88f, 0);
		} else {
			obj.transform.position = new Vector3 (b-0, 0.88f, 0);
		}
		obj.GetComponent<ASIBA4> ().setS (a, b);
	}
	/// <summary>
	/// Kabe1 to Kabe5 differ only in the prefab and in the kind number 1 to 5 passed as setS's
	/// third argument. They all use the KABE1 component, and only negative-side instances are
	/// mirrored.
	/// </summary>
	public void setKabe1(int a,float b)
	{
		if (a < 0) {
			a = a * -1;
			MAPOD [a] = Instantiate (Kabe);
			MAPOD [a].transform.position = new Vector3 (b, -0.4f, 0);
			MAPOD [a].transform.localScale = new Vector3 (-1, 1, 1);
			MAPOD [a].GetComponent<KABE1> ().setS (a*-1,b,1);
		} else {
			MAPOD2 [a] = Instantiate (Kabe);
			MAPOD2 [a].transform.position = new Vector3 (b, -0.4f, 0);
			MAPOD2 [a].GetComponent<KABE1> ().setS (a,b,1);
		}
	}
	public void setKabe2(int a,float b)
	{
		if (a < 0) {
			a = a * -1;
			MAPOD [a] = Instantiate (Kabe2);
			MAPOD [a].transform.position = new Vector3 (b, -0.4f, 0);
			MAPOD [a].transform.localScale = new Vector3 (-1, 1, 1);
			MAPOD [a].GetComponent<KABE1> ().setS (a*-1,b,2);
		} else {
			MAPOD2 [a] = Instantiate (Kabe2);
			MAPOD2 [a].transform.position = new Vector3 (b, -0.4f, 0);
			MAPOD2 [a].GetComponent<KABE1> ().setS (a,b,2);
		}
	}
	public void setKabe3(int a,float b)
	{
		if (a < 0) {
			a = a * -1;
			MAPOD [a] = Instantiate (Kabe3);
			MAPOD [a].transform.position = new Vector3 (b, -0.4f, 0);
			MAPOD [a].transform.localScale = new Vector3 (-1, 1, 1);
			MAPOD [a].GetComponent<KABE1> ().setS (a*-1,b,3);
		} else {
			MAPOD2 [a] = Instantiate (Kabe3);
			MAPOD2 [a].transform.position = new Vector3 (b, -0.4f, 0);
			MAPOD2 [a].GetComponent<KABE1> ().setS (a,b,3);
		}
	}
	public void setKabe4(int a,float b)
	{
		if (a < 0) {
			a = a * -1;
			MAPOD [a] = Instantiate (Kabe4);
			MAPOD [a].transform.position = new Vector3 (b, -0.4f, 0);
			MAPOD [a].transform.localScale = new Vector3 (-1, 1, 1);
			MAPOD [a].GetComponent<KABE1> ().setS (a*-1,b,4);
		} else {
			MAPOD2 [a] = Instantiate (Kabe4);
			MAPOD2 [a].transform.position = new Vector3 (b, -0.4f, 0);
			MAPOD2 [a].GetComponent<KABE1> ().setS (a,b,4);
		}
	}
	public void setKabe5(int a,float b)
	{
		if (a < 0) {
			a = a * -1;
			MAPOD [a] = Instantiate (Kabe5);
			MAPOD [a].transform.position = new Vector3 (b, -0.4f, 0);
			MAPOD [a].transform.localScale = new Vector3 (-1, 1, 1);
			MAPOD [a].GetComponent<KABE1> ().setS (a*-1,b,5);
		} else {
			MAPOD2 [a] = Instantiate (Kabe5);
			MAPOD2 [a].transform.position = new Vector3 (b, -0.4f, 0);
			MAPOD2 [a].GetComponent<KABE1> ().setS (a,b,5);
		}
	}



	/// <summary>
	/// Matches setKabe1, except that setLoad precedes setS. loadKabe2 to loadKabe5 repeat this with
	/// kinds 2 to 5 and their own prefabs.
	/// </summary>
	public void loadKabe1(int a,float b)
	{
		if (a < 0) {
			a = a * -1;
			MAPOD [a] = Instantiate (Kabe);
			MAPOD [a].transform.position = new Vector3 (b, -0.4f, 0);
			MAPOD [a].transform.localScale = new Vector3 (-1, 1, 1);
			MAPOD [a].GetComponent<KABE1> ().setLoad ();
			MAPOD [a].GetComponent<KABE1> ().setS (a*-1,b,1);
		} else {
			MAPOD2 [a] = Instantiate (Kabe);
			MAPOD2 [a].transform.position = new Vector3 (b, -0.4f, 0);
			MAPOD2 [a].GetComponent<KABE1> ().setLoad ();
			MAPOD2 [a].GetComponent<KABE1> ().setS (a,b,1);
		}
	}
	public void loadKabe2(int a,float b)
	{
		if (a < 0) {
			a = a * -1;
			MAPOD [a] = Instantiate (Kabe2);
			MAPOD [a].transform.position = new Vector3 (b, -0.4f, 0);
			MAPOD [a].transform.localScale = new Vector3 (-1, 1, 1);
			MAPOD [a].GetComponent<KABE1> ().setLoad ();
			MAPOD [a].GetComponent<KABE1> ().setS (a*-1,b,2);
		} else {
			MAPOD2 [a] = Instantiate (Kabe2);
			MAPOD2 [a].transform.position = new Vector3 (b, -0.4f, 0);
			MAPOD2 [a].GetComponent<KABE1> ().setLoad ();
			MAPOD2 [a].GetComponent<KABE1> ().setS (a,b,2);
		}
	}
	public void loadKabe3(int a,float b)
	{
		if (a < 0) {
			a = a * -1;
			MAPOD [a] = Instantiate (Kabe3);
			MAPOD [a].transform.position = new Vector3 (b, -0.4f, 0);
			MAPOD [a].transform.localScale = new Vector3 (-1, 1, 1);
			MAPOD [a].GetComponent<KABE1> ().setLoad ();
			MAPOD [a].GetComponent<KABE1> ().setS (a*-1,b,3);
		} else {
			MAPOD2 [a] = Instantiate (Kabe3);
			MAPOD2 [a].transform.position = new Vector3 (b, -0.4f, 0);
			MAPOD2 [a].GetComponent<KABE1> ().setLoad ();
			MAPOD2 [a].GetComponent<KABE1> ().setS (a,b,3);
		}
	}
	public void loadKabe4(int a,float b)
	{
		if (a < 0) {
			a = a * -1;
			MAPOD [a] = Instantiate (Kabe4);
			MAPOD [a].transform.position = new Vector3 (b, -0.4f, 0);
			MAPOD [a].transform.localScale = new Vector3 (-1, 1, 1);
			MAPOD [a].GetComponent<KABE1> ().setLoad ();
			MAPOD [a].GetComponent<KABE1> ().setS (a*-1,b,4);
		} else {
			MAPOD2 [a] = Instantiate (Kabe4);
			MAPOD2 [a].transform.position = new Vector3 (b, -0.4f, 0);
			MAPOD2 [a].GetComponent<KABE1> ().setLoad ();
			MAPOD2 [a].GetComponent<KABE1> ().setS (a,b,4);
		}
	}
	public void loadKabe5(int a,float b)
	{
		if (a < 0) {
			a = a * -1;
			MAPOD [a] = Instantiate (Kabe5);
			MAPOD [a].transform.position = new Vector3 (b, -0.4f, 0);
			MAPOD [a].transform.localScale = new Vector3 (-1, 1, 1);
			MAPOD [a].GetComponent<KABE1> ().setLoad ();
			MAPOD [a].GetComponent<KABE1> ().setS (a*-1,b,5);
		} else {
			MAPOD2 [a] = Instantiate (Kabe5);
			MAPOD2 [a].transform.position = new Vector3 (b, -0.4f, 0);
			MAPOD2 [a].GetComponent<KABE1> ().setLoad ();
			MAPOD2 [a].GetComponent<KABE1> ().setS (a,b,5);
		}
	}






	/// <summary>
	/// The EnHous spawners are untracked. Each passes a kind code and imikN to setS: 1 for Su, 2
	/// for RoA to RoE, 3 for TyoA to TyoC, 4 for Do, 5 for SudaA and SudaB, 6 for Hitu and 7 for
	/// MAYA. x moves toward zero by an amount set per prefab; here xx = -3 lands at -2.36.
	/// </summary>
	public void setEnHousSu(int imikN , float xx)
    {
        GameObject obj = Instantiate(EnHousSu);
        if (xx < 0)
            obj.transform.position = new Vector3(xx + 0.64f, 0.24f, 0);
        else
            obj.transform.position = new Vector3(xx - 0.64f, 0.24f, 0);

            // This runs after either branch, because the if/else above governs only the single
            // position statement.
            obj.GetComponent<EnHous>().setS(1, imikN);
    }

    /// <summary>
    /// RoA to RoE share a 0.32 shift toward zero at y -0.08, so xx = 2 lands at 1.68.
    /// </summary>
    public void setEnHousRoA(int imikn,float xx)
    {
        GameObject obj = Instantiate(EnHousRoA);
        if (xx < 0)
            obj.transform.position = new Vector3(xx + 0.32f, -0.08f, 0);
        else
            obj.transform.position = new Vector3(xx - 0.32f, -0.08f, 0);

        obj.GetComponent<EnHous>().setS(2,imikn);
    }
	public void setEnHousRoB(int imikn,float xx)
	{
		GameObject obj = Instantiate(EnHousRoB);
		if (xx < 0)
			obj.transform.position = new Vector3(xx + 0.32f, -0.08f, 0);
		else
			obj.transform.position = new Vector3(xx - 0.32f, -0.08f, 0);

		obj.GetComponent<EnHous>().setS(2,imikn);
	}
	public void setEnHousRoC(int imikn,float xx)
	{
		GameObject obj = Instantiate(EnHousRoC);
		if (xx < 0)
			obj.transform.position = new Vector3(xx + 0.32f, -0.08f, 0);
		else
			obj.transform.position = new Vector3(xx - 0.32f, -0.08f, 0);

		obj.GetComponent<EnHous>().setS(2,imikn);
	}
	public void setEnHousRoD(int imikn,float xx)
	{
		GameObject obj = Instantiate(EnHousRoD);
		if (xx < 0)
			obj.transform.position = new Vector3(xx + 0.32f, -0.08f, 0);
		else
			obj.transform.position = new Vector3(xx - 0.32f, -0.08f, 0);

		obj.GetComponent<EnHous>().setS(2,imikn);
	}
	public void setEnHousRoE(int imikn,float xx)
	{
		GameObject obj = Instantiate(EnHousRoE);
		if (xx < 0)
			obj.transform.position = new Vector3(xx + 0.32f, -0.08f, 0);
		else
			obj.transform.position = new Vector3(xx - 0.32f, -0.08f, 0);

		obj.GetComponent<EnHous>().setS(2,imikn);
	}
	/// <summary>
	/// TyoA to TyoC shift 1.92 toward zero at y -0.08, so xx = -5 lands at -3.08.
	/// </summary>
	public void setEnHousTyoA(int imikn ,float xx)
	{
		GameObject obj = Instantiate(EnHousTyoA);
		if (xx < 0)
			obj.transform.position = new Vector3(xx + 1.92f, -0.08f, 0);
		else
			obj.transform.position = new Vector3(xx - 1.92f, -0.08f, 0);
		obj.GetComponent<EnHous>().setS (3, imikn);
	}
	public void setEnHousTyoB(int imikn , float xx)
    {
        GameObject obj = Instantiate(EnHousTyoB);
        if (xx < 0)
            obj.transform.position = new Vector3(xx + 1.92f, -0.08f, 0);
        else
            obj.transform.position = new Vector3(xx - 1.92f, -0.08f, 0);
            obj.GetComponent<EnHous>().setS(3, imikn);
    }
	public void setEnHousTyoC(int imikn , float xx)
	{
		GameObject obj = Instantiate(EnHousTyoC);
		if (xx < 0)
			obj.transform.position = new Vector3(xx + 1.92f, -0.08f, 0);
		else
			obj.transform.position = new Vector3(xx - 1.92f, -0.08f, 0);
		obj.GetComponent<EnHous>().setS(3, imikn);
	}

	/// <summary>
	/// Uses the same 1.92 toward-zero shift but at the higher y of 0.88.
	/// </summary>
	public void setEnHousDo(int imikn , float xx)
	{
		GameObject obj = Instantiate(EnHousDo);
		if (xx < 0)
			obj.transform.position = new Vector3(xx + 1.92f, 0.88f, 0);
		else
			obj.transform.position = new Vector3(xx - 1.92f, 0.88f, 0);

		obj.GetComponent<EnHous>().setS(4,imikn);
	}

	public void setEnHousSudaA(int imikn ,float xx)
    {
        // Mirrored on the non-negative side only, the reverse of the Kabe and YAGURA spawners,
        // which mirror negative-side objects. The braces keep the scale change inside the else
        // branch.
        GameObject obj = Instantiate(EnHousSudaA);
        if (xx < 0)
            obj.transform.position = new Vector3(xx + 1.92f, 0.88f, 0);
        else
       {
            obj.transform.position = new Vector3(xx - 1.92f, 0.88f, 0);
            obj.transform.localScale = new Vector3(-1, 1, 1);
        }
        obj.GetComponent<EnHous>().setS(5, imikn);   
    }
	public void setEnHousSudaB(int imikn , float xx)
    {
        GameObject obj = Instantiate(EnHousSudaB);
        if (xx < 0)
            obj.transform.position = new Vector3(xx + 1.92f, 0.88f, 0);
        else
        {
            obj.transform.position = new Vector3(xx - 1.92f, 0.88f, 0);
            obj.transform.localScale = new Vector3(-1, 1, 1);
        }
        obj.GetComponent<EnHous>().setS(5, imikn);
    }
	/// <summary>
	/// No shift: the object is placed exactly at xx on either side.
	/// </summary>
	public void setEnHousHitu(int imikn,float xx)
	{
		GameObject obj = Instantiate(EnHousHitu);
		if (xx < 0)
			obj.transform.position = new Vector3(xx, -0.08f, 0);
		else
			obj.transform.position = new Vector3(xx, -0.08f, 0);
		obj.GetComponent<EnHous>().setS(6, imikn);
	}
	/// <summary>
	/// Shifted 1.92 toward zero at y 0.88, like Do, but sent kind code 7.
	/// </summary>
	public void setEnHousMAYA(int imikn , float xx)
	{
		GameObject obj = Instantiate(EnHousMAYA);
		if (xx < 0)
			obj.transform.position = new Vector3(xx + 1.92f, 0.88f, 0);
		else
			obj.transform.position = new Vector3(xx - 1.92f, 0.88f, 0);
		
		obj.GetComponent<EnHous>().setS(7, imikn);
	}



	/// <summary>
	/// Uses the same sign mapping as the spawners, so pass the signed index used at creation: -7
	/// destroys MAPOD[7] and 7 destroys MAPOD2[7]. The slot keeps the destroyed reference, which
	/// Unity's overloaded == then reports as null. Indexes outside -199 to 199 throw.
	/// </summary>
	public void DeObj(int a)
	{
		if (a < 0) {
			a = a * -1;
			Destroy (MAPOD[a]);
		} else {
			Destroy (MAPOD2[a]);
		}
	}
}
