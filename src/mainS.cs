/*
 * Drives the player's tile-by-tile interaction on a one-dimensional strip split at x = 0 into two
 * arrays: gs.MAPd for the left, indexed by distance from the origin, and gs.MAPd2 for the right.
 * Start clears both arrays and runs one setMAP routine, chosen by the stage number, to lay out
 * scenery and write tile codes. It then either seeds a new run or restores saved characters,
 * objects and player position through Easy Save. Each frame Update turns the player's x into a
 * tile index, redraws the action icons and costs when that index changes, and while W is held
 * fills a gauge that performs the tile's or the menu's action once it passes 1. S cycles the
 * shared choice in opt, which both the W handler and the icon placement read, so the two must stay
 * in step.
 */
using UnityEngine;
public class mainS : MonoBehaviour
{
	/// <summary>
	/// Scene components are looked up once in Start, and every other method uses them without
	/// checking, so they rely on Start having run before the first Update.
	/// </summary>
	TopGameSystem tgs;
 	HaiSys hs;
 	Icon icon;
 	GameObject PC;
 	GameSys gs;
	SEsys SE;

	/// <summary>
	/// Scratch x coordinate reused by the ground and back-bush loops; it carries no meaning between
	/// calls.
	/// </summary>
	float Xm;
	/// <summary>
	/// Absolute tile index seen on the previous frame. Update compares it with the new index so
	/// that the tile-entry code runs once per change of tile rather than every frame.
	/// </summary>
	int move;
	/// <summary>
	/// Signed tile index: 0 or negative on the left, so left tile n gives PCx = -n. Icon x
	/// positions are built from it as PCx * 0.64 - 0.32 on the left and PCx * 0.64 + 0.32 on the
	/// right, the centre of the 0.64-wide tile.
	/// </summary>
	int PCx;
	/// <summary>
	/// Hold-to-act progress. Each held frame adds 1.5 × deltaTime and an action fires once it
	/// passes 1, so a hold takes about two thirds of a second. Releasing W sets it back to 0.
	/// </summary>
	float Btime;
	/// <summary>
	/// Tile code under the player, read from whichever array matches the player's side. 0 is the
	/// only code on which the menu can be opened.
	/// </summary>
	int deta = 0;
	/// <summary>
	/// Current choice, shared by several menus: 1 to 5 in the W menu, 1 to 3 on code 2 and code 21
	/// tiles, 1 or 2 on code 18 tiles. Entering a code 2 tile, or a code 18 or 21 tile at rKLevel 4
	/// or more, resets it to 1, but opening the W menu does not, so the menu opens on whatever
	/// choice was last held.
	/// </summary>
	int opt = 1;
	/// <summary>
	/// Set only by KABEIcon when a code 11 to 15 tile is entered: 1 if the tile's HP equals its
	/// type's maximum, else 0. KABEUP reads it later, so it reflects the HP seen on entry, not the
	/// HP when W is held.
	/// </summary>
	int mode;
	/// <summary>
	/// Player position, refreshed at the top of every Update and also read by mopt and the KABE
	/// methods.
	/// </summary>
	Vector3 z;
	/// <summary>
	/// Menu icon x positions, set when the menu opens: m3 = x - 0.54, m1 = x - 0.27, m4 = x, m2 = x
	/// + 0.27, m5 = x + 0.54. opt 1 to 5 point at m1 to m5, so S moves the cursor to -0.27, +0.27,
	/// -0.54, 0, +0.54 around the player. pcX uses m4 as the player's x at opening.
	/// </summary>
	float m1 = 0;
	float m2 = 0;
	float m3 = 0;
	float m4 = 0;
	float m5 = 0;
	void Start () 
	{
		// GameObject.Find returns null when no object has the name, and the chained GetComponent
		// call then throws, so each named object must be in the scene with its component.
		tgs = GameObject.Find ("TopGameSystem").GetComponent<TopGameSystem> ();
		hs = GameObject.Find ("HaiSys").GetComponent<HaiSys>();
		PC = GameObject.Find ("PC");
		icon = GameObject.Find ("Icon").GetComponent<Icon> ();
		gs = GameObject.Find ("GameSys").GetComponent<GameSys>();
		SE = Camera.main.gameObject.GetComponent<SEsys> ();

		PCx = 0;
		move = 0;
		Btime = 0f;
		opt = 1;
		// Indices 0 to 199 of both arrays are cleared before the stage setup, which writes only
		// the tiles it uses. Every tile it does not write stays 0, the empty code on which the W
		// menu can open.
		for (int i = 0; i < 200; i++)
		{
			gs.MAPd (i, 0);
		}
		for (int i = 0; i < 200; i++)
		{
			gs.MAPd2 (i, 0);
		}
		// Stages 1 to 5 pick the main layouts and 6 and 7 the two extra layouts. Any other value
		// places nothing and leaves every cleared tile at 0.
		switch (tgs.rNowStage ()) 
		{
			case 1:
				setMAP1 ();
			    break;
			case 2:
				setMAP2 ();
			    break;
			case 3:
				setMAP3 ();
			    break;
			case 4:
				setMAP4 ();
			    break;
			case 5:
				setMAP5 ();
			    break;
			case 6:
				setMAPEX1 ();
			    break;
			case 7:
				setMAPEX2 ();
			    break;
		}
		// rToto 0 is a new run; the stage setups also plant their trees only in this case.
		// Otherwise the saved character arrays, object data and player position are loaded after
		// the layout has been written, so the layout must not depend on them.
		if (gs.rToto () == 0)
		{
			if (tgs.rFSon () == 1) 
			{
				gs.setFScount (1);
			}
		} 
		else 
		{
			// The two assignments leave the time scale at 1 before the saved data is applied.
			Time.timeScale = 0;
			Time.timeScale = 1;
			gs.loadCharaX (ES3.Load<Vector3[]> ("saveCharaX"));
			gs.loadCharaRL (ES3.Load<int[]> ("saveCharaRL"));
			gs.loadCharaN (ES3.Load<int[]> ("saveCharaN"));
			gs.loadChaN (ES3.Load<int> ("saveChaN"));
			gs.loadObject ();
			PC.transform.position = ES3.Load<Vector3> ("savePC");
		}
		tgs.setStaStar (1);
		gs.setStaStar(1);

	}
	/// <summary>
	/// Each frame does four steps in order: locate the tile, refresh icons on a tile change, handle
	/// W (open the menu, or hold to act), then handle S (cycle the choice). The W-hold block runs
	/// before the S block, so a choice changed by S is first used on the next frame.
	/// </summary>
	void Update () {
		z = PC.transform.position;
		int pc;
		// Left of the origin the index is rounded toward zero and then negated. Example: x = -1.0
		// gives -1.5625, ceil -1, so PCx = -1 and pc = 1, left tile 1 spanning (-1.28, -0.64] with
		// centre -0.96 = PCx * 0.64 - 0.32. Any x in (-0.64, 0) gives pc = 0.
		if (z.x < 0) 
		{
			pc = Mathf.CeilToInt (z.x * 100 / 64);
			PCx = pc;
			pc = pc * -1;
			deta = gs.rMAPd (pc);
		}
		else 
		{
			// On the right, x = 1.0 gives floor(1.5625) = 1, tile 1 spanning [0.64, 1.28) with
			// centre 0.96 = PCx * 0.64 + 0.32. Both arrays count outward from the origin, so pc is
			// never negative.
			pc = Mathf.FloorToInt (z.x * 100 / 64); 
			PCx = pc;
			deta = gs.rMAPd2 (pc);
		}
			
		if (pc != move) 
		{
			// Clears whatever the previous tile showed. An open W menu is closed here, so the menu
			// never stays open after the player moves to another tile.
			if (gs.Menu () == 1) 
			{
				gs.MenuONOFF ();
				 icon.IconDM ();
				 gs.costD ();

			}
			else
			{
				icon.IconD ();
				 gs.costD ();
			}
			// Each case places the action icons for the new tile's code and shows its price. For
			// most codes the price shown matches what the W-hold switch below spends for the same
			// code, so a change to one needs the same change in the other.
			switch (deta) 
				{
					case 20:
					    break;
					case 2:
						// Code 2 tiles are fixed at left tiles 1 and 2 by setKyo, so these icons
						// use fixed x positions rather than PCx. Entry resets opt to 1, whose
						// price is 1 Zinzai and 1 Syoku.
						opt = 1;
						icon.IconRo (-1.92f);
						icon.IconAr (-1.28f);
						icon.IconTate (-0.64f);
						icon.IconGe (-1.92f);
						icon.IconOpt (-1.92f);
						gs.costZinzai (1);
					    gs.costSyoku (1);
						break;
					case 3:
					    // Code 3 shows the price of the next rKLevel step: level 1 costs 10
					    // Mokuzai, 2 costs 15 Mokuzai and 5 Sekizai, 3 costs 20 and 10, 4 costs 20
					    // and 15. At 5 or more nothing is shown. The icons sit at a fixed x of
					    // 1.28 because setKyo puts code 3 on right tiles 1 and 2.
					    if (gs.rKLevel () >= 5) {
					    } else {
					    if (gs.rKLevel () == 1) {
					    gs.costMokuzai (10);
					    }
					    if (gs.rKLevel () == 2) {
					    gs.costMokuzai (15);
					    gs.costSekizai (5);
					    }
					    if (gs.rKLevel () == 3) {
					    gs.costMokuzai (20);
					    gs.costSekizai (10);
					    }
					    if (gs.rKLevel () == 4) {
					    gs.costMokuzai (20);
					    gs.costSekizai (15); 
					    }
					    icon.IconUp (1.28f);
						icon.IconGe (1.28f);
						icon.IconOpt (1.28f);
				    }
					break;
					case 5:
						// Most cases below share this placement at the tile centre: PCx * 0.64 -
						// 0.32 on the left or PCx * 0.64 + 0.32 on the right. For example, right
						// tile 3 is centred at 2.24.
						if (z.x < 0) {
						icon.IconRo (PCx * 0.64f - 0.32f);
						icon.IconGe (PCx * 0.64f - 0.32f);
						icon.IconOpt (PCx * 0.64f - 0.32f);
						} else {
						icon.IconRo (PCx * 0.64f + 0.32f);
						icon.IconGe (PCx * 0.64f + 0.32f);
						icon.IconOpt (PCx * 0.64f + 0.32f);
						}
						break;
					case 7:
						if (z.x < 0) {
						icon.IconUp (PCx * 0.64f - 0.32f);
						icon.IconGe (PCx * 0.64f - 0.32f);
						icon.IconOpt (PCx * 0.64f - 0.32f);
						} else {
						icon.IconUp (PCx * 0.64f + 0.32f);
						icon.IconGe (PCx * 0.64f + 0.32f);
						icon.IconOpt (PCx * 0.64f + 0.32f);
						}
						break;
					case 8:
						if (z.x < 0) {
						icon.IconRo (PCx * 0.64f - 0.32f);
						icon.IconGe (PCx * 0.64f - 0.32f);
						icon.IconOpt (PCx * 0.64f - 0.32f);
						} else {
						icon.IconRo (PCx * 0.64f + 0.32f);
						icon.IconGe (PCx * 0.64f + 0.32f);
						icon.IconOpt (PCx * 0.64f + 0.32f);
						}
						break;
					case 100:
						// A code 100 tile offers an action only when its HP entry is 9999, the
						// value the code 8 action writes. Other 100 tiles show nothing.
						if (z.x < 0) {
					    if (gs.rMAPHP (pc) == 9999) {
					    icon.IconRo (PCx * 0.64f - 0.32f);
						icon.IconGe (PCx * 0.64f - 0.32f);
						icon.IconOpt (PCx * 0.64f - 0.32f);
					    }
				        } else {
					    if (gs.rMAPHP2 (pc) == 9999) {
					    icon.IconRo (PCx * 0.64f + 0.32f);
						icon.IconGe (PCx * 0.64f + 0.32f);
						icon.IconOpt (PCx * 0.64f + 0.32f);
					    }
				        }
					    break;
					case 11://壁
						// Codes 11 to 15 pass KABE types 1 to 5 to KABEIcon, which also sets mode
						// for KABEUP.
						KABEIcon(1,pc);
						break;
			        case 12:
						    KABEIcon(2,pc);
						    break;
			        case 13:
						    KABEIcon(3,pc);
						    break;
					case 14:
						    KABEIcon(4,pc);
						    break;
				    case 15:
						    KABEIcon(5,pc);
						    break;
				    case 16:
					    // Codes 16, 17, 18 and 21 need rKLevel of at least 2, 3, 4 and 4. Below
					    // that the tile shows nothing and the matching hold case does nothing.
					    if (gs.rKLevel () >= 2) {
					    if (z.x < 0) {
						icon.IconUp (PCx * 0.64f - 0.32f);
						icon.IconGe (PCx * 0.64f - 0.32f);
						icon.IconOpt (PCx * 0.64f - 0.32f);
						} else {
						icon.IconUp (PCx * 0.64f + 0.32f);
						icon.IconGe (PCx * 0.64f + 0.32f);
						icon.IconOpt (PCx * 0.64f + 0.32f);
						}
						gs.costMokuzai (8);
					    }
						break;
					case 17:
					    if (gs.rKLevel () >= 3) {
					    if (z.x < 0) {
						icon.IconUp (PCx * 0.64f - 0.32f);
						icon.IconGe (PCx * 0.64f - 0.32f);
						icon.IconOpt (PCx * 0.64f - 0.32f);
						} else {
						icon.IconUp (PCx * 0.64f + 0.32f);
						icon.IconGe (PCx * 0.64f + 0.32f);
						icon.IconOpt (PCx * 0.64f + 0.32f);
						}
						gs.costSekizai (3);
						gs.costMokuzai (3);
					    }
						break;
					case 18:
					    // Code 18 shows two choices half a tile either side of the centre. The
					    // cursor starts on the inner-left one (opt 1), and the S block moves it by
					    // the same offsets.
					    if (gs.rKLevel () >= 4) {
					    if (z.x < 0) {
						 icon.IconKisi (PCx * 0.64f - 0.32f - 0.32f);
						 icon.IconMahou (PCx * 0.64f - 0.32f + 0.32f);
						 icon.IconGe (PCx * 0.64f - 0.32f - 0.32f);
						 icon.IconOpt (PCx * 0.64f - 0.32f - 0.32f);
						} else {
						 icon.IconKisi (PCx * 0.64f + 0.32f - 0.32f);
						 icon.IconMahou (PCx * 0.64f + 0.32f + 0.32f);
						 icon.IconGe (PCx * 0.64f + 0.32f - 0.32f);
						 icon.IconOpt (PCx * 0.64f + 0.32f - 0.32f);
						}
						opt = 1;
						gs.costSekizai(10);
					    }
						break;
					case 19:
						// Code 19 is offered only while the tile's HP entry is 0.
						if (z.x < 0) {
					    if (gs.rMAPHP (pc) == 0) {
						icon.IconUp (PCx * 0.64f - 0.32f);
						icon.IconGe (PCx * 0.64f - 0.32f);
						icon.IconOpt (PCx * 0.64f - 0.32f);
						gs.costSekizai(15);
					    }
					    } else {
					    if (gs.rMAPHP2 (pc) == 0) {
					    icon.IconUp(PCx * 0.64f + 0.32f);
						icon.IconGe (PCx * 0.64f + 0.32f);
						icon.IconOpt (PCx * 0.64f + 0.32f); 
						gs.costSekizai(15);
					    }
				        }
						break; 
					case 21:
					    // Code 21 shows three choices at centre - 0.64, centre and centre + 0.64,
					    // with the cursor starting on the first.
					    if (gs.rKLevel () >= 4) {
					    if (z.x < 0) {
						icon.IconsAct(PCx * 0.64f - 0.32f - 0.64f);
						icon.IconsSp (PCx * 0.64f - 0.32f);
						icon.IconsHP (PCx * 0.64f - 0.32f + 0.64f);
						icon.IconGe (PCx * 0.64f - 0.32f - 0.64f);
						icon.IconOpt (PCx * 0.64f - 0.32f - 0.64f);
						} else {
						icon.IconsAct(PCx * 0.64f + 0.32f - 0.64f);
						icon.IconsSp (PCx * 0.64f + 0.32f);
						icon.IconsHP (PCx * 0.64f + 0.32f + 0.64f);
						icon.IconGe (PCx * 0.64f + 0.32f - 0.64f);
						icon.IconOpt (PCx * 0.64f + 0.32f - 0.64f);
						}
						opt = 1;
						gs.costMokuzai (10);
					    }
						break;
			    case 22:
				        // Code 22 has no condition. Its hold action rewrites the tile to code 21,
				        // so the next entry shows the code 21 choices instead.
				        if (z.x < 0) {
						icon.IconMu (PCx * 0.64f - 0.32f);
						icon.IconGe (PCx * 0.64f - 0.32f);
						icon.IconOpt (PCx * 0.64f - 0.32f);
						} else {
						icon.IconMu (PCx * 0.64f + 0.32f);
						icon.IconGe (PCx * 0.64f + 0.32f);
						icon.IconOpt (PCx * 0.64f + 0.32f);
						}
					gs.costSyoku (2);
					    break;
				case 23:
						if (z.x < 0) {
						icon.IconRo (PCx * 0.64f - 0.32f);
						icon.IconGe (PCx * 0.64f - 0.32f);
						icon.IconOpt (PCx * 0.64f - 0.32f);
						} else {
						icon.IconRo (PCx * 0.64f + 0.32f);
						icon.IconGe (PCx * 0.64f + 0.32f);
						icon.IconOpt (PCx * 0.64f + 0.32f);
						}
						gs.costMokuzai(5);
						break;
				case 24:
					    if (z.x < 0) {
						icon.IconUp (PCx * 0.64f - 0.32f);
						icon.IconGe (PCx * 0.64f - 0.32f);
						icon.IconOpt (PCx * 0.64f - 0.32f);
						} else {
						icon.IconUp (PCx * 0.64f + 0.32f);
						icon.IconGe (PCx * 0.64f + 0.32f);
						icon.IconOpt (PCx * 0.64f + 0.32f);
						}
						break;
                case 25:
						if (z.x < 0) {
						icon.IconRo (PCx * 0.64f - 0.32f);
						icon.IconGe (PCx * 0.64f - 0.32f);
						icon.IconOpt (PCx * 0.64f - 0.32f);
						} else {
						icon.IconRo (PCx * 0.64f + 0.32f);
						icon.IconGe (PCx * 0.64f + 0.32f);
						icon.IconOpt (PCx * 0.64f + 0.32f);
						}
						gs.costMokuzai(30);
						break;
				case 26:
						// Codes 26, 35 and 40 are written beside the code 25, NORO, DG and GF
						// anchor tiles in the stage setups. They, like 27, 29, 31 and 33, show
						// nothing.
						icon.IconD ();
						gs.costD ();
						break;
				case 27:
						icon.IconD ();
						gs.costD ();
						break;
				case 28:
						if (z.x < 0) {
						icon.IconRo (PCx * 0.64f - 0.32f);
						icon.IconGe (PCx * 0.64f - 0.32f);
						icon.IconOpt (PCx * 0.64f - 0.32f);
						} else {
						icon.IconRo (PCx * 0.64f + 0.32f);
						icon.IconGe (PCx * 0.64f + 0.32f);
						icon.IconOpt (PCx * 0.64f + 0.32f);
						}
						gs.costMokuzai(3);
						break;
				case 29:
						icon.IconD ();
						gs.costD ();
						break;
				case 30:
						if (z.x < 0) {
						icon.IconRo (PCx * 0.64f - 0.32f);
						icon.IconGe (PCx * 0.64f - 0.32f);
						icon.IconOpt (PCx * 0.64f - 0.32f);
						} else {
						icon.IconRo (PCx * 0.64f + 0.32f);
						icon.IconGe (PCx * 0.64f + 0.32f);
						icon.IconOpt (PCx * 0.64f + 0.32f);
						}
						gs.costMokuzai(3);
						break;
				case 31:
						icon.IconD ();
						gs.costD ();
						break;
				case 32:
						if (z.x < 0) {
						icon.IconRo (PCx * 0.64f - 0.32f);
						icon.IconGe (PCx * 0.64f - 0.32f);
						icon.IconOpt (PCx * 0.64f - 0.32f);
						} else {
						icon.IconRo (PCx * 0.64f + 0.32f);
						icon.IconGe (PCx * 0.64f + 0.32f);
						icon.IconOpt (PCx * 0.64f + 0.32f);
						}
						gs.costMokuzai(3);
						break;
				case 33:
						icon.IconD ();
						gs.costD ();
						break;
				case 34:
					    // Code 34 is offered only while its HP entry is 0 and rFScount is under 3.
					    if (z.x < 0) {
						if (gs.rMAPHP (pc) == 0&&gs.rFScount()<3) 
						{
						icon.IconUp (PCx * 0.64f - 0.32f);
						icon.IconGe (PCx * 0.64f - 0.32f);
						icon.IconOpt (PCx * 0.64f - 0.32f);
						gs.costMokuzai(5);
						gs.costZinzai(2);
						}
						} else {
						if (gs.rMAPHP2 (pc) == 0&&gs.rFScount()<3) 
						{
						icon.IconUp (PCx * 0.64f + 0.32f);
						icon.IconGe (PCx * 0.64f + 0.32f);
						icon.IconOpt (PCx * 0.64f + 0.32f);
						gs.costMokuzai(5);
						gs.costZinzai(2);
						}
						}
						break;
				case 35:
						icon.IconD ();
						gs.costD ();
						break;
				case 36://DG
					    // Codes 36 and 37 advance tgs's DGF value from 0 to 1 and from 1 to 2, and
					    // each tile is offered only at its own step. The stage setups place the DG
					    // tiles (codes 38 to 40) only once DGF is 2.
					    if (tgs.rDGF () == 0) 
						{
						    if (z.x < 0) {
						        icon.IconUp (PCx * 0.64f - 0.32f);
						        icon.IconGe (PCx * 0.64f - 0.32f);
						        icon.IconOpt (PCx * 0.64f - 0.32f);
						        } else {
						        icon.IconUp (PCx * 0.64f + 0.32f);
						        icon.IconGe (PCx * 0.64f + 0.32f);
						        icon.IconOpt (PCx * 0.64f + 0.32f);
						        }
						        gs.costMokuzai(10);
						}
						break;
				case 37://DG
					    if (tgs.rDGF () == 1) 
						{
						    if (z.x < 0) {
						        icon.IconUp (PCx * 0.64f - 0.32f);
						        icon.IconGe (PCx * 0.64f - 0.32f);
						        icon.IconOpt (PCx * 0.64f - 0.32f);
						        } else {
						        icon.IconUp (PCx * 0.64f + 0.32f);
						        icon.IconGe (PCx * 0.64f + 0.32f);
						        icon.IconOpt (PCx * 0.64f + 0.32f);
						        }
						        gs.costMokuzai(10);
						}
						break;
				case 38://DG
                if (z.x < 0) {
					// Codes 38 and 39 read the HP of the tile at rDGMAPN, not the tile underfoot.
					// rDGMAPN is signed, so on the left it is negated to index MAPd: stage 3
					// stores -75, which reads MAPd index 75.
					if (gs.rMAPHP (gs.rDGMAPN () * -1) == 0) 
					{
						    icon.IconDG (PCx * 0.64f - 0.32f);
							icon.IconGe (PCx * 0.64f - 0.32f);
							icon.IconOpt (PCx * 0.64f - 0.32f);
							gs.costSyoku (7);
						}
				       } else {	
				        if (gs.rMAPHP2 (gs.rDGMAPN ()) == 0) 
						{
						    icon.IconDG (PCx * 0.64f + 0.32f);
							icon.IconGe (PCx * 0.64f + 0.32f);
							icon.IconOpt (PCx * 0.64f + 0.32f);
							gs.costSyoku (7);
						} 
				       }
					break;
				case 39://DG
                if (z.x < 0) {
					if (gs.rMAPHP (gs.rDGMAPN () * -1) == 0) 
					{
						    icon.IconDG (PCx * 0.64f - 0.32f);
							icon.IconGe (PCx * 0.64f - 0.32f);
							icon.IconOpt (PCx * 0.64f - 0.32f);
							gs.costSyoku (7);
						}
				       } else {	
				        if (gs.rMAPHP2 (gs.rDGMAPN ()) == 0) 
						{
						    icon.IconDG (PCx * 0.64f + 0.32f);
							icon.IconGe (PCx * 0.64f + 0.32f);
							icon.IconOpt (PCx * 0.64f + 0.32f);
							gs.costSyoku (7);
						} 
				       }
					break;
				case 40:
						icon.IconD ();
						gs.costD ();
						break;
				case 41:
					    if (z.x < 0) {
					    // Code 41 likewise reads the tile at rZSMAPN. It shows one icon for HP 0
					    // and another for HP 2; other HP values show nothing.
					    if (gs.rMAPHP (gs.rZSMAPN () * -1) == 0) 
						{
						icon.IconUp (PCx * 0.64f - 0.32f);
						icon.IconGe (PCx * 0.64f - 0.32f);
						icon.IconOpt (PCx * 0.64f - 0.32f);
						gs.costZinzai (1);
						}
					    if (gs.rMAPHP (gs.rZSMAPN () * -1) == 2) 
						{
						icon.IconZO (PCx * 0.64f - 0.32f);
						icon.IconGe (PCx * 0.64f - 0.32f);
						icon.IconOpt (PCx * 0.64f - 0.32f);
						gs.costZinzai (1);
						}
					    } else {
					    if (gs.rMAPHP2 (gs.rZSMAPN ()) == 0) 
						{
						icon.IconUp (PCx * 0.64f + 0.32f);
						icon.IconGe (PCx * 0.64f + 0.32f);
						icon.IconOpt (PCx * 0.64f + 0.32f);
						gs.costZinzai (1);
						}
					    if (gs.rMAPHP2 (gs.rZSMAPN ()) == 2) 
						{
						icon.IconZO (PCx * 0.64f + 0.32f);
						icon.IconGe (PCx * 0.64f + 0.32f);
						icon.IconOpt (PCx * 0.64f + 0.32f);
						gs.costZinzai (1);
						}
				        }
						break;
					
				default:
						icon.IconD ();
						gs.costD ();
						break;
				}
		}
		// Stored after the entry block, so that block runs again only when the next tile change
		// happens.
		move = pc;
		// The menu opens only on an empty tile and only on the frame W goes down. Because GetKey
		// is also true on that frame, the hold block below starts filling the gauge in the same
		// frame.
		if (Input.GetKeyDown (KeyCode.W)&&deta==0&&gs.Menu()==0) 
		{
			gs.MenuONOFF ();
			m1 = -0.27f + z.x;
			m2 = 0.27f + z.x;
			m3 = -0.54f + z.x;
			m4 = 0f + z.x;
			m5 = 0.54f + z.x;
			icon.IconSa (m1);
			icon.IconKi (m2);
			icon.IconKa (m3);
			icon.IconYa (m4);
			icon.IconIe (m5);
			mopt ();
		}
		// Hold block. With the menu open it acts on opt. The tile-code switch below also runs, but
		// the menu only opens on code 0, which that switch has no case for.
		if (Input.GetKey (KeyCode.W)) {
			if (gs.Menu () == 1) 
			{
				switch (opt) 
				{
					// Options 1 and 2 have no resource check and write code 6 or 4 to the tile.
					// Option 3 needs 3 Mokuzai and writes 100 with a setKabe1 of type 1. Each
					// completion closes the menu.
					case 1:
						// At 60 frames per second each frame adds about 0.025, so the action fires
						// on roughly the 41st held frame.
						Btime += Time.deltaTime * 1.5f;
						icon.IconGeY (Btime);
						if (Btime > 1f) 
						{
							if (z.x < 0) {
							    gs.MAPd (pc,6);
								hs.setSAKUMOTU (PCx,PCx * 0.64f - 0.32f);
							} else {
					            gs.MAPd2 (pc,6);
								hs.setSAKUMOTU (PCx,PCx * 0.64f + 0.32f);
							}
							icon.IconGeY (0f);
							gs.MenuONOFF ();
							icon.IconDM ();
							gs.costD ();
					        Btime = 0f;
							SE.playSE(25,9999);
						}
						break;
					case 2:
						Btime += Time.deltaTime * 1.5f;
						icon.IconGeY (Btime);
						if (Btime > 1f)
						{
							if (z.x < 0) {
							    gs.MAPd (pc,4);
								hs.setUEKI (PCx,PCx * 0.64f - 0.32f);
							} else {
					        	gs.MAPd2 (pc,4);
								hs.setUEKI (PCx,PCx * 0.64f + 0.32f);
							}
							icon.IconGeY (0f);
							gs.MenuONOFF ();
							icon.IconDM ();
							gs.costD ();
					        Btime = 0f;
							SE.playSE(25,9999);
						}
						break;
					case 3:
					    if (gs.rMokuzai () >= 3) {
						Btime += Time.deltaTime * 1.5f;
						icon.IconGeY (Btime);
						if (Btime > 1f)
						{
							if (z.x < 0) {
							    gs.MAPd (pc,100);
							    hs.setKabe1 (PCx,PCx * 0.64f - 0.32f,1);
							} else {
					        	gs.MAPd2 (pc,100);
								hs.setKabe1 (PCx,PCx * 0.64f + 0.32f,1);
							}
						    gs.setMokuzai (-3);
							icon.IconGeY (0f);
							gs.MenuONOFF ();
							icon.IconDM ();
							gs.costD ();
					        Btime = 0f;
						}
					     }
						break;
					case 4:
                         // Options 4 and 5 take two tiles: the one underfoot and the next one
                         // toward the origin, pc - 1. That tile must be 0, or the gauge does not
                         // move. Both tiles become 100.
                         if (gs.rMokuzai () >= 5) {
					    if (z.x < 0) {
					        if (gs.rMAPd (pc - 1) == 0) {
							Btime += Time.deltaTime * 1.5f;
						    icon.IconGeY (Btime);
						    if (Btime > 1f) {
							gs.MAPd (pc,100);
							gs.MAPd (pc - 1,100);
							hs.setASIBA2 (PCx,PCx * 0.64f - 0.32f,1);
						    gs.setMokuzai (-5);
							icon.IconGeY (0f);
							gs.MenuONOFF ();
							icon.IconDM ();
							gs.costD ();
					        Btime = 0f;
						    }
					        }
						    } else {
					        if (gs.rMAPd2 (pc - 1) == 0) {
							Btime += Time.deltaTime * 1.5f;
						    icon.IconGeY (Btime);
						    if (Btime > 1f) {
							gs.MAPd2 (pc,100);
							gs.MAPd2 (pc - 1,100);
							hs.setASIBA2 (PCx,PCx * 0.64f + 0.32f,1);
						    gs.setMokuzai (-5);
							icon.IconGeY (0f);
							gs.MenuONOFF ();
							icon.IconDM ();
							gs.costD ();
					        Btime = 0f;
						    }
					        }
						    }
						 }
						break;
					case 5:
						 if (gs.rMokuzai () >= 7) {
						 if (z.x < 0) {
					        if (gs.rMAPd (pc - 1) == 0) {
							Btime += Time.deltaTime * 1.5f;
						    icon.IconGeY (Btime);
						    if (Btime > 1f) {
							gs.MAPd (pc,100);
							gs.MAPd (pc - 1,100);
							hs.setASIBA2 (PCx,PCx * 0.64f - 0.32f,6);
						    gs.setMokuzai (-7);
							icon.IconGeY (0f);
							gs.MenuONOFF ();
							icon.IconDM ();
							gs.costD ();
					        Btime = 0f;
						    }
					        }
						    } else {
					        if (gs.rMAPd2 (pc - 1) == 0) {
							Btime += Time.deltaTime * 1.5f;
						    icon.IconGeY (Btime);
						    if (Btime > 1f) {
							gs.MAPd2 (pc,100);
							gs.MAPd2 (pc - 1,100);
							hs.setASIBA2 (PCx,PCx * 0.64f + 0.32f,6);
						    gs.setMokuzai (-7);
							icon.IconGeY (0f);
							gs.MenuONOFF ();
							icon.IconDM ();
							gs.costD ();
					        Btime = 0f;
						    }
					        }
						    }
						    }
						break;
				}
			}
			// Tile-code hold switch. Each case checks its resources before filling the gauge and
			// spends them only when the gauge passes 1.
			switch (deta) 
			{
					case 4:
						break;
					case 6:
						break;
				    case 9:
						break;
				    case 10:
						break;
					case 20:
						break;
					case 2:
					     // Code 2 trains by opt: 1 takes 1 Zinzai and 1 Syoku, 2 takes 1 Zinzai, 2
					     // Syoku and 1 Mokuzai, 3 takes 1 Zinzai, 4 Syoku and 1 Sekizai. The spawn
					     // offset is a random float in [-0.24, 0.24]. The gauge restarts from 0,
					     // so keeping W held trains again each cycle while resources last.
					     if (opt == 1) {
					    if (gs.rZinzai() > 0 && gs.rSyoku() > 0) {
						Btime += Time.deltaTime * 1.5f;
						icon.IconGeY (Btime);
						if (Btime > 1f) {
							gs.setZinzai (-1);
							gs.setSyoku (-1);
							icon.IconGeY (0f);
							gs.goRoU (Random.Range (-0.24f,0.24f));
					        Btime = 0f;
							SE.playSE(16,9999);
						}
					    }
					    } else {
					    if (opt == 2) {
						if (gs.rZinzai() >= 1 && gs.rSyoku() >= 2 && gs.rMokuzai() >= 1) {
						Btime += Time.deltaTime * 1.5f;
						icon.IconGeY (Btime);
						if (Btime > 1f) {
							gs.setZinzai (-1);
							gs.setSyoku (-2);
							gs.setMokuzai (-1);
							icon.IconGeY (0f);
							gs.goArU (Random.Range (-0.24f,0.24f));
					        Btime = 0f;
							SE.playSE(16,9999);
						}
						}
						} else {
							if (opt == 3) {
							if (gs.rZinzai() >= 1 && gs.rSyoku() >= 4 && gs.rSekizai() >= 1) {
							Btime += Time.deltaTime * 1.5f;
							icon.IconGeY (Btime);
							if (Btime > 1f) {
							gs.setZinzai (-1);
							gs.setSyoku (-4);
							gs.setSekizai (-1);
							icon.IconGeY (0f);
							gs.goTateU (Random.Range (-0.24f,0.24f));
							Btime = 0f;
							SE.playSE(16,9999);
						}
						}
						}
						}
						}
						break;
					case 3://拡張キット
					    // Code 3 steps rKLevel at the same prices as the entry display. After
					    // paying, setASIBA3 gets the next level and right tiles 1 and 2 are marked
					    // 100, so they no longer read as code 3 here.
					    if (gs.rKLevel () == 1) {
						if (gs.rMokuzai () >= 10) {
						Btime += Time.deltaTime * 1.5f;
						icon.IconGeY (Btime);
						if (Btime > 1f) {
							gs.setMokuzai (-10);
							hs.setASIBA3(gs.rKLevel () + 1);
							gs.MAPd2 (1,100);
							gs.MAPd2 (2,100);
							icon.IconGeY (0f);
							icon.IconD ();
							gs.costD ();
					        Btime = 0f;
						}
					    }
					    } else {
					    if (gs.rKLevel () == 2) {
					    if (gs.rMokuzai () >= 15 && gs.rSekizai () >= 5) {
						Btime += Time.deltaTime * 1.5f;
						icon.IconGeY (Btime);
						if (Btime > 1f) {
							gs.setMokuzai (-15);
							gs.setSekizai (-5);
							hs.setASIBA3(gs.rKLevel () + 1);
							gs.MAPd2 (1,100);
							gs.MAPd2 (2,100);
							icon.IconGeY (0f);
							icon.IconD ();
							gs.costD ();
					        Btime = 0f;
						}
						}
						} else {
					if (gs.rKLevel () == 3) {
					    if (gs.rMokuzai () >= 20 && gs.rSekizai () >= 10) {
						Btime += Time.deltaTime * 1.5f;
						icon.IconGeY (Btime);
						if (Btime > 1f) {
							gs.setMokuzai (-20);
							gs.setSekizai (-10);
							hs.setASIBA3(gs.rKLevel () + 1);
							gs.MAPd2 (1,100);
							gs.MAPd2 (2,100);
							icon.IconGeY (0f);
							icon.IconD ();
							gs.costD ();
					        Btime = 0f;
						}
						}
						} else {
					if (gs.rKLevel () == 4) {
					    if (gs.rMokuzai () >= 20 && gs.rSekizai () >= 15) {
						Btime += Time.deltaTime * 1.5f;
						icon.IconGeY (Btime);
						if (Btime > 1f) {
							gs.setMokuzai (-20);
							gs.setSekizai (-15);
							hs.setASIBA3(gs.rKLevel () + 1);
							gs.MAPd2 (1,100);
							gs.MAPd2 (2,100);
							icon.IconGeY (0f);
							icon.IconD ();
							gs.costD ();
					        Btime = 0f;
						}
						}
						}
						}
						}
						}
						break;
					case 5:
					    // Code 5 has no resource check. It marks the tile 100, sets its ASIBA flag
					    // to 1 and its ASIBAno to 5, then calls pASIBARo.
					    Btime += Time.deltaTime * 1.5f;
						icon.IconGeY (Btime);
						if (Btime > 1f)
						{
							if (z.x < 0) {
							    gs.MAPd (pc,100);
							    gs.cMAPASIBA(pc,1);
					        	gs.setASIBAno(pc,5);
							} else {
					        	gs.MAPd2 (pc,100);
							    gs.cMAPASIBA2(pc,1);
					        	gs.setASIBAno2(pc,5);
							}
							gs.pASIBARo();
						    icon.IconGeY (0f);
							icon.IconD ();
							gs.costD ();
					        Btime = 0f;
							SE.playSE(25,9999);
						}
						break;
				    case 7:
						// Code 7 adds 3 Syoku and sets the tile back to code 6, the code that menu
						// option 1 writes.
						Btime += Time.deltaTime * 1.5f;
						icon.IconGeY (Btime);
						if (Btime > 1f)
						{
							gs.setSyoku (3);
					        if (z.x < 0) {
							    gs.MAPd (pc,6);
							} else {
					        	gs.MAPd2 (pc,6);
							}
							icon.IconGeY (0f);
							icon.IconD ();
							gs.costD ();
					        Btime = 0f;
							SE.playSE(27,9999);
						}
						break;
					case 8:
						// Code 8 writes 100 with HP 9999. That 9999 is what lets the code 100 case
						// below undo it.
						Btime += Time.deltaTime * 1.5f;
						icon.IconGeY (Btime);
						if (Btime > 1f)
						{
							if (z.x < 0) {
							    gs.MAPd (pc,100);
							    gs.cMAPHP(pc,9999);
						        gs.cMAPASIBA(pc,1);
					            gs.setASIBAno(pc,8);
							} else {
					        	gs.MAPd2 (pc,100);
							    gs.cMAPHP2(pc,9999);
						        gs.cMAPASIBA2(pc,1);
					            gs.setASIBAno2(pc,8);
							}
							gs.pASIBARo();
							icon.IconGeY (0f);
							icon.IconD ();
							gs.costD ();
					        Btime = 0f;
							SE.playSE(25,9999);
						}
						break;
					case 100:
					    // Undo for tiles built from code 8: only HP 9999 qualifies. It restores
					    // code 8 and clears the HP and ASIBAno. mASIBARo is called, and the ASIBA
					    // flag set to -1, only when that flag was 1.
					    if (z.x < 0) {
					        if (gs.rMAPHP (pc) == 9999) {
							Btime += Time.deltaTime * 1.5f;
							icon.IconGeY (Btime);
							if (Btime > 1f)
						    {
							    gs.MAPd (pc,8);
							    gs.cMAPHP (pc,0);
						        gs.setASIBAno(pc,0);
						        if (gs.rMAPASIBA(pc) == 1) {
						        gs.cMAPASIBA (pc,-1);
						        gs.mASIBARo();
						        }
							    icon.IconGeY (0f);
							    icon.IconD ();
							    gs.costD ();
					            Btime = 0f;
							    SE.playSE(25,9999);
						    }
					        }
					        } else {
					        if (gs.rMAPHP2 (pc) == 9999) {
							Btime += Time.deltaTime * 1.5f;
							icon.IconGeY (Btime);
							if (Btime > 1f)
						    {
							    gs.MAPd2 (pc,8);
							    gs.cMAPHP2 (pc,0);
						        gs.setASIBAno2(pc,0);
						        if (gs.rMAPASIBA2(pc) == 1) {
						        gs.cMAPASIBA2 (pc,-1);
						        gs.mASIBARo();
						        }
							    icon.IconGeY (0f);
							    icon.IconD ();
							    gs.costD ();
					            Btime = 0f;
							    SE.playSE(25,9999);
						    }
					        }
					        }
						break;
							case 11://壁
						    // KABEUP acts on the mode that KABEIcon recorded when this tile was
						    // entered.
						    KABEUP(1,pc);
						    break;
			        case 12:
						    KABEUP(2,pc);
						    break;	
			        case 13:
						    KABEUP(3,pc);
						    break;
					case 14:
						    KABEUP(4,pc);
						    break;
				    case 15:
						    KABEUP(5,pc);
						    break;
				    case 16:
					    // Codes 16, 17, 18, 21, 23, 28, 30 and 32 all rebuild two tiles, pc and pc
					    // - 1, as 100 with setASIBA2, along with clearObj on PCx. The types are:
					    // 16 gives 2, 17 gives 3, 18 gives 4 or 5, 21 gives 7, 8 or 9, 23 gives 6,
					    // 28 gives 7, 30 gives 8, 32 gives 9.
					    if (gs.rKLevel () >= 2) {
					    if (gs.rMokuzai () >= 8) {
						Btime += Time.deltaTime * 1.5f;
						icon.IconGeY (Btime);
						if (Btime > 1f)
						{
							if (z.x < 0) {
							    gs.MAPd (pc,100);
							    gs.MAPd (pc - 1,100);
							    hs.setASIBA2 (PCx,PCx * 0.64f - 0.32f,2);
							} else {
								gs.MAPd2 (pc,100);
								gs.MAPd2 (pc - 1,100);
								hs.setASIBA2 (PCx,PCx * 0.64f + 0.32f,2);
							}
							gs.setMokuzai (-8);
							gs.clearObj(PCx);
							icon.IconGeY (0f);
							icon.IconD ();
							gs.costD ();
					        Btime = 0f;
						}
					}
					    }
						break;
					case 17:
					    if (gs.rKLevel () >= 3) {
					    if (gs.rMokuzai () >= 3 && gs.rSekizai () >= 3) {
						Btime += Time.deltaTime * 1.5f;
						icon.IconGeY (Btime);
						if (Btime > 1f)
						{
							if (z.x < 0) {
							    gs.MAPd (pc,100);
							    gs.MAPd (pc - 1,100);
							    hs.setASIBA2 (PCx,PCx * 0.64f - 0.32f,3);
							} else {
								gs.MAPd2 (pc,100);
								gs.MAPd2 (pc - 1,100);
								hs.setASIBA2 (PCx,PCx * 0.64f + 0.32f,3);
							}
							gs.setMokuzai (-3);
							gs.setSekizai (-3);
							gs.clearObj(PCx);
							icon.IconGeY (0f);
							icon.IconD ();
							gs.costD ();
					        Btime = 0f;
						}
					}
					    }
						break;
					case 18:
					    if (gs.rKLevel () >= 4) {
					    if (opt == 1) {
					    if (gs.rSekizai () >= 10) {
						Btime += Time.deltaTime * 1.5f;
						icon.IconGeY (Btime);
						if (Btime > 1f)
						{
							if (z.x < 0) {
							    gs.MAPd (pc,100);
							    gs.MAPd (pc - 1,100);
							    hs.setASIBA2 (PCx,PCx * 0.64f - 0.32f,4);
							} else {
								gs.MAPd2 (pc,100);
								gs.MAPd2 (pc - 1,100);
								hs.setASIBA2 (PCx,PCx * 0.64f + 0.32f,4);
							}
							gs.setSekizai (-10);
							gs.clearObj(PCx);
							icon.IconGeY (0f);
							icon.IconD ();
							gs.costD ();
					        Btime = 0f;
						}
					}
					    } else {
					    if (opt == 2) {
					    if (gs.rSekizai () >= 10) {
						Btime += Time.deltaTime * 1.5f;
						icon.IconGeY (Btime);
						if (Btime > 1f)
						{
							if (z.x < 0) {
							    gs.MAPd (pc,100);
							    gs.MAPd (pc - 1,100);
							    hs.setASIBA2 (PCx,PCx * 0.64f - 0.32f,5);
							} else {
								gs.MAPd2 (pc,100);
								gs.MAPd2 (pc - 1,100);
								hs.setASIBA2 (PCx,PCx * 0.64f + 0.32f,5);
							}
							gs.setSekizai (-10);
							gs.clearObj(PCx);
							icon.IconGeY (0f);
							icon.IconD ();
							gs.costD ();
					        Btime = 0f;
						}
					}
					    }
					    }
					    }
						break;
					case 19:
					    // Code 19 spends 15 Sekizai and calls clearObj, but leaves the tile code
					    // and HP unchanged.
					    if (z.x < 0) {
					    if (gs.rMAPHP (pc) == 0) {
						    if (gs.rSekizai () >= 15) {
						    Btime += Time.deltaTime * 1.5f;
						    icon.IconGeY (Btime);
						    if (Btime > 1f)
						    {
							    gs.setSekizai (-15);
					            gs.clearObj(PCx);
							    icon.IconGeY (0f);
							    icon.IconD ();
							    gs.costD ();
					            Btime = 0f;
							    SE.playSE(25,9999);
						    }
					        }
					    }
					    } else {
					    if (gs.rMAPHP2 (pc) == 0) {
						    if (gs.rSekizai () >= 15) {
						    Btime += Time.deltaTime * 1.5f;
						    icon.IconGeY (Btime);
						    if (Btime > 1f)
						    {
							    gs.setSekizai (-15);
					            gs.clearObj(PCx);
							    icon.IconGeY (0f);
							    icon.IconD ();
							    gs.costD ();
					            Btime = 0f;
							    SE.playSE(25,9999);
						    }
					        }
					    }
				        }
						break;
					case 21:
					    if (gs.rKLevel () >= 4) {
					    if (opt == 1) {
					    if (gs.rMokuzai () >= 10) {
						Btime += Time.deltaTime * 1.5f;
						icon.IconGeY (Btime);
						if (Btime > 1f)
						{
							if (z.x < 0) {
							    gs.MAPd (pc,100);
							    gs.MAPd (pc - 1,100);
							    hs.setASIBA2 (PCx,PCx * 0.64f - 0.32f,7);
							} else {
								gs.MAPd2 (pc,100);
								gs.MAPd2 (pc - 1,100);
								hs.setASIBA2 (PCx,PCx * 0.64f + 0.32f,7);
							}
							gs.setMokuzai (-10);
							gs.clearObj(PCx);
							icon.IconGeY (0f);
							icon.IconD ();
							gs.costD ();
					        Btime = 0f;
						}
					}
					    } else {
					    if (opt == 2) {
					    if (gs.rMokuzai () >= 10) {
						Btime += Time.deltaTime * 1.5f;
						icon.IconGeY (Btime);
						if (Btime > 1f)
						{
							if (z.x < 0) {
							    gs.MAPd (pc,100);
							    gs.MAPd (pc - 1,100);
							    hs.setASIBA2 (PCx,PCx * 0.64f - 0.32f,8);
							} else {
								gs.MAPd2 (pc,100);
								gs.MAPd2 (pc - 1,100);
								hs.setASIBA2 (PCx,PCx * 0.64f + 0.32f,8);
							}
							gs.setMokuzai (-10);
							gs.clearObj(PCx);
							icon.IconGeY (0f);
							icon.IconD ();
							gs.costD ();
					        Btime = 0f;
						}
					}
					    } else {
					    if (opt == 3) {
					    if (gs.rMokuzai() >= 10) {
						Btime += Time.deltaTime * 1.5f;
						icon.IconGeY (Btime);
						if (Btime > 1f)
						{
							if (z.x < 0) {
							    gs.MAPd (pc,100);
							    gs.MAPd (pc - 1,100);
							    hs.setASIBA2 (PCx,PCx * 0.64f - 0.32f,9);
							} else {
								gs.MAPd2 (pc,100);
								gs.MAPd2 (pc - 1,100);
								hs.setASIBA2 (PCx,PCx * 0.64f + 0.32f,9);
							}
							gs.setMokuzai (-10);
					        gs.clearObj(PCx);
							icon.IconGeY (0f);
							icon.IconD ();
							gs.costD ();
					        Btime = 0f;
						}
					}
					    }
					    }
					    }
					    }
						break;
					case 22:
					    // Code 22 writes code 21 to the tile. goMuU gets the tile's inner edge,
					    // PCx * 0.64, not its centre: right tile 1 gives 0.64 and left tile 1
					    // gives -0.64.
					    if (gs.rSyoku() >= 2) {
						Btime += Time.deltaTime * 1.5f;
						icon.IconGeY (Btime);
						if (Btime > 1f)
						{
						    gs.setSyoku(-2);
					        if (z.x < 0) {
							    gs.MAPd (pc,21);
							} else {
					        	gs.MAPd2 (pc,21);
							}
							gs.goMuU(PCx * 0.64f);
							icon.IconGeY (0f);
							icon.IconD ();
							gs.costD ();
					        Btime = 0f;
							SE.playSE(25,9999);
						}
					    }
						break;
					case 23:
					    if (gs.rMokuzai() >= 5) {
						Btime += Time.deltaTime * 1.5f;
						icon.IconGeY (Btime);
						if (Btime > 1f)
						{
							gs.clearObj(PCx);
					        if (z.x < 0) {
							    gs.MAPd (pc,100);
							    gs.MAPd (pc - 1,100);
					        	hs.setASIBA2 (PCx,PCx * 0.64f - 0.32f,6);
							} else {
							    gs.MAPd2 (pc,100);
							    gs.MAPd2 (pc - 1,100);
					        	hs.setASIBA2 (PCx,PCx * 0.64f + 0.32f,6);	
							}
							gs.setMokuzai(-5);
							icon.IconGeY (0f);
							icon.IconD ();
							gs.costD ();
					        Btime = 0f;
						}
					    }
						break;
					case 24:
					    // Code 24 has no cost and only sets a non-zero HP entry to 0. When the HP
					    // is already 0 the gauge does not move.
					    bool DO = false;
					    if (z.x < 0) {
						    if (gs.rMAPHP (pc) != 0) {
											DO = true;
						        }
					        } else {
					    if (gs.rMAPHP2 (pc) != 0) {
											DO = true;
					        }
					        }
					    if (DO)
					    {
						Btime += Time.deltaTime * 1.5f;
						icon.IconGeY (Btime);
						if (Btime > 1f)
						{
					        if (z.x < 0) {
							    gs.cMAPHP(pc,0);
					        } else {
							    gs.cMAPHP2(pc,0);
					        }
							icon.IconGeY (0f);
							icon.IconD ();
							gs.costD ();
					        Btime = 0f;
							SE.playSE(28,9999);
						}
					    }
						break;
					case 25:
					    // Code 25 passes the inner tile edge, PCx * 0.64, to setASIBA4 on both
					    // sides, unlike the centred positions used elsewhere.
					    if (gs.rMokuzai () >= 30) {
						Btime += Time.deltaTime * 1.5f;
						icon.IconGeY (Btime);
						if (Btime > 1f)
						{
					        if (z.x < 0) {
							    gs.MAPd (pc,100);
					        	hs.setASIBA4 (PCx,PCx * 0.64f);
							} else {
							    gs.MAPd2 (pc,100);
					        	hs.setASIBA4 (PCx,PCx * 0.64f);
							}
						    gs.setMokuzai (-30);
							icon.IconGeY (0f);
							icon.IconD ();
							gs.costD ();
					        Btime = 0f;
						}
					}
						break;
				    case 28:
					    if (gs.rMokuzai() >= 3) {
						Btime += Time.deltaTime * 1.5f;
						icon.IconGeY (Btime);
						if (Btime > 1f)
						{
							gs.clearObj(PCx);
					        if (z.x < 0) {
							    gs.MAPd (pc,100);
							    gs.MAPd (pc - 1,100);
					        	hs.setASIBA2 (PCx,PCx * 0.64f - 0.32f,7);
							} else {
							    gs.MAPd2 (pc,100);
							    gs.MAPd2 (pc - 1,100);
					        	hs.setASIBA2 (PCx,PCx * 0.64f + 0.32f,7);	
							}
							gs.setMokuzai(-3);
							icon.IconGeY (0f);
							icon.IconD ();
							gs.costD ();
					        Btime = 0f;
						}
					    }
						break;
				    case 30:
					    if (gs.rMokuzai() >= 3) {
						Btime += Time.deltaTime * 1.5f;
						icon.IconGeY (Btime);
						if (Btime > 1f)
						{
							gs.clearObj(PCx);
					        if (z.x < 0) {
							    gs.MAPd (pc,100);
							    gs.MAPd (pc - 1,100);
					        	hs.setASIBA2 (PCx,PCx * 0.64f - 0.32f,8);
							} else {
							    gs.MAPd2 (pc,100);
							    gs.MAPd2 (pc - 1,100);
					        	hs.setASIBA2 (PCx,PCx * 0.64f + 0.32f,8);	
							}
							gs.setMokuzai(-3);
							icon.IconGeY (0f);
							icon.IconD ();
							gs.costD ();
					        Btime = 0f;
						}
					    }
						break;
			        case 32:
					    if (gs.rMokuzai() >= 3) {
						Btime += Time.deltaTime * 1.5f;
						icon.IconGeY (Btime);
						if (Btime > 1f)
						{
							gs.clearObj(PCx);
					        if (z.x < 0) {
							    gs.MAPd (pc,100);
							    gs.MAPd (pc - 1,100);
					        	hs.setASIBA2 (PCx,PCx * 0.64f - 0.32f,9);
							} else {
							    gs.MAPd2 (pc,100);
							    gs.MAPd2 (pc - 1,100);
					        	hs.setASIBA2 (PCx,PCx * 0.64f + 0.32f,9);	
							}
							gs.setMokuzai(-3);
							icon.IconGeY (0f);
							icon.IconD ();
							gs.costD ();
					        Btime = 0f;
						}
					    }
						break;
				    case 34:
					    // The resources are checked before the gauge fills, but the HP and
					    // rFScount condition is checked only at completion. If it fails, nothing
					    // is spent and the gauge still resets.
					    if (gs.rMokuzai () >= 5) {
					    if (gs.rZinzai () >= 2) {
						Btime += Time.deltaTime * 1.5f;
						icon.IconGeY (Btime);
						if (Btime > 1f)
						{
					        if (z.x < 0) {
					        // The state is raised, and the wood and people are taken, only if it is
					        // still 0 and the count is under 3.
					        if (gs.rMAPHP (pc) == 0 && gs.rFScount () < 3) {
							    gs.cMAPHP (pc,1);
							    gs.setMokuzai (-5);
							    gs.setZinzai (-2);
					        }
					        } else {
					        if (gs.rMAPHP2 (pc) == 0 && gs.rFScount () < 3) {
							    gs.cMAPHP2 (pc,1);
							    gs.setMokuzai (-5);
							    gs.setZinzai (-2);
					        }
					        }
							icon.IconGeY (0f);
							icon.IconD ();
							gs.costD ();
					        Btime = 0f;
						}
					}
					    }
						break;
					case 35:
						break;
					case 36://DG
					    // Codes 36 and 37 check DGF only while filling, then set it to the next
					    // value and take 10 Mokuzai.
					    if (gs.rMokuzai () >= 10) {
					    if (tgs.rDGF () == 0) 
						{
						    Btime += Time.deltaTime * 1.5f;
						    icon.IconGeY (Btime);
						    if (Btime > 1f)
						    {
							    SE.playSE(25,transform.position.x);
							    tgs.setDGF(1);
							    gs.setMokuzai (-10);
							    icon.IconGeY (0f);
							    icon.IconD ();
							    gs.costD ();
					            Btime = 0f;
						    }
						}
					}
						break;
					case 37://DG
					    if (gs.rMokuzai () >= 10) {
					    if (tgs.rDGF () == 1) 
						{
						    Btime += Time.deltaTime * 1.5f;
						    icon.IconGeY (Btime);
						    if (Btime > 1f)
						    {
							    SE.playSE(25,transform.position.x);
							    tgs.setDGF(2);
							    gs.setMokuzai (-10);
							    icon.IconGeY (0f);
							    icon.IconD ();
							    gs.costD ();
					            Btime = 0f;
						    }
						}
					}
						break;
					case 38://DG
					// Codes 38 and 39 set the DG tile's HP from 0 to 1, take 7 Syoku, and call
					// GODL or GODR 2.5 seconds later through Invoke, which finds the method by its
					// exact name. If the HP is not 0 at completion, nothing is spent but the gauge
					// still resets.
					if (gs.rSyoku () >= 7) {
						Btime += Time.deltaTime * 1.5f;
						icon.IconGeY (Btime);
						if (Btime > 1f)
						{
					    if (z.x < 0) {
					        if (gs.rMAPHP (gs.rDGMAPN () * -1) == 0) 
						    {
							    gs.cMAPHP (gs.rDGMAPN () * -1,1);
							    Invoke ("GODL" , 2.5f);
							    SE.playSE(16,transform.position.x);
							    gs.setSyoku (-7);
						    }
					        } else {
					        if (gs.rMAPHP2 (gs.rDGMAPN ()) == 0) 
						    {
							    gs.cMAPHP2 (gs.rDGMAPN (),1);
							    Invoke ("GODL" , 2.5f);
							    SE.playSE(16,transform.position.x);
							    gs.setSyoku (-7);
						    }
					        }
							icon.IconGeY (0f);
							icon.IconD ();
							gs.costD ();
					        Btime = 0f;
						} 
					}
						break;
					case 39://DG
					if (gs.rSyoku () >= 7) {
						Btime += Time.deltaTime * 1.5f;
						icon.IconGeY (Btime);
						if (Btime > 1f)
						{
					    if (z.x < 0) {
					        if (gs.rMAPHP (gs.rDGMAPN () * -1) == 0) 
						    {				
							    gs.cMAPHP (gs.rDGMAPN () * -1,1);
							    Invoke ("GODR" , 2.5f);
							    SE.playSE(16,transform.position.x);
							    gs.setSyoku (-7);
						    }
					        } else {
					        if (gs.rMAPHP2 (gs.rDGMAPN ()) == 0) 
						    {				
							    gs.cMAPHP2 (gs.rDGMAPN (),1);
							    Invoke ("GODR" , 2.5f);
							    SE.playSE(16,transform.position.x);
							    gs.setSyoku (-7);
						    }
					        }
							icon.IconGeY (0f);
							icon.IconD ();
							gs.costD ();
					        Btime = 0f;
						}
						}
						break;
					case 40:
						break;
					case 41:
					    // Code 41 steps the ZS tile's HP. 0 becomes 1 at no cost, though at least
					    // 1 Zinzai is needed to fill the gauge. 2 becomes 3 for 1 Zinzai and calls
					    // GOZS after 5 seconds. The checks run in order, so an HP raised to 1 is
					    // not advanced again in the same completion. For HP 1 or 3 nothing
					    // changes, but the sound still plays.
					    if (gs.rZinzai () >= 1) {
						Btime += Time.deltaTime * 1.5f;
						icon.IconGeY (Btime);
						if (Btime > 1f)
						{
					        if (z.x < 0) {
					        if (gs.rMAPHP (gs.rZSMAPN () * -1) == 0) 
						    {
							    gs.cMAPHP (gs.rZSMAPN () * -1,1);
						    }
						    if (gs.rMAPHP (gs.rZSMAPN () * -1) == 2) {
							    gs.cMAPHP (gs.rZSMAPN () * -1,3);
						        gs.setZinzai (-1);
						        Invoke ("GOZS" , 5f);
						    }
					        } else {
					        if (gs.rMAPHP2 (gs.rZSMAPN ()) == 0) 
						    {
							    gs.cMAPHP2 (gs.rZSMAPN (),1);
						    }
						    if (gs.rMAPHP2 (gs.rZSMAPN ()) == 2) {
							    gs.cMAPHP2 (gs.rZSMAPN (),3);
						        gs.setZinzai (-1);
						        Invoke ("GOZS" , 5f);
						    }
				            }
							SE.playSE(25,transform.position.x);
							icon.IconGeY (0f);
							icon.IconD ();
							gs.costD ();
					        Btime = 0f;
						}
				        }
						break;
				}
		} else {
			// Releasing W cancels any partial progress. The gauge graphic is reset only when there
			// was some progress to clear.
			if (Btime > 0f) {
			icon.IconGeY (0f);
			}
			Btime = 0f;
		}
		if (Input.GetKeyDown (KeyCode.S)) 
		{
			if (gs.Menu () == 1) 
			{
				// Cycles 1 to 5 and wraps, so opt 5 becomes 6, which is set back to 1.
				opt++;
				if (opt == 6) 
				{
					opt = 1;
				}
				mopt();
				SE.playSE (26, 9999);
		    }
			// With the menu open deta is 0, which this switch has no case for, so the switch only
			// changes the tile choices.
			switch (deta) 
			{
					case 2:
						// Code 2 cycles 1, 2, 3, 1, moving the cursor to fixed x -1.28, -0.64 and
						// back to -1.92, and shows the price of the new choice.
						gs.costD ();
						if (opt == 1) {
							opt = 2;
							icon.IconOpt (-1.28f);
							icon.IconGe (-1.28f);
							gs.costZinzai (1);
					        gs.costSyoku (2);
							gs.costMokuzai (1);
						} else {
							if (opt == 2) {
							opt = 3;
							icon.IconOpt (-0.64f);
							icon.IconGe (-0.64f);
							gs.costZinzai (1);
					        gs.costSyoku (4);
							gs.costSekizai (1);
							} else {
							if (opt == 3) {
							opt = 1;
						    icon.IconOpt (-1.92f);
						    icon.IconGe (-1.92f);
							gs.costZinzai (1);
					        gs.costSyoku (1);
						}
						}
						}
						SE.playSE (26, 9999);
						break;
					case 18:
					    // This only toggles between the two code-18 choices, which are offered from
					    // base level 4. The cursor offsets must match those used when the tile was
					    // entered.
					    if (gs.rKLevel () >= 4) {
					    if (opt == 1) {
							opt = 2;
							if (z.x < 0) {
							icon.IconGe (PCx * 0.64f - 0.32f + 0.32f);
							icon.IconOpt (PCx * 0.64f - 0.32f + 0.32f);
							} else {
							icon.IconGe (PCx * 0.64f + 0.32f + 0.32f);
							icon.IconOpt (PCx * 0.64f + 0.32f + 0.32f);
							}
						} else {
							if (opt == 2) {
							opt = 1;
							if (z.x < 0) {
							icon.IconOpt (PCx * 0.64f - 0.32f - 0.32f);
							icon.IconGe (PCx * 0.64f - 0.32f - 0.32f);
							} else {
							icon.IconOpt (PCx * 0.64f + 0.32f - 0.32f);
							icon.IconGe (PCx * 0.64f + 0.32f - 0.32f);
							}
						}
						}
						SE.playSE(26,9999);
					    }
						break;
					case 21:
					    // Code 21 cycles 1, 2, 3, 1 across icons 0.64 apart: opt 1 at centre -
					    // 0.64, opt 2 at the centre, opt 3 at centre + 0.64. The right-side
					    // expressions are written differently but land on the same points; for
					    // example, PCx * 0.64 - 0.32 is centre - 0.64 on the right.
					    if (gs.rKLevel () >= 4) {
					    if (opt == 1) {
							opt = 2;
							if (z.x < 0) {
							icon.IconGe (PCx * 0.64f - 0.32f);
							icon.IconOpt (PCx * 0.64f - 0.32f);
							} else {
							icon.IconGe (PCx * 0.64f + 0.32f);
							icon.IconOpt (PCx * 0.64f + 0.32f);
							}
						} else {
							if (opt == 2) {
							opt = 3;
							if (z.x < 0) {
							icon.IconOpt (PCx * 0.64f + 0.32f);
							icon.IconGe (PCx * 0.64f + 0.32f);
							} else {
							icon.IconOpt (PCx * 0.64f + 0.32f + 0.64f);
							icon.IconGe (PCx * 0.64f + 0.32f + 0.64f);
							}
							} else {
							if (opt == 3) {
							opt = 1;
							if (z.x < 0) {
							icon.IconOpt (PCx * 0.64f - 0.32f - 0.64f);
							icon.IconGe (PCx * 0.64f - 0.32f - 0.64f);
							} else {
							icon.IconOpt (PCx * 0.64f - 0.32f);
							icon.IconGe (PCx * 0.64f - 0.32f);
							}

							}
						}
						}
						SE.playSE (26, 9999);
					    }
						break;
		}
	}
	}
	/// <summary>
	/// Called by Invoke from the code 38 hold. It spawns one tile inward from the DG anchor at
	/// rDGMAPN * 0.64: +0.64 on the left, -0.64 on the right. Stage 3 stores -75, so the anchor is
	/// at -48 and the spawn at -47.36.
	/// </summary>
	void GODL()
	{
						    if (gs.rDGMAPN () < 0) {
							    gs.goDuUL (gs.rDGMAPN () * 0.64f + 0.64f);
						    } else {
							    gs.goDuUL (gs.rDGMAPN () * 0.64f - 0.64f);
						    }

	}
	/// <summary>
	/// Called by Invoke from the code 39 hold and uses the same position rule as GODL. Stage 4
	/// stores 89, so the anchor is at 56.96 and the spawn at 56.32.
	/// </summary>
	void GODR()
	{
						    if (gs.rDGMAPN () < 0) {
							    gs.goDuUR (gs.rDGMAPN () * 0.64f + 0.64f);
						    } else {
							    gs.goDuUR (gs.rDGMAPN () * 0.64f - 0.64f);
						    }


	}
	/// <summary>
	/// Called 5 seconds after the code 41 step from 2 to 3. It spawns half a tile inward from
	/// rZSMAPN * 0.64, so stage 4's -82 gives -52.48 + 0.32 = -52.16.
	/// </summary>
	void GOZS ()
	{
						    if (gs.rZSMAPN () < 0) {
							    gs.goZsU (gs.rZSMAPN () * 0.64f + 0.32f);
						    } else {
							    gs.goZsU (gs.rZSMAPN () * 0.64f - 0.32f);
						    }

	}
	/// <summary>
	/// Moves the cursor to the icon for opt and draws a range marker. Options 1 to 3 use the
	/// one-tile marker, setHani1 at the tile centre. Options 4 and 5 use the two-tile marker,
	/// setHani2 at the edge shared by pc and pc - 1. Going from 5 to 1 hides the two-tile marker,
	/// and going from 3 to 4 hides the one-tile marker. The prices shown, 3, 5 and 7 Mokuzai, match
	/// the hold block.
	/// </summary>
	void mopt()
	{
		switch (opt)
		{
			    case 1:
					gs.costD ();
					icon.IconGe2 (m1);
					icon.IconOpt2 (m1);
				    icon.notHani2 ();
				    // Example: a menu opened at x = 1.0 gives pcX() = 1 and a marker at 0.96, the
				    // centre of right tile 1; at x = -1.0 it gives pcX() = -2 and -0.96, the
				    // centre of left tile 1.
				    icon.setHani1 (0.32f + 0.64f * pcX());
				    break;
				case 2:
					gs.costD ();
					icon.IconGe2 (m2);
					icon.IconOpt2 (m2);
				    icon.setHani1 (0.32f + 0.64f * pcX());
				    break;
				case 3:
					gs.costD ();
					icon.IconGe (m3);
					icon.IconOpt (m3);
				    icon.setHani1 (0.32f + 0.64f * pcX());
					gs.costMokuzai(3);
				    break;
				case 4:
					gs.costD ();
					icon.IconGe (m4);
					icon.IconOpt (m4);
				    icon.notHani1 ();
				    // Example: x = -1.0 gives pcX() = -2 and 0.64 - 1.28 = -0.64, the edge between
				    // left tiles 1 and 0; on the right, x = 1.0 gives 0.64, the edge between right
				    // tiles 1 and 0. These are the two tiles options 4 and 5 occupy.
				    if (z.x < 0) {
					    icon.setHani2 (0.64f + 0.64f * pcX());
			        } else {
				        icon.setHani2 (0.64f * pcX());
			        }
					gs.costMokuzai(5);
				    break;
				case 5:
					gs.costD ();
					icon.IconGe (m5);
					icon.IconOpt (m5);
				    if (z.x < 0) {
					    icon.setHani2 (0.64f + 0.64f * pcX());
			        } else {
				        icon.setHani2 (0.64f * pcX());
			        }
					gs.costMokuzai(7);
				    break;
		}
	}
	/// <summary>
	/// Returns the signed index of the tile holding m4, so the tile spans [Mx * 0.64, (Mx + 1) *
	/// 0.64). Left of the origin the ceiling is lowered by one: m4 = -1.0 gives ceil(-1.5625) = -1,
	/// then -2, the tile from -1.28 to -0.64. Any m4 in (-0.64, 0) returns -1.
	/// </summary>
	int pcX()
	{
			int Mx;
		if (m4 < 0) 
		{
			Mx = Mathf.CeilToInt (m4 * 100 / 64);
			Mx = Mx - 1;
		}
		else
		{
			Mx = Mathf.FloorToInt (m4 * 100 / 64); 
		}
		return Mx;
	}
	/// <summary>
	/// Chooses between two offers for KABE types 1 to 5 and records the choice in mode. A tile
	/// whose HP equals its type's maximum from rK1MAXHP to rK5MAXHP offers the upgrade. Any other
	/// HP offers the rebuild icon, with a price that depends on the type.
	/// </summary>
	void KABEIcon(int type,int pc)
	{
	float poi = PCx * 0.64f;
	// mode is reset on every entry, so it never carries over from a previous KABE tile.
	mode = 0;
	int Cmax = 0;
	switch (type)
	{
	    case 1:
		Cmax = gs.rK1MAXHP();
	    break;
	    case 2:
		Cmax = gs.rK2MAXHP();
	    break;
	    case 3:
		Cmax = gs.rK3MAXHP();
	    break;
	    case 4:
		Cmax = gs.rK4MAXHP();
	    break;
	    case 5:
		Cmax = gs.rK5MAXHP();
	    break;
	}
	if (z.x < 0) 
	{
		if (gs.rMAPHP (pc) == Cmax) 
		{
			mode = 1;
		}
		poi = poi - 0.32f;
	}
	else
	{
		if (gs.rMAPHP2 (pc) == Cmax) 
		{
			mode = 1;
		}
		poi = poi + 0.32f;
	}
		    // Upgrade prices: type 1 needs rKLevel 2 and 5 Mokuzai, type 2 needs level 3 and 3
		    // Sekizai, type 3 needs level 4 and 5 Sekizai, type 4 needs level 5 and 8 Sekizai.
		    // Below the level nothing is shown. Type 5 has no upgrade, and its icons are hidden
		    // just below.
		    if (mode == 1) {
					switch (type)
			        {
					    case 1:
						if (gs.rKLevel () >= 2) {
						icon.IconUp (poi);
						icon.IconGe (poi);
						icon.IconOpt (poi);
						gs.costMokuzai (5);
					    }
						break;
					    case 2:
						if (gs.rKLevel () >= 3) {
						icon.IconUp (poi);
						icon.IconGe (poi);
						icon.IconOpt (poi);
						gs.costSekizai (3);
					    }
						break;
					    case 3:
						if (gs.rKLevel () >= 4) {
						icon.IconUp (poi);
						icon.IconGe (poi);
						icon.IconOpt (poi);
						gs.costSekizai (5);
					    }
						break;
					    case 4:
						if (gs.rKLevel () >= 5) {
						icon.IconUp (poi);
						icon.IconGe (poi);
						icon.IconOpt (poi);
						gs.costSekizai (8);
					    }
						break;
			        }
					} else {
						// Rebuild prices, with no rKLevel requirement: 1 and 2 Mokuzai for types 1
						// and 2, and 1, 2 and 3 Sekizai for types 3 to 5.
						icon.IconRo (poi);
						icon.IconGe (poi);
						icon.IconOpt (poi);
						switch (type)
			        {
					    case 1:
						    gs.costMokuzai (1);
						    break;
					    case 2:
						    gs.costMokuzai (2);
						    break;
					    case 3:
						    gs.costSekizai (1);
						    break;
					    case 4:
						    gs.costSekizai (2);
						    break;
					    case 5:
						    gs.costSekizai (3);
						    break;
			        }
					}
					if (type == 5 && mode == 1) {
					        icon.IconD ();
				        }
		
	}
	/// <summary>
	/// Carries out the offer KABEIcon chose. Its level and resource checks mirror KABEIcon's
	/// prices, and the gauge fills only when they pass. An upgrade rebuilds as setKabe1 of type +
	/// 1, a rebuild as the same type. Both clear objects on PCx and mark the tile 100.
	/// </summary>
	void KABEUP(int type,int pc)
	{
	    int we = 0; 
		if (mode == 1) {
		switch (type)
			{
				case 1:
			    if (gs.rKLevel () >= 2 && gs.rMokuzai () >= 5) {
										we = 1;
					    }
			    break;
				case 2:
			    if (gs.rKLevel () >= 3 && gs.rSekizai () >= 3) {
										we = 1;
					    }
			    break;
				case 3:
			    if (gs.rKLevel () >= 4 && gs.rSekizai () >= 5) {
										we = 1;
					    }
			    break;
				case 4:
			    if (gs.rKLevel () >= 5 && gs.rSekizai () >= 8) {
										we = 1;
					    }
			    break;
			}
		// Type 5 at full HP never sets we, and the type check also keeps it out of the upgrade.
		if (we == 1 && type != 5) {
									Btime += Time.deltaTime * 1.5f;
									icon.IconGeY (Btime);
									if (Btime > 1f) {
										switch (type)
			                            {
				                            case 1: gs.setMokuzai (-5); break;
				                            case 2: gs.setSekizai (-3); break;
				                            case 3: gs.setSekizai (-5); break;
				                            case 4: gs.setSekizai (-8); break;
				                        }
					                    gs.clearObj(PCx);
							            if (z.x < 0) {
							                gs.MAPd (pc,100);
					                        hs.setKabe1 (PCx,PCx * 0.64f - 0.32f,type + 1);
							            } else {
							                gs.MAPd2 (pc,100);
									        hs.setKabe1 (PCx,PCx * 0.64f + 0.32f,type + 1);
									    }
										icon.IconGeY (0f);
										icon.IconDM ();
										icon.IconD ();
										gs.costD ();
					                    Btime = 0f;
									}
				    }
				    } else {
		switch (type)
			{
				case 1:
			    if (gs.rMokuzai () >= 1) {
										we = 1;
					    }
			    break;
				case 2:
			    if (gs.rMokuzai () >= 2) {
										we = 1;
					    }
			    break;
				case 3:
			    if (gs.rSekizai () >= 1) {
										we = 1;
					    }
			    break;
				case 4:
			    if (gs.rSekizai () >= 2) {
										we = 1;
					    }
			    break;
				case 5:
			    if (gs.rSekizai () >= 3) {
										we = 1;
					    }
			    break;
			}
		if (we == 1) {
									Btime += Time.deltaTime * 1.5f;
									icon.IconGeY (Btime);
									if (Btime > 1f) {
										switch (type)
			                            {
				                            case 1: gs.setMokuzai (-1); break;
				                            case 2: gs.setMokuzai (-2); break;
				                            case 3: gs.setSekizai (-1); break;
				                            case 4: gs.setSekizai (-2); break;
				                            case 5: gs.setSekizai (-3); break;
				                        }
					                    gs.clearObj(PCx);
							            if (z.x < 0) {
							                gs.MAPd (pc,100);
					                        hs.setKabe1 (PCx,PCx * 0.64f - 0.32f,type);
							            } else {
							                gs.MAPd2 (pc,100);
									        hs.setKabe1 (PCx,PCx * 0.64f + 0.32f,type);
									    }
										icon.IconGeY (0f);
										icon.IconD ();
										gs.costD ();
					                    Btime = 0f;
									}
				    }
				    }
	}
	/// <summary>
	/// Each setMAP routine works in the same order. It shifts the cliffs, lays the ground and back
	/// bushes, and writes the home tiles with setKyo. It then places scenery and tile codes outward
	/// on the right, then on the left, and finally stores the two EnLineMAX counts. Object calls
	/// take signed indices and world x, while the matching MAPd calls take the unsigned left index.
	/// </summary>
	void setMAP1()
	{
					// Translate moves the cliffs relative to their current position, so these
					// amounts assume the positions the scene starts with and a single call per
					// load.
					GameObject.Find ("GakeR").transform.Translate (-48f , 0f, 0f);
					GameObject.Find ("GakeL").transform.Translate (44.8f , 0f, 0f);
					setZIMEN1 ();
					setSIGEMIback1 ();
					setKyo ();
					hs.setKKK3 (3.2f);
					hs.setKKK3 (4.48f);
					hs.setKKK3 (5.76f);
					setBioSOU1 (10);
					setBioSOU1 (20);
					hs.setBackK1 (14.72f);
					hs.setBackK1 (18.56f);
					setBioSOU1 (30);
					// Only a new run plants these trees, matching the rToto check in Start.
					if (gs.rToto () == 0) 
					{
					hs.setUEKImap (31, 20.16f);
					hs.setUEKImap (32, 20.8f);
					hs.setUEKImap (33, 21.44f);
					gs.MAPd2 (31, 5);
					gs.MAPd2 (32, 5);
					gs.MAPd2 (33, 5);
					}
					// setBOX takes the tile index and x = index * 0.64, here 35 * 0.64 = 22.4. The
					// tile is marked 24, so entering it offers code 24.
					hs.setBOX (35, 22.4f, 2, 5);
					gs.MAPd2 (35, 24);
					setBioMORI1 (40);
					setBioSOU1 (50);
					hs.setEnHousSu (1, 35.2f);
					setBioSOU1 (60);
					hs.setBackK1 (38.4f);
					hs.setBOX (65, 41.6f, 3, 5);
					gs.MAPd2 (65, 24);
					setBioSOU1 (70);
					hs.setBackOb3 (46.08f);
					// GF1 takes code 36 at tile 74 and code 40 at tiles 75 and 76. Its x of 48.64
					// is 76 * 0.64.
					hs.setGF1 (48.64f);
					gs.MAPd2 (74, 36);
					gs.MAPd2 (75, 40);
					gs.MAPd2 (76, 40);
			    	setBioSOU1 (80);
				    hs.setBackOb2 (51.2f);
					// Each setISI covers two tiles, its own index and the one toward the origin,
					// both marked 8: here tiles 86 and 87.
					gs.MAPd2 (86,8);
					gs.MAPd2 (87,8);
					hs.setISI (87, 55.68f);
					setBioSOU1 (90);
					setBioSOU1 (100);
					hs.setEnHousRoC (2, 67.84f);
				    hs.setEnHousRoA (3, 69.76f);
					hs.setKKK1 (-3.2f);
					hs.setKKK1 (-4.48f);
					hs.setKKK1 (-5.76f);
					setBioMORI1 (-10);
					setBioMORI1 (-20);
					setBioMORI2 (-30);
					setBioMORI1 (-40);
					setBioMORI2 (-50);
					setBioSOU1 (-60);
					hs.setEnHousSu (-1, -42.24f);
					setBioMORI1 (-70);
					setBioMORI1 (-80);
					setBioMORI2 (-90);
					hs.setEnHousDo (-2, -69.76f);
					// These counts equal the highest setEnHous index on each side: 3 on the right,
					// and 2 on the left, from indices -1 and -2.
					gs.setEnRLineMAX (3);
					gs.setEnLLineMAX (2);
	}
	void setMAP2()
	{
					GameObject.Find ("GakeR").transform.Translate (-35.2f , 0f, 0f);
					GameObject.Find ("GakeL").transform.Translate (32f , 0f, 0f);
			        setZIMEN1 ();
					setSIGEMIback1 ();	
					setKyo ();	
					hs.setKKK1 (3.2f);
					hs.setKKK1 (4.48f);
					hs.setKKK1 (5.76f);
					setBioMORI1 (10);
					setBioMORI1 (20);
					setBioSOU1 (30);
					hs.setBackK1 (19.84f);
					hs.setBackK1 (21.12f);
					setBioSOU1 (40);
					hs.setBackOb2 (28.8f);
					setBioSOU1 (50);
					hs.setBackK1 (33.28f);
					hs.setEnHousSu (1, 35.2f);
					hs.setBackK1 (37.76f);
					setBioSOUm1 (60);
					hs.setBackK1 (40.32f);
					hs.setBOX (63, 40.32f, 2, 6);
					gs.MAPd2 (63, 24);
					hs.setISI (69,44.16f);
					gs.MAPd2 (68,8);
					gs.MAPd2 (69,8);
					hs.setKKK3 (45.44f);
					hs.setKKK3 (46.72f);
					hs.setKKK3 (48f);
					hs.setBackK2 (46.72f);
					hs.setBackOb3 (49.92f);
					hs.setBackOb6 (52.48f);
					hs.setEnHousRoB (2, 55.04f);
					hs.setEnHousRoD (3, 56.96f);
					hs.setEnHousRoC (4, 58.88f);
					hs.setBackOb1 (62.08f);
					hs.setKKK3 (60.8f);
					hs.setBackOb4 (64.64f);
					hs.setBackK2 (67.2f);
					hs.setEnHousDo (5, 82.56f);
					hs.setKKK1 (-3.2f);
					hs.setKKK1 (-4.48f);
					hs.setKKK1 (-5.76f);
					setBioMORI1 (-10);
					setBioMORI2 (-20);
					setBioSOU1 (-30);
					hs.setISI (-35, -22.4f);
					// On the left the ISI at -35 marks MAPd 34 and 35, the unsigned form of the
					// same two tiles.
					gs.MAPd (34, 8);
					gs.MAPd (35, 8);
					setBioSOU1 (-40);
					hs.setBackK1 (-27.52f);
					hs.setBackK1 (-31.36f);
					// GF2 takes code 37 at tile 37 and code 40 at tiles 38 and 39. Its x of -24.96
					// is -39 * 0.64.
					hs.setGF2 (-24.96f);
					gs.MAPd (37, 37);
					gs.MAPd (38, 40);
					gs.MAPd (39, 40);
					setBioSOUm1 (-50);
					hs.setBackOb1 (-32.64f);
					hs.setEnHousTyoC (-1, -37.76f);
					setBioSOUm1 (-60);
					hs.setISI (-65, -41.6f);
					gs.MAPd (64, 8);
					gs.MAPd (65, 8);
					hs.setBackOb5 (-47.36f);
					hs.setEnHousDo (-2, -50.56f);
					hs.setKKK3 (-61.44f);
					hs.setBackOb4 (-66.56f);
					hs.setBackOb5 (-69.76f);
					hs.setBOX (-103, -65.92f, 2, 6);
					gs.MAPd (103, 24);
					hs.setBackOb4 (-72.96f);
					hs.setBackOb5 (-76.16f);
					hs.setEnHousTyoA (-3, -82.56f);
					gs.setEnRLineMAX (5);
					gs.setEnLLineMAX (3);

	}
	void setMAP3()
	{
					GameObject.Find ("GakeR").transform.Translate (-28.8f , 0f, 0f);
					GameObject.Find ("GakeL").transform.Translate (25.6f , 0f, 0f);
					setZIMEN1 ();
					setSIGEMIback1 ();
					setKyo ();
					hs.setKKK3 (3.2f);
					hs.setBackK2 (7.68f);
					gs.MAPd2 (17,8);
					gs.MAPd2 (18,8);
					hs.setISI (18,11.52f);
					setBioSOUm1 (20);
					hs.setBackK2 (14.72f);
					hs.setBackK2 (18.56f);
					hs.setBOX (22, 14.08f, 3, 5);
					gs.MAPd2 (22, 24);
					setBioMORI2 (30);
					setBioMORI2 (40);
					setBioSOUm1 (50);
					hs.setBackK2 (37.76f);
				    hs.setEnHousSu (1, 35.2f);
					hs.setBOX (66, 42.24f, 3, 5);
					gs.MAPd2 (66, 24);
					hs.setBackOb1 (39.68f);
					hs.setBackOb5 (48f);
					hs.setBackOb6 (50.56f);
					hs.setEnHousTyoA (2, 56.32f);
					hs.setBackOb5 (58.88f);
					hs.setBackOb4 (61.44f);
	                hs.setBackOb3 (62.72f);	
					// Placed only when rFSon is 0: eight tiles from 102 to 109, with code 25 at
					// 106 and code 26 on the rest.
					if (tgs.rFSon () == 0) {
					hs.setFSKO (106, 69.76f);
					gs.MAPd2 (102, 26);
					gs.MAPd2 (103, 26);
					gs.MAPd2 (104, 26);
					gs.MAPd2 (105, 26);
					gs.MAPd2 (106, 25);
					gs.MAPd2 (107, 26);
					gs.MAPd2 (108, 26);
					gs.MAPd2 (109, 26);
					}
					hs.setBackOb4 (72.32f);
					hs.setBackOb4 (75.52f);
					hs.setBackOb6 (76.8f);
					hs.setEnHousRoA (3, 80.64f);
					hs.setEnHousRoE (4, 82.56f);
					hs.setEnHousRoB (5, 84.48f);
					hs.setEnHousRoC (6, 86.4f);
					hs.setEnHousRoC (7, 88.32f);
					hs.setKKK3 (-4.48f);
					setBioSOUm1 (-10);
					hs.setBackK1 (-8.32f);
					hs.setBackOb2 (-12.16f);
					setBioSOUm1 (-20);
					hs.setISI (-25, -16f);
					gs.MAPd(24, 8);
					gs.MAPd(25, 8);
					setBioMORI2 (-30);
					setBioSOUm1 (-40);
					hs.setBOX (-42, -26.88f, 2, 5);
					gs.MAPd (42, 24);
					hs.setBackK1 (-29.44f);
					hs.setBackK1 (-32.64f);
					hs.setEnHousRoA (-1, -33.92f);
					hs.setEnHousRoD (-2, -35.84f);
					hs.setEnHousRoB (-3, -37.76f);
					hs.setBackOb5 (-39.68f);
					hs.setBackOb4 (-42.88f);
					// The DG is placed only once DGF has reached 2 through codes 36 and 37. Codes
					// 39 and 38 go at its ends with 40 between. setDGMAPN stores the signed index
					// of the outer end, here -75 (x -48), which the code 38 and 39 cases and GODL
					// and GODR read.
					if (tgs.rDGF () == 2)
					{
						hs.setDG (-48);
						gs.MAPd (72, 39);
						gs.MAPd (73, 40);
						gs.MAPd (74, 40);
						gs.MAPd (75, 38);
						gs.setDGMAPN (-75);
					}
					hs.setBOX (-78, -49.92f, 3, 5);
					gs.MAPd (78, 24);
				    hs.setISI (-83,-53.12f);
					gs.MAPd (82,8);
					gs.MAPd (83,8);
					hs.setBackOb6 (-56.96f);
					hs.setEnHousDo (-4, -63.36f);
					hs.setBackOb5 (-65.28f);
					hs.setBackOb1 (-66.56f);
					hs.setBackOb5 (-68.48f);
					hs.setBackOb6 (-70.4f);
					hs.setEnHousTyoB (-5, -76.16f);
					hs.setEnHousSudaB (-6, -88.96f);
					gs.setEnRLineMAX (7);
					gs.setEnLLineMAX (6);

	}
	void setMAP4()
	{
					GameObject.Find ("GakeR").transform.Translate (-28.8f , 0f, 0f);
					GameObject.Find ("GakeL").transform.Translate (25.6f , 0f, 0f);
					setZIMEN1 ();
					setSIGEMIback1 ();
					setKyo ();
					hs.setKKK3 (3.2f);
					hs.setKKK3 (4.48f);
					hs.setKKK3 (5.76f);
				    // Placed only when rFSon is 1: code 34 between two code 35 tiles.
				    if (tgs.rFSon () == 1) {
					hs.setNORO (5.12f);
					gs.MAPd2 (6,35);
					gs.MAPd2 (7,34);
					gs.MAPd2 (8,35);
					}
					setBioSOU1 (10);
					hs.setBackK1 (8.32f);
					hs.setBackOb2 (12.16f);
					hs.setBOX (18, 11.52f, 2, 5);
					gs.MAPd2 (18, 24);
					setBioMORI2 (20);
					setBioMORI1 (30);
					setBioMORI2 (40);
					setBioSOU1 (50);
					hs.setEnHousSu (1, 35.2f);
					hs.setEnHousSu (2, 37.76f);
					hs.setBackK1 (32.64f);
					hs.setBackK1 (36.48f);
					setBioSOU1 (60);
					hs.setBackOb1 (39.68f);
					hs.setBackOb6 (41.6f);
					hs.setEnHousRoC (3, 44.16f);
					setBioSOU1 (70);
					hs.setEnHousTyoA (4, 49.28f);
					setBioSOU1 (80);
					hs.setBackK1 (53.76f);
					if (tgs.rDGF () == 2)
					{
						hs.setDG (56.96f);
						gs.MAPd2 (86, 38);
						gs.MAPd2 (87, 40);
						gs.MAPd2 (88, 40);
						gs.MAPd2 (89, 39);
						gs.setDGMAPN (89);
					}
					setBioMORI2 (90);
					setBioMORI1 (100);
					setBioMORI2 (110);
					setBioSOU1 (120);
					hs.setEnHousSudaA (5, 82.56f);
					setBioSOU1 (130);
					hs.setEnHousSudaB (6, 88.96f);
					hs.setISI (-9, -5.76f);
					gs.MAPd (8, 8);
					gs.MAPd (9, 8);
					hs.setBackK2 (-8.32f);
					hs.setBackOb4 (-12.16f);
					hs.setBackOb5 (-14.72f);
					hs.setBOX (-27, -17.28f, 2, 5);
					gs.MAPd (27, 24);
					hs.setISI (-35, -22.4f);
					gs.MAPd (34, 8);
					gs.MAPd (35, 8);
					hs.setBackOb5 (-24.96f);
					hs.setBackOb5 (-25.6f);
					hs.setEnHousDo (-1, -31.36f);
					hs.setBackK2 (-32.64f);
					hs.setBackK2 (-33.92f);
					hs.setBackK2 (-35.2f);
					hs.setBackK2 (-36.48f);
					hs.setEnHousDo (-2, -44.16f);
					hs.setBackOb5 (-39.04f);
					setBioSOUm1 (-70);
					hs.setBackK1 (-47.36f);
					hs.setBackOb1 (-49.92f);
				    setBioSOUm1 (-80);
					// ZST takes codes 41, 42, 42 from tile 80 outward. setZSMAPN stores the outer
					// tile as -82 (x -52.48), whose HP the code 41 case reads.
					hs.setZST (-52.48f);
				    gs.MAPd (80,41);
				    gs.MAPd (81,42);
				    gs.MAPd (82,42);
				    gs.setZSMAPN (-82);
				    hs.setISI (-88,-56.32f);
					gs.MAPd (87,8);
					gs.MAPd (88,8);
					hs.setBackOb4 (-58.88f);
					hs.setBackOb1 (-60.16f);
					hs.setBackOb5 (-62.08f);
					hs.setEnHousSudaA (-3, -69.76f);
					hs.setEnHousSudaB (-4, -76.16f);
					hs.setEnHousSudaB (-5, -82.56f);
					hs.setEnHousSudaB (-6, -88.96f);
					gs.setEnRLineMAX (6);
					gs.setEnLLineMAX (6);

 	}
	void setMAP5()
	{
					// Only the left cliff moves in this stage, and the ground uses the setZIMEN2
					// variant.
					GameObject.Find ("GakeL").transform.Translate (-3.2f , 0f, 0f);
					setZIMEN2 ();
					setSIGEMIback1 ();
					setKyo ();
					hs.setKKK4 (3.2f);
					hs.setKKK4 (4.48f);
					hs.setKKK4 (5.76f);
			        setBioSOUm2 (10);
      				hs.setBOX (12, 7.68f, 2, 5);
					gs.MAPd2 (12, 24);
					if (gs.rToto () == 0) {
					hs.setUEKImap (15, 9.92f);
					gs.MAPd2 (15, 5);
					hs.setUEKImap (18, 11.84f);
					gs.MAPd2 (18, 5);
					}	
				    setBioSOU2 (20);
					hs.setBackOb1 (14.72f);
					hs.setBackK2 (18.56f);
					setBioSOUm2 (30);
					hs.setEnHousHitu (1, 22.4f);
					gs.MAPd2 (37, 8);
					gs.MAPd2 (38, 8);
					hs.setISI (38, 24.32f);
					// Starts the alternating back bushes at tile 44 and runs them to the right end
					// of the strip.
					setBioMAZYO (40);
					setBioSOU2 (40);
					hs.setBOX (41, 26.24f, 3, 5);
					gs.MAPd2 (41, 24);
					setBioSOUm2 (50);
					hs.setEnHousHitu (2, 33.28f);
					hs.setEnHousHitu (3, 35.84f);
					setBioSOUm2 (60);
			        setObjMAZYO (60);
	                hs.setEnHousHitu (4, 39.04f);
					hs.setEnHousHitu (5, 40.96f);
					setObjMAZYO (69);
					setObjMAZYO (73);
					setObjMAZYO (77);
					setObjMAZYO (81);
					setObjMAZYO (85);
					setObjMAZYO (89);
					hs.setEnHousHitu (6, 58.24f);
					hs.setEnHousHitu (7, 60.16f);
					hs.setEnHousHitu (8, 62.08f);
					setBioSOU2 (100);
					hs.setUEKImap (100, 64.32f);
					hs.setUEKImap (101, 64.96f);
					hs.setUEKImap (102, 65.6f);
					hs.setUEKImap (105, 67.52f);
					hs.setUEKImap (106, 68.16f);
					hs.setUEKImap (108, 69.44f);
					gs.MAPd2 (100, 5);
					gs.MAPd2 (101, 5);
					gs.MAPd2 (102, 5);
					gs.MAPd2 (105, 5);
					gs.MAPd2 (106, 5);
					gs.MAPd2 (108, 5);
					setObjMAZYO (113);
					setObjMAZYO (117);
					setObjMAZYO (121);
					setObjMAZYO (125);
					setObjMAZYO (129);
					setBioSOUm2 (130);
					hs.setEnHousHitu (9, 83.84f);
					hs.setEnHousHitu (10, 85.76f);
					hs.setEnHousHitu (11, 87.68f);
					setBioSOUm2 (140);
					hs.setBOX (140, 89.6f, 1, 30);
					gs.MAPd2 (140, 24);
					hs.setBOX (142, 90.88f, 2, 30);
					gs.MAPd2 (142, 24);
					hs.setBOX (144, 92.16f, 3, 30);
					gs.MAPd2 (144, 24);
					setObjMAZYO (149);
					setObjMAZYO (153);
					setObjMAZYO (157);
					setObjMAZYO (161);
					setObjMAZYO (165);
					setObjMAZYO (169);
					hs.setEnHousMAYA (12, 117.76f);
					hs.setKKK1 (-3.2f);
					hs.setKKK1 (-4.48f);
					hs.setKKK1 (-5.76f);
					setBioMORI2 (-10);
					setBioMORI2 (-20);
					setBioSOU1 (-30);
					// Same ZST pattern: codes 41, 42, 42 at left tiles 30 to 32, with the stored
					// index pointing at the outer tile, 32.
					hs.setZST (-20.48f);
					gs.MAPd (30,41);
					gs.MAPd (31,42);
					gs.MAPd (32,42);
				    gs.setZSMAPN (-32);
					if (gs.rToto () == 0) {
					hs.setUEKImap (-34, -22.08f);
					gs.MAPd (34, 5);
					}
					hs.setBOX (-35, -22.4f, 2, 5);
					gs.MAPd (35, 24);
					hs.setBackK1 (-24.32f);
					setBioSOU1 (-40);
					hs.setBackOb1 (-25.6f);
					hs.setEnHousSu (-1, -28.8f);
					hs.setEnHousSu (-2, -30.72f);
					setBioSOU1 (-50);
					hs.setEnHousSu (-3, -32.64f);
					hs.setISI (-55, -35.2f);
					gs.MAPd (54, 8);
					gs.MAPd (55, 8);
					hs.setISI (-58, -37.12f);
					gs.MAPd (57, 8);
					gs.MAPd (58, 8);
					setBioMORI2 (-60);
					setBioSOU1 (-70);
					hs.setEnHousRoA (-4, -46.08f);
					hs.setEnHousRoB (-5, -48f);
					hs.setEnHousRoE (-6, -49.92f);
					setBioMORI2 (-80);
					setBioMORI1 (-90);
					setBioSOU1 (-100);
					hs.setUEKImap (-100, -64.32f);
					gs.MAPd (100, 5);
					hs.setUEKImap (-102, -65.6f);
					gs.MAPd (102, 5);
					if (tgs.rDGF () == 2)
					{
						hs.setDG (-69.12f);
						gs.MAPd (105, 39);
						gs.MAPd (106, 40);
						gs.MAPd (107, 40);
						gs.MAPd (108, 38);
						gs.setDGMAPN (-108);
					}
					setBioMORI2 (-110);
					setBioSOU1 (-120);
					hs.setEnHousSudaA (-7, -82.56f);
					setBioSOU1 (-130);
					hs.setEnHousSudaB (-8, -88.96f);
					setBioSOU1 (-140);
					if (tgs.rFSon () == 1) {
					hs.setNORO (-90.88f);
					gs.MAPd (140,35);
					gs.MAPd (141,34);
					gs.MAPd (142,35);
					}
					hs.setBackK1 (-92.8f);
					hs.setBackOb1 (-95.36f);
					setBioSOU1 (-150);
					hs.setISI (-151,-96.64f);
					gs.MAPd (150,8);
					gs.MAPd (151,8);
					hs.setISI (-156,-99.84f);
					gs.MAPd (155,8);
					gs.MAPd (156,8);
					setBioSOU1 (-160);
					hs.setBackOb6 (-102.4f);
					hs.setEnHousTyoA (-9, -107.52f);
					setBioSOU1 (-170);
					hs.setEnHousTyoB (-10, -112.64f);
					setBioSOU1 (-180);
					hs.setEnHousTyoC (-11, -117.76f);
					gs.setEnRLineMAX (12);
					gs.setEnLLineMAX (11);
	}
	void setMAPEX1()
	{
					// Same order as the other setups; this stage has 15 right and 14 left
					// setEnHous indices.
					GameObject.Find ("GakeL").transform.Translate (-3.2f , 0f, 0f);
					setZIMEN1 ();
					setSIGEMIback1 ();
					setKyo ();
					hs.setKKK3 (3.2f);
					hs.setKKK3 (4.48f);
					hs.setKKK3 (5.76f);
					setBioSOUm1 (10);
					gs.MAPd2 (12,8);
					gs.MAPd2 (13,8);
					hs.setISI (13, 8.32f);
					hs.setBackK1 (10.24f);
					hs.setBackK1 (11.52f);
					hs.setBOX (17, 10.88f, 2, 5);
					gs.MAPd2 (17, 24);
					setBioSOUm1 (20);
					hs.setBackK2 (14.72f);
					hs.setBackK2 (18.56f);
					hs.setBackOb6 (19.84f);
					hs.setEnHousDo (1, 24.96f);
					hs.setBackOb4 (26.88f);
					hs.setBackOb5 (30.08f);
					hs.setEnHousDo (2, 37.12f);
					hs.setEnHousDo (3, 42.24f);
					hs.setBOX (68, 43.52f, 3, 5);
					gs.MAPd2 (68, 24);
					if (tgs.rDGF () == 2)
					{
						hs.setDG (46.72f);
						gs.MAPd2 (70, 38);
						gs.MAPd2 (71, 40);
						gs.MAPd2 (72, 40);
						gs.MAPd2 (73, 39);
						gs.setDGMAPN (73);
					}
					hs.setBackOb5 (48.64f);
					hs.setBackK2 (50.56f);
					hs.setEnHousTyoA (4, 56.96f);
					hs.setEnHousTyoB (5, 62.08f);
					hs.setEnHousTyoC (6, 67.2f);
					gs.MAPd2 (107,8);
					gs.MAPd2 (108,8);
					hs.setISI (108, 69.12f);
					setBioSOUm1 (110);
					hs.setEnHousSudaA (7, 76.16f);
					setBioSOUm1 (120);
					gs.MAPd2 (122,8);
					gs.MAPd2 (123,8);
					hs.setISI (123, 78.72f);
					hs.setBackK2 (81.28f);
					setBioSOU1 (130);
					hs.setBackK1 (83.84f);
					hs.setBackOb2 (86.4f);
					hs.setBackK1 (88.32f);
					setBioMORI2 (140);
					setBioMORI1 (150);
					setBioSOU1 (160);
					hs.setEnHousSu (8, 104.32f);
					hs.setEnHousSu (9, 106.24f);
					hs.setEnHousSu (10, 108.16f);
					setBioSOU1 (170);
					hs.setEnHousSu (11, 110.08f);
					hs.setEnHousSu (12, 112f);
					hs.setEnHousSu (13, 113.92f);
					setBioSOU1 (180);
					hs.setEnHousSu (14, 115.84f);
					hs.setEnHousSu (15, 117.76f);
					hs.setKKK1 (-3.2f);
					hs.setKKK1 (-4.48f);
					hs.setKKK1 (-5.76f);
					hs.setBOX (-8, -5.12f, 2, 5);
					gs.MAPd (8, 24);
					setBioMORI2 (-10);
					setBioMORI1 (-20);
					setBioMORI2 (-30);
					setBioSOU1 (-40);
					gs.MAPd (40,8);
					gs.MAPd (41,8);
					hs.setISI (-41, -26.24f);
					hs.setBackOb6 (-28.16f);
					setBioSOU1 (-50);
					hs.setEnHousTyoB (-1, -34.56f);
					hs.setBackOb2 (-36.48f);
					setBioSOU1 (-60);
					if (tgs.rFSon () == 1) {
					hs.setNORO (-38.4f);
					gs.MAPd (58,35);
					gs.MAPd (59,34);
					gs.MAPd (60,35);
					}
					setBioSOU1 (-70);
					hs.setEnHousRoA (-2, -41.6f);
					hs.setEnHousRoB (-3, -43.52f);
					hs.setEnHousRoC (-4, -45.44f);
					hs.setEnHousRoD (-5, -47.36f);
					hs.setEnHousRoE (-6, -49.28f);
					setBioMORI1 (-80);
					setBioMORI2 (-90);
					setBioMORI2 (-100);
					setBioMORI1 (-110);
					setBioSOU1 (-120);
					gs.MAPd (120,8);
					gs.MAPd (121,8);
					hs.setISI (-121, -77.44f);
				    hs.setZST (-81.28f);
				    gs.MAPd (125,41);
				    gs.MAPd (126,42);
				    gs.MAPd (127,42);
				    gs.setZSMAPN (-127);
					setBioSOU1 (-130);
					hs.setBackOb6 (-83.2f);
					hs.setEnHousSu (-7, -87.04f);
					hs.setEnHousSu (-8, -88.96f);
					setBioSOU1 (-140);
					hs.setEnHousSu (-9, -90.88f);
					hs.setEnHousSu (-10, -92.8f);
					hs.setEnHousSu (-11, -94.72f);
					setBioSOU1 (-160);
					hs.setEnHousSudaB (-12, -104.96f);
					setBioSOU1 (-170);
					hs.setEnHousSudaA (-13, -110.08f);
					setBioSOU1 (-180);
					hs.setEnHousSudaB (-14, -115.2f);
					gs.setEnRLineMAX (15);
					gs.setEnLLineMAX (14);

	}
	void setMAPEX2() 
	{
					// Same order as the other setups, with both cliffs shifted by small amounts.
					GameObject.Find ("GakeR").transform.Translate (-5.12f , 0f, 0f);
					GameObject.Find ("GakeL").transform.Translate (1.92f , 0f, 0f);
					setZIMEN1 ();
					setSIGEMIback1 ();
					setKyo ();
					hs.setKKK1 (3.2f);
					hs.setKKK1 (4.48f);
					hs.setKKK1 (5.76f);
					setBioMORI2 (10);
					setBioMORI1 (20);
					setBioMORI2 (30);
					setBioSOU1 (40);
					hs.setBackOb6 (26.24f);
					hs.setEnHousRoB (1, 28.8f);
					hs.setEnHousRoE (2, 30.72f);
					setBioSOU1 (50);
					gs.MAPd2 (52,8);
					gs.MAPd2 (53,8);
					hs.setISI (53, 33.92f);
					hs.setBackOb2 (37.12f);
					setBioSOU1 (60);
					hs.setBackK1 (39.04f);
					hs.setEnHousSudaB (3, 43.52f);
					setBioSOU1 (70);
					hs.setZST (47.36f);
				    gs.MAPd2 (72,41);
				    gs.MAPd2 (73,42);
				    gs.MAPd2 (74,42);
				    gs.setZSMAPN (74);
					hs.setBackK1 (49.28f);
					setBioSOU1 (80);
					hs.setEnHousTyoC (4, 55.68f);
					hs.setEnHousTyoB (5, 60.8f);
					hs.setBackOb2 (62.08f);
					setBioSOU1 (90);
					setBioSOU1 (100);
					gs.MAPd2 (102,8);
					gs.MAPd2 (103,8);
					hs.setISI (103, 65.92f);
					hs.setBackOb1 (68.48f);
					hs.setBackOb6 (69.12f);
					setBioSOU1 (110);
					hs.setEnHousRoA (6, 71.68f);
					hs.setEnHousRoB (7, 73.6f);
					hs.setEnHousRoC (8, 75.52f);
					hs.setEnHousRoD (9, 77.44f);
					hs.setEnHousRoE (10, 79.36f);
					setBioSOU1 (120);
					hs.setBackK1 (81.28f);
					setBioMORI2 (130);
					setBioMORI1 (140);
					setBioMORI2 (150);
					setBioSOUm1 (160);
					hs.setEnHousDo (11, 106.24f);
					gs.MAPd2 (167,8);
					gs.MAPd2 (168,8);
					hs.setISI (168, 107.52f);
					hs.setBackK2 (108.8f);
					hs.setBackK1 (110.72f);
					hs.setEnHousSu (12, 121.6f);
					hs.setKKK1 (-3.2f);
					hs.setKKK1 (-4.48f);
					hs.setKKK1 (-5.76f);
					setBioMORI2 (-10);
					setBioMORI1 (-20);
					setBioMORI1 (-30);
					setBioMORI2 (-40);
					setBioSOU1 (-50);
					hs.setEnHousSu (-1, -33.92f);
					gs.MAPd (54, 8);
					gs.MAPd (55, 8);
					hs.setISI (-55, -35.2f);
					hs.setEnHousSu (-2, -38.4f);
					setBioSOU1 (-60);
					hs.setEnHousSu (-3, -40.96f);
					hs.setBOX (-66, -42.24f, 2, 5);
					gs.MAPd (66, 24);
					hs.setBOX (-67, -42.88f, 2, 5);
					gs.MAPd (67, 24);
					hs.setBackK1 (-44.16f);
					setBioSOUm1 (-70);
					hs.setBackK2 (-46.08f);
					if (tgs.rFSon () == 1) {
					hs.setNORO (-48.64f);
					gs.MAPd (74,35);
					gs.MAPd (75,34);
					gs.MAPd (76,35);
					}
					hs.setBackK2 (-50.56f);
					hs.setEnHousSudaA (-4, -55.68f);
					hs.setEnHousSudaB (-5, -60.8f);
					if (tgs.rDGF () == 2)
					{
						hs.setDG (-63.36f);
						gs.MAPd (96, 39);
						gs.MAPd (97, 40);
						gs.MAPd (98, 40);
						gs.MAPd (99, 38);
						gs.setDGMAPN (-99);
					}
					hs.setEnHousDo (-6, -69.76f);
					gs.MAPd (110,8);
					gs.MAPd (111,8);
					hs.setISI (-111, -71.04f);
					hs.setBackOb5 (-73.6f);
					hs.setBackOb4 (-76.16f);
					hs.setBackOb6 (-77.44f);
					hs.setEnHousTyoA (-7, -83.84f);
					hs.setEnHousTyoB (-8, -88.96f);
					hs.setEnHousTyoC (-9, -94.08f);
					setBioSOUm1 (-150);
					gs.MAPd (150,8);
					gs.MAPd (151,8);
					hs.setISI (-151, -96.64f);
					hs.setBackOb2 (-99.2f);
					setBioSOUm1 (-160);
					setBioSOUm1 (-170);
					hs.setEnHousRoA (-10, -103.04f);
					hs.setEnHousRoB (-11, -104.96f);
					hs.setEnHousRoC (-12, -106.88f);
					hs.setEnHousRoD (-13, -108.8f);
					hs.setEnHousRoE (-14, -110.72f);
					hs.setEnHousSu (-15, -121.6f);
					gs.setEnRLineMAX (12);
					gs.setEnLLineMAX (15);
	}
	/// <summary>
	/// Places five KKK1 objects on alternate tile edges past P. P = 10 gives x 7.04, 8.32, 9.6,
	/// 10.88 and 12.16, that is (11 to 19 in steps of 2) × 0.64. A negative P mirrors the layout
	/// outward to the left.
	/// </summary>
	void setBioSOU1(int P)
	{
		if (P < 0) {
			for (int i = 0; i < 10; i+=2) {
				hs.setKKK1 ((P - 1 - i) * 0.64f); 
			}
		} else {
			for (int i = 0; i < 10; i+=2) {
				hs.setKKK1 ((P + 1 + i) * 0.64f); 
			}
		}

	}
	/// <summary>
	/// Same layout as setBioSOU1 but with KKK2; setBioSOUm1 and setBioSOUm2 repeat it with KKK3 and
	/// KKK4.
	/// </summary>
	void setBioSOU2(int P)
	{
		if (P < 0) {
			for (int i = 0; i < 10; i+=2) {
				hs.setKKK2 ((P - 1 - i) * 0.64f); 
			}
		} else {
			for (int i = 0; i < 10; i+=2) {
				hs.setKKK2 ((P + 1 + i) * 0.64f); 
			}
		}

	}
	void setBioSOUm1(int P)
	{
		if (P < 0) {
			for (int i = 0; i < 10; i+=2) {
				hs.setKKK3 ((P - 1 - i) * 0.64f); 
			}
		} else {
			for (int i = 0; i < 10; i+=2) {
				hs.setKKK3 ((P + 1 + i) * 0.64f); 
			}
		}

	}
	void setBioSOUm2(int P)
	{
		if (P < 0) {
			for (int i = 0; i < 10; i+=2) {
				hs.setKKK4 ((P - 1 - i) * 0.64f); 
			}
		} else {
			for (int i = 0; i < 10; i+=2) {
				hs.setKKK4 ((P + 1 + i) * 0.64f); 
			}
		}

	}
	/// <summary>
	/// On a new run it plants all ten tiles from P outward, marking each code 5 at its centre: P =
	/// -10 covers left indices 10 to 19, the first at x -6.72. KKK1 and KITE then go on alternate
	/// edges, and three back bushes go at P ± 4, 7 and 9.
	/// </summary>
	void setBioMORI1(int P)
	{
		if (P < 0) {
			for (int i = 0; i < 10; i++) {
				if (gs.rToto () == 0) {
				hs.setUEKImap (P - i, (P - i) * 0.64f - 0.32f); 
				gs.MAPd (-1 * (P - i), 5);
				}
			}
			for (int i = 0; i < 10; i+=2) {
				hs.setKKK1 ((P - 1 - i) * 0.64f);
				hs.setKITE ((P - 1 - i) * 0.64f); 
			}
			hs.setBackSIGE1 ((P - 4) * 0.64f);
			hs.setBackSIGE2 ((P - 7) * 0.64f);
			hs.setBackSIGE1 ((P - 9) * 0.64f);
		} else {
			for (int i = 0; i < 10; i++) {
				if (gs.rToto () == 0) {
				hs.setUEKImap (P + i, (P + i) * 0.64f + 0.32f); 
				gs.MAPd2 (P + i, 5);
				}
			}
			for (int i = 0; i < 10; i+=2) {
				hs.setKKK1 ((P + 1 + i) * 0.64f); 
				hs.setKITE ((P + 1 + i) * 0.64f);
			}
			hs.setBackSIGE1 ((P + 4) * 0.64f); 
			hs.setBackSIGE2 ((P + 7) * 0.64f); 
			hs.setBackSIGE1 ((P + 9) * 0.64f); 
		}

	}
	/// <summary>
	/// Random.Range(1, 3) with ints returns 1 or 2, so each of the ten tiles gets a tree with even
	/// odds. Unlike setBioMORI1 there is no KITE. A random draw is made for every tile whether or
	/// not the run is new.
	/// </summary>
	void setBioMORI2(int P)
	{

				int i,j;
		if (P < 0) {
			for (i = 0; i < 10; i++) {
				j=Random.Range(1,3);
				if (j == 1 && gs.rToto () == 0) {
				hs.setUEKImap (P - i, (P - i) * 0.64f - 0.32f); 
				gs.MAPd (-1 * (P - i), 5);
				}
			}
			for (int k = 0; k < 10; k+=2) {
				hs.setKKK1 ((P - 1 - k) * 0.64f); 
			}
			hs.setBackSIGE1 ((P - 4) * 0.64f);
			hs.setBackSIGE2 ((P - 7) * 0.64f);
			hs.setBackSIGE1 ((P - 9) * 0.64f);
		} else {
			for (i = 0; i < 10; i++) {
				j=Random.Range(1,3);
				if (j == 1 && gs.rToto () == 0) {
				hs.setUEKImap (P + i, (P + i) * 0.64f + 0.32f); 
				gs.MAPd2 (P + i, 5);
				}
			}
			for (int k = 0; k < 10; k+=2) {
				hs.setKKK1 ((P + 1 + k) * 0.64f); 
			}
			hs.setBackSIGE1 ((P + 4) * 0.64f); 
			hs.setBackSIGE2 ((P + 7) * 0.64f); 
			hs.setBackSIGE1 ((P + 9) * 0.64f); 
		}

	}
	/// <summary>
	/// Random.Range(1, 8) with ints returns 1 to 7, each choosing one of the seven setmBackOb calls
	/// at P * 0.64.
	/// </summary>
	void setObjMAZYO(int P)
	{

		switch (Random.Range (1, 8)) {
			case 1: hs.setmBackOb1 (P * 0.64f); break;
			case 2: hs.setmBackOb2 (P * 0.64f); break;
			case 3: hs.setmBackOb3 (P * 0.64f); break;
			case 4: hs.setmBackOb4 (P * 0.64f); break;
			case 5: hs.setmBackOb5 (P * 0.64f); break;
			case 6: hs.setmBackOb6 (P * 0.64f); break;
			case 7: hs.setmBackOb7 (P * 0.64f); break;
		}

	}
	/// <summary>
	/// Alternates setBackSIGE3 and setBackSIGE4 every 4 tiles from P + 4 up to tile 189, starting
	/// with SIGE3. P = 40 gives 37 objects from x 28.16 to 120.32.
	/// </summary>
	void setBioMAZYO(int P)
	{

				int i,j;
		        j = 0;
		for (i = P + 4; i < 190; i+=4) {
			if (j == 0)
	            {
				hs.setBackSIGE3 (i * 0.64f);
			    j = 1;
				}
				else
				{
			     hs.setBackSIGE4 (i * 0.64f);
			     j = 0;
				}
		}

	}
	/// <summary>
	/// Writes the home tiles on both sides. Tiles 0 and 3 get code 1. Left tiles 1 and 2 get code
	/// 2, the unit choices, and right tiles 1 and 2 get code 3, the rKLevel step. This is why those
	/// two cases place their icons at fixed positions.
	/// </summary>
	void setKyo()
	{
						gs.MAPd (0, 1);
						gs.MAPd (1, 2);
						gs.MAPd (2, 2);
						gs.MAPd (3, 1);
						gs.MAPd2 (0, 1);
						gs.MAPd2 (1, 3);
						gs.MAPd2 (2, 3);
						gs.MAPd2 (3, 1);
						hs.setKyoten1 ();
	}
	/// <summary>
	/// Lays 80 ground pieces 3.2 apart, from x -128 to 124.8.
	/// </summary>
	void setZIMEN1()
	{
		for (int i = 0; i < 80; i++) 
		{
		Xm = -128f + i *3.2f;
		hs.settailP (Xm);
	    }
	}
	/// <summary>
	/// From i = 43, x 9.6 and beyond, the second ground variant is used.
	/// </summary>
	void setZIMEN2()
	{
		for (int i = 0; i < 80; i++) 
		{
		Xm = -128f + i *3.2f;
			 if (i >= 43) {
				hs.settailP2 (Xm);
			 } else {
				hs.settailP (Xm);
			 }
	    }
	}
	/// <summary>
	/// Lays 50 pieces 5.12 apart, from -128 to 122.88, with SIGE2 on even i and SIGE1 on odd i.
	/// </summary>
	void setSIGEMIback1()
	{
		for (int i = 0; i < 50; i++) 
		{
			Xm = -128f + i *5.12f;
			if (i % 2 != 0) {
				hs.setSIGE1 (Xm);
			} else {
				hs.setSIGE2 (Xm);
			}
	    }
	}
}
