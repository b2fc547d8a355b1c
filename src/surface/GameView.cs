/*
 * Renders the game's forms and turns on-screen controls into touch components. Drawing code calls
 * the static AddTouch overloads, which reach the singleton's _addTouch: it draws the control,
 * sizes its hit rect from TOUCHPARAMS, clamps and rescales it, and splits overlaps with colliding
 * components. EndTouchRegist then adds derived components (auto-scroll strips beside scrolling
 * lists and a full-screen unmarker), paints queued selection markers and advances the animation
 * counter. Touch events come back through OnTouchEvent, which lets the top form intercept them and
 * otherwise routes by component id to handlers. Those handlers either send key codes to the Canvas
 * or write packed type/value pairs into the top form through Set and Get. Marker state is shared
 * by the list handlers, which mark on the first tap and confirm on the second, and by
 * OnTouchUnMarker, which decides when the marker is cleared.
 */
using System;
using java.lang;
using bririlin.common.cfg;
using bririlin.unity.form;
using bririlin.unity.surface;
using bririlin.unity.ui;
using bririlin.unity.util;
using java.util;

namespace surface
{
	public class GameView : SurfaceBase
	{
		// static
		internal static GameView instance_;

		/// <summary>
		/// Indices into TEXTURES; each _L variant is the one drawn while its control reports as
		/// touched through CheckTouch.
		/// </summary>
		public const int TEX_LEFT_ARW = 0;
		public const int TEX_RIGHT_ARW = 1;
		public const int TEX_LEFT_ARW_L = 2;
		public const int TEX_RIGHT_ARW_L = 3;
		public const int TEX_MINUS = 4;
		public const int TEX_PLUS = 5;
		public const int TEX_MINUS_L = 6;
		public const int TEX_PLUS_L = 7;
		public const int TEX_MARKER_LEFT = 8;
		public const int TEX_MARKER_CENTER = 9;
		public const int TEX_MARKER_RIGHT = 10;
		public const int TEX_TRACK_BAR = 11;
		public const int TEX_NOTES = 12;

		/// <summary>
		/// Column indices for a TEXTURES row: source image index, draw offset X/Y, source position
		/// U/V and size W/H.
		/// </summary>
		internal const int T_IMG = 0;
		internal const int T_X = 1;
		internal const int T_Y = 2;
		internal const int T_U = 3;
		internal const int T_V = 4;
		internal const int T_W = 5;
		internal const int T_H = 6;

		/// <summary>
		/// Image files read by Load; a file's position here is the T_IMG value that TEXTURES rows
		/// use to pick it.
		/// </summary>
		internal static readonly string[] FILENAMES = {
			"buttoneffect.png", "notes.png",
		};

		/// <summary>
		/// Nominal widths that the TEXTURES coordinates are laid out for. DrawScaledImage and
		/// AddEffect divide the loaded image's real width by these to scale source rectangles, so a
		/// larger file still works with the same table.
		/// </summary>
		internal static readonly int[] IMAGE_WIDTH = { 128, 63 };

		/// <summary>
		/// One row per TEX_ constant, with columns given by the T_ indices. X and Y offsets are
		/// multiplied by 0.75 at draw time, while U, V, W and H are in IMAGE_WIDTH pixel space.
		/// </summary>
		public static readonly int[][] TEXTURES = {
			new int[] {0,  -5,  -8, 0, 57, 15, 20},
			new int[] {0,  -4,  -8, 15, 57, 15, 20}, 
			new int[] {0, -9, -12, 31, 57, 20, 26},
			new int[] {0, -6, -12, 52, 57, 20, 26},
			new int[] {0, -11, -11, 1, 85, 22, 21},
			new int[] {0, -11, -11, 24, 85, 22, 21},
			new int[] {0, -14, -14, 47, 85, 28, 28},
			new int[] {0, -14, -14, 76, 85, 28, 28},
			new int[] {0, 0, 0, 70, 1, 7, 26},
			new int[] {0, 0, 0, 78, 1, 8, 26},
			new int[] {0, 0, 0, 87, 1, 7, 26},
			new int[] {0, -2, -13, 73, 57, 9, 23},
			new int[] {1, 0, 0, 0, 0, 63, 22},
		};

		/// <summary>
		/// Component ids. Each is also a row index into TOUCHPARAMS and a bit position in the
		/// collision masks, so a new id needs its own TOUCHPARAMS row and must stay below 32.
		/// </summary>
		public const int ID_TITLEMENU = 0;
		public const int ID_DLGPAGE = 1;
		public const int ID_DLGCMD = 2;
		public const int ID_DLGSEL = 3;
		public const int ID_KEYCLICK = 4;
		public const int ID_KEYPRESS = 5;
		public const int ID_KEYDOWN = 6;
		public const int ID_KEYUP = 7;
		public const int ID_MAINMENU = 8;
		public const int ID_SUBMENU = 9;
		public const int ID_LIST = 10;
		public const int ID_SLIST = 11;
		public const int ID_VSCROLLBAR = 12;
		public const int ID_VSCROLLBTN = 13;
		public const int ID_VSCROLLBAR2 = 14;
		public const int ID_VSCROLLBAR3 = 15;
		public const int ID_UNMARKER = 16;
		public const int ID_CAMERA = 17;
		public const int ID_ARROW = 18;
		public const int ID_TRACKBAR = 19;
		public const int ID_PLUS = 20;
		public const int ID_MINUS = 21;
		public const int ID_OVER = 22;
		public const int ID_NEXT = 23;
		public const int ID_PREV = 24;
		public const int ID_NO = 25;

		/// <summary>
		/// Per-id hit margins (left, right, top, bottom), then whether the id takes part in overlap
		/// splitting, then whether its hit rect is clamped to the screen, following the TPARAM_
		/// columns. Example: ID_DLGCMD's 31/31/18/18 turns a 100x20 button at (10,50) into a hit
		/// rect spanning x -21 to 141 and y 32 to 88 before clamping.
		/// </summary>
		internal static readonly int[][] TOUCHPARAMS = {
			new int[] { 10, 10, 10, 10, 1, 1 },
			new int[] { 120, 120, 120, 20, 1, 1 },
			new int[] { 31, 31, 18, 18, 1, 1 },
			new int[] { 16, 16, 8, 8, 1, 1 },
			new int[] { 0, 0, 0, 0, 0, 1 },
			new int[] { 0, 0, 0, 0, 1, 1 },
			new int[] { 0, 0, 0, 0, 1, 1 },
			new int[] { 0, 0, 0, 0, 1, 1 },
			new int[] { 40, 40, 10, 10, 1, 1 },
			new int[] { 40, 40, 10, 10, 1, 1 },
			new int[] { 240, 240, 10, 10, 1, 1 },
			new int[] { 80, -10, 3, 3, 1, 1 },
			new int[] { 20, 40, 0, 0, 0, 1 },
			new int[6],
			new int[] { 20, 40, 0, 0, 0, 1 },
			new int[] { 20, 40, 0, 0, 0, 1 },
			new int[] { 0, 0, 0, 0, 0, 1 },
			new int[] { 0, 0, 0, 0, 0, 1 },
			new int[] { 0, 0, 0, 0, 1, 1 },
			new int[6],
			new int[] { 0, 0, 0, 0, 1, 1 },
			new int[] { 0, 0, 0, 0, 1, 1 },
			new int[] { 0, 0, 0, 0, 1, 1 },
			new int[] { 0, 0, 0, 0, 1, 1 },
			new int[] { 0, 0, 0, 0, 1, 1 },
			new int[] { 0, 0, 0, 0, 1, 1 },
		};

		private const int TPARAM_LEFT = 0;
		private const int TPARAM_RIGHT = 1;
		private const int TPARAM_TOP = 2;
		private const int TPARAM_BOTTOM = 3;
		private const int TPARAM_COLLISION = 4;
		private const int TPARAM_SCREEN = 5;

		/// <summary>
		/// Touch value types live in the high 16 bits; Set and Get mask with 0xffff0000 to recover
		/// the type slot separately from the stored value.
		/// </summary>
		public const int VALUE_KEY = 0x10000;
		public const int VALUE_SELECT = 0x20000;
		public const int VALUE_SELMENU = 0x30000;
		public const int VALUE_SCROLL = 0x40000;
		public const int VALUE_BUILDCATEGORY = 0x50000;
		public const int VALUE_QUALITY = 0x60000;
		public const int VALUE_GAMESPEED = 0x70000;
		public const int VALUE_BGM_VOLUME = 0x80000;
		public const int VALUE_SE_VOLUME = 0x90000;
		public const int VALUE_CURRENCY = 0xa0000;
		public const int VALUE_ORIENTATION = 0xb0000;
		public const int VALUE_MAINMENU = 0xc0000;
		public const int VALUE_YESNOX = 0xd0000;
		public const int VALUE_EVENTYESNO = 0xe0000;
		public const int VALUE_STATUSX = 0xf0000;
		public const int VALUE_NO = 0x100000;
		public const int VALUE_qrcode = 0x110000;
		public const int VALUE_shop = 0x120000;
		public const int VALUE_JmpBtn = 0x130000;

		/// <summary>
		/// Key ids are bit positions: the touch handlers send 1 &lt;&lt; id to the canvas, so
		/// KEYID_SELECT (20) becomes bit 0x100000.
		/// </summary>
		public const int KEYID_0 = 0;
		public const int KEYID_1 = 1;
		public const int KEYID_2 = 2;
		public const int KEYID_3 = 3;
		public const int KEYID_4 = 4;
		public const int KEYID_5 = 5;
		public const int KEYID_6 = 6;
		public const int KEYID_7 = 7;
		public const int KEYID_8 = 8;
		public const int KEYID_9 = 9;
		public const int KEYID_ASTERISK = 10;
		public const int KEYID_POUND = 11;
		public const int KEYID_LEFT = 16;
		public const int KEYID_UP = 17;
		public const int KEYID_RIGHT = 18;
		public const int KEYID_DOWN = 19;
		public const int KEYID_SELECT = 20;
		public const int KEYID_SOFT1 = 21;
		public const int KEYID_SOFT2 = 22;
		public const int KEYID_SOFT3 = 23;
		public const int KEYID_SOFT4 = 24;
		public const int KEYID_USER1 = 25;
		public const int KEYID_USER2 = 26;
		public const int KEYID_USER3 = 27;
		public const int KEYID_USER4 = 28;
		public const int KEYID_USER5 = 29;
		public const int KEYID_USER6 = 30;

