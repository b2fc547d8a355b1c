/*
 * Routes sound requests to apdat_: index 0 with sound -1 selects the main BGM, and index 1 plays
 * effect sounds.
 */
using UnityEngine;
using main;
using System.Security.Cryptography;

namespace form
{
    public partial class GameForm : MyFormBase
    {
        public static void SoundPlay(int TIndex, int TSound)
        {
            SoundPlay(TIndex, TSound, 0);
        }

		public static void SoundPlay(int TIndex, int TSound, int TMode)
		{
			//暫定処置。BGM再生中の場合は再生しない。
			if ((TIndex == 0) && (TSound == -1)) {
				if (GameForm.SoundBGM == SoundMainBGM ()) {
					return;
				} else {
					GameForm.SoundBGM = SoundMainBGM ();
					TSound = GameForm.SoundBGM;
					
				}
			} else {
				// Any other request replays the stored BGM first.
				apdat_.PlayBgm (GameForm.SoundBGM);
			}

			if (TIndex == 1) {
				// Sounds 2 to 5 play as jingles and the rest as effects, both offset by 6, so
				// sound 3 plays jingle 9.
				if ((TSound == 2) || (TSound == 3) || (TSound == 4) || (TSound == 5)) {
					apdat_.PlayJingle (6 + TSound);
				} else {
					apdat_.PlaySe (6 + TSound);
				}
			}
		}
    }

}
