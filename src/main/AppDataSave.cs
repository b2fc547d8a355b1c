/*
 * Writes and reads game saves. Each slot's record holds the save_ header Property followed by
 * GameForm's serialized state. Writing or deleting also updates that slot's summary in the system
 * save and then rewrites record 0.
 */
using bririlin.unity.io;
using form;
using java.io;
using java.lang;

namespace main
{
    public partial class AppData
    {
        public static int currentSaveSlot_;

        public void NewGame(string name)
        {
            save_ = new Property(defSaveP_, defSaveI_, defSaveL_, defSaveS_, defSaveB_);
            save_.strs[0] = name;
        }

        public void SaveGame()
        {
            SaveGame(false);
        }

        // Record slot + 1 (slot + 3 for the autosave): the save_ header, then GameForm's body.
        public void SaveGame(bool auto)
        {
            int slot = currentSaveSlot_;
            int day = GameForm.TimeDay;
            // A year is 48 days and a month 4, so day 53 gives year 2, month 53 / 4 - 12 + 1 = 2
            // and week 2.
            save_.ints[7] = day / 48 + 1;
            save_.ints[8] = day / 4 - day / 48 * 12 + 1;
            save_.ints[9] = day % 4 + 1;
            save_.lngs[0] = GameForm.Shikin * 10000L;
            save_.strs[0] = GameForm.ZaibatuName;
            ByteListOutputStream stream = new ByteListOutputStream();
            save_.Save(stream);
            GameForm.Serialize(stream);
            RecordStore.WriteRecord(0, slot + (auto ? 3 : 1), stream.ToByteArray());
            // The summary date packs year * 10000 + month * 100 + week, so year 2, month 2, week 2
            // gives 20202.
            SetSummary(slot, auto, save_.ints[7] * 100 * 100 + save_.ints[8] * 100 + save_.ints[9], JString.ValueOf(save_.lngs[0]), save_.strs[0]);
            SaveSystem();
        }

        public void LoadGame(int slot)
        {
            // Always reads the manual record slot + 1, never the autosave record.
            ByteArrayInputStream stream = new ByteArrayInputStream(RecordStore.ReadRecord(0, slot + 1));
            Property header = new Property(defSaveP_, defSaveI_, defSaveL_, defSaveS_, defSaveB_);
            header.Load(stream);
            GameForm.Deserialize(stream);
            stream.Close();
            // save_ and the slot change only after GameForm.Deserialize returns.
            save_ = header;
            currentSaveSlot_ = slot;
        }

        public void DeleteGame(int slot)
        {
            // Empties only the manual record; its summary date becomes -1.
            RecordStore.WriteRecord(0, slot + 1, new byte[0]);
            SetSummary(slot, false, -1, string.Empty, string.Empty);
            SaveSystem();
        }

        private void SetSummary(int slot, bool auto, int date, string money, string name)
        {
            sysSave_.ints[slot + (auto ? 8 : 6)] = date;
            sysSave_.strs[slot + (auto ? 8 : 4)] = money;
            sysSave_.strs[slot + (auto ? 6 : 2)] = name;
        }
    }
}