		internal IApplication app_;
		internal Canvas canvas_;
		internal TouchEffectManager effMan_;
		internal form.FormManager formMan_;

		/// <summary>
		/// Shared by every instance and filled by Load; a slot stays null when its file is absent
		/// from the jar.
		/// </summary>
		internal static Image[] images_;
		internal Image render_;

		internal Graphics g_;
		internal Font font_;

		/// <summary>
		/// Marker paints queued during registration. EndTouchRegist draws them and then empties the
		/// buffer on every pass. The last element of each entry holds the graphics scale times 100,
		/// captured when the entry was queued.
		/// </summary>
		internal Vector<int[]> delayPaintBuffer_ = new Vector<int[]>();

		/// <summary>
		/// Key of the marked component, or -1 when none is marked. markComponentFrame_ drives the
		/// marker's pulse and is reset whenever the marker is cleared.
		/// </summary>
		internal long   markComponentKey_;
		int markComponentFrame_;

		bool capture_;
		string captureFile_;
		int captureScale_;
		string toastText_;
		/// <summary>
		/// Set by the most recent VSCROLLBAR/VSCROLLBAR2/VSCROLLBAR3 drawn with option flag 512,
		/// and read by later ID_SLIST registrations, which then widen their hit area by 120 to the
		/// right.
		/// </summary>
		bool addScrollMargin_ = false;

		/// <summary>
		/// notesFrame_ advances once per Draw, but only after something has made it nonzero.
		/// loopFrame_ advances once per EndTouchRegist and times the blink and border animations in
		/// _addTouch.
		/// </summary>
		int notesFrame_;
		public long notesEffect_;
		int loopFrame_;

		/// <summary>
		/// Private, so the single instance comes from GetInstance. The static AddTouch overloads
		/// dereference instance_ directly and need GetInstance to have run first.
		/// </summary>
		private GameView()
		{
			app_ = IApplication.GetCurrentApp();
			canvas_ = Canvas.GetInstance();
			effMan_ = surface.TouchEffectManager.GetInstance();
			formMan_ = form.FormManager.GetInstance();

			IApplication app = IApplication.GetCurrentApp();
			SetScaleRatio(app.GetScaleRatio(false));
			font_ = new Font();
			markComponentKey_ = -1;
			markComponentFrame_ = 0;
		}

