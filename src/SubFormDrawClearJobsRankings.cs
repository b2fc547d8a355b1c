/*
 * Draws the body of several sub-form dialogs, picking one block by GameForm.ModeForm: a
 * clear-point tally and a closing group scene (25), a job-change exam (26), a yearly funds chart
 * (27), a specialty-district dictionary page (28), event dialogue (29), land-price rankings (30),
 * a job list (32) and a two-tab menu with NEW badges (34). Nearly all input comes from static
 * GameForm fields. Drawing also writes back animation and progress state: TitleTime,
 * TitleBakuhaTime, the TitleHuman jump and frame arrays, EventTextTime, FormUnload, the NEW flags,
 * and the scroll fields select_ and scrollValue_. Several modes advance their own counters by one
 * on each call, so each call is one animation step. Touch regions are registered with
 * GameView.AddTouch while drawing, with packed ids such as 131072|row.
 */
namespace form {
using bririlin.unity.ui;
using bririlin.unity.surface;
using bririlin.unity.util;
using main;
using surface;
public partial class SubForm : MyFormBase {
	private void _draw5(Graphics g) {
		// Read once per draw; passed to DrawMoney in the rankings and used to pick a placeholder
		// string in the yearly chart.
		bool stTen = AppData.GetInstance().sysSave_.ints[13]==1;
		string stb;
		int a;
		int b;
		int i;
		int j;
		int k;
		int l;
		// Used only by the dictionary page to measure string widths when placing the coloured
		// suffix.
		Font font = g.GetFont(null);
	// TitleTime rises by one on each draw of this mode and drives every reveal and delay below.
	if (GameForm.ModeForm==25) {
		// クリアポイントの計算　途中経過ダイアログ 
		GameForm.TitleTime++;
		int b1=0;
		// ロングランニング選択中
		int[] toriDy={
		-2,-4,-6,-8,-10,-11,-11
		,-10,-8,-6,-4,-2,
		0,0,0,0,
		-2,-4,-6,-8,-10,-11,-10
		,-8,-6,-4,-2,0,
		0};
		// Sprite frame per step, read with the same %58 index. Its 53 entries cover more of the
		// cycle than the jump table; steps 53 to 57 keep the final 0.
		int[] toriCx={
			3,3,3,3,3,3,3
			,3,3,3,3,3,
			0,0,0,0,
			3,3,3,3,3,3,3
			,3,3,3,3,0,
			0,0,4,
			5,4,5,4,5,4,5,
			4,5,4,5,4,5,4,5,
			4,5,4,5,4,5,
			0};
		// TitleMode 0 shows the point tally; TitleMode 1 shows the farewell and group scene.
		if (GameForm.TitleMode==0) {
			GameForm.DrawWindow(g,220,170,TYPE_TEST2,"クリアポイント");
			GameForm.DrawHuman(g,32,67,0,0,3);	// 社長
			GameForm.DrawHuman(g,194,67,30,22,6);
			GameForm.DrawBox(g,17,85,219,195);
			int si;	// 住民貯金額
			int c2;	// 専門職
			// 数値計算
			si=0;
			c2=0;
			// In one pass over enabled residents: b1 counts them, si sums their savings, and c2
			// counts those whose job has a JobPoint value of 5 or more.
			for (i=0;i<GameForm.HumanMax;i++) {
				if (GameForm.HumanEnabled[i]==1) {
					si+=GameForm.HumanChokin[i];
					if (GameForm.JobPoint[GameForm.ZyuminJobIndex[GameForm.HumanZyumin[i]]]>=5) c2++;	// 熟練職業
					b1++;
				}
			}
			int c3=0;
			// sp is sized by SenmonMem but only its first SenmonMax slots are filled. sp[i] counts
			// enabled buildings that have specialty i, and c3 then counts the specialties with at
			// least one building.
			int[] sp=new int[GameForm.SenmonMem];	// 専門街産業一覧
			int c1=0;	// 子会社
			for (a=0;a<GameForm.BillMax;a++) {
				if (GameForm.BillEnabled[a]==1 && GameForm.KentikuMode[GameForm.BillKentiku[a]]==2) c1++;	// 子会社
				for (i=0;i<GameForm.SenmonMax;i++) {
					if (GameForm.BillEnabled[a]==1 && GameForm.BillSenmon[a][i]>0) sp[i]++;
				}
			}
			for (a=0;a<GameForm.SenmonMax;a++) {
				if (sp[a]>0) c3++;	// 専門街の数
			}
			int jb=0;	// 産業の合計レベル
			for (a=0;a<GameForm.KentikuMax;a++) {
				// A building type adds its level plus one when it is enabled at stage 3 or above,
				// or when its point has any companies, so a level-0 type still adds 1.
				if (GameForm.KentikuEnabled[a]>=3 || GameForm.KaishaPListMax[GameForm.KentikuPoint[a]]>0) {
					jb+=GameForm.KentikuLevel[a]+1;	// 部門合計レベル
				}
			}
			// The counts computed above are only displayed. The points beside them are read as
			// stored from ClearPoint: indices 0 to 3 on page A and 4 to 8 on page B.
			if ( GameForm.FormX==0) {
				g.SetColor(60,100,200);
				g.DrawString(LF("11,,+1"),"ｸﾘｱﾎﾟｲﾝﾄの計算 A",20+80+20,10+60,2);	// 金数合計 人数 専門数 店舗の部門数レベル
				// The clip grows 2 pixels per frame up to 200, so rows are revealed from the top
				// down. At TitleTime 30 the clip is 60 pixels tall, covering y 92 to 152.
				i=GameForm.TitleTime*2;if (i>200) i=200;g.SetClip(0,10+60+22,240,i);
				g.SetColor(60,100,200);
				g.DrawString(LF("11,,+1"),LT("最終資金")+"  "+YEN("万円",GameForm.Shikin),20+8,94);
				g.DrawString(LF("11,,+1"),LT("住民数")+"    "+LT("",b1),20+8,94+32);
				g.DrawString(LF("11,,+1"),LT("子会社")+"    "+LT("",c1),20+8,94+48);
				g.DrawString(LF("11,,+1"),LT("産業の合計ﾚﾍﾞﾙ")+" "+jb,20+8,94+64);
				g.SetColor(30,30,30);
				g.DrawString(LF("11,,+1"),"= + "+GameForm.JG(GameForm.ClearPoint[0])+LT("点"),210,94+16,4);
				g.DrawString(LF("11,,+1"),"= + "+GameForm.JG(GameForm.ClearPoint[1])+LT("点"),210,94+32,4);
				g.DrawString(LF("11,,+1"),"= + "+GameForm.JG(GameForm.ClearPoint[2])+LT("点"),210,94+48,4);
				g.DrawString(LF("11,,+1"),"= + "+GameForm.JG(GameForm.ClearPoint[3])+LT("点"),210,94+80,4);
				// The page-A subtotal is the plain sum of ClearPoint[0] to ClearPoint[3].
				g.DrawString(LT("小計")+" "+GameForm.JG(GameForm.ClearPoint[0]+GameForm.ClearPoint[1]+GameForm.ClearPoint[2]+GameForm.ClearPoint[3])+LT("点"),96,198,2);
			} else if ( GameForm.FormX==1) {
				g.SetColor(60,100,200);
				g.DrawString(LF("11,,+1"),"ｸﾘｱﾎﾟｲﾝﾄの計算 B",(20+80+20),10+60,2);	// 金数合計 人数 専門数 店舗の部門数レベル
				i=GameForm.TitleTime*2;if (i>200) i=200;g.SetClip(0,10+60+22,216,i);
				g.SetColor(60,100,200);
				g.DrawString(LF("11,-2,+1"),LT("住民の貯金額")+"  "+YEN("万円",si),20+8,94);
				g.DrawString(LF("11,-2,+1"),"住民の合計能力",20+8,94+32);
				g.DrawString(LF("11,-2,+1"),LT("街の規模")+" "+LT(GameForm.ScaleName[GameForm.TownScale]),20+8,94+48);
				g.DrawString(LF("11,-2,+1"),LT("専門職")+" "+LT("",c2),20+8,94+64);
				g.DrawString(LF("11,-2,+1"),LT("専門街")+" "+LT("",c3),20+8,94+80);
				g.SetColor(30,30,30);
				g.DrawString(LF("11,+2,+1"),"= + "+GameForm.JG(GameForm.ClearPoint[4])+LT("点"),210,94+16,4);
				g.DrawString(LF("11,+2,+1"),"= + "+GameForm.JG(GameForm.ClearPoint[5])+LT("点"),210,94+32,4);
				g.DrawString(LF("11,+2,+1"),"= + "+GameForm.JG(GameForm.ClearPoint[6])+LT("点"),210,94+48,4);
				// ClearPoint[7] and [8] are printed as percentages rather than points. The total
				// shown below is ZaibatuClear, not a sum of these rows.
				g.DrawString(LF("11,+2,+1"),"= + "+GameForm.JG(GameForm.ClearPoint[7])+"％",210,94+64,4);
				g.DrawString(LF("11,+2,+1"),"= + "+GameForm.JG(GameForm.ClearPoint[8])+"％",210,94+80,4);
				g.DrawString(LT("合計")+" "+GameForm.JG(GameForm.ZaibatuClear)+"点 !!",96,198,2);
			}
			// The clip is cleared here so the button drawn below is not cut by the reveal
			// rectangle.
			g.ClearClip();
			// From frame 65 on, the "next" button is shown, FormUnload is set and touch id 131072
			// is registered; before then this block registers no touch.
			if (GameForm.TitleTime>=65) {
				g.SetColor(255,177,159);
				g.FillRect(160,197,40,14);
				g.DrawImage(GameForm.imgMain,200-GameForm.KeyAnimeT/5%3,200,66,0,TITLE_HEIGHT,TYPE_TEST);
				g.SetColor(30,30,30);
				g.DrawString("次へ",180,198,2);
				// 解放可能
				GameForm.FormUnload=1;
				GameView.AddTouch(g,3,160,197,40,14,131072);
			}
		} else if (GameForm.TitleMode==1) {
			// On the first frame of the scene, the jump state of figure 0 is reset so its
			// animation starts from rest.
			if (GameForm.TitleTime==1) {
				// ジャンプする
				GameForm.TitleHumanAnime[0]=0;GameForm.TitleHumanJumpY[0]=0;GameForm.TitleHumanCX[0]=0;
			}
			// カメラ撮影
			if (GameForm.CameraShot==0) {
				// CameraShot chooses the window title. It is cleared at the end of each draw of
				// this scene, so the photo look lasts only for draws where it has been set again.
				GameForm.DrawWindow(g,220,170,TYPE_TEST2,"おつかれさま");
			} else {
				GameForm.DrawWindow(g,220,170,TYPE_TEST2,"記念撮影");
			}
			GameForm.DrawBox(g,17,85,221,195);
			int t=0;	// 社員数
			// den collects enabled resident indices in order, and t ends as their count.
			int[] den=new int[GameForm.HumanMem];
			for (i=0;i<GameForm.HumanMax;i++) {
				if (GameForm.HumanEnabled[i]==1) {
					den[t++]=i;
				}
			}
			int ti=GameForm.TitleTime;
			// The heading line is revealed 2 pixels per frame, up to a 14-pixel strip.
			i=ti*2;if (i>14) i=14;
			if (i>0) {
				g.SetClip(0,69,240,i);
				g.SetColor(30,30,30);
				if (Jp()) {
					g.DrawString(LT("この後も<0>の住民達を",LT(GameForm.MapName[GameForm.TownIndex])),120,70,2);
				} else {
					g.DrawString(LT("この後も<0>の住民達を",LT(GameForm.MapName[GameForm.TownIndex])),120,70,2);
				}
				g.ClearClip();
			}
			int c4=0;
			c4=t;
			if (c4>5) c4=5;
			// Residents appear one every two frames after a delay of TYPE_TEST frames, capped at
			// t. For example, ti=7 draws three residents.
			ti=GameForm.TitleTime-TYPE_TEST;
			if (ti>=1) {
			// 全員映る
				c4=ti/2;
				if (c4>t) c4=t;
				int c5=t;
				if (c5>5) c5=5;
				for (i=0;i<c4;i++) {
					// Residents sit in rows of five, centred on min(t,5) columns. Each odd row is
					// shifted 9 pixels right, rows are 9 pixels apart, and the block is raised 9
					// pixels per extra row. With t=7, resident 5 lands in column 0 of row 1,
					// shifted right by 9.
					GameForm.DrawHuman(g,120-c5*TITLE_HEIGHT/2+i%5*TITLE_HEIGHT+9*(i/5%2)-5,126-(t-1)/5*9+i/5*9+TYPE_SAVE_MENU,GameForm.HumanFace(den[i]),GameForm.HumanBody(den[i]),3);
				}
			}
			// The jumping starts 14+2t frames in, so larger crowds delay it. TitleBakuhaTime[0]
			// counts its own steps. Step 0 of each 58-step cycle writes nothing, which keeps the
			// previous pose.
			ti=GameForm.TitleTime-(14+t*2);
			if (ti>=1) {
				GameForm.TitleBakuhaTime[0]++;
				ti=GameForm.TitleBakuhaTime[0];
				if (ti%58>=1) {
					if (ti%58<toriDy.Length) GameForm.TitleHumanJumpY[0]=toriDy[ti%58];
					if (ti%58<toriCx.Length) GameForm.TitleHumanCX[0]=toriCx[ti%58];
				}
				// 巻き込んで飛ぶ
				GameForm.DrawYorokobi(g,20+34,128,0,1,ti);	// 飛ぶ楽器
				GameForm.DrawYorokobi(g,20+22,132,0,1,ti);	// 飛ぶ楽器
				GameForm.DrawYorokobi(g,20+10,136,0,1,ti);	// 飛ぶ楽器
				GameForm.DrawYorokobi(g,20+150,128,5,1,ti);	// 飛ぶ楽器
				GameForm.DrawYorokobi(g,20+162,132,3,1,ti);	// 飛ぶ楽器
				GameForm.DrawYorokobi(g,20+174,136,1,1,ti);	// 飛ぶ楽器
			}
			// The closing line starts 24+2t frames in, and its sound plays only on the first of
			// those frames. This ti is also reused by the bubble check (18) and the button check
			// (32) below.
			ti=GameForm.TitleTime-(24+t*2);
			if (ti>=1) {
				if (ti==1) GameForm.SoundPlay(1,3);
				i=ti*2;if (i>14) i=14;
				if (i>0) {
					g.SetClip(0,10+160+3,240,i);
					g.SetColor(60,100,200);
					if (Jp()) {
						g.DrawString("よろしくお願いします",120,174,2);
					} else {
						g.DrawString(LT("よろしくお願いします",LT(GameForm.MapName[GameForm.TownIndex])),120,174,2);
					}
					g.ClearClip();
				}
			}
			if (ti>=18) {
				// Bubble 28 is used when a camera shot is active and CameraEndShot is a multiple
				// of 5; otherwise bubble 38.
				if (GameForm.CameraShot==1 && GameForm.CameraEndShot%5==0) {
					GameForm.DrawFuki2(g,120,100-(t-1)/5*8+TYPE_SAVE_MENU-GameForm.KeyAnimeT/8%2,28);
				} else {
					GameForm.DrawFuki2(g,120,100-(t-1)/5*8+TYPE_SAVE_MENU-GameForm.KeyAnimeT/8%2,38);
				}
			}
			if (ti>=32) {
				// Outside a camera shot, the continue button and touch id 131072 appear. During a
				// shot, the clear-point total is printed in its place and no touch is added.
				if (GameForm.CameraShot==0) {
					g.SetColor(30,30,30);
					g.SetColor(255,177,159);
					g.FillRect(20+51,197,98,14);
					g.DrawImage(GameForm.imgMain,150+GameForm.KeyAnimeT/4%3+18,201,66,0,TITLE_HEIGHT,TYPE_TEST);
					g.SetColor(30,30,30);
					g.DrawString("ゲームを続ける",120,198,2);
					GameView.AddTouch(g,3,20+51,197,98,14,131072);
				} else {
					g.DrawString(LT("ｸﾘｱﾎﾟｲﾝﾄ")+" "+GameForm.JG(GameForm.ZaibatuClear)+LT("点"),120,198,2);
				}
			}
			GameForm.CameraShot=0;
			g.ClearClip();
		}
	}
	// FormX 0 asks to confirm the exam and its cost; FormX 2 plays the exam and the result.
	if (GameForm.ModeForm==26) {
		// 職業変更\試験を受ける
		// ウィンドウオープン 
		GameForm.DrawWindow(g,220,170,TYPE_TEST2,LT("<0>さん",GameForm.ZyuminName[GameForm.HumanZyumin[GameForm.HumanIndex]]));
		// 説明
		if (GameForm.FormX==0) {
			// w cycles through four WalkAnime entries, one every 6 ticks. i slides the resident
			// left by up to TYPE_TEST pixels within each 80-tick cycle.
			int w=GameForm.WalkAnime[GameForm.KeyAnimeT/6%4];	// アニメ値
			i=GameForm.KeyAnimeT%80/2;if (i>TYPE_TEST) i=TYPE_TEST;
			// 文章
			g.SetColor(30,30,30);
			g.DrawString(LF("11,,+1"),LT("<0>から<1>に挑戦",LT(GameForm.JobName[GameForm.ZyuminJobIndex[GameForm.HumanZyumin[GameForm.HumanIndex]]])+"\t"+LT(GameForm.JobName[GameForm.JobNextIndex])),120,70,2);
			// 注釈枠
			GameForm.DrawBox(g,17,85,219,195);
			// 文章
			g.SetColor(30,30,30);
			g.DrawString(LF("11,,+1"),LT("<0>負担して挑戦させますか",YEN("万円",GameForm.JobChangeHiyou)),120,174,2);
			// パラメータ画面上に
			for (a=0;a<4;a++) {	// 数値
	  			GameForm.DrawFukiParam(g,124,97+18*a,a,true,true);
				int c2=0;
				// Icon choice: a current value below 84% of the requirement gives 2, a value of at
				// least requirement plus TYPE_TEST gives 0, and anything between gives 1. The
				// integer math truncates, so a requirement of 50 makes the threshold 42.
				if (GameForm.ZyuminParaNow(GameForm.HumanZyumin[GameForm.HumanIndex],a)<GameForm.JobByte[GameForm.JobNextIndex][a]*84/100) {	// 厳しい
					c2=2;
				} else if (GameForm.ZyuminParaNow(GameForm.HumanZyumin[GameForm.HumanIndex],a)>=GameForm.JobByte[GameForm.JobNextIndex][a]+TYPE_TEST) {	// 易しい 
					c2=0;
				} else {
					c2=1;
				}
				g.DrawImage(GameForm.imgDataIcon,160,96+18*a+3,70+13*c2,88,13,13);
				GameForm.DrawYen(g,198,96+18*a+5,GameForm.ZyuminParaNow(GameForm.HumanZyumin[GameForm.HumanIndex],a),0,1,0);
			}
			// A success rate below 30 percent is shown in red.
			if (GameForm.JobChangePer>=30) {
				g.SetColor(60,100,200);
			} else {
				g.SetColor(230,60,60);
			}
			g.DrawString(LF(",-6"),LT("成功率")+" "+GameForm.JobChangePer+"％",42,95);
			g.SetColor(30,30,30);
			// 選択
			g.SetColor(175,175,255);
			// The highlight moves 72 pixels per StatusX step, matching the yes and no touch areas
			// at x 65 and 137 with ids 983040 and 983041.
			g.FillRect(59+GameForm.StatusX*72,197,50,16);
			g.DrawImage(GameForm.imgMain,120+GameForm.StatusX*60-6-1-GameForm.KeyAnimeT/5%3,200,66,0,TITLE_HEIGHT,TYPE_TEST);
			GameView.AddTouch(g,3,65,197,38,14,983040);
			GameView.AddTouch(g,3,137,197,38,14,983041);
			g.SetColor(0,0,0);
			g.DrawString("はい",20+64,198,2);
			g.DrawString("いいえ",20+136,198,2);
			// 画像
			g.SetColor(197,208,211);
			g.FillRect(20+11,111,84,57);
			g.DrawImage(GameForm.imgEvent[0],20+12,112,53,20,82,55);
			GameForm.DrawFuki2(g,74-i+7,115,33);
			GameForm.DrawHuman(g,74-i,138,GameForm.HumanFace(GameForm.HumanIndex),GameForm.HumanBody(GameForm.HumanIndex),6+w);	// 対象
		} else if (GameForm.FormX==2) {
			GameForm.DrawBox(g,18,68,222,210);
			g.SetColor(197,208,211);
			g.FillRect(28,75,182,82);
			g.DrawImage(GameForm.imgEvent[0],29,76,0,0,180,80);
			GameForm.DrawHuman(g,112,124,GameForm.HumanFace(GameForm.HumanIndex),GameForm.HumanBody(GameForm.HumanIndex),3);	// 対象
			// The exam timeline is driven by TitleTime: a progress bar below 60, a thought bubble
			// from 4 to 39, an announcement from 65 to 109, the verdict and sound at 130, a
			// reaction bubble at 150, and the outcome text plus FormUnload from 170.
			GameForm.TitleTime++;
			int b1=0;
			// ロングランニング選択中
			int[] toriDy={
			-2,-4,-6,-8,-10,-11,-11
			,-10,-8,-6,-4,-2,
			0,0,0,0,
			-2,-4,-6,-8,-10,-11,-10
			,-8,-6,-4,-2,0,
			0};
			// The same timing as the tables above, but the frame values here run 1 to 3 for the
			// exam sprites.
			int[] toriCx={
				1,1,1,1,1,1,1
				,1,1,1,1,1,
				0,0,0,0,
				1,1,1,1,1,1,1
				,1,1,1,1,0,
				0,0,2,
				3,2,3,2,3,2,3,
				2,3,2,3,2,3,2,3,
				2,3,2,3,2,3,
				0};
			// 合否判定
			if (GameForm.TitleTime<60) {
				g.SetColor(30,30,30);
				g.DrawString(LF("11,,+1"),LT("<0>に挑戦中",LT(GameForm.JobName[GameForm.JobNextIndex])),120,168,2);
				g.DrawImage(GameForm.imgMain,94,186,TYPE_SAVE_MENU,TYPE_TEST2,52,8);
				// The bar fills over 50 frames: width is TitleTime*52/50, capped at 52, so frame
				// 25 gives 26 pixels.
				b1=GameForm.TitleTime*52/50;if (b1>52) b1=52;
				g.DrawImage(GameForm.imgMain,94,186,TYPE_SAVE_MENU,19,b1,8);
			}
			if (GameForm.TitleTime>3 && GameForm.TitleTime<40) {
				// 吹き出し
					GameForm.DrawFuki2(g,120,96-GameForm.KeyAnimeT/8%2,36);
				}
			if (GameForm.TitleTime>=65 && GameForm.TitleTime<110) {
				// 結果発表です...
					g.SetColor(30,30,30);
					g.DrawString("結果発表です..",120,176,2);
					GameForm.DrawFuki2(g,120,96-GameForm.KeyAnimeT/8%2,34);
				}
			if (GameForm.TitleTime>=130) {
				if (GameForm.JobNextOK==0) {	// 不合格
					// TitleTime rises by one per draw, so this equality fires on exactly one draw
					// and changes the event graphic once on failure.
					if (GameForm.TitleTime==170) {
						GameForm.EventGraphic=1;
						GameForm.EventGChange(4,GameForm.EventGraphic);
					}
					g.SetColor(235,20,20);
					g.DrawString(LF(",+12"),"不合格でした…",108,168,2);
				} else {	// 合格
					g.SetColor(64,64,255);
					g.DrawString("おめでとう!!合格です!!",120,168,2);
				}
			}
			if (GameForm.TitleTime>=150) {
				if (GameForm.JobNextOK==0) {	// 不合格
					GameForm.DrawFuki2(g,120,96,37);
				} else {	// 合格
					GameForm.DrawFuki2(g,120,96,35);
				}
			}
			if (GameForm.TitleTime>=170) {
				if (GameForm.JobNextOK==0) {	// 不合格
					g.SetColor(30,30,30);
					if (GameForm.JobNextDown>0) {
						// JobNextDown%4 picks which trait name is shown, while the full
						// JobNextDown value is printed as the points lost.
						g.DrawString(LT("ｼｮｯｸで<0>が<1>ﾎﾟｲﾝﾄ下落…",LT(GameForm.SeikakuName[GameForm.JobNextDown%4])+"\t"+GameForm.JobNextDown),120,184,2);
					} else {
						g.DrawString("めげずに頑張りましょう",120,184,2);
					}
				} else {	// 合格
					g.SetColor(30,30,30);
					g.DrawString(LT("<0>に転職しました",LT(GameForm.JobName[GameForm.JobNextIndex])),120,184,2);
				}
				// 解放可能
				GameForm.FormUnload=1;
				if (GameForm.KeyAnimeT/8%2==0) {
					g.DrawImage(GameForm.imgMain,225-17,211,60,0,6,3);	// カーソル
				}
			}
			if (GameForm.TitleTime>=130) {
				// Sound 5 (fail) or 2 (pass) plays only on the frame where the verdict first
				// appears.
				if (GameForm.TitleTime==130) {
					if (GameForm.JobNextOK==0) {
						GameForm.SoundPlay(1,5);
					} else {
						GameForm.SoundPlay(1,2);
					}
				}
				// On failure the sprite alternates between frames 5 and 6 every 8 ticks. On a pass
				// the jump tables play at half speed, because the index is TitleBakuhaTime/2.
				if (GameForm.JobNextOK==0) {
					GameForm.TitleHumanCX[0]=5+GameForm.KeyAnimeT/8%2;
				} else {
					GameForm.TitleBakuhaTime[0]++;
					b1=GameForm.TitleBakuhaTime[0]/2;
					if (b1%58>=1) {
						if (b1%58<toriDy.Length) GameForm.TitleHumanJumpY[0]=toriDy[b1%58];
						if (b1%58<toriCx.Length) GameForm.TitleHumanCX[0]=toriCx[b1%58];
					}
				}
			}
			// 巻き込んで飛ぶ
			for (i=0;i<3;i++) {
				g.DrawImage(GameForm.imgMain,56-i*8+1,124+i*2+24,48+36+17,0,14,4);	// 稲妻
				g.DrawImage(GameForm.imgMain,(20+8+141)+i*8,124+i*2+24,48+36+17,0,14,4);	// 稲妻
				g.DrawImage(GameForm.imgYorokobi,56-i*8-1,124+i*2+GameForm.TitleHumanJumpY[0],17*GameForm.TitleHumanCX[0],0,17,26);
				if (119+17*GameForm.TitleHumanCX[0]>=119) {	// 左右反転
					g.SetFlipMode(1);
					g.DrawImage(GameForm.imgYorokobi,(20+8+141)+i*8-1,124+i*2+GameForm.TitleHumanJumpY[0],119+17*GameForm.TitleHumanCX[0]-119,0,17,26);
					g.SetFlipMode(0);
				} else {
					g.DrawImage(GameForm.imgYorokobi,(20+8+141)+i*8-1,124+i*2+GameForm.TitleHumanJumpY[0],119+17*GameForm.TitleHumanCX[0],0,17,26);
				}
			}
			GameView.AddTouch(2);
		}
	}
	// A yearly chart: bars show funds from TownKakoKokudaka, and a line shows sales from
	// TownKakoUriage. Index 0 is drawn rightmost at x 194, and each older year sits TYPE_TEST2
	// pixels further left.
	if (GameForm.ModeForm==27) {
		GameForm.DrawWindow(g,220,170,TYPE_TEST2,LT("<0> 年間推移",GameForm.ZaibatuName));
		// 枠
		GameForm.DrawBox(g,17,85,219,195);
	// カーソル
		GameView.AddTouch(g,1,20-GameForm.KeyAnimeT/4%3,53,apdat_.resCom_.seb[0],3,TITLE_HEIGHT);
		GameView.AddTouch(g,1,220+GameForm.KeyAnimeT/4%3,53,apdat_.resCom_.seb[0],1,18);
		// タイトル
		// 最高額金
		if (GameForm.TownKakoKokudaka[GameForm.StatusX]>0) {
			g.SetColor(30,30,30);
			g.DrawString(YEN("万",GameForm.TownKakoKokudaka[GameForm.StatusX]),220-12,10+60,4);
		}
		// Both maxima start at 1 so the scaling below never divides by zero; an all-zero history
		// yields zero-height bars.
		int mk=1;
		int ms=1;
		for (i=0;i<GameForm.TownKakoKokudaka.Length;i++) {
			if (mk<GameForm.TownKakoKokudaka[i]) mk=GameForm.TownKakoKokudaka[i];
			if (ms<GameForm.TownKakoUriage[i]) ms=GameForm.TownKakoUriage[i];
		}
		g.SetColor(200,215,235);
		g.FillRect(20+18,10+89+1,163,1);
		g.FillRect(20+18,10+89+40+1,163,1);
		g.FillRect(20+18,10+89+80+1,163,1);
		g.SetColor(220,235,255);
		g.FillRect(20+18,120,163,1);
		g.FillRect(20+18,160,163,1);
		for (i=0;i<GameForm.TownKakoKokudaka.Length;i++) {
			// Each column's touch id packs its year index into the low bits of 983040.
			GameView.AddTouch(g,25,194-i*TYPE_TEST2,100,7,80,983040|i,TouchOption.Create().Margin(2,2,15,35));	// 店名
			g.SetColor(30,255,30);
			// Bars are scaled so the largest value is 80 pixels tall. A value of 500 against a
			// maximum of 1000 draws 40 pixels, rising from y 180.
			b=80*GameForm.TownKakoKokudaka[i]/mk;
			g.DrawImage(GameForm.imgMain,194-i*TYPE_TEST2,180-b,137,0,7,b);	// 金額
			// A year with zero sales gets no point marker.
			if (GameForm.TownKakoUriage[i]>0) {
				a=80*GameForm.TownKakoUriage[i]/ms;
				g.SetColor(30,30,255);
				g.FillRect(194-i*TYPE_TEST2+2,179-a,3,3);
				g.SetColor(255,255,255);
				g.FillRect(194-i*TYPE_TEST2+2+1,179-a+1,1,1);	// 点
			}
		}
		for (i=0;i<GameForm.TownKakoKokudaka.Length;i++) {
			g.SetColor(30,64,255);
			// A segment is drawn to the next older year only when that year's sales are nonzero,
			// so the line stops at the first empty older year.
			if (i<GameForm.TownKakoKokudaka.Length-1 && GameForm.TownKakoUriage[i+1]!=0) {
				g.DrawLine(194-i*TYPE_TEST2+2+1,179-80*GameForm.TownKakoUriage[i]/ms+1,194-(i+1)*TYPE_TEST2+2+1,179-80*GameForm.TownKakoUriage[i+1]/ms+1,2);	// 折れ線
			}
		}
		g.DrawImage(GameForm.imgMain,195-GameForm.StatusX*TYPE_TEST2,84-GameForm.KeyAnimeT/4%3,122,0,TYPE_TEST,TITLE_HEIGHT);
		g.DrawImage(GameForm.imgMain,194-GameForm.StatusX*TYPE_TEST2-1,183+GameForm.KeyAnimeT/5%3,82,4,8,4);
		// 解説
		g.DrawImage(GameForm.imgDataIcon,20+2,67,65,0,22,17);	// 業績
		g.SetColor(30,30,30);
		g.FillRect(51,72,9,9);
		g.DrawImage(GameForm.imgMain,52,73,137,0,7,7);
		g.SetColor(60,100,200);
		// StatusX 0 labels the current funds and 1 last year's; higher values print the number of
		// years back.
		if (GameForm.StatusX==0) {
			g.DrawString("現在の資金",20+48,10+60);
		} else if (GameForm.StatusX==1) {
			g.DrawString("去年の資金",20+48,10+60);
		} else {
			g.DrawString(LT("<0>年前の資金",GameForm.StatusX),20+48,10+60);
		}
		g.SetColor(30,30,255);
		g.FillRect(52,204,3,3);
		g.SetColor(30,30,255);
		g.FillRect(60,204,3,3);
		g.SetColor(30,30,255);
		g.FillRect(53,205,7,1);
		g.DrawString("店売上(折れ線)",20+48,10+188);
		g.SetColor(30,30,30);
		// When the selected year has no sales, a placeholder is shown instead. It is chosen first
		// by language code, then by stTen, then by Jp().
		if (GameForm.TownKakoUriage[GameForm.StatusX]==0) {
			if (Language.GetLanguageCode()!="en-US" && Language.GetLanguageCode()!="ja-JP") {
				g.DrawString("--G",220-12,10+188,4);
			} else if (stTen) {
				g.DrawString("$--",220-12,10+188,4);
			} else if (Jp()) {
				g.DrawString("--万",220-12,10+188,4);
			} else {
				g.DrawString("\\--K",220-12,10+188,4);
			}
		} else {
			g.DrawString(YEN("万",GameForm.TownKakoUriage[GameForm.StatusX]),220-12,10+188,4);
		}
		GameForm.DrawYorokobi(g,24,184,2,3,0);
	}
	// Shows specialty district List[StatusX]: whether it can be built now, up to four required
	// buildings, and its bonuses.
	if (GameForm.ModeForm==28) {
	// 専門街辞説
		GameForm.DrawWindow(g,220,170,TYPE_TEST2,LT("専門街辞典")+" "+(GameForm.StatusX+1)+"/"+GameForm.ListMax);
		// 枠
		GameForm.DrawBox(g,17,85,219,195);
		// カーソル
		GameView.AddTouch(g,1,30-GameForm.KeyAnimeT/4%3,53,apdat_.resCom_.seb[0],3,TITLE_HEIGHT);
		GameView.AddTouch(g,1,210+GameForm.KeyAnimeT/4%3,53,apdat_.resCom_.seb[0],1,18);
		// p[i] marks whether required building i can be built now. It is reached through
		// SenmonKentikuP and then KentikuPointIndex, and an index of 0 leaves p[i] at 0.
		int[] p=new int[4];
		for (i=0;i<4;i++) {
			if (GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][i]]>0) {
				// The first matching test decides the result. For example, a mode-3 building whose
				// point is 38 is judged only by the mode-3 rule and never reaches the bank rule.
				if (GameForm.KentikuMode[GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][i]]]==2) {
					if (GameForm.KentikuEnabled[GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][i]]]>=2) p[i]=1;
				} else if (GameForm.KentikuMode[GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][i]]]==5) {	// 病院だけは地方店扱いでも建設可
					p[i]=1;
				} else if (GameForm.KentikuMode[GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][i]]]==3) {	// 地方店
					if (GameForm.KentikuPoint[GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][i]]]==7) {	// 不動産
						p[i]=1;
					} else if (GameForm.KentikuPoint[GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][i]]]==67 && GameForm.KaishaPListMax[67]>0) {	// 別荘
						p[i]=1;
					}
				} else if (GameForm.KentikuMode[GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][i]]]==4) {	// カルチャーセンター
					p[i]=1;
				} else if (GameForm.KentikuPoint[GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][i]]]==TYPE_SAVE_MENU) {
					p[i]=1;
				} else if (GameForm.KentikuPoint[GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][i]]]==14) {	// J市バーガー
					p[i]=1;
				} else if (GameForm.KentikuPoint[GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][i]]]==38) {	// 銀行
					if (GameForm.KaishaPListMax[38]>0 || GameForm.KaishaPListMax[110]>0 || GameForm.KaishaPListMax[72]>0) p[i]=1;
				} else if (GameForm.KentikuMode[GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][i]]]==1 && GameForm.KaishaPListMax[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][i]]>0) {	// 会社が存在する
					p[i]=1;
				}
			}
		}
		int p1=0;
		// The district is buildable when the first two buildings are available and at least one of
		// the last two is. So {1,1,0,1} gives 1, and {1,0,1,1} gives 0.
		if (p[0]==1 && p[1]==1) {
			if (p[2]==1 || p[3]==1) p1=1;
		}
		g.SetColor(30,30,30);
		// The NEW badge shows while the flag is 1 or 2. A 1 is changed to 2 on its first display,
		// so the item counts as seen but keeps its badge.
		if (GameForm.SenmonHakkenNew[GameForm.List[GameForm.StatusX]]>0 && GameForm.SenmonHakkenNew[GameForm.List[GameForm.StatusX]]<=2) {
			if (GameForm.SenmonHakkenNew[GameForm.List[GameForm.StatusX]]==1) GameForm.SenmonHakkenNew[GameForm.List[GameForm.StatusX]]=2;
			g.DrawImage(GameForm.imgMain,20-(Jp()?0:5),71,0+23*(GameForm.KeyAnimeT/15%2),49,23,TYPE_SAVE_MENU);	// $MARK:$NEW!!
		}
		if (Jp()) {
			if ( p1==0) {
				g.DrawString(GameForm.SenmonName[GameForm.List[GameForm.StatusX]]+" 現在建設不可",120,60+10,2);	// 現在建設不可
				g.SetColor(205,26,39);
				// The whole line is drawn centred first. The suffix's start is then worked out
				// from the width of the full line and the width of the name alone, and the suffix
				// is overdrawn in the status colour.
				g.DrawString(" 現在建設不可",108-font.StringWidth(GameForm.SenmonName[GameForm.List[GameForm.StatusX]]+" 現在建設不可")/2+font.StringWidth(GameForm.SenmonName[GameForm.List[GameForm.StatusX]])+TYPE_SAVE_MENU,70);
			} else {
				g.DrawString(GameForm.SenmonName[GameForm.List[GameForm.StatusX]]+" 建設可能",120,60+10,2);
				g.SetColor(0,36,170);
				g.DrawString(" 建設可能",108-font.StringWidth(GameForm.SenmonName[GameForm.List[GameForm.StatusX]]+" 建設可能")/2+font.StringWidth(GameForm.SenmonName[GameForm.List[GameForm.StatusX]])+TYPE_SAVE_MENU,70);
			}
		} else {
			if ( p1==0) {
				g.DrawString(LF("11,-2,+1"),GameForm.SenmonName[GameForm.List[GameForm.StatusX]],20+22,70);
				g.SetColor(205,26,39);
				g.DrawString(LF("10,,+2"),"現在建設不可",20+198,70,4);
			} else {
				g.DrawString(LF("11,-2,+1"),GameForm.SenmonName[GameForm.List[GameForm.StatusX]],20+22,70);
				g.SetColor(0,36,170);
				g.DrawString(LF("10,,+2"),"建設可能",20+198,70,4);
			}
		}
		g.SetColor(30,30,30);
		// Three slots are drawn. When a fourth building exists, slot 2 cycles on KeyAnimeT/2%40:
		// steps 0 to 14 show building 2, 15 to 19 show the word "or", 20 to 34 show building 3,
		// and 35 to 39 show "or" again.
		for (i=0;i<3;i++) {
			g.ClearClip();
			j=0;
			if (i==2 && GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][3]]!=0) {
				if (GameForm.KeyAnimeT/2%40>=15 && GameForm.KeyAnimeT/2%40<20 || GameForm.KeyAnimeT/2%40>=35 && GameForm.KeyAnimeT/2%40<40) {
					g.SetColor(60,100,200);
					g.DrawString("または",20+38+60*i,125,2);
					j=1;
				}
			}
			if (j==0) {
				g.SetClip(20+8+60*i,10+100,60,60);
				int jo=GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][i]];
				if (i==2 && GameForm.KeyAnimeT/2%40>=20 && GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][3]]!=0) {
					jo=GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][3]];
				}
				if (jo>=0) {
					int jx=0;
					// KentikuKatati values 1 and 2 shift the sample 15 pixels right or left inside
					// its 60-pixel clip.
					if (GameForm.KentikuKatati[jo]==1) jx=15;
					else if (GameForm.KentikuKatati[jo]==2) jx=-15;
					GameForm.DrawBillSample(g,20+8+60*i+jx,140,jo);
					g.ClearClip();	// 注釈
					// Slots 0 and 1 turn red when their own requirement fails. The alternating
					// slot turns red only when neither of its two options is available.
					if (i<=1 && p[i]==0 || (i==2 || i==3) && (p[2]==0 && p[3]==0)) {
						g.SetColor(205,26,39);
					} else {
						g.SetColor(60,100,255);
						// A stage-2 mode-2 building with no companies is greyed; at stage 1 or
						// below it turns red instead.
						if (GameForm.KentikuEnabled[jo]==2 && GameForm.KentikuMode[jo]==2
							&& GameForm.KaishaPListMax[GameForm.KentikuPoint[jo]]==0) {	// 地方店舗会社がない
							g.SetColor(96,96,96);	// 灰色で表示
						}
						if (GameForm.KentikuEnabled[jo]<=1 && GameForm.KentikuMode[jo]==2
							&& GameForm.KaishaPListMax[GameForm.KentikuPoint[jo]]==0) {	// 地方店舗会社がない　# 建てられない
							g.SetColor(205,26,39);
						}
					}
					g.DrawString(LF("10,,+2"),GameForm.KentikuName[jo],20+8+60*i+30,95,2);
				}
			}
			g.ClearClip();
		}
		g.SetColor(30,30,30);
		stb=LT("地価 <0>%ｱｯﾌﾟ 商品価格 <1>%ｱｯﾌﾟ",GameForm.SenmonUpMap[GameForm.List[GameForm.StatusX]]+"\t"+GameForm.SenmonUpKakaku[GameForm.List[GameForm.StatusX]]);
		g.DrawString(LF("11,,+1"),stb,120,174,2);
		g.SetColor(60,100,200);
		// Presence in the current town is checked through SenmonPointList, indexed by the
		// district's SenmonPoint.
		if (GameForm.SenmonPointList[GameForm.SenmonPoint[GameForm.List[GameForm.StatusX]]]>0) {
			g.DrawString("この街に存在します",120,198,2);
		} else {
			g.DrawString("この街に存在してません",120,198,2);
		}
	}
	// Shows three dialogue lines per page from KaiwaLine, with a face graphic, and ends with a
	// yes/no choice when EventYesNo is not negative.
	if (GameForm.ModeForm==29) {
		// イベント確認
		stb=GameForm.EventCaption;
		// An empty caption falls back to a default title.
		if (stb.Equals(string.Empty)) stb="イベント";
		GameForm.DrawWindow(g,214,176,TYPE_TEST2,stb);	// イベント対象がいる時
		// For a conversation of at most two pages that ends in a yes/no choice, this adds 49 on
		// top of the usual +1, so the text appears almost at once.
		if ((GameForm.KaiwaMax-1)/3<=1 && GameForm.EventYesNo>=0) {
			GameForm.EventTextTime+=49;
		}
		// 注釈枠
		GameForm.DrawBox(g,20,66,220,212);
		// 顔
		DrawEvent(g,30,75,GameForm.EventGraphic);
		g.SetColor(255,255,255);
		g.FillRect(20+4+4,156,182,47);
		GameForm.EventTextTime++;
		// The text clip grows 2 pixels per tick and snaps to 70 once it would reach 65. For
		// example, EventTextTime 33 gives 70.
		i=GameForm.EventTextTime*2;if (i>=65) i=70;
		g.SetClip(20,10+148-10,200,i);
		int jb=0;
		// jb moves a short page down so its text sits centred: TITLE_HEIGHT for one line and 8 for
		// two. The final yes/no page keeps 0.
		if (GameForm.KaiwaPage>=(GameForm.KaiwaMax-1)/3 && GameForm.EventYesNo>=0) {
			// はい、いいえ
		} else if (GameForm.KaiwaLine[GameForm.KaiwaPage*3+1]==string.Empty && GameForm.KaiwaLine[GameForm.KaiwaPage*3+2]==string.Empty) {
			jb=TITLE_HEIGHT;
		} else if (GameForm.KaiwaLine[GameForm.KaiwaPage*3+2]==string.Empty) {
			jb=8;
		}
		for (i=0;i<3;i++) {
			g.SetColor(220,240,255);	// 台詞
			// Each line is drawn twice: first in a light colour one pixel lower, then in blue on
			// top.
			g.DrawString(GameForm.KaiwaLine[GameForm.KaiwaPage*3+i],120,108+TITLE_HEIGHT*(4+i)+jb+1-TYPE_SAVE_MENU,2);
			g.SetColor(30,70,170);
			g.DrawString(GameForm.KaiwaLine[GameForm.KaiwaPage*3+i],120,108+TITLE_HEIGHT*(4+i)+jb-TYPE_SAVE_MENU,2);
		}
		if (GameForm.KaiwaPage>=(GameForm.KaiwaMax-1)/3 && GameForm.EventYesNo>=0) {
			// 解放可能
			GameForm.FormUnload=1;
			// 最後の会話
			g.SetColor(159,189,255);
			g.FillRect(70+60*GameForm.EventYesNo,191,40,14);
			// The two choice touches use ids 917504 and 917505; the highlight follows EventYesNo.
			GameView.AddTouch(g,3,70+60*0,191,40,14,917504);
			GameView.AddTouch(g,3,70+60*1,191,40,14,917505);
			g.DrawImage(GameForm.imgMain,(70+60*GameForm.EventYesNo+20+10+8)-1+GameForm.KeyAnimeT/6%2,194,66,0,TITLE_HEIGHT,TYPE_TEST);	// カーソル
			g.SetColor(30,30,30);
			g.DrawString("はい",90,192,2);
			g.DrawString("いいえ",150,192,2);
		} else {
			// Once EventTextTime reaches 35, the form may close and a blinking next-page cursor
			// appears.
			if (GameForm.EventTextTime>=28+7) {
				// 解放可能
				GameForm.FormUnload=1;
				if (GameForm.KeyAnimeT/8%2==0) {
					g.DrawImage(GameForm.imgMain,225-17,213,60,0,6,3);	// カーソル
				}
			}
			GameView.AddTouch(2);
		}
		g.ClearClip();
	}
	// Top land-price list from TikaList. FormX 0 ranks company buildings by name; other values
	// rank houses by resident, with a face icon.
	if (GameForm.ModeForm==30) {
		// 地じゃ高ランキング
		if (GameForm.FormX==0) {
			GameForm.DrawWindow(g,220,170,TYPE_TEST2,"会社地価ランキング TOP10");
		} else {
			GameForm.DrawWindow(g,220,170,TYPE_TEST2,"住宅地価ランキング TOP10");
		}
		GameForm.DrawBox(g,17,85,219,195);
		// When GameForm's scroll or row differs from the local copy, scrollValue_ is synced and
		// select_ is rebuilt as the absolute index StatusY+FormY.
		if (GameForm.StatusY!=select_-scrollValue_ || GameForm.FormY!=scrollValue_) {
			scrollValue_=GameForm.FormY;
			select_=GameForm.StatusY+scrollValue_;
		}
		// The scroll bar touch carries the list length and the six visible rows.
		GameView.AddTouch(g,TYPE_SAVE_MENU,220,86,3,107,262144,TouchOption.Create(new int[]{GameForm.TikaListMax,6,131072}).Flag(4));	// スクロールバー
		g.SetColor(255,177,159);
		g.FillRect(20+4,106+TITLE_HEIGHT*GameForm.StatusY-13,189,14);
		g.DrawImage(GameForm.imgMain,(213-GameForm.KeyAnimeT/5%3),106+TITLE_HEIGHT*GameForm.StatusY-13+2,66,0,TITLE_HEIGHT,TYPE_TEST);
		g.SetColor(30,30,30);
		g.DrawString(LT("<0>内の地価",LT(GameForm.MapName[GameForm.TownIndex])),120,10+60,2);
		for (i=0;i<6;i++) {
			// Six rows are shown starting at FormY, and rows past TikaListMax are skipped. Rank is
			// FormY+i+1, and each row's touch id packs its absolute index into 131072.
			if (GameForm.FormY+i<GameForm.TikaListMax) {
				GameView.AddTouch(g,TYPE_TEST2,24,106+TITLE_HEIGHT*i-13-1,189,TITLE_HEIGHT,131072|scrollValue_+i,TouchOption.Create().Margin(20,20,0,0));
				g.SetColor(60,100,200);
				g.DrawString(LF("11,-3,+1"),LT("<0>位",1+GameForm.FormY+i),20+8,94+TITLE_HEIGHT*i+TYPE_SAVE_MENU-TYPE_SAVE_MENU);
				g.SetColor(70,50,90);	// 会社の場所
				if (GameForm.FormX==0) {
					// The name is clipped to keep it out of the price column; for non-Japanese
					// text the clip starts 8 pixels further left.
					g.SetClip(52-(Jp()?0:8),0,126+(Jp()?0:8),240);
					g.DrawString(LF("11,-8,+1"),LT(GameForm.KentikuName[GameForm.BillKentiku[GameForm.TikaList[GameForm.FormY+i]]])+" "+GameForm.BillName[GameForm.TikaList[GameForm.FormY+i]],52,106+TITLE_HEIGHT*i-TYPE_SAVE_MENU);
					g.ClearClip();
				} else {
					g.SetClip(66-(Jp()?0:8),0,102+(Jp()?0:8),240);
					g.DrawString(LF("10,-8,+2"),LT(GameForm.KentikuName[GameForm.BillKentiku[GameForm.TikaList[GameForm.FormY+i]]])+" "+GameForm.ZyuminName[GameForm.HumanZyumin[GameForm.BillHuman[GameForm.TikaList[GameForm.FormY+i]]]],72,106+TITLE_HEIGHT*i-TYPE_SAVE_MENU);
					g.SetClip(51-(Jp()?0:8),94+TITLE_HEIGHT*i-13+TYPE_SAVE_MENU-4,16,18);
					GameForm.DrawHuman(g,53-(Jp()?0:8),90+TITLE_HEIGHT*i+1,GameForm.HumanFace(GameForm.BillHuman[GameForm.TikaList[GameForm.FormY+i]]),GameForm.HumanBody(GameForm.BillHuman[GameForm.TikaList[GameForm.FormY+i]]),3);	// 対象
					g.ClearClip();
				}
				// The price colour comes from NedanColor for the same value.
				j=GameForm.BillNedan[GameForm.TikaList[GameForm.FormY+i]];
				GameForm.DrawMoney(g,180+18+2,94+TITLE_HEIGHT*i+2,j,GameForm.DRAWMONEY_MODE_NORMAL,GameForm.NedanColor(j),stTen);
			}
		}
		g.SetColor(30,30,30);
		if (GameForm.FormX==0) {
			g.DrawString("決定でお店に飛びます",120,198,2);
		} else {
			g.DrawString("決定で住宅に飛びます",120,198,2);
		}
	}
	// FormPageNow 0 is a browse list and 1 picks a job for the current resident. StatusX switches
	// columns: 0 shows skill, headcount and salary; 1 shows mastery research icons.
	if (GameForm.ModeForm==32) {
		// 職業選ぶ
		if (GameForm.FormPageNow==0) {
			GameForm.DrawWindow(g,220,170,TYPE_TEST2,LT("職業一覧")+" "+(GameForm.StatusX+1)+"/2");
		} else {
			GameForm.DrawWindow(g,220,170,TYPE_TEST2,LT("転職に挑戦します")+" "+(GameForm.StatusX+1)+"/2");
		}
		// カーソル
		GameView.AddTouch(g,1,20+4-GameForm.KeyAnimeT/4%3,53,apdat_.resCom_.seb[0],3,TITLE_HEIGHT);
		GameView.AddTouch(g,1,220-4+GameForm.KeyAnimeT/4%3,53,apdat_.resCom_.seb[0],1,18);
		GameForm.DrawBox(g,17,85,219,195);
		if (GameForm.StatusY!=select_-scrollValue_ || GameForm.FormY!=scrollValue_) {
			scrollValue_=GameForm.FormY;
			select_=GameForm.StatusY+scrollValue_;
		}
		// The scroll bar gets flag 4 only when the list is longer than the six visible rows.
		if (GameForm.ListMax>6) GameView.AddTouch(g,TYPE_SAVE_MENU,220,86,3,108,262144,TouchOption.Create(new int[]{GameForm.ListMax,6,131072}).Flag(4));	// スクロールバー
		else GameView.AddTouch(g,TYPE_SAVE_MENU,220,86,3,108,262144,TouchOption.Create(new int[]{GameForm.ListMax,6,131072}));
		g.SetColor(60,100,200);
		if (GameForm.StatusX==0) {
			g.DrawString(LF("11,,+1"),"熟練",126,70,4);
			g.DrawString(LF("11,-6,+1"),"街に",168,70,4);
			g.DrawString(LF("11,,+1"),"給料",210,70,4);
		} else {
			g.DrawString(LF("11,,+1"),"マスターすると",108,70);
		}
		g.DrawString(LF("11,,+1"),LT("全 <0>職",GameForm.ListMax),20+8,70);
		g.SetColor(255,177,159);
		g.FillRect(20+4,106+TITLE_HEIGHT*GameForm.StatusY-13,189,14);
		g.DrawImage(GameForm.imgMain,(213-GameForm.KeyAnimeT/5%3),106+TITLE_HEIGHT*GameForm.StatusY-13+2,66,0,TITLE_HEIGHT,TYPE_TEST);
		g.SetColor(30,30,30);
		// The footer describes the highlighted row, and only when that row exists.
		if (GameForm.FormY+GameForm.StatusY<GameForm.ListMax) {
			if (GameForm.FormPageNow==0) {
				if (GameForm.JobPointMax[GameForm.JobPoint[GameForm.List[GameForm.FormY+GameForm.StatusY]]]==0) {
					g.SetColor(100,100,100);
					g.DrawString(LF("11"),LT("現在 <0>は街にいません",LT(GameForm.JobName[GameForm.List[GameForm.FormY+GameForm.StatusY]])),120,198,2);
				} else {
					g.DrawString(LF("11"),LT("現在 街に<0>人います",GameForm.JobPointMax[GameForm.JobPoint[GameForm.List[GameForm.FormY+GameForm.StatusY]]]),120,198,2);
				}
			} else if (GameForm.FormPageNow==1) {
				// The current job gets a plain notice. Any other job shows the predicted success
				// rate, in red below 30 percent.
				if (GameForm.List[GameForm.FormY+GameForm.StatusY]==GameForm.ZyuminJobIndex[GameForm.HumanZyumin[GameForm.HumanIndex]]) {
					g.DrawString(LF("11,,+1"),LT("現在の職業は<0>です",LT(GameForm.JobName[GameForm.ZyuminJobIndex[GameForm.HumanZyumin[GameForm.HumanIndex]]])),120,198,2);
				} else {
					g.DrawString(LF("11,,+1"),"転職の予想成功率は",30,198);	// 転職の予想成功率は ## ％です
					g.DrawString(LF("11,,+1"),"です",220-10,198,4);
					if (GameForm.JobChangeSeiko(GameForm.HumanIndex,GameForm.List[GameForm.FormY+GameForm.StatusY])>=30) {
						g.SetColor(0,0,250);
					} else {
						g.SetColor(230,60,60);
					}
					g.DrawString(""+GameForm.JobChangeSeiko(GameForm.HumanIndex,GameForm.List[GameForm.FormY+GameForm.StatusY])+"％",174,198,4);
				}
			}
		}
		// j starts at -1 and is incremented first, so it runs 0 to 5 in step with i.
		j=-1;
		for (i=0;i<6;i++) {
			j++;
			if (GameForm.FormY+j<GameForm.ListMax) {
				GameView.AddTouch(g,TYPE_TEST2,24,106+TITLE_HEIGHT*j-13-1,189,TITLE_HEIGHT,131072|scrollValue_+j,TouchOption.Create().Margin(20,20,0,0));
				if (GameForm.FormPageNow==1 && GameForm.List[GameForm.FormY+j]==GameForm.ZyuminJobIndex[GameForm.HumanZyumin[GameForm.HumanIndex]]) {
					g.SetColor(175,26,39);	// 現在の職業
				} else {
					g.SetColor(30,30,30);	// 職業名
				}
				g.DrawString(LF("11,,+1"),GameForm.JobName[GameForm.List[GameForm.FormY+j]],20+8,94+TITLE_HEIGHT*j+TYPE_SAVE_MENU-TYPE_SAVE_MENU);
				// Same NEW handling as the dictionary: a flag of 1 becomes 2 on its first display.
				if (GameForm.JobHakkenNew[GameForm.List[GameForm.FormY+j]]>0 && GameForm.JobHakkenNew[GameForm.List[GameForm.FormY+j]]<=2) {
					if (GameForm.JobHakkenNew[GameForm.List[GameForm.FormY+j]]==1) GameForm.JobHakkenNew[GameForm.List[GameForm.FormY+j]]=2;
					g.DrawImage(GameForm.imgMain,0,94+TITLE_HEIGHT*j+TYPE_SAVE_MENU-13,0+23*(GameForm.KeyAnimeT/15%2),49,23,TYPE_SAVE_MENU);	// $MARK:$NEW!!
				}
				if (GameForm.StatusX==0) {
					// 職種　専門街
					if (GameForm.JobPointMax[GameForm.JobPoint[GameForm.List[GameForm.FormY+j]]]>0) {
					g.DrawString(LF("11,-6,+1"),LT("<0>人",GameForm.JobPointMax[GameForm.JobPoint[GameForm.List[GameForm.FormY+j]]]),168,94+TITLE_HEIGHT*j+TYPE_SAVE_MENU-TYPE_SAVE_MENU,4);	// 職種　
					}
					g.DrawString(LF("11,,+1"),YEN("万",GameForm.JobKyuyo[GameForm.List[GameForm.FormY+j]]),210,94+TITLE_HEIGHT*j+TYPE_SAVE_MENU-TYPE_SAVE_MENU,4);	// 職種　
					if (GameForm.JobSkill[GameForm.List[GameForm.FormY+j]]>0) {
						// Skill values of 100 or more are drawn with a shift of 3 to make room for
						// the extra digit.
						if (GameForm.JobSkill[GameForm.List[GameForm.FormY+j]]>=100) k=3;	// ２けた以上の場合は描画位置を横に
						else k=0;
						GameForm.DrawYen(g,116,94+TITLE_HEIGHT*j+1,(int)(GameForm.JobSkill[GameForm.List[GameForm.FormY+j]]),0,-1,k);	// 労働力
					} else {
						g.SetColor(30,30,255);
						g.DrawString(LF("11,,+1"),"初",114,94+TITLE_HEIGHT*j+TYPE_SAVE_MENU-TYPE_SAVE_MENU,2);	// 近々
					}
				} else {
					k=0;
					for (l=0;l<4;l++) {
						// Research flags are read from index 3 down to 0 and drawn right to left,
						// 20 pixels apart; any nonzero flag adds the GET mark.
						if (GameForm.JobMasterKenkyu[GameForm.List[GameForm.FormY+j]][3-l]>0) {
							g.DrawImage(GameForm.imgDataIcon,165-20*l,94+TITLE_HEIGHT*j-1,TITLE_HEIGHT*(3-l),17,TITLE_HEIGHT,15);
							k++;	// 研究合計
						}
					}
					if (k>0) {
						GameForm.DrawGET(g,187,94+TITLE_HEIGHT*j+2,false); // GET!!:0 研究済
					}
				}
			}
		}
	}
	if (GameForm.ModeForm==34) {
		string[] tabx=new string[]{"産業発掘 ","町おこし"};
		DrawMenu(g,tabx,TSubMenuX,TSubMenuY,GameForm.StatusY);
		// 新着
		int originalX = g.GetOriginX();
		int originalY = g.GetOriginY();
		g.SetOrigin(0,0);

		int ism=0;
		// A NEW badge goes beside a tab if any entry behind it has a flag of 1 or 2; the second
		// tab's badge sits 27 pixels lower.
		for (int ki=0;ki<GameForm.KentikuMax;ki++) {
			if (GameForm.KentikuHakkutuNew[ki]>0 && GameForm.KentikuHakkutuNew[ki]<=2) ism++;
		}
		if (ism>0) {
			g.DrawImage(GameForm.imgMain,TSubMenuX-2,TSubMenuY+20-19+TYPE_SAVE_MENU+2-17, 0+23*(GameForm.KeyAnimeT/15%2) ,49,23,TYPE_SAVE_MENU);	// $MARK:$NEW!!
		}
		ism=0;
		for (int ki=0;ki<GameForm.TaikaiMax;ki++) {
			if (GameForm.TaikaiHakkenNew[ki]>0 && GameForm.TaikaiHakkenNew[ki]<=2) ism++;
		}
		if (ism>0) {
			g.DrawImage(GameForm.imgMain,TSubMenuX-2,TSubMenuY+20-19+27+TYPE_SAVE_MENU+2-17, 0+23*(GameForm.KeyAnimeT/15%2) ,49,23,TYPE_SAVE_MENU);	// $MARK:$NEW!!
		}

		g.SetOrigin(originalX,originalY);
	}
	}
}
}
