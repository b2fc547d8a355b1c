/*
 * Handles the game form's state switching, graphic swaps for events, saving, and keeping the
 * camera and pointer in step. ChangeState stores a new state and applies that state's soft labels
 * through SetStateSoftLabel. EventGChange swaps shared static images chosen by mode. GamePlaySave
 * copies one resident's data into the Sys fields before calling apdat_.SaveGame. The pointer
 * always sits at the centre of the camera view, and the two camera methods keep that true from
 * either side.
 */
using System;

using UnityEngine;

using bririlin.common;
using bririlin.common.cfg;
using bririlin.unity.ui;
using bririlin.unity.util;

namespace form
{
	public partial class GameForm : MyFormBase
	{
		//-----------------------------------------------------------------------
		public override bool Resume()
		{
			return base.Resume();
		}
		
		//-----------------------------------------------------------------------
		public override bool Finish()
		{
			base.Finish();
			
			return true;
		}
		
		//-----------------------------------------------------------------------
		public void ChangeState(int state)
		{
			SetStateSoftLabel(state);
			// Restarts the per-state frame counter and drops any open dialog so the new state
			// begins clean.
			frame_ = 0;
			dialog_ = null;
			state_ = state;
		}
		
		public void SetStateSoftLabel(int state)
		{
			// The softLabels_ row for a state holds the left then the right index into
			// AppData.softLabels_; a null row leaves the current labels in place.
			int[] soft = softLabels_[state];
			if (soft != null) {
				int indexL = soft[0];
				int indexR = soft[1];
				
				SetSoftLabel(main.AppData.softLabels_[indexL], main.AppData.softLabels_[indexR], null, null);
			}
		}

		//-----------------------------------------------------------------------
		public static void EventGChange(int T_Mode, int T_1)
		{
			// T_Mode picks the slot and T_1 the image. Modes 0 to 2 dispose the old road image
			// first, then take resMap_ image 6 + T_1, so T_1 = 2 loads img[8].
			if (T_Mode == 0) {
				imgRoad[0].Dispose();
				imgRoad[0] = apdat_.resMap_.img[6 + T_1];
			} else if (T_Mode == 1) {
				imgRoad[1].Dispose();
				imgRoad[1] = apdat_.resMap_.img[6 + T_1];
			} else if (T_Mode == 2) {
				imgRoad[2].Dispose();
				imgRoad[2] = apdat_.resMap_.img[6 + T_1];
			} else if (T_Mode == 3) {
				imgSeason = apdat_.resSeason_.img[T_1];
			} else if (T_Mode == 4) {
				// Mode 4 also resets the event animation; the four frames start at 0, -2, -4 and
				// -6.
				KeyAnimeT = 0;
				EventGraphMode = 0;
				EventCaption = string.Empty;
				EventTime = 0;
				EventKentiku = -1;
				EventZyumin = -1;
				EventTaikai = -1;
				EventDrawHuman = 0;
				EventDrawBanzai = 0;
				EventDrawHanabi = 0;
				EventGraphAnime[0] = 0;
				EventGraphAnime[1] = -2;
				EventGraphAnime[2] = -4;
				EventGraphAnime[3] = -6;
				imgEvent[0] = apdat_.resEvent_.img[T_1];
			} else if (T_Mode == 5) {
				imgFence = apdat_.resMap_.img[T_1];
			} else if (T_Mode == 6) {
				imgFence2 = apdat_.resMap_.img[T_1];
			} else if (T_Mode == 7) {
				imgSeasonB = apdat_.resSeason_.img[4 + T_1];
			} else if (T_Mode == 8) {
				imgRoad[5] = apdat_.resMap_.img[6 + T_1];
			}
		}

		//-----------------------------------------------------------------------
		public static void CallSaveGamen()
		{
		}
		
		//-----------------------------------------------------------------------
		public static void GamePlaySave(int TSlot)
		{
			int i;
			int n = -1;
			
		    SaveSlot = TSlot;
			
			// n ends as the highest index with HumanEnabled 1 and HumanZyumin 0, or stays -1.
			for (i = 0; i < HumanMax; i++) {
				if (HumanEnabled[i] == 1 && HumanZyumin[i] == 0) {
					n = i;
				}
			}
			
			// Name, face, job and parameters come from entry 0 of the resident arrays, while home,
			// walk item and cars come from human n.
			if (n >= 0) {
				SysZyuminName = ZyuminName[0]; 
				SysZyuminFace = ZyuminFace[0];
				SysZyuminBody = ZyuminBody[0];
				SysZyuminKentikuPoint = KentikuPoint[BillKentiku[HumanHome[n]]];
				SysZyuminJob = ZyuminJobIndex[0];
				SysZyuminWalkItem = HumanWalkPItem[n];
				SysZyuminWalkLong = ZyuminWalkLong[0];
				for (i = 0; i < HumanHaveCar[n].Length; i++) {
					SysZyuminHaveCar[i] = HumanHaveCar[n][i];
				}
				for (i = 0; i < 4; i++) {
					SysZyuminPara[i] = ZyuminParaNow_[0][i];
					SysZyuminKizyunPara[i] = ZyuminParaMoto[0][i];
				}
			}
		    KirokuLoad = 1;
			SaveVersion = 105;
			
			// A failed save is swallowed and logged only when Config.PRINT is set.
			try {
				apdat_.SaveGame();
				Log.Info("セーブ完了", null);
			} catch (Exception e) {
				if (Config.PRINT) {
	                Log.Info(e);
	            }
			}
		}
		
		//-----------------------------------------------------------------------
		public static void SetCursorCamera()
		{
			// With GameWidth 240 and CameraX 100, PointerX becomes 220.
			if (CameraX != PointerX - GameWidth / 2) {
				PointerX = CameraX + GameWidth / 2;
			}
			if (CameraY != PointerY - GameHeight / 2) {
				PointerY = CameraY + GameHeight / 2;
			}
		}
		
		//-----------------------------------------------------------------------
		public static void CameraControl()
		{
			DebugCode = 10005;
			CameraX = PointerX - GameWidth / 2;
			CameraY = PointerY - GameHeight / 2;
		}
	}
}
