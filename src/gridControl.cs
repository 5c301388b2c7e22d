/*
 * Runs a 6-by-6 colour-matching board. It spawns one- or two-cell pieces at a spawn point, shows a
 * preview of the next piece, drops waves of star stones into random empty cells, and clears any
 * straight line of four or more same-sprite stones that runs through a given cell. The board's
 * state lives in the child objects of the 36 cells: every frame Update reads it back into index
 * and colour arrays and saves them with PlayerPrefsX, and OnEnable rebuilds the board from those
 * arrays, so play resumes where it stopped. Colours are saved as families 1 to 3 rather than as
 * sprites, so a saved board can be redrawn in whichever of six skins chosenspriteindex selects.
 * The grid of transforms, the run counters and lists, the removal list and the wave size are
 * static, so the static DestroySameColour can work without an instance. A wave ends when no star
 * remains, and the next wave holds one star more than the last.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class gridControl : MonoBehaviour
{

	[Header("degistirilecekler")]
	public GameObject starstone;

	public GameObject stone11;
	public GameObject stone12;

	/// <summary>
	/// Cells in row-major order, index = row * 6 + column; for example, index 14 is row 2, column
	/// 2. OnEnable relies on this order when it fills gridTransforms, and isEndGame relies on it
	/// when it treats index differences of 1 and 6 as neighbours.
	/// </summary>
	public GameObject[] blocks = new GameObject[36];
	/// <summary>
	/// Block indices already returned by RandomNumberGenerator. OnEnable seeds it with -1 and the
	/// shown code only adds to it, so draws stay distinct for the lifetime of the component.
	/// </summary>
	private List<int> indexlist = new List<int>();
	private List<GameObject> tempthree = new List<GameObject>();
	/// <summary>
	/// Ascending indices of cells that have no child, rebuilt by FindEmptyIndexes. getemptyindexes
	/// returns positions in this list, not block indices, so callers index through emptyslots[i].
	/// </summary>
	public List<int> emptyslots = new List<int>();
	/// <summary>
	/// Per cell, the cell's own index when it holds a plain stone (a child without children of its
	/// own), otherwise -1. SetGrid detects a saved stone by fullslotsprefs[i] == i, which -1 can
	/// never satisfy.
	/// </summary>
	[HideInInspector]public int[] fullslots = new int[36];
    /// <summary>
    /// Colour family 1, 2 or 3 of a plain stone, found by comparing its sprite against all six
    /// skins; -1 for a cell without a child.
    /// </summary>
    public int[] colorarray = new int[36];
    /// <summary>
    /// Same encoding as fullslots, but for star cells, that is, cells whose child has children.
    /// </summary>
    public int[] stararray = new int[36];
    /// <summary>
    /// Colour family 1 to 3 of a star, matched against all skins the same way as colorarray.
    /// </summary>
    public int[] starcolorarray = new int[36];
    /// <summary>
    /// Arrays loaded back from PlayerPrefsX by SetGrid. An empty loaded array means nothing has
    /// been saved yet.
    /// </summary>
    public int[] fullslotsprefs = new int[36];
    public int[] colorarrayprefs = new int[36];
    public int[] stararrayprefs = new int[36];
    public int[] starcolorarrayprefs = new int[36];
	[Header("verilen")]
	public int[] inscolor = new int[2];
	[Header("çekilen")]
	public int[] inscolorpref = new int[2];
	public GameObject mystone;
	public GameObject mystar;
	[Header("skin1")]
	public Sprite emptystonesprite;
	public Sprite redstone;
	public Sprite graystone;
	public Sprite greenstone;

	[Header("skin2")]
	public Sprite empty2;
	public Sprite color1;
	public Sprite color2;
	public Sprite color3;
	[Header("skin3")]
	public Sprite empty3;
	public Sprite color4;
	public Sprite color5;
	public Sprite color6;
	[Header("skin4")]
	public Sprite empty4;
	public Sprite color7;
	public Sprite color8;
	public Sprite color9;
	[Header("skin5")]
	public Sprite empty5;
	public Sprite color10;
	public Sprite color11;
	public Sprite color12;
	[Header("skin6")]
	public Sprite empty6;
	public Sprite color13;
	public Sprite color14;
	public Sprite color15;
	public GameObject movebackbutton;
	/// <summary>
	/// Skin index 0 to 5, kept in PlayerPrefs under chosenspriteindex. It picks the empty-cell
	/// sprite and the sprite each colour family maps to. Any other value leaves empty cells
	/// unpainted and makes RandomColorPicker fall back to redstone.
	/// </summary>
	public static int chosenspriteindex;
	/// <summary>
	/// Stays 0 until changestonestogold stores 1 under firstplaying; while it is 0, isEndGame also
	/// opens the change-stone hint panel.
	/// </summary>
	int firstplay;
	/// <summary>
	/// The order of these steps matters. The skin must be known before cells are painted,
	/// gridTransforms and the static run lists must exist before any match check, and
	/// instantiatepoint must be found before InstantiateStone spawns the first piece.
	/// </summary>
	private void OnEnable() {

        ReklamScript.BannerGizle();

		// Hiding both preview slots makes InstantiateStone take its random branch for the first
		// piece instead of copying a preview left over from an earlier session.
		previewpanel.transform.GetChild(0).gameObject.SetActive(false);
		previewpanel.transform.GetChild(1).gameObject.SetActive(false);
		if (!PlayerPrefs.HasKey("chosenspriteindex")) {
			chosenspriteindex = 0;
			PlayerPrefs.SetInt("chosenspriteindex", chosenspriteindex);
		} else {
			chosenspriteindex = PlayerPrefs.GetInt("chosenspriteindex");
		}
		forcounter = 0;
		rowIndex = 6;
		ColumnIndex = 6;
		// Built row by row from blocks, so blocks[7] becomes gridTransforms[1, 1]. The array is
		// static, so it is shared by every use of DestroySameColour.
		gridTransforms = new Transform[rowIndex, ColumnIndex];
		for(int h = 0; h < rowIndex; h++) {
			for(int j = 0; j < ColumnIndex; j++) {
				gridTransforms[h, j] = blocks[forcounter].transform;
				forcounter++;
			}
		}
		// Paints every cell's background with the empty sprite of the chosen skin. Stones sit on
		// these cells as children.
		if (chosenspriteindex == 0) {
			for (int i = 0; i < blocks.Length; i++) {
				blocks[i].GetComponent<Image>().sprite = emptystonesprite;
			}
		} else if (chosenspriteindex == 1) {
			for (int i = 0; i < blocks.Length; i++) {
				blocks[i].GetComponent<Image>().sprite = empty2;
			}
		} else if (chosenspriteindex == 2) {
			for (int i = 0; i < blocks.Length; i++) {
				blocks[i].GetComponent<Image>().sprite = empty3;
			}
		} else if (chosenspriteindex == 3) {
			for (int i = 0; i < blocks.Length; i++) {
				blocks[i].GetComponent<Image>().sprite = empty4;
			}
		} else if (chosenspriteindex == 4) {
			for (int i = 0; i < blocks.Length; i++) {
				blocks[i].GetComponent<Image>().sprite = empty5;
			}
		} else if (chosenspriteindex == 5) {
			for (int i = 0; i < blocks.Length; i++) {
				blocks[i].GetComponent<Image>().sprite = empty6;
			}
		}
		// Defaults the hint flag to 0 on the first run, so the GetInt below always finds a stored
		// value.
		if (!PlayerPrefs.HasKey("firstplaying")) {
			PlayerPrefs.SetInt("firstplaying", 0);
		}
		firstplay = PlayerPrefs.GetInt("firstplaying");
		isendgame = PlayerPrefsX.GetBool("isendgame");


		// Marks every cell empty (-1) before anything reads the arrays; GetGrid refills them from
		// the live board each frame.
		for(int i = 0; i < blocks.Length; i++) {
			fullslots[i] = -1;
			colorarray[i] = -1;
			stararray[i] = -1;
			starcolorarray[i] = -1;
		}
		for(int i = 0; i < inscolor.Length; i++) {
			inscolor[i] = -1;
			inscolorpref[i] = -1;
		}
		// DestroySameColour adds to these static lists and Update clears them, so they must exist
		// before the first match check, which SetGrid can reach through AddStarsToGrid.
		yatay2 = new List<GameObject>();
		dikey2 = new List<GameObject>();
        yatay = new List<GameObject>();
		dikey = new List<GameObject>();
		
		destroyedcounter = 0;
		rnd = -1;
		// Sentinel value: Random.Range(0, blocks.Length) never produces -1, so it never blocks a
		// real draw.
		indexlist.Add(-1);
		// The spawn point is the object tagged inspoint; its first child is the piece the player
		// currently holds.
		instantiatepoint = GameObject.FindGameObjectWithTag("inspoint").transform;
		InstantiateStone();
		restartAtStart = PlayerPrefsX.GetBool("restartatstart");
		// Replaces the cells' children with the saved layout. On a first run it instead seeds a
		// wave of three stars and stores starsayisi, so the HasKey test below then finds the key.
		SetGrid();
		// starsayisi holds the size of the current star wave; reading it back keeps the growing
		// wave size across sessions.
		if (!PlayerPrefs.HasKey("starsayisi")) {
			starvalue = SetStarValue();
			PlayerPrefs.SetInt("starsayisi", starvalue);
		} else {
			starvalue = PlayerPrefs.GetInt("starsayisi");
		}
		if (checkisendgame) {
			isendgame = isEndGame();
		}
	}
	public bool restartAtStart;
	public GameObject notenoughgoldpanel;
	public GameObject IndicatorChangeStonePanel;
	public GameObject shineeffect;
	public GameObject pausebutton;
    public GameObject resumebutton;
    /// <summary>
    /// While false, spawning a piece and AddStarsToGrid skip the end-game test.
    /// </summary>
    private bool checkisendgame = true;
    /// <summary>
    /// Gates refreshstars in Update. RestartGame clears it so that the emptied board is not taken
    /// for a finished wave, and AddStarsToGrid sets it again after placing stars.
    /// </summary>
    private bool allowcheckstar = true;
	public GameObject previewpanel;
	/// <summary>
	/// Shows the queued piece: child 0 alone for a single stone, or children 0 and 1 for a pair.
	/// Any other stonenumber leaves both hidden. InstantiateStone later reads which children are
	/// active to decide the next piece's size, so the active state carries game state and is more
	/// than display.
	/// </summary>
	private void SetPreviewImage(int stonenumber,Sprite color1,Sprite color2) {
		previewpanel.transform.GetChild(0).gameObject.SetActive(false);
		previewpanel.transform.GetChild(1).gameObject.SetActive(false);
		if (stonenumber == 1) {
			previewpanel.transform.GetChild(0).gameObject.SetActive(true);
			previewpanel.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = color1;
		} else if (stonenumber == 2) {
			previewpanel.transform.GetChild(0).gameObject.SetActive(true);
			previewpanel.transform.GetChild(1).gameObject.SetActive(true);
			previewpanel.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = color1;
			previewpanel.transform.GetChild(1).gameObject.GetComponent<Image>().sprite = color2;
		}
	}
	/// <summary>
	/// Counts star cells, meaning occupied cells whose child has children of its own; this is the
	/// same test FindStarValue uses.
	/// </summary>
	private int SetStarValue() {
		int value = 0;
		foreach(GameObject boxy in blocks) {
			if (boxy.transform.childCount == 0)
				continue;
			if (boxy.transform.GetChild(0).childCount != 0) {
				value++;
			}
		}
		return value;
	}
	/// <summary>
	/// Resets the run counters and lists, the UI and the score, sets the wave size back to 3 and
	/// destroys every cell's child. The new stars come one second later through
	/// calladdstarsdelayed. Destroy takes effect only at the end of the frame, so the delay lets
	/// the cells really empty before FindEmptyIndexes counts them.
	/// </summary>
	public void RestartGame() {
		
		movebackbutton.SetActive(false);
		silineceklistesi.Clear();
		yatay.Clear();
		dikey.Clear();
		yatay2.Clear();
		dikey2.Clear();
		checkisendgame = false;
		alt = 0;
		alt2 = 0;
		ust = 0;
		ust2 = 0;
		sag = 0;
		sag2 = 0;
		sol = 0;
		sol2 = 0;
		// Keeps refreshstars from seeing zero stars on the cleared board and spawning a wave
		// before the delayed one; AddStarsToGrid turns it back on.
		allowcheckstar = false;
		pausebutton.SetActive(true);
		resumebutton.SetActive(false);
		isendgame = false;
		GameOverPanel.SetActive(false);
		gameovertext.SetActive(false);
		gameoverblock.SetActive(false);
		IndicatorChangeStonePanel.SetActive(false);
		shineeffect.SetActive(false);
		// Saved right away because calladdstarsdelayed reads the wave size back from PlayerPrefs,
		// not from the static field.
		starvalue = 3;
		PlayerPrefs.SetInt("starsayisi", starvalue);
		endgamepanel = false;
		foreach (GameObject boxy in blocks) {
			if (boxy.transform.childCount == 0) {
				continue;
			}
			Destroy(boxy.transform.GetChild(0).gameObject);
		}
		GridMngScore.score = 0;
		isendgame = false;
		
		StartCoroutine(calladdstarsdelayed());
        checkisendgame = true;

	}
	/// <summary>
	/// Waits one second, then places a wave whose size is read from starsayisi (3 right after
	/// RestartGame).
	/// </summary>
	IEnumerator calladdstarsdelayed() {
		yield return new WaitForSeconds(1);
		AddStarsToGrid(PlayerPrefs.GetInt("starsayisi"));
	}
	/// <summary>
	/// Snapshots the board into the four arrays and saves them. A cell's child without children is
	/// a plain stone; one with children is a star. Sprites are mapped to families by checking every
	/// skin at once (redstone, color1, color4, color7, color10 and color13 are all family 1), so
	/// the saved data does not depend on the skin. A child whose sprite matches none of the three
	/// groups keeps whatever colour value its slot held before.
	/// </summary>
	void GetGrid() {
		for(int i = 0; i < blocks.Length; i++) {
			if(blocks[i].transform.childCount!= 0) {
                if (blocks[i].transform.GetChild(0).childCount == 0) {
                    fullslots[i] = i;
                    if (blocks[i].transform.GetChild(0).GetComponent<Image>().sprite == redstone || blocks[i].transform.GetChild(0).GetComponent<Image>().sprite == color1 || blocks[i].transform.GetChild(0).GetComponent<Image>().sprite == color4 || blocks[i].transform.GetChild(0).GetComponent<Image>().sprite == color7 || blocks[i].transform.GetChild(0).GetComponent<Image>().sprite == color10 || blocks[i].transform.GetChild(0).GetComponent<Image>().sprite == color13) {

                        colorarray[i] = 1;
                    } else if (blocks[i].transform.GetChild(0).GetComponent<Image>().sprite == graystone || blocks[i].transform.GetChild(0).GetComponent<Image>().sprite == color2 || blocks[i].transform.GetChild(0).GetComponent<Image>().sprite == color5 || blocks[i].transform.GetChild(0).GetComponent<Image>().sprite == color8 || blocks[i].transform.GetChild(0).GetComponent<Image>().sprite == color11 || blocks[i].transform.GetChild(0).GetComponent<Image>().sprite == color14) {
                        colorarray[i] = 2;
                    } else if (blocks[i].transform.GetChild(0).GetComponent<Image>().sprite == greenstone || blocks[i].transform.GetChild(0).GetComponent<Image>().sprite == color3 || blocks[i].transform.GetChild(0).GetComponent<Image>().sprite == color6 || blocks[i].transform.GetChild(0).GetComponent<Image>().sprite == color9 || blocks[i].transform.GetChild(0).GetComponent<Image>().sprite == color12 || blocks[i].transform.GetChild(0).GetComponent<Image>().sprite == color15) {
                        colorarray[i] = 3;
                    }
				}else {
					stararray[i] = i;
					if(blocks[i].transform.GetChild(0).GetComponent<Image>().sprite == redstone || blocks[i].transform.GetChild(0).GetComponent<Image>().sprite == color1 || blocks[i].transform.GetChild(0).GetComponent<Image>().sprite == color4 || blocks[i].transform.GetChild(0).GetComponent<Image>().sprite == color7 || blocks[i].transform.GetChild(0).GetComponent<Image>().sprite == color10 || blocks[i].transform.GetChild(0).GetComponent<Image>().sprite == color13) {

						starcolorarray[i] = 1;
					} else if(blocks[i].transform.GetChild(0).GetComponent<Image>().sprite == graystone || blocks[i].transform.GetChild(0).GetComponent<Image>().sprite == color2 || blocks[i].transform.GetChild(0).GetComponent<Image>().sprite == color5 || blocks[i].transform.GetChild(0).GetComponent<Image>().sprite == color8 || blocks[i].transform.GetChild(0).GetComponent<Image>().sprite == color11 || blocks[i].transform.GetChild(0).GetComponent<Image>().sprite == color14) {
						starcolorarray[i] = 2;
					} else if(blocks[i].transform.GetChild(0).GetComponent<Image>().sprite == greenstone || blocks[i].transform.GetChild(0).GetComponent<Image>().sprite == color3 || blocks[i].transform.GetChild(0).GetComponent<Image>().sprite == color6 || blocks[i].transform.GetChild(0).GetComponent<Image>().sprite == color9 || blocks[i].transform.GetChild(0).GetComponent<Image>().sprite == color12 || blocks[i].transform.GetChild(0).GetComponent<Image>().sprite == color15) {
						starcolorarray[i] = 3;
					}
				}
			} else {
				// An empty cell resets all four entries, so a cleared stone or star is not
				// restored by SetGrid.
				fullslots[i] = -1;
				stararray[i] = -1;
				starcolorarray[i] = -1;
				colorarray[i] = -1;
			}
		}

		// Saved on every call. Because Update calls this each frame, the stored layout follows the
		// board closely.
		PlayerPrefsX.SetIntArray("fullslots", fullslots);
		PlayerPrefsX.SetIntArray("colorarray", colorarray);
		PlayerPrefsX.SetIntArray("stararray", stararray);
		PlayerPrefsX.SetIntArray("starcolorarray", starcolorarray);
	}
	/// <summary>
	/// Restores the saved board. It destroys the current cell children, then, for each cell,
	/// instantiates a stone where fullslotsprefs[i] == i, or otherwise a star where
	/// stararrayprefs[i] == i, painting the saved family in the current skin. A saved family
	/// outside 1 to 3 leaves the prefab's own sprite.
	/// </summary>
	void SetGrid() {
		fullslotsprefs = PlayerPrefsX.GetIntArray("fullslots");
        colorarrayprefs = PlayerPrefsX.GetIntArray("colorarray");
        stararrayprefs = PlayerPrefsX.GetIntArray("stararray");
        starcolorarrayprefs = PlayerPrefsX.GetIntArray("starcolorarray");
		for (int i = 0; i < blocks.Length; i++) {
			if(blocks[i].transform.childCount != 0) {
				Destroy(blocks[i].transform.GetChild(0).gameObject);
			}
		}
		for(int i = 0; i < blocks.Length; i++) {
			// Nothing saved yet: start fresh with a wave of three stars, and leave the loop, since
			// indexing the empty arrays would throw.
			if(fullslotsprefs.Length == 0 || stararrayprefs.Length == 0) {
                starvalue = 3;
                PlayerPrefs.SetInt("starsayisi", starvalue);
                AddStarsToGrid(starvalue);
				break;
			}
			if (i == fullslotsprefs[i]) {

                // The stone is parented to the cell and centred with scale 1, so the cell's
                // childCount marks it as occupied for every other check.
                mystone = Instantiate(stone11, blocks[i].transform.position, Quaternion.identity);
				if(colorarrayprefs[i]==1) {
					if(chosenspriteindex == 0) {
						mystone.GetComponent<Image>().sprite = redstone;
					} else if(chosenspriteindex == 1) {
						mystone.GetComponent<Image>().sprite = color1;
					} else if(chosenspriteindex == 2) {
						mystone.GetComponent<Image>().sprite = color4;
					} else if(chosenspriteindex == 3) {
						mystone.GetComponent<Image>().sprite = color7;
					} else if(chosenspriteindex == 4) {
						mystone.GetComponent<Image>().sprite = color10;
					} else if(chosenspriteindex == 5) {
						mystone.GetComponent<Image>().sprite = color13;
					}
				} else if(colorarrayprefs[i] == 2){
					if(chosenspriteindex == 0) {
						mystone.GetComponent<Image>().sprite = graystone;
					} else if(chosenspriteindex == 1) {
						mystone.GetComponent<Image>().sprite = color2;
					} else if(chosenspriteindex == 2) {
						mystone.GetComponent<Image>().sprite = color5;
					} else if(chosenspriteindex == 3) {
						mystone.GetComponent<Image>().sprite = color8;
					} else if(chosenspriteindex == 4) {
						mystone.GetComponent<Image>().sprite = color11;
					} else if(chosenspriteindex == 5) {
						mystone.GetComponent<Image>().sprite = color14;
					}
				}else if(colorarrayprefs[i]==3) {
					if(chosenspriteindex == 0) {
						mystone.GetComponent<Image>().sprite = greenstone;
					} else if(chosenspriteindex == 1) {
						mystone.GetComponent<Image>().sprite = color3;
					} else if(chosenspriteindex == 2) {
						mystone.GetComponent<Image>().sprite = color6;
					} else if(chosenspriteindex == 3) {
						mystone.GetComponent<Image>().sprite = color9;
					} else if(chosenspriteindex == 4) {
						mystone.GetComponent<Image>().sprite = color12;
					} else if(chosenspriteindex == 5) {
						mystone.GetComponent<Image>().sprite = color15;
					}
				}
				mystone.transform.SetParent(blocks[i].transform);
				mystone.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, 0f, 0f);
				mystone.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
			}else if (i == stararrayprefs[i]) {
                // Stars get centred anchors and a centred pivot on top of the stone placement
                // steps.
                mystar = Instantiate(starstone, blocks[i].transform.position, Quaternion.identity);
				mystar.transform.SetParent(blocks[i].transform);
				mystar.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, 0f, 0f);
				mystar.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
				mystar.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
				mystar.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
				mystar.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
				if(starcolorarrayprefs[i]==1) {
					if(chosenspriteindex == 0) {
						mystar.GetComponent<Image>().sprite = redstone;
					} else if(chosenspriteindex == 1) {
						mystar.GetComponent<Image>().sprite = color1;
					} else if(chosenspriteindex == 2) {
						mystar.GetComponent<Image>().sprite = color4;
					} else if(chosenspriteindex == 3) {
						mystar.GetComponent<Image>().sprite = color7;
					} else if(chosenspriteindex == 4) {
						mystar.GetComponent<Image>().sprite = color10;
					} else if(chosenspriteindex == 5) {
						mystar.GetComponent<Image>().sprite = color13;
					}
				} else if(starcolorarrayprefs[i]==2) {
					if(chosenspriteindex == 0) {
						mystar.GetComponent<Image>().sprite = graystone;
					} else if(chosenspriteindex == 1) {
						mystar.GetComponent<Image>().sprite = color2;
					}else if(chosenspriteindex == 2) {
						mystar.GetComponent<Image>().sprite = color5;
					} else if(chosenspriteindex == 3) {
						mystar.GetComponent<Image>().sprite = color8;
					} else if(chosenspriteindex == 4) {
						mystar.GetComponent<Image>().sprite = color11;
					} else if(chosenspriteindex == 5) {
						mystar.GetComponent<Image>().sprite = color14;
					}
				} else if(starcolorarrayprefs[i]==3) {
					if(chosenspriteindex == 0) {
						mystar.GetComponent<Image>().sprite = greenstone;
					} else if(chosenspriteindex == 1) {
						mystar.GetComponent<Image>().sprite = color3;
					} else if(chosenspriteindex == 2) {
						mystar.GetComponent<Image>().sprite = color6;
					} else if(chosenspriteindex == 3) {
						mystar.GetComponent<Image>().sprite = color9;
					} else if(chosenspriteindex == 4) {
						mystar.GetComponent<Image>().sprite = color12;
					} else if(chosenspriteindex == 5) {
						mystar.GetComponent<Image>().sprite = color15;
					}
				}
			}
		}
	}

	/// <summary>
	/// Rebuilds emptyslots in ascending block order; isEndGame depends on that order when it pairs
	/// entries.
	/// </summary>
	void FindEmptyIndexes() {
		emptyslots.Clear();

		for (int i = 0; i < blocks.Length; i++) {
			if(blocks[i].transform.childCount == 0) {
				emptyslots.Add(i);
			}
		}
	}
	public int getemptyslotsnumber() {
		int number = 0;
		for(int i = 0; i < blocks.Length; i++) {
			if(blocks[i].transform.childCount == 0) {
				number++;
			}
		}
		return number;
	}
	/// <summary>
	/// Picks stvalue distinct positions in emptyslots at random. The first draw is taken as it is;
	/// each later draw is repeated until it differs from every position chosen so far. The -1
	/// placeholder is dropped when a real position is added. Callers must ask for no more than
	/// emptyslots.Count positions, which AddStarsToGrid checks. Example: with 5 empty cells and
	/// stvalue 3, a result could be [4, 0, 2].
	/// </summary>
	List<int> getemptyindexes(int stvalue) {
		List<int> vs = new List<int>();
		vs.Add(-1);
		int seciceklerindex = -2;
		for(int i = 0; i < stvalue; i++) {
			if (seciceklerindex == -2) {
				seciceklerindex = Random.Range(0, emptyslots.Count);
				if (vs.Contains(-1))
					vs.Remove(-1);
				vs.Add(seciceklerindex);
			} else {
				while(vs.Contains(seciceklerindex)) {
					seciceklerindex = Random.Range(0, emptyslots.Count);
				}
				if (vs.Contains(-1))
					vs.Remove(-1);
				vs.Add(seciceklerindex);
			}

		}
		return vs;
	}
	/// <summary>
	/// Places starval stars in random empty cells, each with a random colour. If the wave doesn't
	/// fit, it places nothing and, when end checks are enabled, marks the game over. For waves
	/// larger than 3, each new star is also checked for lines at once, so a star can complete a
	/// line of its colour and clear it.
	/// </summary>
	void AddStarsToGrid(int starval) {
		FindEmptyIndexes();
		if(starval > emptyslots.Count) {
			if (checkisendgame) {
				isendgame = true;
			}
		} else {
			var seciclenyildizlar = getemptyindexes(starval);
			foreach(int i in seciclenyildizlar) {
				// i is a position in emptyslots, so emptyslots[i] converts it to the block index.
				mystar = Instantiate(starstone, blocks[emptyslots[i]].transform.position, Quaternion.identity);
				mystar.transform.SetParent(blocks[emptyslots[i]].transform);
				mystar.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, 0f, 0f);
				mystar.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
				mystar.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
				mystar.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
				mystar.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
				mystar.GetComponent<Image>().sprite = RandomColorPicker();
				// Converts the cell to its row and column for DestroySameColour; -1, -1 selects
				// its single-cell mode.
				int rowindexx = FindRowAndColumnIndex(blocks[emptyslots[i]].transform)[0];
				int columnindexx = FindRowAndColumnIndex(blocks[emptyslots[i]].transform)[1];
				if (starval > 3) {
					DestroySameColour(rowindexx, columnindexx, -1, -1);
				}
			}
		}
		// Set in both branches, so star refreshing resumes even when the wave did not fit.
		allowcheckstar = true;
	}
	/// <summary>
	/// Linear search over gridTransforms that returns [row, column], for example [2, 3] for
	/// blocks[15]. It returns null when the transform is not one of the cells.
	/// </summary>
	public int[] FindRowAndColumnIndex(Transform block) {
		int[] temp = new int[2];
		for(int i = 0; i < rowIndex; i++) {
			for(int j = 0; j < ColumnIndex; j++) {
				if(gridTransforms[i,j]==block.transform) {
					temp[0] = i;
					temp[1] = j;
					return temp;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Draws block indices 0 to 35 until one has not been returned before, records it, and returns
	/// it.
	/// </summary>
	int RandomNumberGenerator() {
		rnd = Random.Range(0, blocks.Length);
		while(indexlist.Contains(rnd)) {
			rnd = Random.Range(0, blocks.Length);
		}
		indexlist.Add(rnd);
		return rnd;
	}
	/// <summary>
	/// Parent of the current piece; every spawn method destroys its existing child before adding a
	/// new one.
	/// </summary>
	public static Transform instantiatepoint;
	private int destroyedcounter;
	/// <summary>
	/// Line lengths found by DestroySameColour: sol counts matching stones to the left of the first
	/// cell, sag to the right, ust upward (lower rows) and alt (declared further down) downward;
	/// the 2-suffixed counters do the same for the second cell.
	/// </summary>
	public static int sol, sol2, sag2, alt2, ust2, sag, ust;
	/// <summary>
	/// yatay and yatay2 collect the stones of the row lines through the first and second cell;
	/// dikey and dikey2 collect the column lines.
	/// </summary>
	public static List<GameObject> yatay2, dikey2, yatay, dikey;

	/// <summary>
	/// Replaces the current piece with one stone, using either the given sprite or a random one. It
	/// clears StoneScript.itemBeginDragged and keeps stonenumber equal in this class and in
	/// Highlight before running the end-game test for a single stone.
	/// </summary>
	private void tekliinstantiate(Sprite sprite, bool random) {
		if(instantiatepoint.childCount!=0)
			Destroy(instantiatepoint.GetChild(0).gameObject);
		StoneScript.itemBeginDragged = null;
		stonenumber = 1;
		Highlight.stonenumber = 1;
		mystone = Instantiate(stone11, instantiatepoint.position, Quaternion.identity);
		if (random)
			mystone.GetComponent<Image>().sprite = RandomColorPicker();
		else
			mystone.GetComponent<Image>().sprite = sprite;
		mystone.transform.SetParent(instantiatepoint);
		mystone.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, 0f, 0f);
		mystone.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
		if (checkisendgame) {
			isendgame = isEndGame();
		}

	}
	/// <summary>
	/// Turns the stones listed in drophandler.movebacktemp back into a piece at the spawn point:
	/// one entry gives a single stone, and two give a pair with the sprites in list order. It then
	/// destroys the listed objects, hides the button and calls ReklamScript.InsterstitialGoster.
	/// With any other count, the objects are still destroyed but no piece is spawned.
	/// </summary>
	public void MoveBack() {
		if (drophandler.movebacktemp.Count == 1) {
			tekliinstantiate(drophandler.movebacktemp[0].GetComponent<Image>().sprite, false);
		} else if (drophandler.movebacktemp.Count == 2) {
			ciftliinstantiate(drophandler.movebacktemp[0].GetComponent<Image>().sprite, drophandler.movebacktemp[1].GetComponent<Image>().sprite);
		}
		for (int i = 0; i < drophandler.movebacktemp.Count; i++) {
			Destroy(drophandler.movebacktemp[i].gameObject);
		}
		movebackbutton.SetActive(false);

        ReklamScript.InsterstitialGoster();

	}
	/// <summary>
	/// Builds a two-cell piece from stone12, whose children 0 and 1 take the two sprites.
	/// itemsDragged is cleared and StoneScript.angle is reset to 0 so the pair starts unrotated.
	/// The pair sits 50 units below the spawn point's centre.
	/// </summary>
	private void ciftliinstantiate(Sprite sprite1, Sprite sprite2) {
		if (instantiatepoint.childCount != 0)
			Destroy(instantiatepoint.GetChild(0).gameObject);
		StoneScript.itemBeginDragged = null;
		StoneScript.itemsDragged.Clear();
		stonenumber = 2;
		Highlight.stonenumber = 2;
		StoneScript.angle = 0;
		mystone = Instantiate(stone12, instantiatepoint.position, Quaternion.identity);
		mystone.transform.GetChild(0).GetComponent<Image>().sprite = sprite1;
		mystone.transform.GetChild(1).GetComponent<Image>().sprite = sprite2;
		mystone.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
		mystone.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
		mystone.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
		mystone.transform.SetParent(instantiatepoint);
		mystone.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
		mystone.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -50);
		if (checkisendgame) {
			isendgame = isEndGame();
		}

	}
	/// <summary>
	/// Random.Range(1, 11) yields 1 to 10. Values 1 and 2 queue a single stone (20%), and 3 to 10
	/// queue a pair (80%). For a single stone the same sprite is passed twice and only the first is
	/// used.
	/// </summary>
	public void InstantiateforPreview() {
		int i = Random.Range(1, 11);
		if (i <= 2) {
			Sprite c1 = RandomColorPicker();
			SetPreviewImage(1, c1, c1);
		} else if (i > 2) {
			Sprite c1 = RandomColorPicker();
			Sprite c2 = RandomColorPicker();
			SetPreviewImage(2, c1, c2);
		}
	}
	/// <summary>
	/// Spawns the next piece at the spawn point and then rolls a new preview. If preview child 0 is
	/// inactive, there is no queued piece (as after OnEnable), so size and colours are rolled with
	/// the same 20/80 odds; otherwise child 1 tells a single stone from a pair and the preview
	/// sprites are copied. Every branch runs the end-game test for the new piece size when end
	/// checks are enabled.
	/// </summary>
	public void InstantiateStone() {
		if (!previewpanel.transform.GetChild(0).gameObject.activeSelf) {
			if (instantiatepoint.childCount != 0)
				Destroy(instantiatepoint.GetChild(0).gameObject);
			int rn = Random.Range(1, 11);
			if (rn <= 2) {
				stonenumber = 1;
				Highlight.stonenumber = 1;
				mystone = Instantiate(stone11, instantiatepoint.position, Quaternion.identity);
				mystone.GetComponent<Image>().sprite = RandomColorPicker();
				int rotationrandom = Random.Range(0, 3);
				
				mystone.transform.SetParent(instantiatepoint);
				mystone.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, 0f, 0f);
				mystone.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
				if (checkisendgame) {
					isendgame = isEndGame();
				}
				
			} else if (rn > 2) {
				stonenumber = 2;
				Highlight.stonenumber = 2;
				StoneScript.angle = 0;
				mystone = Instantiate(stone12, instantiatepoint.position, Quaternion.identity);
				mystone.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = RandomColorPicker();
				mystone.transform.GetChild(1).gameObject.GetComponent<Image>().sprite = RandomColorPicker();
				mystone.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
				mystone.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
				mystone.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
				mystone.transform.SetParent(instantiatepoint);
				mystone.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
				mystone.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -50);
				if (checkisendgame) {
					isendgame = isEndGame();
				}
				
			}
			InstantiateforPreview();
		}
		else {
			if (instantiatepoint.childCount != 0)
				Destroy(instantiatepoint.GetChild(0).gameObject);
			if (!previewpanel.transform.GetChild(1).gameObject.activeSelf) {
				stonenumber = 1;
				Highlight.stonenumber = 1;
				mystone = Instantiate(stone11, instantiatepoint.position, Quaternion.identity);
				mystone.GetComponent<Image>().sprite = previewpanel.transform.GetChild(0).gameObject.GetComponent<Image>().sprite;
				mystone.transform.SetParent(instantiatepoint);
				mystone.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, 0f, 0f);
				mystone.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
				if (checkisendgame) {
					isendgame = isEndGame();
				}
			} else {
				stonenumber = 2;
				Highlight.stonenumber = 2;
				StoneScript.angle = 0;
				mystone = Instantiate(stone12, instantiatepoint.position, Quaternion.identity);
				mystone.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = previewpanel.transform.GetChild(0).gameObject.GetComponent<Image>().sprite;
				mystone.transform.GetChild(1).gameObject.GetComponent<Image>().sprite = previewpanel.transform.GetChild(1).gameObject.GetComponent<Image>().sprite;
				mystone.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f, 0.5f);
				mystone.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f, 0.5f);
				mystone.GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.5f);
				mystone.transform.SetParent(instantiatepoint);
				mystone.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
				mystone.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -50);
				if (checkisendgame) {
					isendgame = isEndGame();
				}
			}
			InstantiateforPreview();
		}
	}
	/// <summary>
	/// Counts the given objects that have at least one child.
	/// </summary>
	public static int FindStarNumber(List<GameObject> boxes) {
		int value = 0;
		foreach(GameObject boxy in boxes) {
			if (boxy.transform.childCount > 0) 
				value++;
		}
		return value;
	}
	/// <summary>
	/// Puts three stars on distinct random blocks via RandomNumberGenerator, without checking
	/// whether a block is already occupied.
	/// </summary>
	void StartThreeStar() {
		for(int i = 0; i < 3; i++) {
			int rad = RandomNumberGenerator();
			mystar = Instantiate(starstone, blocks[rad].transform.position, Quaternion.identity);
			mystar.transform.SetParent(blocks[rad].transform);
			mystar.GetComponent<Image>().sprite = RandomColorPicker();
		}
	}
	/// <summary>
	/// Clears lines through one or two cells; pass row2 = column2 = -1 for one cell. From each cell
	/// it walks up, down, left and right, stepping on while the next cell is occupied and shows the
	/// same sprite as the current one, adding both stones to the run list and counting the step. An
	/// empty cell, a different sprite or the board edge ends the walk. The given cells must be
	/// occupied, because their child is read without a check.
	/// </summary>
	public static void DestroySameColour(int row1, int column1, int row2, int column2) {
		// MoveBackButtonEnable runs first; MoveBackButtonDisable runs again below for every line
		// that reaches the clearing length.
		GameManager.gamemanager.MoveBackButtonEnable();
		if(row2==-1 && column2 == -1) {
			// Upward walk: at row 0 there is nothing above, so that pass does nothing.
			for(int i = row1; i >= 0; i--) {
				if(!(i == 0) ) {
					if(gridTransforms[i - 1, column1].gameObject.transform.childCount == 0) {
						break;
					}
					if(gridTransforms[i - 1, column1].gameObject.transform.GetChild(0).GetComponent<Image>().sprite == gridTransforms[i, column1].gameObject.transform.GetChild(0).GetComponent<Image>().sprite) {
						
						if(!dikey.Contains(gridTransforms[i - 1, column1].gameObject.transform.GetChild(0).gameObject)) {
							dikey.Add(gridTransforms[i - 1, column1].gameObject.transform.GetChild(0).gameObject);
							
						}
						if(!dikey.Contains(gridTransforms[i, column1].gameObject.transform.GetChild(0).gameObject)) {
							dikey.Add(gridTransforms[i, column1].gameObject.transform.GetChild(0).gameObject);
							
						}
						ust++;
					}
					else {
						break;
					}
					
				}
			}
			// Downward walk: row 5 is the bottom edge, so that pass does nothing.
			for(int i = row1; i <= 5; i++) {
				if(!(i == 5) ) {
					if(gridTransforms[i + 1, column1].gameObject.transform.childCount == 0) {
						break;
					}
					if(gridTransforms[i + 1, column1].gameObject.transform.GetChild(0).GetComponent<Image>().sprite == gridTransforms[i, column1].gameObject.transform.GetChild(0).GetComponent<Image>().sprite) {
						
						if(!dikey.Contains(gridTransforms[i + 1, column1].gameObject.transform.GetChild(0).gameObject)) {
							dikey.Add(gridTransforms[i + 1, column1].gameObject.transform.GetChild(0).gameObject);
							
						}
						if(!dikey.Contains(gridTransforms[i, column1].gameObject.transform.GetChild(0).gameObject)) {
							dikey.Add(gridTransforms[i, column1].gameObject.transform.GetChild(0).gameObject);
							
						}
						alt++;
					}
					else {
						break;
					}
					
				}
			}
			// Leftward walk along row1; column 0 is the left edge.
			for(int i = column1; i > -1; i--) {
				if(!(i == 0) ) {
					if ((gridTransforms[row1, (i - 1)].gameObject.transform.childCount == 0)) {
						break;
					}
					if (gridTransforms[row1, (i - 1)].gameObject.transform.GetChild(0).GetComponent<Image>().sprite == gridTransforms[row1, (i)].gameObject.transform.GetChild(0).GetComponent<Image>().sprite ) {
						if (!yatay.Contains(gridTransforms[row1, (i - 1)].gameObject.transform.GetChild(0).gameObject)) {
							yatay.Add(gridTransforms[row1, (i - 1)].gameObject.transform.GetChild(0).gameObject);
							
						}
						if(!yatay.Contains(gridTransforms[row1, (i)].gameObject.transform.GetChild(0).gameObject)) {
							yatay.Add(gridTransforms[row1, (i)].gameObject.transform.GetChild(0).gameObject);
							
						}
						sol++;
					}
					else {
						break;
					}
					
				}
			}
			// Rightward walk along row1; column 5 is the right edge.
			for(int i = column1; i <= 5; i++) {
				if(!(i == 5) ) {
					if(gridTransforms[row1, (i + 1)].gameObject.transform.childCount == 0) {
						break;
					}
					if(gridTransforms[row1, (i + 1)].gameObject.transform.GetChild(0).GetComponent<Image>().sprite == gridTransforms[row1, (i)].gameObject.transform.GetChild(0).GetComponent<Image>().sprite ) {
						if(!yatay.Contains(gridTransforms[row1, (i + 1)].gameObject.transform.GetChild(0).gameObject)) {
							yatay.Add(gridTransforms[row1, (i + 1)].gameObject.transform.GetChild(0).gameObject);
							
						}
						if(!yatay.Contains(gridTransforms[row1, (i)].gameObject.transform.GetChild(0).gameObject)) {
							yatay.Add(gridTransforms[row1, (i)].gameObject.transform.GetChild(0).gameObject);
							
						}
						sag++;
					}
					else {
						break;
					}
					
				}
			}

		}
		else {
			// Pair mode runs the same four walks for each cell, using separate counters and lists
			// for the second cell. A line through both cells can be collected twice, but the union
			// below destroys each stone only once.
			for(int i = column1; i >= 0; i--) {
				if(!(i == 0) ) {
					if(gridTransforms[row1, (i - 1)].gameObject.transform.childCount == 0) {
						break;
					}
					if(gridTransforms[row1, (i - 1)].gameObject.transform.GetChild(0).GetComponent<Image>().sprite == gridTransforms[row1, (i)].gameObject.transform.GetChild(0).GetComponent<Image>().sprite  ) {
						if(!yatay.Contains(gridTransforms[row1, (i - 1)].gameObject.transform.GetChild(0).gameObject)) {
							yatay.Add(gridTransforms[row1, (i - 1)].gameObject.transform.GetChild(0).gameObject);
							
						}
						if(!yatay.Contains(gridTransforms[row1, (i)].gameObject.transform.GetChild(0).gameObject)) {
							yatay.Add(gridTransforms[row1, (i)].gameObject.transform.GetChild(0).gameObject);
							
						}
						sol++;
					}
					else {
						break;
					}
					
				}
			}
			for(int i = row2; i <= 5; i++) {
				if(!(i == 5) ) {
					if(gridTransforms[i + 1, column2].gameObject.transform.childCount == 0) {
						break;
					}
					if(gridTransforms[i + 1, column2].gameObject.transform.GetChild(0).GetComponent<Image>().sprite == gridTransforms[i, column2].gameObject.transform.GetChild(0).GetComponent<Image>().sprite ) {
						if(!dikey2.Contains(gridTransforms[i + 1, column2].gameObject.transform.GetChild(0).gameObject)) {
							dikey2.Add(gridTransforms[i + 1, column2].gameObject.transform.GetChild(0).gameObject);
							
						}
						if(!dikey2.Contains(gridTransforms[i, column2].gameObject.transform.GetChild(0).gameObject)) {
							dikey2.Add(gridTransforms[i, column2].gameObject.transform.GetChild(0).gameObject);
							
						}
						alt2++;
					}
					else {
						break;
					}
					
				}
			}
			for(int i = column2; i >= 0; i--) {
				if(!(i == 0) ) {
					if(gridTransforms[row2, (i - 1)].gameObject.transform.childCount == 0) {
						break;
					}
					if(gridTransforms[row2, (i - 1)].gameObject.transform.GetChild(0).GetComponent<Image>().sprite == gridTransforms[row2, (i)].gameObject.transform.GetChild(0).GetComponent<Image>().sprite) {
						if(!yatay2.Contains(gridTransforms[row2, (i - 1)].gameObject.transform.GetChild(0).gameObject)) {
							yatay2.Add(gridTransforms[row2, (i - 1)].gameObject.transform.GetChild(0).gameObject);
							
						}
						if(!yatay2.Contains(gridTransforms[row2, (i)].gameObject.transform.GetChild(0).gameObject)) {
							yatay2.Add(gridTransforms[row2, (i)].gameObject.transform.GetChild(0).gameObject);
							
						}
						sol2++;

					}
					else {
						break;
					}
					
				}
			}
			for(int i = column1; i <= 5; i++) {
				if(!(i == 5) ) {
					if(gridTransforms[row1, (i + 1)].gameObject.transform.childCount == 0) {
						break;
					}
					if(gridTransforms[row1, (i + 1)].gameObject.transform.GetChild(0).GetComponent<Image>().sprite == gridTransforms[row1, (i)].gameObject.transform.GetChild(0).GetComponent<Image>().sprite ) {
						if(!yatay.Contains(gridTransforms[row1, (i + 1)].gameObject.transform.GetChild(0).gameObject)) {
							yatay.Add(gridTransforms[row1, (i + 1)].gameObject.transform.GetChild(0).gameObject);
							
						}
						if(!yatay.Contains(gridTransforms[row1, (i)].gameObject.transform.GetChild(0).gameObject)) {
							yatay.Add(gridTransforms[row1, (i)].gameObject.transform.GetChild(0).gameObject);
							
						}
						sag++;
					}
					else {
						break;
					}
					
				}
			}
			for(int i = column2; i <= 5; i++) {
				if(!(i == 5) ) {
					if(gridTransforms[row2, (i + 1)].gameObject.transform.childCount == 0) {
						break;
					}
					if(gridTransforms[row2, (i + 1)].gameObject.transform.GetChild(0).GetComponent<Image>().sprite == gridTransforms[row2, (i)].gameObject.transform.GetChild(0).GetComponent<Image>().sprite ) {
						if(!yatay2.Contains(gridTransforms[row2, (i + 1)].gameObject.transform.GetChild(0).gameObject)) {
							yatay2.Add(gridTransforms[row2, (i + 1)].gameObject.transform.GetChild(0).gameObject);
							
						}
						if(!yatay2.Contains(gridTransforms[row2, (i)].gameObject.transform.GetChild(0).gameObject)) {
							yatay2.Add(gridTransforms[row2, (i)].gameObject.transform.GetChild(0).gameObject);
							
						}
						sag2++;
					}
					else {
						break;
					}
					
				}
			}
			for(int i = row1; i >= 0; i--) {
				if(!(i == 0) ) {
					if(gridTransforms[i - 1, column1].gameObject.transform.childCount == 0) {
						break;
					}
					if(gridTransforms[i - 1, column1].gameObject.transform.GetChild(0).GetComponent<Image>().sprite == gridTransforms[i, column1].gameObject.transform.GetChild(0).GetComponent<Image>().sprite) {
						if(!dikey.Contains(gridTransforms[i - 1, column1].gameObject.transform.GetChild(0).gameObject)) {
							dikey.Add(gridTransforms[i - 1, column1].gameObject.transform.GetChild(0).gameObject);
							
						}
						if(!dikey.Contains(gridTransforms[i, column1].gameObject.transform.GetChild(0).gameObject)) {
							dikey.Add(gridTransforms[i, column1].gameObject.transform.GetChild(0).gameObject);
							
						}
						ust++;
					}
					else {
						break;
					}
					
				}
			}
			for(int i = row2; i >= 0; i--) {
				if(!(i == 0) ) {
					if(gridTransforms[i - 1, column2].gameObject.transform.childCount == 0) {
						break;
					}
					if(gridTransforms[i - 1, column2].gameObject.transform.GetChild(0).GetComponent<Image>().sprite == gridTransforms[i, column2].gameObject.transform.GetChild(0).GetComponent<Image>().sprite) {
						if(!dikey2.Contains(gridTransforms[i - 1, column2].gameObject.transform.GetChild(0).gameObject)) {
							dikey2.Add(gridTransforms[i - 1, column2].gameObject.transform.GetChild(0).gameObject);
							
						}
						if(!dikey2.Contains(gridTransforms[i, column2].gameObject.transform.GetChild(0).gameObject)) {
							dikey2.Add(gridTransforms[i, column2].gameObject.transform.GetChild(0).gameObject);
							
						}
						ust2++;
					}
					else {
						break;
					}
					
				}
			}
			for(int i = row1; i <= 5; i++) {
				if(!(i == 5) ) {
					if(gridTransforms[i + 1, column1].gameObject.transform.childCount == 0) {
						break;
					}
					if(gridTransforms[i + 1, column1].gameObject.transform.GetChild(0).GetComponent<Image>().sprite == gridTransforms[i, column1].gameObject.transform.GetChild(0).GetComponent<Image>().sprite) {
						if(!dikey.Contains(gridTransforms[i + 1, column1].gameObject.transform.GetChild(0).gameObject)) {
							dikey.Add(gridTransforms[i + 1, column1].gameObject.transform.GetChild(0).gameObject);
							
						}
						if(!dikey.Contains(gridTransforms[i, column1].gameObject.transform.GetChild(0).gameObject)) {
							dikey.Add(gridTransforms[i, column1].gameObject.transform.GetChild(0).gameObject);
							
						}
						alt++;
					}
					else {
						break;
					}
					
				}
			}
		}
		// A line clears when the walks on both sides plus the cell itself reach 4. Example: a cell
		// in column 2 with matching stones in columns 1 and 0 (sol = 2) and in column 3 (sag = 1)
		// gives 2 + 1 + 1 = 4, so those four stones go. With only column 1 matching, 1 + 0 + 1 = 2
		// and nothing happens.
		if(sag + sol + 1 >= 4) {
			GameManager.gamemanager.MoveBackButtonDisable();
			Camera.main.GetComponent<soundmanager>().destroystonesound();
			// Merges into silineceklistesi without duplicates, so a stone that ends both a row
			// line and a column line is destroyed once.
			foreach(GameObject obj2 in yatay) {
				if(silineceklistesi.Contains(obj2))
					continue;
				silineceklistesi.Add(obj2);
			}
		}
		if(sol2 + sag2 + 1 >= 4) {
			GameManager.gamemanager.MoveBackButtonDisable();
			Camera.main.GetComponent<soundmanager>().destroystonesound();
			foreach(GameObject obj2 in yatay2) {
				if(silineceklistesi.Contains(obj2))
					continue;
				silineceklistesi.Add(obj2);
			}
		}
		if(ust + alt + 1 >= 4) {
			GameManager.gamemanager.MoveBackButtonDisable();
			Camera.main.GetComponent<soundmanager>().destroystonesound();
			foreach(GameObject obj in dikey) {
				if(silineceklistesi.Contains(obj))
					continue;
				silineceklistesi.Add(obj);
			}
		}
		if(ust2 + alt2 + 1 >= 4) {
			GameManager.gamemanager.MoveBackButtonDisable();
			Camera.main.GetComponent<soundmanager>().destroystonesound();
			foreach(GameObject obj in dikey2) {
				if(silineceklistesi.Contains(obj))
					continue;
				silineceklistesi.Add(obj);
			}
		}
		// Each collected stone runs its own DestroyThis; the list is then emptied so the next call
		// starts clean.
		for(int i = 0; i < silineceklistesi.Count; i++) {
			silineceklistesi[i].GetComponent<DestroyManager>().DestroyThis();
		}
		silineceklistesi.Clear();
		
		// The counters and run lists are static and shared across calls, so they must be emptied
		// before the next placement, even in the same frame, or runs would add up across moves.
		ust = 0;
		alt = 0;
		sag = 0;
		sol = 0;
		ust2 = 0;
		alt2 = 0;
		sag2 = 0;
		sol2 = 0;
		yatay.Clear();
		dikey.Clear();
		yatay2.Clear();
		dikey2.Clear();
	}


	/// <summary>
	/// Random.Range(1, 4) picks family 1, 2 or 3 with equal odds; the sprite returned is that
	/// family's entry in the current skin. A skin index outside 0 to 5 falls through to redstone.
	/// </summary>
	Sprite RandomColorPicker() {
		int rn = Random.Range(1, 4);

		switch(rn) {
			case 1:
			if(chosenspriteindex == 0) {
				return redstone;
			} else if(chosenspriteindex == 1) {
				return color1;
			} else if(chosenspriteindex == 2) {
				return color4;
			} else if(chosenspriteindex == 3) {
				return color7;
			} else if(chosenspriteindex == 4) {
				return color10;
			} else if(chosenspriteindex == 5) {
				return color13;
			}
			break;
			case 2:
			if(chosenspriteindex == 0) {
				return graystone;
			} else if(chosenspriteindex == 1) {
				return color2;
			} else if(chosenspriteindex == 2) {
				return color5;
			} else if(chosenspriteindex == 3) {
				return color8;
			} else if(chosenspriteindex == 4) {
				return color11;
			} else if(chosenspriteindex == 5) {
				return color14;
			}
			break;
			case 3:
			if(chosenspriteindex == 0) {
				return greenstone;
			} else if (chosenspriteindex == 1){
				return color3;
			} else if (chosenspriteindex == 2) {
				return color6;
			} else if (chosenspriteindex == 3) {
				return color9;
			} else if (chosenspriteindex == 4) {
				return color12;
			} else if (chosenspriteindex == 5) {
				return color15;
			}
			break;
		}

		return redstone;
	}
	public GameObject GameOverPanel;
	private bool endgamepanel;
	public GameObject gameovertext;
	public GameObject gameoverblock;
	public bool isendgame;
	/// <summary>
	/// Size (1 or 2) of the piece at the spawn point, set by every spawn method; isEndGame picks
	/// its test by it.
	/// </summary>
	private int stonenumber;
	private int forcounter;

	public bool kontrolediliyor;
	/// <summary>
	/// A single stone ends the game only when no cell is empty. For a pair, a full board ends the
	/// game; otherwise the method looks for two empty cells side by side in a row or stacked in a
	/// column. If no such pair exists, it does not end the game: it shows the shine effect, on
	/// first play also the change-stone hint, and returns false, leaving the player to swap the
	/// piece with changestonestogold.
	/// </summary>
	public bool isEndGame() {
		if(stonenumber == 1) {
			int number = getemptyslotsnumber();
			if(number == 0) {
				return true;
			} else {
				return false;
			}
		}else {
			int number = getemptyslotsnumber();
			if(number == 0) {
				return true;
			}
			FindEmptyIndexes();
			for(int i = 0; i < emptyslots.Count; i++) {
				for(int j = i + 1; j < emptyslots.Count; j++) {
					// emptyslots is ascending, so emptyslots[j] > emptyslots[i], and a difference
					// of 1 means the right neighbour. Excluding column 5 stops pairs that wrap
					// across rows: empty {5, 6} is rejected because 5 % 6 == 5. A difference of 6
					// is the cell directly below; {8, 14}, for example, fits a vertical pair.
					if(((emptyslots[i] % 6) != 5) && (Mathf.Abs(emptyslots[i] - emptyslots[j])) == 1) {
						return false;
					}
					else if((Mathf.Abs(emptyslots[i] - emptyslots[j])) == 6) {
						return false;
					}

				}

			}
			shineeffect.SetActive(true);

			if(firstplay==0)
				IndicatorChangeStonePanel.SetActive(true);
			return false;
		}
	}
	/// <summary>
	/// Size of the current star wave, stored under starsayisi.
	/// </summary>
	public static int starvalue;
	/// <summary>
	/// Each frame this saves a snapshot of the board, starts the next star wave when one is due,
	/// stores and shows the end state, and drops run counters and lists that didn't reach a
	/// clearing length.
	/// </summary>
	void Update() {
		
		GetGrid();
		
		if(allowcheckstar) {
			refreshstars();
		}
		
		// Saved every frame so OnEnable can restore the end state in the next session.
		PlayerPrefsX.SetBool("isendgame", isendgame);
		if(isendgame) {
			
			gameovertext.SetActive(true);
			GameOverPanel.SetActive(true);
			gameoverblock.SetActive(true);

		}
		// Lines shorter than 4 are discarded here as well as at the end of DestroySameColour, so
		// no partial count carries into the next check.
		if(sol + sag + 1 < 4) {
			sol = 0;
			sag = 0;
			yatay.Clear();
		}
		if(ust + alt + 1 < 4) {
			ust = 0;
			alt = 0;
			dikey.Clear();
		}
		if(sol2 + sag2 + 1 < 4) {
			sol2 = 0;
			sag2 = 0;
			yatay2.Clear();
		}
		if(ust2 + alt2 + 1 < 4) {
			ust2 = 0;
			alt2 = 0;
			dikey2.Clear();
		}

	}

	/// <summary>
	/// Starts the next wave once no star is left and the game isn't over. The size grows by one
	/// each time (3, then 4, 5, ...) and is saved before placement. The starvalue &gt;= 3 test
	/// skips refreshing while the size is below 3, as it would be for the static field left at 0.
	/// </summary>
	void refreshstars() {
		int starval = FindStarValue();
		if(starval == 0 && !isendgame&&starvalue>=3) {
			starvalue++;
			PlayerPrefs.SetInt("starsayisi", starvalue);
			AddStarsToGrid(starvalue);
		}
	}
	/// <summary>
	/// Counts stars over gridTransforms, meaning occupied cells whose child has children of its
	/// own.
	/// </summary>
	public int FindStarValue() {
		int value = 0;
		for(int i = 0; i < rowIndex; i++) {
			for(int j = 0; j < ColumnIndex; j++) {
				if(gridTransforms[i, j].childCount == 0)
					continue;
				if(gridTransforms[i, j].GetChild(0).gameObject.transform.childCount > 0) {
					value++;
				}
			}
		}

		return value;
	}
	
	/// <summary>
	/// Union of the stones to destroy in one DestroySameColour call; it is emptied after each call
	/// and by RestartGame.
	/// </summary>
	public static List<GameObject> silineceklistesi = new List<GameObject>();
	
	public void notenoughgoldpanelclose() {
		notenoughgoldpanel.SetActive(false);
	}
	/// <summary>
	/// Swaps the current piece for a single random stone in exchange for 50 gold. Gold of exactly
	/// 50 is enough (50 - 50 &gt;= 0); with less, the not-enough-gold panel opens instead. Storing
	/// 1 under firstplaying means OnEnable reads firstplay as 1 from then on, so the hint panel
	/// stops appearing. Nothing is bought when the spawn point holds no piece.
	/// </summary>
	public void changestonestogold() {
		PlayerPrefs.SetInt("firstplaying", 1);
		IndicatorChangeStonePanel.SetActive(false);
		shineeffect.SetActive(false);
		if (instantiatepoint.childCount != 0) {
			if (GridMngScore.gold - 50 >= 0) {
				Camera.main.GetComponent<soundmanager>().buynewstonesound();
				GridMngScore.gold = GridMngScore.gold - 50;
				// random is true, so tekliinstantiate draws its own colour and the passed sprite
				// is ignored.
				tekliinstantiate(RandomColorPicker(), true);
			} else {
				notenoughgoldpanel.SetActive(true);
			}
		}
	}
	/// <summary>
	/// Filled in OnEnable. It is static so DestroySameColour can reach the cells without an
	/// instance.
	/// </summary>
	public static Transform[,] gridTransforms;
	/// <summary>
	/// Set to 6 in OnEnable together with ColumnIndex, whatever value the Inspector holds.
	/// </summary>
	public int rowIndex;
	public int ColumnIndex;
	public static int alt = 0;
	private int rnd;
	private void LateUpdate() {

	}
}
