namespace form
{
    // ModeForm, PointerMode and KentikuMode values named by GameFormDrawHud.cs. MODE_KEY/MODE_SAVE/MODE_KAIGI/MODE_SYOKUIN name
    // windows this game does not have: their values are ones ModeForm never takes.
    public enum enumGameForm
    {
        MODE_LIVE = 0,
        MODE_KEY = 101,
        MODE_SAVE = 102,
        MODE_KAIGI = 103,
        MODE_SYOKUIN = 104,
        /// <summary>
        /// The pointer values restart at 0 and share numbers with MODE_LIVE and KENTIKU_TYPE_STORE,
        /// so ToString of a shared value may give either name.
        /// </summary>
        DRAWMAP_CLICK = 0,
        DRAWMAP_DRAG = 1,
        DRAWMAP_ON_MOUSE_2 = 2,
        DRAWMAP_DRAG_2 = 3,
        DRAWMAP_DRAG_DELETE = 4,
        KENTIKU_TYPE_STORE = 2,
    }
}
