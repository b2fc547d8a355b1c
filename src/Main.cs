/*
 * Start builds the shared app data, surfaces, touch effects and both main forms once, then pushes
 * a BootForm. Update polls for finished text entry, advances the form stack and touch effects,
 * then draws through the single Graphics kept in g_, doing nothing once the form manager reports
 * termination.
 */
using bririlin.common.cfg;
using bririlin.unity.ui;
using bririlin.unity.util;
using form;
using main;
using surface;

// The start component: Unity creates it, calls Start() once and Update() every frame.
public class Main : UnityEngine.MonoBehaviour
{
    public static bool QRCode = false;

    private Graphics g_;

    public void Start()
    {
        Log.print_ = Config.PRINT;
        new IApplication();
        AppData apdat = AppData.GetInstance();
        SurfaceManager.Init();
        GameView.Load(new JarInflater());
        TouchEffectManager.GetInstance();
        FormManager formMan = FormManager.GetInstance();
        apdat.frmTitle_ = new TitleForm();
        apdat.frmGame_ = new GameForm();
        g_ = new Graphics();
        formMan.Push(new BootForm());
    }

    public void Update()
    {
        FormManager formMan = FormManager.GetInstance();
        if (formMan.IsTerminated())
        {
            return;
        }
        // Polling before formMan.Update lets a finished text entry's callback run before the forms
        // act this frame.
        MainPanel.Poll();
        formMan.Update();
        TouchEffectManager.GetInstance().Update();
        Graphics.BeginFrame();
        SurfaceManager.view_.DrawFrame(g_);
    }
}
