// The start's scene: does the engine's part for the game's scripts. It builds in code every object
// that the scripts' fields, tags and look-ups need, wired as the scene would wire them, wakes it,
// runs the frames, passes the player's typed input on to active, enabled components and prints
// the screen as read from the objects.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Command changes the game only through button presses and pointer events, and Screen only
    /// reads objects, so what is printed is whatever the game scripts left behind.
    /// </summary>
    public class Scene
    {
        /// <summary>
        /// Program prints this whenever Command returns false; the argument counts it shows match
        /// the length check in Command.
        /// </summary>
        public const string Usage = "commands: play | menu | pause | resume | restart | undo | buystone | closegold | rotate | drag R C | drop | release | sound on|off | music on|off | market | skins | skin N buy|use | ranks | close | login | leaderboard | rate | background | wait S | quit";

        /// <summary>
        /// Kept so that Command can check each button or panel is active before pressing it, and so
        /// that Screen can read them.
        /// </summary>
        public readonly GameObject menucanvas, gamecanvas, marketpanel, custompanel, lbpanel, noadsbutton, spawnpoint, previewpanel;
        /// <summary>
        /// The prefab pieces, built under an inactive root that is never woken; they reach
        /// gridControl as stone11, stone12 and starstone.
        /// </summary>
        public readonly GameObject stone11, stone12, starstone;
        public readonly gridControl grid;
        public readonly MenuManager menu;
        /// <summary>
        /// Indexed by skin number 0 to 5, the same as each entry's stoneindex and the first index
        /// of sprites.
        /// </summary>
        public readonly customizescript[] skins = new customizescript[6];
        /// <summary>The sprites of the six skins: [skin][0] is the empty cell, [skin][1..3] the colours.</summary>
        public readonly Sprite[][] sprites = new Sprite[6][];
        /// <summary>
        /// Roots meant to be active at launch. They are made inactive and switched on together only
        /// after all wiring below, so their components wake with every field already set.
        /// </summary>
        readonly List<GameObject> launch = new List<GameObject>();
        /// <summary>
        /// Screen lists the active ones by name on its "shown:" line, in this order.
        /// </summary>
        readonly List<GameObject> shown;
        /// <summary>
        /// dragged is the piece whose begin-drag was delivered, and pointercell is the cell last
        /// dragged onto; EndDrag clears both together.
        /// </summary>
        GameObject dragged, pointercell;

        /// <summary>Builds the scene, wakes what is active at launch and runs one frame.</summary>
        public Scene()
        {
            Engine.Reset();
            // Each skin gets four separate Sprite instances named like skin3-colour2. Colour and
            // Skin find a sprite by reference, not by name, so no two may be shared.
            for (int s = 0; s < 6; s++)
                sprites[s] = new[] { "empty", "colour1", "colour2", "colour3" }.Select(n => new Sprite { name = "skin" + (s + 1) + "-" + n }).ToArray();

            // soundmanager plays its clips through this camera's own AudioSource.
            GameObject camera = Make("Main Camera", null, tag: "MainCamera");
            camera.AddComponent<Camera>();
            camera.AddComponent<AudioSource>();
            soundmanager sounds = camera.AddComponent<soundmanager>();
            sounds.dropclip = new AudioClip { name = "drop" };
            sounds.destroyclip = new AudioClip { name = "clear" };
            sounds.buyclip = new AudioClip { name = "buy" };
            // On the menu, Screen reads this AudioSource's volume as the music line.
            GameObject music = Make("Music", null);
            music.AddComponent<AudioSource>();

            // All five manager scripts share one root object; Press checks MenuManager's enabled
            // and active state before a menu click reaches it.
            GameObject managers = Make("Managers", null);
            GameManager gamemanager = managers.AddComponent<GameManager>();
            menu = managers.AddComponent<MenuManager>();
            managers.AddComponent<GridMngScore>();
            managers.AddComponent<ReklamScript>();
            managers.AddComponent<PlayFabController>();

            menucanvas = Make("MenuCanvas", null);
            menucanvas.AddComponent<menucanvasenable>();
            GameObject goldtext = Label(Make("Gold", menucanvas), "0");
            GameObject besttext = Label(Make("Best", menucanvas), "0");
            // Each on/off pair starts with its "on" image shown and its "off" image hidden.
            GameObject soundon = Make("SoundOn", menucanvas), soundoff = Make("SoundOff", menucanvas, false);
            GameObject musicon = Make("MusicOn", menucanvas), musicoff = Make("MusicOff", menucanvas, false);
            marketpanel = Make("Market", menucanvas, false);
            noadsbutton = Make("NoAds", marketpanel);
            noadsbutton.AddComponent<EventTrigger>().triggers.Add(new EventTrigger.Entry());
            // Child order matters: Screen reads child 2, the Label, for the no-ads line.
            Make("Icon", noadsbutton);
            Make("Price", noadsbutton);
            Label(Make("Label", noadsbutton), "Remove Ads");
            noadsbutton.AddComponent<noadscontrol>();
            custompanel = Make("Skins", menucanvas, false);
            for (int i = 0; i < 6; i++)
            {
                // Each entry's children are Image (0), Buy (1) and Use (2), each with a Text
                // child. Command presses child 1 or 2, and Screen reads the label under each.
                GameObject entry = Make("Skin" + i, custompanel);
                Make("Image", entry).AddComponent<Image>().sprite = sprites[i][1];
                Label(Make("Label", Make("Buy", entry)), i == 0 ? "Default" : "");
                // Only skin 0 starts with its Use button shown.
                Label(Make("Label", Make("Use", entry, i == 0)), "Use");
                skins[i] = entry.AddComponent<customizescript>();
                skins[i].stoneindex = i;
                // Skin 0 is free, and each later skin costs 100 more, up to 500 for skin 5.
                skins[i].price = i * 100;
                skins[i].custompanel = custompanel;
                skins[i].shoppanel = marketpanel;
            }
            lbpanel = Make("Leaderboard", menucanvas, false);
            lbpanel.AddComponent<lbpanelenabled>();

            // An inactive root is not put in launch, so the game canvas stays asleep until a
            // script switches it on.
            gamecanvas = Make("GameCanvas", null, false);
            GameObject scoretextgame = Label(Make("Score", gamecanvas), "0");
            GameObject goldtextgame = Label(Make("Gold", gamecanvas), "0");
            GameObject besttextgame = Label(Make("Best", gamecanvas), "0");
            GameObject pausebutton = Make("Pause", gamecanvas), resumebutton = Make("Resume", gamecanvas, false);
            GameObject undobutton = Make("Undo", gamecanvas, false);
            GameObject arrow = Make("RotateArrow", gamecanvas);
            GameObject gameoverpanel = Make("GameOver/Pause", gamecanvas, false);
            GameObject gameovertext = Make("GameOverText", gameoverpanel, false), gameoverblock = Make("Block", gameoverpanel, false);
            GameObject notenoughgold = Make("NotEnoughGold", gamecanvas, false);
            GameObject indicator = Make("Indicator", gamecanvas, false);
            GameObject shine = Make("Shine", gamecanvas, false);
            // Two preview slots, each with an Image and a tween; Screen lists the colours of only
            // the active ones.
            previewpanel = Make("Preview", gamecanvas);
            for (int i = 0; i < 2; i++)
            {
                GameObject image = Make("Preview" + i, previewpanel);
                image.AddComponent<Image>();
                image.AddComponent<DG.Tweening.DOTweenAnimation>();
            }
            // Pointer falls back to this position when no cell is pointed at.
            spawnpoint = Make("SpawnPoint", gamecanvas, tag: "inspoint");
            spawnpoint.transform.position = new Vector3(250f, -700f, 0f);
            GameObject gridobject = Make("Grid", gamecanvas, tag: "gridobject");
            grid = gridobject.AddComponent<gridControl>();
            // Cell i sits at row i / 6 and column i % 6, 100 units apart, with rows going down: i
            // = 14 gives row 2, column 2 at (200, -200). Drag and Screen index blocks as row * 6 +
            // column, the same order.
            for (int i = 0; i < 36; i++)
            {
                GameObject cell = Make("Cell" + i, gridobject, tag: "block");
                cell.transform.position = new Vector3(i % 6 * 100f, i / 6 * -100f, 0f);
                cell.AddComponent<Image>();
                Highlight highlight = cell.AddComponent<Highlight>();
                highlight.myrow = (Highlight.row)(i / 6);
                highlight.mycolumn = (Highlight.column)(i % 6);
                cell.AddComponent<drophandler>().previewpanel = previewpanel;
                grid.blocks[i] = cell;
            }

            // Made with active false and no parent, so it stays out of launch and never wakes.
            GameObject prefabs = Make("Prefabs", null, false);
            // A single stone carries its Image, DestroyManager and StoneScript on one object. A
            // pair carries StoneScript on a holder with two stone children, which is how Screen
            // and StoneScript tell the two apart.
            stone11 = Make("Stone", prefabs);
            Stone(stone11).AddComponent<StoneScript>();
            stone12 = Make("Pair", prefabs);
            stone12.AddComponent<StoneScript>();
            Stone(Make("Stone1", stone12));
            Stone(Make("Stone2", stone12));
            // The star stone has a child, and Cell prints '*' for any stone that has a child.
            starstone = Stone(Make("StarStone", prefabs, tag: "stonestar"));
            Make("Star", starstone);

            grid.starstone = starstone;
            grid.stone11 = stone11;
            grid.stone12 = stone12;
            // Index 0 of each skin is the empty-cell sprite and 1 to 3 are the colours; the tuples
            // below hand them to gridControl in that order, one skin per line.
            Sprite[] s1 = sprites[0], s2 = sprites[1], s3 = sprites[2], s4 = sprites[3], s5 = sprites[4], s6 = sprites[5];
            (grid.emptystonesprite, grid.redstone, grid.graystone, grid.greenstone) = (s1[0], s1[1], s1[2], s1[3]);
            (grid.empty2, grid.color1, grid.color2, grid.color3) = (s2[0], s2[1], s2[2], s2[3]);
            (grid.empty3, grid.color4, grid.color5, grid.color6) = (s3[0], s3[1], s3[2], s3[3]);
            (grid.empty4, grid.color7, grid.color8, grid.color9) = (s4[0], s4[1], s4[2], s4[3]);
            (grid.empty5, grid.color10, grid.color11, grid.color12) = (s5[0], s5[1], s5[2], s5[3]);
            (grid.empty6, grid.color13, grid.color14, grid.color15) = (s6[0], s6[1], s6[2], s6[3]);
            // One undo object is shared by three scripts, so each sees any show or hide the others
            // do.
            grid.movebackbutton = gamemanager.movebackbutton = menu.movebackbutton = undobutton;
            grid.notenoughgoldpanel = notenoughgold;
            grid.IndicatorChangeStonePanel = indicator;
            grid.shineeffect = shine;
            grid.pausebutton = menu.pausebutton = pausebutton;
            grid.resumebutton = menu.resumebutton = resumebutton;
            grid.previewpanel = previewpanel;
            grid.GameOverPanel = menu.Gameoverpanel = gameoverpanel;
            grid.gameovertext = gameovertext;
            grid.gameoverblock = gameoverblock;

            menu.menucanvas = menucanvas;
            menu.gamecanvas = gamecanvas;
            menu.volumeon = soundon;
            menu.volumeoff = soundoff;
            menu.maxscoretext = besttext;
            menu.goldtext = goldtext;
            menu.maxscoretextgame = besttextgame;
            menu.goldtextgame = goldtextgame;
            menu.scoretextgame = scoretextgame;
            menu.grid = gridobject;
            menu.rotatingarrowpanel = arrow;
            menu.marketpanel = marketpanel;
            menu.musicloopobject = music;
            menu.musicon = musicon;
            menu.musicoff = musicoff;
            menu.rotatespeed = 90f;

            shown = new List<GameObject> { pausebutton, resumebutton, undobutton, arrow, gameoverpanel, gameovertext, gameoverblock, notenoughgold, indicator, shine,
                soundon, soundoff, musicon, musicoff, marketpanel, custompanel, lbpanel };
            // Waking the roots only now lets every reference set above be in place first.
            foreach (GameObject root in launch)
                root.SetActive(true);
            Engine.RunFrame();
        }

        /// <summary>A new object under the parent; a root stays asleep until the scene wakes.</summary>
        GameObject Make(string name, GameObject parent, bool active = true, string tag = "Untagged")
        {
            // A root always starts inactive and waits in launch if it is meant to be active. A
            // child takes its flag at once, but counts as activeInHierarchy only once its root is
            // active.
            var go = new GameObject(name) { tag = tag };
            if (parent == null)
            {
                go.SetActive(false);
                if (active)
                    launch.Add(go);
            }
            else
            {
                go.transform.SetParent(parent.transform);
                go.SetActive(active);
            }
            return go;
        }

        static GameObject Label(GameObject go, string text)
        {
            go.AddComponent<Text>().text = text;
            return go;
        }

        /// <summary>
        /// Every stone object gets an Image, whose sprite Colour and Skin read.
        /// </summary>
        static GameObject Stone(GameObject go)
        {
            go.AddComponent<Image>();
            go.AddComponent<DestroyManager>();
            return go;
        }

        /// <summary>Runs the scene on for the given time at 60 frames a second.</summary>
        public void Run(float seconds)
        {
            // The time is rounded to whole frames: 3 s gives 180 frames, and 0.005 s gives 0.3,
            // which rounds to 0, so no frame runs.
            for (int i = (int)Math.Round(seconds * 60f); i > 0; i--)
                Engine.RunFrame();
        }

        /// <summary>Does what the scene's button or the player's finger does; false for an unknown
        /// command or a bad argument, which changes nothing.</summary>
        public bool Command(string line)
        {
            // Empty entries are dropped, so repeated spaces do not count as arguments.
            string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            string verb = a.Length == 0 ? "" : a[0];
            string arg = a.Length > 1 ? a[1] : null;
            // drag and skin take two arguments, sound, music and wait take one, and every other
            // verb takes none; "play now" fails here before anything runs. An unknown one-word
            // verb passes this check and reaches the final return false.
            if (a.Length != (verb == "drag" || verb == "skin" ? 3 : verb == "sound" || verb == "music" || verb == "wait" ? 2 : 1))
                return false;
            switch (verb)
            {
                case "play": Press(menucanvas, menu, menu.PlayButtonClick); return true;
                case "menu": Press(gamecanvas, menu, menu.MainMenuClicl); return true;
                case "pause": Press(menu.pausebutton, menu, menu.pausebuttonclick); return true;
                case "resume": Press(menu.resumebutton, menu, menu.resumebuttonclick); return true;
                case "restart": Press(gamecanvas, grid, grid.RestartGame); return true;
                case "undo": Press(grid.movebackbutton, grid, grid.MoveBack); return true;
                case "buystone": Press(gamecanvas, grid, grid.changestonestogold); return true;
                case "closegold": Press(grid.notenoughgoldpanel, grid, grid.notenoughgoldpanelclose); return true;
                // With no piece at the spawn point, Send gets a null target and nothing happens.
                case "rotate": Send<IPointerClickHandler>(Piece(), h => h.OnPointerClick(Pointer())); return true;
                case "drag":
                    // Rows and columns must lie in 0 to 5 so that row * 6 + column stays within
                    // the 36 cells.
                    if (!int.TryParse(a[1], out int row) || !int.TryParse(a[2], out int column) || row < 0 || row > 5 || column < 0 || column > 5)
                        return false;
                    Drag(row, column);
                    return true;
                case "drop":
                    // The cell gets OnDrop before the piece gets OnEndDrag, so StoneScript sees
                    // where the drop left the piece and only moves it back if it is still under
                    // the spawn point.
                    if (dragged && pointercell)
                        Send<IDropHandler>(pointercell, h => h.OnDrop(Pointer()));
                    EndDrag();
                    return true;
                // Ends the drag with no drop, so the piece goes back to the spawn point.
                case "release": EndDrag(); return true;
                // Turning sound on presses the volumeoff image, which is shown only while sound is
                // off. If sound is already on, Press does nothing, but the command still counts as
                // valid.
                case "sound" when arg == "on": Press(menu.volumeoff, menu, menu.VolumeOn); return true;
                case "sound" when arg == "off": Press(menu.volumeon, menu, menu.VolumeOff); return true;
                case "music" when arg == "on": Press(menu.musicoff, menu, menu.MusicOn); return true;
                case "music" when arg == "off": Press(menu.musicon, menu, menu.MusicOff); return true;
                case "market": Press(menucanvas, menu, menu.marketbuttonclick); return true;
                // No script is passed, so only the menu canvas being active is checked.
                case "skins": Press(menucanvas, null, () => custompanel.SetActive(true)); return true;
                case "skin":
                    if (!int.TryParse(a[1], out int n) || n < 0 || n > 5 || (a[2] != "buy" && a[2] != "use"))
                        return false;
                    customizescript skin = skins[n];
                    // Press checks the button itself, so "skin N use" does nothing while that
                    // skin's Use button is hidden.
                    Press(skin.transform.GetChild(a[2] == "buy" ? 1 : 2).gameObject, skin, a[2] == "buy" ? skin.BuyStone : skin.UseStone);
                    return true;
                case "ranks": Press(menucanvas, null, () => lbpanel.SetActive(true)); return true;
                case "close":
                    // Each iteration captures its own panel, and a panel is closed only if it is
                    // currently active.
                    foreach (GameObject panel in new[] { marketpanel, custompanel, lbpanel })
                        Press(panel, null, () => panel.SetActive(false));
                    return true;
                case "login": Press(menucanvas, menu, menu.LogIn); return true;
                case "leaderboard": Press(menucanvas, menu, menu.OnShowLeaderBoard); return true;
                case "rate": Press(menucanvas, menu, menu.PressedRateButton); return true;
                case "background":
                    // A pause followed at once by a resume, sent to every object in the same
                    // frame.
                    Engine.SendToAll("OnApplicationPause", true);
                    Engine.SendToAll("OnApplicationPause", false);
                    return true;
                case "wait":
                    // The invariant culture makes "0.5" parse the same in any locale, and negative
                    // times are refused.
                    if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) || seconds < 0)
                        return false;
                    Run(seconds);
                    return true;
            }
            return false;
        }

        /// <summary>A tap on a button: it reaches the script only while both are active and enabled.</summary>
        static void Press(GameObject button, Behaviour script, Action click)
        {
            // A null script skips the script check, for clicks that only toggle panels.
            if (button.activeInHierarchy && (script == null || script.enabled && script.gameObject.activeInHierarchy))
                Engine.Run(click);
        }

        static void Send<T>(GameObject target, Action<T> handler) where T : class
        {
            // A null or destroyed target counts as false here, so no lookup is made. A component
            // that is not a Behaviour becomes null in the cast, and then only the target's
            // activity is checked.
            T component = target ? target.GetComponent<T>() : null;
            if (component != null)
                Press(target, component as Behaviour, () => handler(component));
        }

        /// <summary>
        /// The position is that of the cell being dragged over, or else the spawn point.
        /// </summary>
        PointerEventData Pointer() => new PointerEventData { position = pointercell ? pointercell.transform.position : spawnpoint.transform.position };

        /// <summary>The piece at the spawn point: the last one put there.</summary>
        public GameObject Piece() => spawnpoint.transform.childCount == 0 ? null : spawnpoint.transform.GetChild(spawnpoint.transform.childCount - 1).gameObject;

        /// <summary>Begins dragging the piece if not dragging yet and moves the pointer onto the cell.</summary>
        public void Drag(int row, int column)
        {
            // dragged is set inside the handler, so it stays null when the begin-drag is not
            // delivered, and the next drag tries again.
            if (!dragged)
            {
                GameObject piece = Piece();
                Send<IBeginDragHandler>(piece, h => { h.OnBeginDrag(Pointer()); dragged = piece; });
            }
            GameObject cell = grid.blocks[row * 6 + column];
            // The old cell loses its highlight before the new one gains it; staying on the same
            // cell leaves both unchanged.
            if (cell != pointercell)
            {
                Send<Highlight>(pointercell, h => h.nothighlighted());
                pointercell = cell;
                Send<Highlight>(cell, h => h.highlighted());
            }
            // The drag event is sent after pointercell changes, so the piece follows to the new
            // cell's position.
            Send<IDragHandler>(dragged, h => h.OnDrag(Pointer()));
        }

        void EndDrag()
        {
            // With no drag in progress, both targets are null and neither Send does anything.
            Send<IEndDragHandler>(dragged, h => h.OnEndDrag(Pointer()));
            Send<Highlight>(pointercell, h => h.nothighlighted());
            dragged = pointercell = null;
        }

        /// <summary>The colour of a sprite, 1 to 3, by its place in its skin (0 is the empty cell).</summary>
        public int Colour(Sprite sprite) => sprites.Select(skin => Array.IndexOf(skin, sprite)).Max();

        /// <summary>The skin, 0 to 5, that a sprite belongs to.</summary>
        int Skin(Sprite sprite) => Array.FindIndex(sprites, skin => skin.Contains(sprite));

        /// <summary>What the screen shows, read from the objects.</summary>
        public string Screen()
        {
            var screen = new StringBuilder();
            // Whether the game canvas is active decides both the header and whether the board is
            // drawn.
            bool game = gamecanvas.activeInHierarchy;
            screen.AppendLine(game
                ? "== game ==  score " + Text(menu.scoretextgame) + "  gold " + Text(menu.goldtextgame) + "  best " + Text(menu.maxscoretextgame)
                : "== menu ==  gold " + Text(menu.goldtext) + "  best " + Text(menu.maxscoretext));
            screen.AppendLine("shown: " + string.Join(" ", shown.Where(go => go.activeInHierarchy).Select(go => go.name)));
            if (game)
            {
                for (int row = 0; row < 6; row++)
                    screen.AppendLine(string.Concat(Enumerable.Range(0, 6).Select(column => Cell(grid.blocks[row * 6 + column]))));
                GameObject piece = Piece();
                // Two children mean a pair, whose stones are its children; otherwise the piece
                // itself is the single stone.
                Transform[] stones = !piece ? new Transform[0] : piece.transform.childCount == 2 ? new[] { piece.transform.GetChild(0), piece.transform.GetChild(1) } : new[] { piece.transform };
                screen.AppendLine("piece: " + (stones.Length == 0 ? "none" : stones.Length == 2
                    ? "pair " + Colour(stones[0]) + " " + Colour(stones[1]) + " angle " + StoneScript.angle
                    : "single " + Colour(stones[0])));
                var next = Enumerable.Range(0, 2).Select(i => previewpanel.transform.GetChild(i)).Where(t => t.gameObject.activeSelf).ToList();
                screen.AppendLine("next: " + string.Join(" ", next.Select(t => Colour(t.GetComponent<Image>().sprite))));
                // Every cell's own image plus the stone in each occupied cell, so the skin line
                // covers both the board and its stones.
                var drawn = grid.blocks.Select(cell => cell.transform).Concat(grid.blocks.Where(cell => cell.transform.childCount > 0).Select(cell => cell.transform.GetChild(0)));
                // Distinct skin numbers in use, sorted, so a board mixing skins prints something
                // like "0 2".
                screen.AppendLine("skin: " + string.Join(" ", drawn.Concat(stones).Concat(next).Select(t => Skin(t.GetComponent<Image>().sprite)).Distinct().OrderBy(n => n)));
            }
            else
                screen.AppendLine("music: volume " + menu.musicloopobject.GetComponent<AudioSource>().volume);
            // For each skin, the labels of its active Buy and Use buttons, with green or white
            // read from each label's colour.
            if (custompanel.activeInHierarchy)
                foreach (customizescript skin in skins)
                    screen.AppendLine("skin " + skin.stoneindex + ": " + string.Join(" | ", Enumerable.Range(1, 2).Select(i => skin.transform.GetChild(i))
                        .Where(t => t.gameObject.activeSelf).Select(t => t.GetChild(0).GetComponent<Text>()).Select(t => t.text + " (" + (t.color.Equals(Color.green) ? "green" : "white") + ")")));
            if (marketpanel.activeInHierarchy)
                screen.AppendLine("no ads: " + Text(noadsbutton.transform.GetChild(2).gameObject));
            return screen.ToString();
        }

        static string Text(GameObject go) => go.GetComponent<Text>().text;

        int Colour(Transform stone) => Colour(stone.GetComponent<Image>().sprite);

        /// <summary>A cell as three characters: '#' when Highlight has changed its colour, then '.'
        /// for empty or the stone's colour, then '*' for a star stone.</summary>
        string Cell(GameObject cell)
        {
            // An unhighlighted empty cell prints " . ", and a highlighted star stone of colour 2
            // prints "#2*".
            string mark = cell.GetComponent<Image>().color.Equals(Color.white) ? " " : "#";
            if (cell.transform.childCount == 0)
                return mark + ". ";
            Transform stone = cell.transform.GetChild(0);
            return mark + Colour(stone) + (stone.childCount > 0 ? "*" : " ");
        }
    }
}
