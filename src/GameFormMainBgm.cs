/*
 * Maps the static TownScale value to a main BGM index from 0 to 3.
 */
using UnityEngine;

namespace form {
    public partial class GameForm : MyFormBase {
        /// <summary>
        /// メインBGM
        /// </summary>
        public static int SoundMainBGM() {
            // TownScale above 4 matches no branch and keeps this 0, same as scale 1 or below;
            // scale 3 gives 2.
            int index = 0;
            if (TownScale <= 1) {
                index = 0;
            }else if (TownScale <= 2) {
                index = 1;
            } else if (TownScale <= 3) {
                index = 2;
            } else if (TownScale <= 4) {
                index = 3;
            }
            return index;
        }
    }
}