		/// <summary>
		/// Fills images_ from the jar. A file reporting size -1 leaves its slot null, and an
		/// exception is caught silently, which also leaves every slot not yet loaded as null.
		/// </summary>
		public static void Load(bririlin.unity.util.JarInflater jar)
		{
			try
			{
				images_ = new Image[FILENAMES.Length];
				for (int i=0; i < images_.Length; i++)
				{
					if (jar.GetSize(FILENAMES[i]) != -1)
					{
						images_[i] = Image.Load(jar.GetData(FILENAMES[i]), Image.Format.Default, Image.Filter.Default);
					}
				}
			}
			catch (Exception )
			{
			}
		}
		public static GameView GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new GameView();
			}
			return instance_;
		}

		/// <summary>
		/// Width of the pad's side area in this view's units, or 0 unless the pad is in mode 2.
		/// Example: side size 100 at pad ratio 150 and view ratio 200 gives 75; the added 0.01
		/// keeps a float result such as 74.999 from truncating to 74.
		/// </summary>
		public int GetSideSoftWidth()
		{
			GamePad pad = GamePad.GetInstance();
			if (pad.GetMode() == 2)
			{
				int width = pad.GetSideSize();
				return (int)(width * pad.GetScaleRatio() / GetScaleRatio() + 0.01f);
			}
			return 0;
		}

		public override bool IsGameSurface()
		{
			return true;
		}

		public override void BeginTouchRegist(Graphics g)
		{
			base.BeginTouchRegist(g);
		}
		/// <summary>
		/// Runs after a pass has registered its components. It derives extra components from the
		/// list and scrollbar layout, paints queued markers, then hands over to the base class.
		/// </summary>
		public override void EndTouchRegist(Graphics g)
		{
			// First pass over the components. mainScroll2 is the last VSCROLLBAR or VSCROLLBAR3
			// found. Among ID_SLIST rows, BitUtil.Split(value)[1] makes mainScroll the smallest
			// and subScroll the largest, keeping the first on ties. unMarker is the last component
			// for which Check(16) holds.
			TouchComponent mainScroll = null;
			TouchComponent subScroll = null;
			TouchComponent mainScroll2 = null;
			TouchComponent unMarker = null;
			int cmax = GetComponentLength();
			int i;
			for (i = 0; i < cmax; i++)
			{
				TouchComponent c = GetComponent(i);
				if ((c.id == ID_VSCROLLBAR) || (c.id == ID_VSCROLLBAR3))
				{
					mainScroll2 = c;
				}
				else if (c.id == ID_SLIST)
				{
					int y = BitUtil.Split(c.value)[1];
					if ((mainScroll == null) || (BitUtil.Split(mainScroll.value)[1] > y))
					{
						mainScroll = c;
					}
					if ((subScroll == null) || (BitUtil.Split(subScroll.value)[1] < y))
					{
						subScroll = c;
					}
				}
				if (c.Check(16))
				{
					unMarker = c;
				}
			}

			// fit0cs always contains mainScroll itself and fit1cs contains subScroll, so whenever
			// mainScroll exists the l/r span computed below is not left at its int extremes.
			System.Collections.Generic.List<TouchComponent> fit0cs = new System.Collections.Generic.List<TouchComponent>();
			System.Collections.Generic.List<TouchComponent> fit1cs = new System.Collections.Generic.List<TouchComponent>();

			for (i=0; i < cmax; i++)
			{
				TouchComponent c = GetComponent(i);
				if (c.id == GameView.ID_SLIST)
				{
					if ((mainScroll != null) && (mainScroll.y == c.y))
					{
						fit0cs.Add(c);
					}
					if ((subScroll != null) && (subScroll.y + subScroll.height == c.y + c.height))
					{
						fit1cs.Add(c);
					}
				}
			}

			// Rows flush with the top row grow 10 upward and rows flush with the bottom row grow
			// 10 downward; a row in both lists grows on both sides. mainScroll and subScroll are
			// in these lists, so the strips added below use their already extended edges.
			for (i = 0; i < fit0cs.Count; i++)
			{
				fit0cs[i].y -= 10;
				fit0cs[i].height += 10;
			}
			for (i = 0; i < fit1cs.Count; i++)
			{
				fit1cs[i].height += 10;
			}

			int l = int.MaxValue;
			int r = int.MinValue;
			for (i = 0; i < fit0cs.Count; i++)
			{
				if (fit0cs[i].x < l)
				{
					l = fit0cs[i].x;
				}
				if (fit0cs[i].x + fit0cs[i].width > r)
				{
					r = fit0cs[i].x + fit0cs[i].width;
				}
			}
			for (i = 0; i < fit1cs.Count; i++)
			{
				if (fit1cs[i].x < l)
				{
					l = fit1cs[i].x;
				}
				if (fit1cs[i].x + fit1cs[i].width > r)
				{
					r = fit1cs[i].x + fit1cs[i].width;
				}
			}

			// Adds auto-scroll strips across l..r: one above the top rows (value | 0, from y 0
			// down to mainScroll.y) and one below the bottom rows (value | 1, 240 high). A strip
			// is added while one of its rows is touched or while the strip itself is touched, so a
			// drag that moves onto the strip keeps it registered. The strip's option is built from
			// a fresh copy of the scrollbar's args.
			if ((mainScroll != null) && (mainScroll2 != null))
			{
				int[] args = new int[mainScroll2.option.args.Length];
				JSystem.Arraycopy(mainScroll2.option.args, 0, args, 0, args.Length);

				bool main = false;
				bool sub = false;
				for (int j=0; j < fit0cs.Count; j++)
				{
					if (CheckTouch(ID_SLIST, fit0cs[j].value))
					{
						main = true;
					}
				}
				for (int j=0; j < fit1cs.Count; j++)
				{
					if (CheckTouch(ID_SLIST, fit1cs[j].value))
					{
						sub = true;
					}
				}
				TouchOption opt = TouchOption.Create(args);
				if (main || CheckTouch(ID_VSCROLLBTN, mainScroll2.value | 0))
				{
					AddTouchComponent(ID_VSCROLLBTN, l, 0, r - l, mainScroll.y, mainScroll2.value | 0, opt);
				}
				if (sub || CheckTouch(ID_VSCROLLBTN, mainScroll2.value | 1))
				{
					AddTouchComponent(ID_VSCROLLBTN, l, subScroll.y + subScroll.height, r - l, 240, mainScroll2.value | 1, opt);
				}
			}

			// When every element fits (max <= large), the scrollbar gets flag 2 and moves 20 to
			// the right, and each list row widens by 20.
			if (mainScroll2 != null)
			{
				int max = mainScroll2.option.args[0];
				int large = mainScroll2.option.args[1];
				if (max <= large)
				{
					mainScroll2.option.flag |= 2;
					mainScroll2.x += 20;
					for (int j = 0; j < cmax; j++)
					{
						TouchComponent c = GetComponent(j);
						if (c.id == GameView.ID_SLIST)
						{
							c.width += 20;
						}
					}
				}
			}

			// Covers the whole game area, so any touch reaches OnTouchUnMarker while a component
			// passing Check(16) exists; that handler decides whether the marker survives.
			if (unMarker != null)
			{
				AddTouchComponent(ID_UNMARKER, 0, 0, GetGameWidth(), GetGameHeight(), 0, TouchOption.Create(1));
			}

			// Saves the caller's origin and scale and draws the queued markers in surface
			// coordinates; both are restored before base.EndTouchRegist.
			int ox = g.GetOriginX();
			int oy = g.GetOriginY();
			float scale = g.GetScale();
			g.SetOrigin((int)(GetX() * 100 / app_.GetScaleRatio(false) + 0.01f), (int)(GetY() * 100 / app_.GetScaleRatio(false) + 0.01f));
			g.Scale(GetScaleRatio() + 1);

			for (int i2=0; i2 < delayPaintBuffer_.Size(); i2++)
			{
				int[] p = delayPaintBuffer_.ElementAt(i2);
				// Reapplies the scale captured in AddDelayPaintBuffer, which was stored times 100.
				g.Scale(p[p.Length - 1] / 100f);
				// Entry type 0 is the selection marker: a pulsing frame made of a left cap, a
				// centre and a right cap.
				if (p[0] == 0)
				{
					int FRAME = 6;
				    int FRAME_HZ = 2;
				    int PAD = 2;
				    int MARGIN = 3;

					int x = p[1];
					int y = p[2];
					int w = p[3];
					int h = p[4];
					// Boxes larger than 30 on both sides get an inset frame and a slower pulse.
					// Net geometry for large boxes: px = x+6, py = y, pw = w-12, ph = h. For small
					// boxes it is px = x+2, py = y-3, pw = w-4, ph = h+6, so a small marker
					// extends 3 beyond the box above and below.
					if ((p[3] > 30) && (p[4] > 30))
					{
					    PAD = 2;
					    MARGIN = 3;
						x += 4;
						y += MARGIN;
						w -= PAD * 4;
						h -= MARGIN * 2;
						FRAME_HZ = 3;
					}

					// Six pulse phases, each lasting FRAME_HZ paints. Alpha is 255 in phase 0 and
					// then 224, 192, 160, 128 and 96. Example: frame 7 with FRAME_HZ 2 gives phase
					// 3 and alpha 160.
					int MARKER_FRAME = (markComponentFrame_ / FRAME_HZ) % FRAME;
				    int ALPHA;

					if (MARKER_FRAME == 0)
					{
						ALPHA = 255;
					}
					else if (MARKER_FRAME == 1)
					{
						ALPHA = 256 - 32;
					}
					else if (MARKER_FRAME == 2)
					{
						ALPHA = 256 - 64;
					}
					else if (MARKER_FRAME == 3)
					{
						ALPHA = 256 - 96;
					}
					else if (MARKER_FRAME == 4)
					{
						ALPHA = 256 - 128;
					}
					else
					{
						ALPHA = 256 - 160;
					}
					
					int px = x + PAD;
					int py = y - MARGIN;
					int pw = w - PAD * 2;
					int ph = h + MARGIN * 2;

					// Draws the left and right caps, each 5 wide, on either side of the stretched
					// centre; render mode 0, 255, 0 is restored after the halo.
					g.SetRenderMode(1, ALPHA, 255 - ALPHA);
					DrawScaledImage(g, px - 5, py, 5, ph, TEX_MARKER_LEFT);
					DrawScaledImage(g, px, py, pw, ph, TEX_MARKER_CENTER);
					DrawScaledImage(g, px + pw, py, 5, ph, TEX_MARKER_RIGHT);

					// From phase 1 on, a second copy grows outward by the phase number on every
					// side, forming an expanding halo.
					if (MARKER_FRAME > 0)
					{
						DrawScaledImage(g, px - 5 - MARKER_FRAME, py - MARKER_FRAME, 5, ph + MARKER_FRAME * 2, TEX_MARKER_LEFT);
						DrawScaledImage(g, px - MARKER_FRAME, py - MARKER_FRAME, pw + MARKER_FRAME * 2, ph + MARKER_FRAME * 2, TEX_MARKER_CENTER);
						DrawScaledImage(g, px + pw + MARKER_FRAME, py - MARKER_FRAME, 5, ph + MARKER_FRAME * 2, TEX_MARKER_RIGHT);
					}
					g.SetRenderMode(0, 255, 0);
					// Counts marker paints rather than passes, so two marked entries in one pass
					// advance the pulse twice.
					markComponentFrame_ = (markComponentFrame_ + 1) % int.MaxValue;
				}
			}
			// The buffer is cleared on every pass, so a marker stays visible only while each
			// registration pass queues it again.
			delayPaintBuffer_.RemoveAllElements();
			loopFrame_ = (loopFrame_ + 1) % int.MaxValue;

			g.Scale(scale);
			g.SetOrigin(ox, oy);
			base.EndTouchRegist(g);
		}

		public override void DoEnd()
		{
			base.DoEnd();
		}

		/// <summary>
		/// Full-area overloads register a component covering the whole game area, without drawing
		/// anything.
		/// </summary>
		public static TouchComponent AddTouch(int id)
		{
			return instance_._addTouch(null, id, 0, 0, instance_.GetGameWidth(), instance_.GetGameHeight(), 0, null);
		}

		public static TouchComponent AddTouch(int id, int value)
		{
			return instance_._addTouch(null, id, 0, 0, instance_.GetGameWidth(), instance_.GetGameHeight(), value, null);
		}

		public static TouchComponent AddTouch(int id, TouchOption opt)
		{
			return instance_._addTouch(null, id, 0, 0, instance_.GetGameWidth(), instance_.GetGameHeight(), 0, opt);
		}

		public static TouchComponent AddTouch(int id, int value, TouchOption opt)
		{
			return instance_._addTouch(null, id, 0, 0, instance_.GetGameWidth(), instance_.GetGameHeight(), value, opt);
		}

		/// <summary>
		/// Overloads taking g position the component relative to g's origin; _addTouch draws the
		/// id's decoration and converts the position to screen coordinates.
		/// </summary>
		public static TouchComponent AddTouch(Graphics g, int id, int x, int y, int w, int h)
		{
			return instance_._addTouch(g, id, x, y, w, h, 0, null);
		}

		public static TouchComponent AddTouch(Graphics g, int id, int x, int y, int w, int h, int value)
		{
			return instance_._addTouch(g, id, x, y, w, h, value, null);
		}

		public static TouchComponent AddTouch(Graphics g, int id, int x, int y, int w, int h, int value, TouchOption opt)
		{
			return instance_._addTouch(g, id, x, y, w, h, value, opt);
		}

		public static TouchComponent AddTouch(Graphics g, int id, Image img, int x, int y, int u, int v, int w, int h)
		{
			return AddTouch(g, id, img, x, y, u, v, w, h, 0);
		}

		public static TouchComponent AddTouch(Graphics g, int id, Image img, int x, int y, int u, int v, int w, int h, int value)
		{
			return AddTouch(g, id, img, x, y, u, v, w, h, value, null);
		}

		/// <summary>
		/// Draws the image region first and then registers its rectangle. The image is drawn even
		/// when registration returns null. The paint position is recorded with g's origin added.
		/// </summary>
		public static TouchComponent AddTouch(Graphics g, int id, Image img, int x, int y, int u, int v, int w, int h, int value, TouchOption opt)
		{
			int orgX = x;
			int orgY = y;
			int orgW = w;
			int orgH = h;

			g.DrawImage(img, x, y, u, v, w, h);
			TouchComponent c = instance_._addTouch(g, id, orgX, orgY, orgW, orgH, value, opt);
			if (c == null)
			{
				return null;
			}

			if (g == null)
			{
				c.SetPaint(x, y);
			}
			else
			{
				c.SetPaint(g.GetOriginX() + x, g.GetOriginY() + y);
			}
			return c;
		}

		public static TouchComponent AddTouch(Graphics g, int id, int x, int y, Seb seb, int frame)
		{
			return GameView.AddTouch(g, id, x, y, seb, frame, 0, null);
		}

		public static TouchComponent AddTouch(Graphics g, int id, int x, int y, Seb seb, int frame, int value)
		{
			return GameView.AddTouch(g, id, x, y, seb, frame, value, null);
		}

		/// <summary>
		/// By default the hit rect is the seb frame's bounding box offset by (x, y).
		/// </summary>
		public static TouchComponent AddTouch(Graphics g, int id, int x, int y, Seb seb, int frame, int value, TouchOption opt)
		{
			short[] rect = seb.GetBoundingRect(frame);
			int tx = x + rect[0];
			int ty = y + rect[1];
			int tw = rect[2];
			int th = rect[3];


			if (g != null)
			{
				switch (id)
				{
				// Page and arrow ids draw a built-in arrow in place of the seb: frames 0 and 3
				// pick the left arrow and other frames the right, using the _L version while
				// touched. The arrow is centred on the bounding box and its drawn rect becomes the
				// hit rect. GetImageRect returns a shared array, so its values are read here
				// before any other call to it.
				case ID_DLGPAGE:
				case ID_ARROW:
					int beforeFrame = -1;
					int afterFrame = (frame == 0 || frame == 3) ? 3 : 1;
					if (instance_.CheckTouch(id, value))
					{
						beforeFrame = (frame == 0 || frame == 3) ? TEX_LEFT_ARW_L : TEX_RIGHT_ARW_L;
					}
					else
					{
						beforeFrame = (frame == 0 || frame == 3) ? TEX_LEFT_ARW : TEX_RIGHT_ARW;
					}
					float[] drawRect = GetImageRect(beforeFrame);
					x += (int)(rect[0] + rect[2] / 2 - (drawRect[0] + drawRect[2] / 2f));
					y += (int)(rect[1] + rect[3] / 2 - (drawRect[1] + drawRect[3] / 2f));

					tx = (int)(x + drawRect[0]);
					ty = (int)(y + drawRect[1]);
					tw = (int)(drawRect[2]);
					th = (int)(drawRect[3]);

					// ID_ARROW enlarges the hit area by 40 in width and 20 in height. Left arrows
					// extend 30 to the left and 10 to the right; right arrows do the reverse.
					// Example: an untouched left arrow's 11x15 rect becomes 51x35.
					if (id == GameView.ID_ARROW)
					{
						if (afterFrame == 3)
						{
							tx -= 30;
							ty -= 10;
							tw += 40;
							th += 20;
						}
						else if (afterFrame == 1)
						{
							tx -= 10;
							ty -= 10;
							tw += 40;
							th += 20;
						}
					}

					instance_.DrawImage(g, x, y, beforeFrame);
					break;
				}
			}
			TouchComponent c = instance_._addTouch(g, id, tx, ty, tw, th, value, opt);
			if (c == null)
			{
				return null;
			}
			// The seb frame is kept in the paint info; OnTouchDlgPage reads it back as paintFrame
			// to choose the effect texture.
			if (g == null)
			{
				c.SetPaint(x, y, frame);
			}
			else
			{
				c.SetPaint(g.GetOriginX() + x, g.GetOriginY() + y, frame);
			}
			return c;
		}

		/// <summary>
		/// Handles drawing and registration in one call. Steps: optional decoration drawing with g,
		/// visibility gates, overlay effects from option flags, margins and per-id hit-rect tweaks,
		/// screen clamping, scale correction, and finally splitting overlaps with colliding
		/// components. It returns null whenever the component is not registered, and any drawing
		/// already done stays on screen.
		/// </summary>
		internal TouchComponent _addTouch(Graphics g, int id, int x, int y, int w, int h, int value, TouchOption opt)
		{
			// Dialog commands always carry option flag 1024; an option is created if none was
			// given.
			if (id == ID_DLGCMD)
			{
				if (opt == null)
				{
					opt = new TouchOption();
				}
				opt.Flag(opt.flag | 1024);
			}

			// Decorations use the _L texture while CheckTouch reports this id and value as
			// touched. MINUS is drawn 15 in from the right edge and PLUS 15 in from the left,
			// using ID_VSCROLLBAR3's value as the offset; NEXT and PREV are centred.
			if (g != null)
			{
				if (id == ID_MINUS)
				{
					if (CheckTouch(id, value))
					{
						DrawImage(g, x + w - ID_VSCROLLBAR3, y + h / 2, TEX_MINUS_L);
					}
					else
					{
						DrawImage(g, x + w - ID_VSCROLLBAR3, y + h / 2, TEX_MINUS);
					}
				}
				else if (id == ID_PLUS)
				{
					if (CheckTouch(id, value))
					{
						DrawImage(g, x + ID_VSCROLLBAR3, y + h / 2, TEX_PLUS_L);
					}
					else
					{
						DrawImage(g, x + ID_VSCROLLBAR3, y + h / 2, TEX_PLUS);
					}
				}
				else if (id == ID_NEXT)
				{
					if (CheckTouch(id, value))
					{
						DrawImage(g, x + w / 2 + 1, y + h / 2, TEX_RIGHT_ARW_L);
					}
					else
					{
						DrawImage(g, x + w / 2 + 1, y + h / 2, TEX_RIGHT_ARW);
					}
				}
				else if (id == ID_PREV)
				{
					if (CheckTouch(id, value))
					{
						DrawImage(g, x + w / 2, y + h / 2, TEX_LEFT_ARW_L);
					}
					else
					{
						DrawImage(g, x + w / 2, y + h / 2, TEX_LEFT_ARW);
					}
				}
				else if (id == ID_TRACKBAR)
				{
					// The track is two overlapping rectangles: one a pixel shorter at each end and
					// 4 high, the other full width and 2 high. The knob step is unit = (w - 2) /
					// (dragCell[4] - 1), so opt and its dragCell must be set by the caller.
					// Example: w 102 and dragCell[4] 11 give unit 10; value 3 puts the knob at x +
					// 30, and the hit area becomes 32 wide starting 15 left of the knob.
					int screenY = y + (h - 4) / 2;
					g.SetColor(30, 30, 30);
					g.FillRect(x + 1, screenY, w - 2, 4);
					g.FillRect(x, screenY + 1, w, 2);

					int unit = (w - 2) / (opt.dragCell[4] - 1);
					DrawImage(g, x + Get(value) * unit, screenY + 2, TEX_TRACK_BAR);

					x = x + Get(value) * unit - ID_VSCROLLBAR3;
					w = 32;
				}
				else if ((id == ID_VSCROLLBAR) || (id == ID_VSCROLLBAR2) || (id == ID_VSCROLLBAR3))
				{
					// maxElement and disp come from opt.args[0] and opt.args[1]. When everything
					// fits there is no first-touch state; on the first touch of a scrollable bar
					// the marker is cleared.
					int maxElement = opt.args[0];
					int disp = opt.args[1];
					bool firstEnter = CheckFirstTouch(id, value);
					int[] prm = null;
					if (maxElement <= disp)
					{
						firstEnter = false;
					}
					if (firstEnter)
					{
						ClearMarker();
					}
					// This field persists until the next scrollbar is drawn, so it affects every
					// later list registration.
					addScrollMargin_ = (opt != null) && ((opt.flag & 512) != 0);
					// Only VSCROLLBAR (style 0) and VSCROLLBAR2 (style 1) draw a thumb here. prm
					// holds the thumb's y and height in DrawVerticalScroll's reused array.
					if ((id == ID_VSCROLLBAR) || (id == ID_VSCROLLBAR2))
					{
						prm = DrawVerticalScroll(g, x, y, w, h, Get(value), maxElement - 1, disp, firstEnter, (
							(id == ID_VSCROLLBAR) ? 
								0 : 
								1));
					}
					if (prm != null)
					{
						// During the first touch of a scrollable bar, flags 4 and 32 are added; 32
						// skips the screen clamp below. The hit area becomes a band 125 wide
						// starting 30 left of the bar, running from y -1000 to 1000, so the drag
						// keeps tracking after the finger leaves the thumb.
						if (firstEnter && maxElement - disp > 0)
						{
							opt.flag |= 36;
							if (id == ID_VSCROLLBAR3)
							{
								int dragX = x;
								int dragY = y;
								int dragW = w;
								int dragH = h;
								int OX = 0;
								int OY = 0;
								if (g != null)
								{
									OX = g.GetOriginX();
									OY = g.GetOriginY();
									dragX += OX;
									dragY += OY;
								}
								if (g != null && g.GetScale() != GetScaleRatio())
								{
									double n = g.GetScale() / (double) GetScaleRatio();
									dragX = OX + (int) ((dragX - OX) * n);
									dragY = OY + (int) ((dragY - OY) * n);
									dragW = (int) (dragW * n);
									dragH = (int) (dragH * n);

									dragX += ((int) (g.GetRenderRect()[0] * 100 / GetScaleRatio() + 0.01f));
									dragY += ((int) (g.GetRenderRect()[1] * 100 / GetScaleRatio() + 0.01f));
								}
								opt.dragCell = new[] { dragX, dragY, dragW, dragH, 0, maxElement, Get(value), disp };
							}
							else
							{
								int nox = x;
								int noy = y;
								if (g != null)
								{
									nox += g.GetOriginX();
									noy += g.GetOriginY();
								}
								// A one-element window gets a dragCell array holding the bar's
								// screen rect and maxElement.
								if (disp == 1)
								{
									opt.dragCell = new[] { nox, noy, w, h, 0, maxElement };
								}
								else
								{
									// Pixels per scroll step: the track height not covered by the
									// thumb, divided by the number of scrollable positions, with a
									// floor of 1. Example: h 100, thumb 25, and 20 elements with 5
									// shown gives 75 / 15 = 5.
									opt.dragGridH = (h - prm[1]) / (float) (maxElement - disp);
									if (opt.dragGridH <= 0)
									{
										opt.dragGridH = 1;
									}
								}
							}
							x -= 30;
							y = -1000;
							w = 125;
							h = 2000;
						}
						else
						{
							// Outside a first touch, only the thumb itself is touchable: 5 wide,
							// at prm's y and height.
							y = prm[0];
							w = 5;
							h = prm[1];
						}
					}
				}
			}

			// While another form sits over the current one, registration is refused unless both
			// forms are id 4 SubForms that report IsMenu; decorations drawn above remain.
			if (formMan_.GetCurrentForm() != formMan_.GetTopForm())
			{
				FormBase topForm = formMan_.GetTopForm();
				FormBase curForm = formMan_.GetCurrentForm();
				if ((topForm.GetId() != curForm.GetId()) || (topForm.GetId() != 4) || !((form.SubForm) topForm).IsMenu() || !((form.SubForm) curForm).IsMenu())
				{
					return null;
				}
			}
			// Flag 64 lets the control be drawn but never registers it.
			if ((opt != null) && ((opt.flag & 64) != 0))
			{
				return null;
			}

			// A negative value is rejected when Config.PRINT is set, by showing a dialog and
			// terminating; otherwise it passes through.
			if (value < 0 && Config.PRINT)
			{
				Dialog dia = new Dialog(1, "GameTouch._addTouch");
				dia.SetText("valueの値が不正です(value=" + value + ")");
				dia.Show();
				app_.Terminate();
				return null;
			}

			// Adds g's origin to make the coordinates absolute and zeroes the origin for the
			// overlay drawing below. The finally block restores the origin on every exit,
			// including the early returns.
			int OOX = 0;
			int OOY = 0;
			if (g != null)
			{
				OOX = g.GetOriginX();
				OOY = g.GetOriginY();
				x += OOX;
				y += OOY;
				g.SetOrigin(0, 0);
			}

			int curX = x;
			int curY = y;
			try
			{
				if ((g != null) && (opt != null))
				{
					// Flag 16 queues the pulsing marker for the marked component while no touch is
					// in progress; EndTouchRegist paints it later at the scale current now.
					if (((opt.flag & 16) != 0) && CheckMarker(id, value) && !IsTouch())
					{
						AddDelayPaintBuffer(g, new[] { 0, x + g.GetOriginX(), y + g.GetOriginY(), w, h });
					}

					int bc = g.GetColor();
					int borderColor = Graphics.GetColorOfRGB(0xef, 0x9a, 0x16);
					// Flag 256 blinks an orange fill over a component that is not the current
					// selection: value is 0, or the stored value for its type differs from its low
					// 16 bits. Alpha is 96 * sin(4 * (loopFrame_ % 45)) degrees, rising from 0 to
					// about 96 and back over 45 passes; loopFrame_ 22 gives 88 degrees and about
					// 95. When opt.args is present it supplies the rectangle, relative to the
					// original origin.
					if ((opt.flag & 256) != 0)
					{
						if ((value == 0) || (Get(value) != (value & 0xffff)))
						{
							g.SetColor(borderColor);
							int blinkAlpha = (int) (96 * JMath.Sin(JMath.ToRadians((loopFrame_ % 45) * 4)));
							g.SetRenderMode(1, blinkAlpha, 255 - blinkAlpha);
							if (opt.args != null)
							{
								g.FillRect(opt.args[0] + OOX, opt.args[1] + OOY, opt.args[2], opt.args[3]);
							}
							else
							{
								g.FillRect(x, y, w, h);
							}
							g.SetRenderMode();
						}
					}
					// Flag 128 draws an orange outline that alternates between its full size and
					// one pixel inward every 12 passes.
					if ((opt.flag & 128) != 0)
					{
						g.SetColor(borderColor);
						int off = (loopFrame_ / 12) % 2;
						int tx = x + off;
						int ty = y + off;
						int tw = w - off * 2;
						int th = h - off * 2;
						g.DrawRect(tx, ty, tw, th);
					}
					// Flag 2048 overlays a translucent white fill while touched; the push/pop pair
					// restores the caller's render mode.
					if ((opt.flag & 2048) != 0)
					{
						if (CheckTouch(id, value))
						{
							g.SetColor(255, 255, 255);
							g.PushRenderMode(1, 64, 255);
							if ((opt != null) && (opt.args != null))
							{
								g.FillRect(opt.args[0] + OOX, opt.args[1] + OOY, opt.args[2], opt.args[3]);
							}
							else
							{
								g.FillRect(x, y, w, h);
							}
							g.PopRenderMode();
						}
					}
					g.SetColor(bc);
				}

				// registTouch belongs to the base surface; when it is false, only the drawing
				// above happens.
				if (!registTouch)
				{
					return null;
				}
				// Only the four margins are replaced by opt.margin; the collision and screen flags
				// are always read from TOUCHPARAMS.
				int[] param = TOUCHPARAMS[id];
				if ((opt != null) && (opt.margin != null))
				{
					param = opt.margin;
				}

				int left = x - param[TPARAM_LEFT];
				int right = x + w + param[TPARAM_RIGHT];
				int top = y - param[TPARAM_TOP];
				int bottom = y + h + param[TPARAM_BOTTOM];

				switch (id)
				{
					// A main menu shown under another form loses its right margin.
					case GameView.ID_MAINMENU:
						if (formMan_.GetCurrentForm() != formMan_.GetTopForm())
						{
							right = x + w;
						}
						break;
					// A submenu loses its left margin while a main menu component is registered.
					case GameView.ID_SUBMENU:
						if (GetComponentId(ID_MAINMENU) != null)
						{
							left = x;
						}
						break;
					// Auto-scroll strips are trimmed where they overlap a dialog command or
					// selection: the top strip (type 0) then starts below it, and the bottom strip
					// (type 1) ends at its top.
					case GameView.ID_VSCROLLBTN:
						int clen = GetComponentLength();
						for (int i = 0; i < clen; i++)
						{
							TouchComponent c = GetComponent(i);
							if ((c.id != GameView.ID_DLGCMD) && (c.id != GameView.ID_DLGSEL))
							{
								continue;
							}
							int type = value & 0xffff;
							if ((type == 0) && (CheckHitRect(left, top, right - left, 
								bottom - top, c.x, c.y, c.width, c.height)))
							{
								top = (c.y + c.height);
							}
							if ((type == 1) && (CheckHitRect(left, top, right - left, 
								bottom - top, c.x, c.y, c.width, c.height)))
							{
								bottom = c.y;
							}
						}
						break;
					// On a scrollbar's first touch, flag 8 is set; otherwise the hit area gains 20
					// above and 20 below.
					case GameView.ID_VSCROLLBAR:
					case GameView.ID_VSCROLLBAR2:
					case GameView.ID_VSCROLLBAR3:
						if (CheckFirstTouch(id, value))
						{
							if (opt == null)
							{
								opt = new TouchOption();
							}
							opt.flag |= 8;

						}
						else
						{
							top -= 20;
							bottom += 20;
						}
						break;
					// During a track bar's first touch, the hit area covers the whole game area so
					// the drag is not lost off the bar; opt must be non-null here.
					case GameView.ID_TRACKBAR:
						if (CheckFirstTouch(id, value))
						{
							opt.flag |= 8;
							left = (int) (0);
							top = (int) (0);
							right = (int) (GetGameWidth());
							bottom = (int) (GetGameHeight());
						}
						break;
					case GameView.ID_SLIST:
						if (addScrollMargin_)
						{
							right += 120;
						}
						break;
				}

				// Screen-clamped ids are cut to the visible area, measured in g's units, unless
				// flag 32 is set. Example: width 960 at scale 200 gives sw 480.
				if (TOUCHPARAMS[id][TPARAM_SCREEN] == 1)
				{
					if ((opt == null) || ((opt.flag & 32) == 0))
					{
						float scale = g == null ? GetScaleRatio() : g.GetScale();
						int sw = (int) (GetWidth() * 100 / scale + 0.01f);
						int sh = (int) (GetHeight() * 100 / scale + 0.01f);
						if (left < 0)
						{
							left = 0;
						}
						if (top < 0)
						{
							top = 0;
						}
						if (right > sw)
						{
							right = sw;
						}
						if (bottom > sh)
						{
							bottom = sh;
						}
					}
				}
				x = left;
				y = top;
				w = right - left;
				h = bottom - top;
				// When g draws at a scale other than the surface's, the rect is scaled about the
				// original origin so it matches what was drawn.
				if (g != null && g.GetScale() != GetScaleRatio())
				{
					double n = g.GetScale() / (double) GetScaleRatio();
					x = OOX + (int) ((x - OOX) * n);
					y = OOY + (int) ((y - OOY) * n);
					w = (int) (w * n);
					h = (int) (h * n);
				}
				TouchComponent tc = AddTouchComponent(id, x, y, w, h, value, opt);
				// The paint position is the origin-adjusted position taken before margins and
				// rescaling were applied.
				tc.SetPaint(curX, curY);

				// Collision mask: the id's own bit when TOUCHPARAMS marks the id as colliding,
				// plus any bits supplied by the option.
				int IDCOLLISIONBITS = 0;
				if (TOUCHPARAMS[id][TPARAM_COLLISION] == 1)
				{
					IDCOLLISIONBITS |= 1 << (id & 31);
				}
				if (opt != null)
				{
					IDCOLLISIONBITS |= opt.collisionBits;
				}
				int cmax = GetComponentLength();
				for (int i = 0; i < cmax; i++)
				{
					TouchComponent c = GetComponent(i);
					if (c == tc)
					{
						continue;
					}
					int cIDCOLLISIONBITS = 0;
					if (TOUCHPARAMS[c.id][TPARAM_COLLISION] == 1)
					{
						cIDCOLLISIONBITS |= 1 << (c.id & 31);
					}
					if (c.option != null)
					{
						cIDCOLLISIONBITS |= c.option.collisionBits;
					}
					// A pair is split only if either mask names the other's id, both have the same
					// priority, and CheckHitRect reports an overlap.
					if (((cIDCOLLISIONBITS & (1 << tc.id)) == 0) && ((IDCOLLISIONBITS & (1 << c.id)) == 0))
					{
						continue;
					}
					if (tc.GetPriority() == c.GetPriority() && CheckHitRect(tc.x, tc.y, tc.width, tc.height, c.x, c.y, c.width, c.height))
					{
						// Computes the overlap along each axis and splits the axis with the
						// smaller overlap. Components sharing a column (same x and width) split
						// vertically and those sharing a row split horizontally; the row test wins
						// when both hold.
						int coltemp = tc.width - (c.x - tc.x);
						if (c.x < tc.x)
						{
							coltemp = c.width - (tc.x - c.x);
						}
						int coltemp_width = coltemp;

						coltemp = tc.height - (c.y - tc.y);
						if (c.y < tc.y)
						{
							coltemp = c.height - (tc.y - c.y);
						}
						int coltemp_height = coltemp;

						bool iswidth = coltemp_width < coltemp_height;
						if (tc.x == c.x && tc.width == c.width)
						{
							iswidth = false;
						}
						if (tc.y == c.y && tc.height == c.height)
						{
							iswidth = true;
						}

						TouchComponent tc1 = tc;
						TouchComponent tc2 = c;
						// The left component loses half the overlap and the right one starts later
						// by the remainder, so the two meet without overlapping. Example: tc at x
						// 0 width 100 and c at x 80 width 100 overlap by 20, so tc shrinks to 90
						// and c moves to x 90 with width 90. An odd overlap of 21 takes 10 from
						// the first and 11 from the second.
						if (iswidth)
						{
							if (tc2.x < tc1.x)
							{
								tc1 = c;
								tc2 = tc;
							}

							tc1.width -= coltemp_width / 2;
							coltemp_width -= coltemp_width / 2;
							tc2.x += coltemp_width;
							tc2.width -= coltemp_width;
							continue;
						}
						else
						{
							// Same split vertically: the upper component loses half the overlap
							// height and the lower one starts lower by the remainder.
							if (tc2.y < tc1.y)
							{
								tc1 = c;
								tc2 = tc;
							}
							tc1.height -= coltemp_height / 2;
							coltemp_height -= coltemp_height / 2;
							tc2.y += coltemp_height;
							tc2.height -= coltemp_height;
							continue;
						}
					}
				}
				return tc;
			}
			finally
			{
				if (g != null)
				{
					g.SetOrigin(OOX, OOY);
				}
			}
		}

		/// <summary>
		/// Returns false before the singleton exists; otherwise it compares key with the stored
		/// marker key.
		/// </summary>
		public static bool CheckMarker(long key)
		{
			if (instance_ == null)
			{
				return false;
			}
			return instance_.markComponentKey_ == key;
		}

		public static bool CheckMarker(int id, int value)
		{
			if (instance_ == null)
			{
				return false;
			}
			return instance_.markComponentKey_ == TouchComponent.GetKey(id, value);
		}

		/// <summary>
		/// Resets to "no marker" (-1) and restarts the pulse. It is called on key input, rotation,
		/// a scrollbar's first touch and from OnTouchUnMarker.
		/// </summary>
		public static void ClearMarker()
		{
			if (instance_ == null)
			{
				return;
			}
			instance_.markComponentKey_ = -1;
			instance_.markComponentFrame_ = 0;
		}

		public override void OnKeyDown(int key)
		{
			ClearMarker();
		}

		/// <summary>
		/// Splits a packed value: the high 16 bits select the slot type and BitUtil.Split(value)[1]
		/// is the value stored. Writes go to the top form's accessor unless another accessor is
		/// passed.
		/// </summary>
		internal void Set(int value, TouchComponent c)
		{
			Set(GetTouchValueAccessor(), (int) (value & 0xffff0000L), BitUtil.Split(value)[1], c);
		}

		internal void Set(TouchValueAccessor va, int value, TouchComponent c)
		{
			Set(va, (int) (value & 0xffff0000L), BitUtil.Split(value)[1], c);
		}

		internal void Set(int type, int value, TouchComponent c)
		{
			Set(GetTouchValueAccessor(), type, value, c);
		}

		/// <summary>
		/// A type of 0 is not written, but the component's extendValues are still applied. Each of
		/// those packed entries is written too, so one touch can set several slots.
		/// </summary>
		internal void Set(TouchValueAccessor va, int type, int value, TouchComponent c)
		{
			type = (int) (type & 0xffff0000L);
			if (type != 0)
			{
				va.SetTouchValue(type, value);
			}
			if (c != null && c.option != null && c.option.extendValues != null)
			{
				int[] v = c.option.extendValues;
				for (int i = 0; i < v.Length; i++)
				{
					va.SetTouchValue((int) (v[i] & 0xffff0000L), BitUtil.Split(v[i])[1]);
				}
			}
		}

		internal int Get(int type)
		{
			return Get(GetTouchValueAccessor(), type);
		}

		/// <summary>
		/// Reads the slot for the masked type, returning 0 when it is unset.
		/// </summary>
		internal int Get(TouchValueAccessor va, int type)
		{
			type = (int) (type & 0xffff0000L);
			return (va.GetTouchValue(type, 0));
		}

		/// <summary>
		/// Shared edges count as a hit: (0,0,10,10) and (10,0,5,5) overlap.
		/// </summary>
		internal bool CheckHitRect(int x1, int y1, int w1, int h1, int x2, int y2, int w2, int h2)
		{
			return x1 <= x2 + w2 && y1 <= y2 + h2 && x1 + w1 >= x2 && !(y1 + h1 < y2);
		}

		/// <summary>
		/// Packs a type and a value into one int. A type that fits in a short is used as it is; a
		/// larger one such as VALUE_SELECT (0x20000) is shifted down first, so Join(VALUE_SELECT,
		/// 5) passes 2 and 5 to BitUtil.Join.
		/// </summary>
		internal int Join(int type, int v)
		{
			short htype = (short) type;
			if (type < short.MinValue || short.MaxValue < type)
			{
				htype = (short) (type >> 16);
			}
			return BitUtil.Join(htype, (short) v);
		}

		/// <summary>
		/// Touch values are stored in the top form, so they follow whichever form is frontmost.
		/// </summary>
		internal TouchValueAccessor GetTouchValueAccessor()
		{
			return formMan_.GetTopForm();
		}

		/// <summary>
		/// The top form gets the event first when it is a MyFormBase, and returning false stops
		/// dispatch. Otherwise the component id picks the handler, which receives the event type
		/// and the component's value.
		/// </summary>
		protected override void OnTouchEvent(TouchEvent e)
		{
			TouchComponent c = e.component;

			if (formMan_.GetTopForm() is form.MyFormBase)
			{
				form.MyFormBase form = (form.MyFormBase) formMan_.GetTopForm();
				if (!form.OnTouchEvent(e))
				{
					return;
				}
			}

			switch (c.id)
			{
				case GameView.ID_TITLEMENU:
					OnTouchTitleMenu(e.type, c.value, e);
					break;
				case GameView.ID_DLGPAGE:
				case GameView.ID_ARROW:
					OnTouchDlgPage(e.type, c.value, e);
					break;
				case GameView.ID_DLGCMD:
					OnTouchDlgCmd(e.type, c.value, e);
					break;
				case GameView.ID_DLGSEL:
					OnTouchDlgSel(e.type, c.value, e);
					break;
				case GameView.ID_KEYCLICK:
					OnTouchKeyClick(e.type, c.value, e);
					break;
				case GameView.ID_KEYPRESS:
					OnTouchKeyPress(e.type, c.value, e);
					break;
				case GameView.ID_KEYDOWN:
					OnTouchKeyDown(e.type, c.value, e);
					break;
				case GameView.ID_KEYUP:
					OnTouchKeyUp(e.type, c.value, e);
					break;
				case GameView.ID_MAINMENU:
					OnTouchMainMenu(e.type, c.value, e);
					break;
				case GameView.ID_SUBMENU:
					OnTouchSubMenu(e.type, c.value, e);
					break;
				case GameView.ID_LIST:
					OnTouchList(e.type, c.value, e);
					break;
				case GameView.ID_SLIST:
					OnTouchScrollList(e.type, c.value, e);
					break;
				case GameView.ID_VSCROLLBAR:
				case GameView.ID_VSCROLLBAR2:
				case GameView.ID_VSCROLLBAR3:
					OnTouchVScrollBar(e.type, c.value, e);
					break;
				case GameView.ID_VSCROLLBTN:
					OnTouchVScrollButton(e.type, c.value, e);
					break;
				case GameView.ID_UNMARKER:
					OnTouchUnMarker(e.type, c.value, e);
					break;
				case GameView.ID_CAMERA:
					OnTouchCamera(e.type, c.value, e);
					break;
				case GameView.ID_TRACKBAR:
					OnTouchTrackBar(e.type, c.value, e);
					break;
				case GameView.ID_PLUS:
					OnTouchKeyClick(e.type, c.value, e);
					break;
				case GameView.ID_MINUS:
					OnTouchKeyClick(e.type, c.value, e);
					break;
				case GameView.ID_OVER:
					OnTouchOver(e.type, c.value, e);
					break;
				case GameView.ID_NEXT:
					OnTouchNextPrev(e.type, c.value, e);
					break;
				case GameView.ID_PREV:
					OnTouchNextPrev(e.type, c.value, e);
					break;
				case GameView.ID_NO:
					OnTouchNo(e.type, c.value, e);
					break;
			}
		}

		/// <summary>
		/// A value of 0 stands for KEYID_SELECT (20). When BitUtil.Split(v)[0] is 0, the value is a
		/// key id and goes to the canvas as bit 1 &lt;&lt; v; otherwise it is a packed touch value
		/// written with Set. Event 13 presses or stores; events 6 and 10 release key values only.
		/// </summary>
		protected void OnTouchNextPrev(int type, int v, TouchEvent e)
		{
			if (v == 0)
			{
				v = 20;
			}
			bool keyType = (BitUtil.Split(v)[0] == 0);
			switch (type)
			{
				case 13:
					if (keyType)
					{
						canvas_.KeyDown(1 << v, true);
					}
					else
					{
						Set(v, e.component);
					}
					break;
				case 6:
				case 10:
					if (keyType)
					{
						canvas_.KeyUp(1 << v);
					}
					break;
			}
		}
		/// <summary>
		/// Event 2 stores the packed value; other events are ignored.
		/// </summary>
		protected void OnTouchNo(int type, int v, TouchEvent e)
		{
			switch (type)
			{
				case 2:
					Set(v, e.component);
					break;
			}
		}
		/// <summary>
		/// Event 2 stores v in the VALUE_SELMENU slot. Event 1 only sends a click with the option's
		/// first key, or VALUE_NO.
		/// </summary>
		internal void OnTouchTitleMenu(int type, int v, TouchEvent e)
		{
			switch (type)
			{
				case 2:
					Set(GameView.VALUE_SELMENU, v, e.component);
					break;
				case 1:
					canvas_.KeyClick(GetKey(e.component, GameView.VALUE_NO));
					break;
			}
		}

		/// <summary>
		/// Event 0 presses the page key and starts a sliding arrow effect at horizontal speed 10,
		/// made negative for KEYID_LEFT; events 6 and 10 release the key.
		/// </summary>
		internal void OnTouchDlgPage(int type, int v, TouchEvent e)
		{
			TouchComponent c = e.component;
			switch (type)
			{
				case 0:
					canvas_.KeyDown(GetKey(e.component, 1 << v), true);
					TouchEffect effect = AddEffect(0, c.paintX, c.paintY, (c.paintFrame == 3) ? TEX_LEFT_ARW_L : TEX_RIGHT_ARW_L, c);
					effect.vx_ = 10;
					if (v == KEYID_LEFT)
					{
						effect.vx_ *= -1;
					}
					break;
				case 6:
				case 10:
					canvas_.KeyUp(GetKey(e.component, 1 << v));
					break;
			}
		}
		/// <summary>
		/// Events 1 and 2 store the command; event 1 also clicks with the option's first key, or
		/// VALUE_NO.
		/// </summary>
		internal void OnTouchDlgCmd(int type, int v, TouchEvent e)
		{
			switch (type)
			{
				case 1:
				case 2:
					Set(v, e.component);
					if (type == 1)
					{
						canvas_.KeyClick(GetKey(e.component, GameView.VALUE_NO));
					}
					break;
			}
		}
		/// <summary>
		/// Events 1 and 2 store the value. On event 1, a component passing Check(16) that is not
		/// yet marked only becomes marked; event 1 on the already marked component, or on any
		/// component failing Check(16), clicks instead. This gives tap-to-mark,
		/// tap-again-to-confirm.
		/// </summary>
		internal void OnTouchDlgSel(int type, int v, TouchEvent e)
		{
			TouchComponent c = e.component;
			switch (type)
			{
				case 1:
				case 2:
					Set(v, e.component);
					if (type == 1)
					{
						if (c.Check(16) && (markComponentKey_ != c.GetKey()))
						{
							markComponentKey_ = e.component.GetKey();
						}
						else
						{
							canvas_.KeyClick(GetKey(e.component, GameView.VALUE_NO));
						}
					}
					break;
			}
		}
		/// <summary>
		/// Uses the same key/value split as OnTouchNextPrev; event 5 clicks key values and stores
		/// packed ones.
		/// </summary>
		internal void OnTouchKeyClick(int type, int v, TouchEvent e)
		{
			if (v == 0)
			{
				v = 20;
			}
			bool keyType = (BitUtil.Split(v)[0] == 0);
			switch (type)
			{
				case 5:
					if (keyType)
					{
						canvas_.KeyClick(GetKey(e.component, 1 << v));
					}
					else
					{
						Set(v, e.component);
					}
					break;
			}
		}
		/// <summary>
		/// Event 0 presses with KeyDown's second argument false, unlike the other handlers; events
		/// 6 and 10 release.
		/// </summary>
		internal void OnTouchKeyPress(int type, int v, TouchEvent e)
		{
			if (v == 0)
			{
				v = 20;
			}
			bool keyType = (BitUtil.Split(v)[0] == 0);
			switch (type)
			{
				case 0:
					if (keyType)
					{
						canvas_.KeyDown(GetKey(e.component, 1 << v), false);
					}
					else
					{
						Set(v, e.component);
					}
					break;
				case 6:
				case 10:
					if (keyType)
					{
						canvas_.KeyUp(GetKey(e.component, 1 << v));
					}
					break;
			}
		}
		/// <summary>
		/// Event 0 presses with KeyDown's second argument true; no release is sent from this
		/// handler.
		/// </summary>
		internal void OnTouchKeyDown(int type, int v, TouchEvent e)
		{
			if (v == 0)
			{
				v = 20;
			}
			bool keyType = (BitUtil.Split(v)[0] == 0);

			switch (type)
			{
				case 0:
					if (keyType)
					{
						canvas_.KeyDown(GetKey(e.component, 1 << v), true);
					}
					else
					{
						Set(v, e.component);
					}
					break;
			}
		}
		/// <summary>
		/// Acts on event 1 by calling KeyDown with true, or by storing a packed value.
		/// </summary>
		internal void OnTouchKeyUp(int type, int v, TouchEvent e)
		{
			if (v == 0)
			{
				v = 20;
			}
			bool keyType = (BitUtil.Split(v)[0] == 0);
			switch (type)
			{
				case 1:
					if (keyType)
					{
						canvas_.KeyDown(GetKey(e.component, 1 << v), true);
					}
					else
					{
						Set(v, e.component);
					}
					break;
			}
		}
		/// <summary>
		/// With no submenu component registered, events 1 and 2 store the selection, and event 1
		/// clicks VALUE_NO directly without consulting the option's keys. While a submenu is
		/// registered, touching an entry other than the current one clicks VALUE_KEY and stores it,
		/// and touching the current entry does nothing.
		/// </summary>
		internal void OnTouchMainMenu(int type, int v, TouchEvent e)
		{
			FormBase subMenu = null;
			for (int i = 0; i < formMan_.GetFormsNum(); i++)
			{
				FormBase f = formMan_.GetForm(i);
				if ((f.GetId() == 4) && ((form.SubForm) f).type_ == 3)
				{
					subMenu = f;
					break;
				}
			}

			switch (type)
			{
				case 1:
				case 2:
					if (GetComponentId(GameView.ID_SUBMENU) == null)
					{
						Set(v, e.component);
						if (type == 1)
						{
							canvas_.KeyClick(GameView.VALUE_NO);
						}
					}
					else
					{
						if (Get(v) != (v & 0xffff))
						{
							canvas_.KeyClick(GameView.VALUE_KEY);
							Set(v, e.component);
						}
					}
					break;
			}
		}
		/// <summary>
		/// Events 1 and 2 store the selection; event 1 also clicks with the option's first key, or
		/// VALUE_NO.
		/// </summary>
		internal void OnTouchSubMenu(int type, int v, TouchEvent e)
		{
			switch (type)
			{
				case 1:
				case 2:
					Set(v, e.component);
					if (type == 1)
					{
						canvas_.KeyClick(GetKey(e.component, GameView.VALUE_NO));
					}
					break;
			}
		}
		/// <summary>
		/// Uses the same mark-then-confirm sequence as OnTouchDlgSel.
		/// </summary>
		internal void OnTouchList(int type, int v, TouchEvent e)
		{
			TouchComponent c = e.component;
			switch (type)
			{
				case 1:
				case 2:
					Set(v, e.component);
					if (type == 1)
					{
						if (c.Check(16) && (markComponentKey_ != c.GetKey()))
						{
							markComponentKey_ = e.component.GetKey();
						}
						else
						{
							canvas_.KeyClick(GetKey(e.component, GameView.VALUE_NO));
						}
					}
					break;
			}
		}
		/// <summary>
		/// Uses the same mark-then-confirm sequence as OnTouchDlgSel, for scrolling list rows.
		/// </summary>
		internal void OnTouchScrollList(int type, int v, TouchEvent e)
		{
			TouchComponent c = e.component;
			switch (type)
			{
				case 1:
				case 2:
					Set(v, e.component);
					if (type == 1)
					{
						if (c.Check(16) && (markComponentKey_ != c.GetKey()))
						{
							markComponentKey_ = e.component.GetKey();
						}
						else
						{
							canvas_.KeyClick(GetKey(e.component, GameView.VALUE_NO));
						}
					}
					break;
			}
		}
		/// <summary>
		/// args[0] is the element count m, args[1] the visible count d, and the optional args[2] a
		/// linked cursor type. Event 8 moves by e.dy, event 9 jumps to e.dy, and any other event
		/// returns early through the int.MaxValue sentinel. Example: m 20, d 5, current 14 and dy 3
		/// gives 17, clamped to 15.
		/// </summary>
		internal void OnTouchVScrollBar(int type, int v, TouchEvent e)
		{
			TouchComponent c = e.component;
			int[] OPTION = e.component.option.args;
			int m = OPTION[0];
			int d = OPTION[1];
			int b = OPTION.Length <= 2 ? -1 : OPTION[2];

			int res = int.MaxValue;
			switch (type)
			{
				case 8:
					res = Get(v) + e.dy;
					break;
				case 9:
					res = e.dy;
					break;
			}
			if (res ==int.MaxValue)
			{
				return;
			}
			// The upper clamp runs first and the lower one second, so m below d yields 0.
			if (res > (m - d))
			{
				res = m - d;
			}
			if (res < 0)
			{
				res = 0;
			}

			if (Get(v) != res)
			{
				int delta = res - Get(v);
				Set(v, res, e.component);
				// The linked cursor moves by the same delta, twice as far for VSCROLLBAR2, and
				// never below 0. For the other bars it is also kept below m.
				if (b != -1)
				{
					int bv = Get(b);
					if (c.id == GameView.ID_VSCROLLBAR2)
					{
						bv += delta * 2;
						if (bv < 0)
						{
							bv = 0;
						}
					}
					else
					{
						bv += delta;
						if (bv < 0)
						{
							bv = 0;
						}
						if (bv >= m)
						{
							bv = m - 1;
						}
					}
					Set(b, bv, e.component);
				}
			}
		}

		/// <summary>
		/// Returns early without a linked cursor (args shorter than 3). Event type 13 (equal to
		/// ID_VSCROLLBTN) steps the cursor up for strip type 0 or down for type 1. It then moves
		/// the window top so the cursor stays within [top, top + d) and top + d does not exceed m.
		/// Example: m 10, d 4, top 3, cursor 6 and type 1: the cursor reaches 7 = 3 + 4, so top
		/// becomes 7 - 3 = 4.
		/// </summary>
		internal void OnTouchVScrollButton(int type, int v, TouchEvent e)
		{
			TouchOption OPTION = e.component.option;
			int m = OPTION.args[0];
			int d = OPTION.args[1];
			int b = OPTION.args.Length <= 2 ? -1 : OPTION.args[2];
			if (b == -1)
			{
				return;
			}
			int t = (v & 0xffff);
			switch (type)
			{
				case GameView.ID_VSCROLLBTN:
					if (t == 0 && Get(b) > 0)
					{
						Set(b, Get(b) - 1, e.component);
					}
					if (t == 1 && Get(b) < (m - 1))
					{
						Set(b, Get(b) + 1, e.component);
					}
					if (Get(b) >= (Get(v) + d))
					{
						Set(v, Get(b) - (d - 1), e.component);
					}
					if (Get(b) < Get(v))
					{
						Set(v, Get(b), e.component);
					}
					while ((Get(v) > 0) && (m < (Get(v) + d)))
					{
						Set(v, Get(v) - 1, e.component);
					}
					break;
			}
		}

		/// <summary>
		/// Decides whether the marker survives a touch. Event 0 restarts the pulse and keeps the
		/// marker if a scrollbar or the marked component also got event 0. Event 7 keeps it only if
		/// the marked component got event 7. Event 1, with a marker set, keeps it if a scrollbar or
		/// the marked component got event 1. In every other case the marker is cleared.
		/// </summary>
		internal void OnTouchUnMarker(int type, int v, TouchEvent e)
		{
			TouchEvent scolledEvent = null;
			switch (type)
			{
				case 0:
					markComponentFrame_ = 0;
					scolledEvent = GetTouchEventId(ID_VSCROLLBAR, 0);
					if (scolledEvent != null)
					{
						break;
					}
					scolledEvent = GetTouchEventId(ID_VSCROLLBAR2, 0);
					if (scolledEvent != null)
					{
						break;
					}
					scolledEvent = GetTouchEventId(ID_VSCROLLBAR3, 0);
					if (scolledEvent != null)
					{
						break;
					}
					if (markComponentKey_ != -1)
					{
						scolledEvent = GetTouchEventKey(markComponentKey_, 0);
						if (scolledEvent != null)
						{
							break;
						}
					}
					ClearMarker();
					break;
				case 7:
					if (markComponentKey_ == -1)
					{
						break;
					}
					scolledEvent = GetTouchEventKey(markComponentKey_, 7);
					if (scolledEvent == null)
					{
						ClearMarker();
					}
					break;
				case 1:
					if (markComponentKey_ == -1)
					{
						break;
					}
					scolledEvent = GetTouchEventId(ID_VSCROLLBAR, 1);
					if (scolledEvent != null)
					{
						break;
					}
					scolledEvent = GetTouchEventId(ID_VSCROLLBAR2, 1);
					if (scolledEvent != null)
					{
						break;
					}
					scolledEvent = GetTouchEventId(ID_VSCROLLBAR3, 1);
					if (scolledEvent != null)
					{
						break;
					}
					scolledEvent = GetTouchEventKey(markComponentKey_, 1);
					if (scolledEvent != null)
					{
						break;
					}
					ClearMarker();
					break;
			}
		}
		internal void OnTouchCamera(int type, int v, TouchEvent e)
		{

		}

		/// <summary>
		/// Event 9 stores e.dx as the track bar value.
		/// </summary>
		internal void OnTouchTrackBar(int type, int v, TouchEvent e)
		{
			switch (type)
			{
				case 0:
					break;
				case 9:
					Set(v, e.dx, e.component);
					break;
			}
		}
		/// <summary>
		/// Event type 13 (equal to ID_VSCROLLBTN) stores the packed value.
		/// </summary>
		internal void OnTouchOver(int type, int v, TouchEvent e)
		{
			switch (type)
			{
				case GameView.ID_VSCROLLBTN:
					Set(v, e.component);
					break;
			}
		}

		/// <summary>
		/// Draws the forms clipped to the surface at its scale ratio with this view's font. The
		/// finally block restores the font, scale 100 and the clip even if drawing throws, and the
		/// debug overlays then draw in unscaled surface pixels.
		/// </summary>
		public override void Draw(Graphics g)
		{
			g.SetRenderRect(GetX(), GetY(), GetWidth(), GetHeight());
			g.Scale(GetScaleRatio());

			Font font = g.GetFont(null);
			try
			{
				g.SetFont(font_);
				formMan_.Draw(g);
			}
			finally
			{
				g.SetFont(font);
				g.Scale(100);
				g.ClearRenderRect();
			}
			if (notesFrame_ != 0)
			{
				notesFrame_++;
			}

			// debug info
			if (!formMan_.IsPause() && !GamePad.GetInstance().hide_)
			{
				// Draws a red crosshair at the last touch position, converted from game units to
				// surface pixels.
				if (GamePad.GetInstance().visibleTouchRange_)
				{
					g.SetColor(255, 0, 0);
					g.DrawLine(GetX(), GetY() + ((lastTouchY * GetScaleRatio()) / 100f), GetX() + GetWidth(), GetY() + ((lastTouchY * GetScaleRatio()) / 100), 1);
					g.DrawLine(GetX() + (lastTouchX * GetScaleRatio()) / 100f, GetY(), GetX() + (lastTouchX * GetScaleRatio()) / 100f, GetY() + GetHeight(), 1f);
				}
				// Draws the FPS box at the top-left and the free-memory box 15 pixels to its
				// right, using ID_VSCROLLBAR3's value as the offset.
				if (Config.SHOW_FPS)
				{
					g.SetColor(0, 0, 0);
					g.SetRenderMode(1, 128, 128);
					g.FillRect(GetX(), GetY(), 14, 14);
					g.SetRenderMode();
					g.SetColor(255, 255, 255);
					g.DrawString(formMan_.GetFps(), GetX() + 1, GetY() + 1);

					string memoryText = JRuntime.GetRuntime().FreeMemory().ToString();
					int memoryWidth = g.GetFont(null).StringWidth(memoryText);
					g.SetColor(0, 0, 0);
					g.SetRenderMode(1, 128, 128);
					g.FillRect(GetX() + ID_VSCROLLBAR3, GetY(), memoryWidth + 2, 14);
					g.SetRenderMode();
					g.SetColor(255, 255, 255);
					g.DrawString(memoryText, GetX() + ID_VSCROLLBAR3 + 1, GetY() + 1);
				}
			}
		}

		/// <summary>
		/// Draws a texture at 0.75 of its table size.
		/// </summary>
		private void DrawImage(Graphics g, int x, int y, int imgId)
		{
			int[] tex = TEXTURES[imgId];
			float MAGNIFICATION = 0.75f;
			DrawScaledImage(g, x, y, tex[T_W] * MAGNIFICATION, tex[T_H] * MAGNIFICATION, imgId);
		}

		/// <summary>
		/// The destination is offset by T_X and T_Y times 0.75. The source rect is scaled by real
		/// image width / IMAGE_WIDTH and rounded. Example: buttoneffect.png loaded 256 wide gives
		/// scale 2, so TEX_PLUS samples from (48, 170) with size 44 x 42.
		/// </summary>
		private void DrawScaledImage(Graphics g, float x, float y, float w, float h, int imgId) {
			int[] tex = TEXTURES[imgId];
			Image img = images_[tex[T_IMG]];
			float scale = img.GetWidth() / (float) IMAGE_WIDTH[tex[T_IMG]];

			float U2V = 0.75f;
			g.DrawScaledImage(img, x + tex[T_X] * U2V, y + tex[T_Y] * U2V, w, h, (int) (tex[T_U] * scale + 0.5f), (int) (tex[T_V] * scale + 0.5f), (int) (tex[T_W] * scale + 0.5f),
				(int) (tex[T_H] * scale + 0.5f));
		}

		/// <summary>
		/// Shared result buffer: each GetImageRect call overwrites the previous result, so callers
		/// must read it before calling again.
		/// </summary>
		static float[] GetImageRect_result = new float[4];

		/// <summary>
		/// Returns the texture's draw rect at 0.75 scale; TEX_LEFT_ARW gives (-3.75, -6, 11.25,
		/// 15).
		/// </summary>
		static float[] GetImageRect(int imgId)
		{
			int[] tex = TEXTURES[imgId];
			float MAGNIFICATION = 0.75f;

			float[] result = GetImageRect_result;
			result[0] = tex[T_X] * MAGNIFICATION;
			result[1] = tex[T_Y] * MAGNIFICATION;
			result[2] = tex[T_W] * MAGNIFICATION;
			result[3] = tex[T_H] * MAGNIFICATION;
			return result;
		}

		private int[] drawVerticalScroll_tmp = new int[2];

		/// <summary>
		/// Draws the track and thumb, returning the thumb's y and height in a reused array, or null
		/// when the thumb would have no height. maximum is the last element index; it is raised to
		/// at least largeChange - 1 so the thumb is never taller than the track. Example: h 100,
		/// maximum 19, largeChange 5 and value 3 give sy = y + 15 and sh 25.
		/// </summary>
		public int[] DrawVerticalScroll(Graphics g, int x, int y, int w, int h, int value, int maximum, int largeChange, bool touch, int type)
		{
			if (maximum < largeChange - 1)
			{
				maximum = largeChange - 1;
			}

			// Style 0 widens the bar by a pixel on each side and draws only the centre line and
			// the end lines; style 1 fills a background first.
			if (type == 0)
			{
				x--;
				w += 2;
			}

			if (type == 0)
			{
				g.SetColor(Graphics.GetColorOfRGB(72, 33, 35));
				g.FillRect(x + w / 2, y, 1, h - 2);
				g.SetColor(Graphics.GetColorOfRGB(72, 33, 35));
				g.FillRect(x, y, w, 1);
				g.SetColor(Graphics.GetColorOfRGB(72, 33, 35));
				g.FillRect(x, y - 1 + h - 2, w, 1);
			}
			else
			{
				g.SetColor(Graphics.GetColorOfRGB(168, 95, 80));
				g.FillRect(x, y - 1, w + 2, h + 2);
				g.SetColor(Graphics.GetColorOfRGB(202, 150, 66));
				g.FillRect(x + w / 2, y, 1, h - 2);
				g.SetColor(Graphics.GetColorOfRGB(202, 150, 66));
				g.FillRect(x, y, w, 1);
				g.SetColor(Graphics.GetColorOfRGB(202, 150, 66));
				g.FillRect(x, y - 1 + h - 2, w, 1);
			}

			if (maximum < 0)
			{
				maximum = 0;
			}

			int sy = y + value * h / (maximum + 1);
			int sh = largeChange * h / (maximum + 1);
			if (sy + sh > y + h)
			{
				sh = h - sy;
			}

			if (sh <= 0)
			{
				return null;
			}

			// The thumb is orange while touched; its four corner pixels are painted in nc.
			int c = 0;
			int nc = 0;
			if (type == 0)
			{
				int tmp = touch ? Graphics.GetColorOfRGB(240, 130, 0) : Graphics.GetColorOfRGB(72, 33, 35);
				nc = tmp;
				c = tmp;
			}
			else if (type == 1)
			{
				if (touch)
				{
					c = Graphics.GetColorOfRGB(240, 130, 0);
					nc = Graphics.GetColorOfRGB(240, 130, 0);
				}
				else
				{
					c = Graphics.GetColorOfRGB(243, 210, 114);
					nc = Graphics.GetColorOfRGB(202, 150, 66);

				}
			}

			g.SetColor(c);
			g.FillRect(x, sy, w, sh);
			g.SetColor(nc);
			g.FillRect(x, sy, 1, 1);
			g.FillRect(x + w - 1, sy, 1, 1);
			g.FillRect(x, sy + sh - 1, 1, 1);
			g.FillRect(x + w - 1, sy + sh - 1, 1, 1);

			drawVerticalScroll_tmp[0] = sy;
			drawVerticalScroll_tmp[1] = sh;
			return drawVerticalScroll_tmp;
		}

		/// <summary>
		/// An imgId of -1 adds an effect without an image. Otherwise the effect gets the image and
		/// [dest width, dest height, source u, v, w, h], using the same 0.75 factor and width
		/// scaling as DrawScaledImage.
		/// </summary>
		public TouchEffect AddEffect(int id, int x, int y, int imgId, TouchComponent c)
		{
			if (imgId == -1)
			{
				TouchEffect effect = effMan_.AddEffect(this, id, x, y, c, null);
				return effect;
			}
			else
			{
				int[] tex = TEXTURES[imgId];
				Image img = images_[tex[T_IMG]];
				float scale = img.GetWidth() / (float) IMAGE_WIDTH[tex[T_IMG]];
				float MAGNIFICATION = 0.75f;

				TouchEffect effect = effMan_.AddEffect(this, id, x + tex[T_X] * MAGNIFICATION, y + tex[T_Y] * MAGNIFICATION, c,
					new object[]
					{
						images_[tex[T_IMG]], new[]
						{
							tex[T_W] * MAGNIFICATION, tex[T_H] * MAGNIFICATION, tex[T_U] * scale, tex[T_V] * scale, tex[T_W] * scale, tex[T_H] * scale
						}
					});
				return effect;
			}
		}

		public override void RotateClear()
		{
			ClearMarker();
		}

		public override void OnReceiveTouchEvent(MotionEvent evt)
		{
			base.OnReceiveTouchEvent(evt);
		}

		/// <summary>
		/// The option's first key, when present, replaces the default key.
		/// </summary>
		private int GetKey(TouchComponent c, int defaultKey)
		{
			if ((c.option != null) && (c.option.keys != null) && (c.option.keys.Length > 0))
			{
				return c.option.keys[0];
			}
			return defaultKey;
		}

		/// <summary>
		/// Copies the entry and appends the graphics scale times 100, truncated to an int, which
		/// EndTouchRegist divides back out before painting.
		/// </summary>
		void AddDelayPaintBuffer(Graphics g, int[] paint)
		{
			int[] np = new int[paint.Length + 1];
			System.Array.Copy(paint, 0, np, 0, paint.Length);
			np[np.Length - 1] = (int) (g.GetScale() * 100);
			delayPaintBuffer_.Add(np);
		}
	}
}
