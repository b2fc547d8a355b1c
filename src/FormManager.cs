/*
 * Drives the app's form frame loop on top of FormManagerBase through one lazily created instance.
 * Its update and draw hooks record the top form's id, phase start times and a wrapping loop count,
 * and quitting may go through an SDK call instead of the base dialog.
 */
using bririlin.unity.form;
using java.lang;
using main;
using bririlin.unity;
using UnityEngine;

namespace form
{
    public class FormManager: FormManagerBase
	{

        private static FormManager instance_ = null;

        private long subTime_ = 0L;

        private int lastTopFormId_ = 0;

		private int lastTopFormType_ = 0;

        private int lastTopFormChara_ = -1;
        public long frameMillSecond_;
        public int loopCounter_ = 0;
        public int gcCount_;
        
        internal long beginUpdateTime_ = 0L;
        internal long beginDrawTime_ = 0L;

        internal FormManager() 
		{
        	// Starts at a target of 23 frames, and -1 marks that no top form has been recorded
        	// yet.
        	SetTargetFps(23);
            lastTopFormId_ = -1;
			lastTopFormType_ = -1;
		}

        public new static FormManager GetInstance()
		{
            if (FormManager.instance_ == null) {
                FormManager.instance_ = new FormManager();
            }
            return FormManager.instance_;
		}

		public override void Resume()
		{
            base.Resume();
		}

		protected override void PreUpdate()
		{
            base.PreUpdate();

			FormBase formTop = this.GetTopForm();
            
            lastTopFormId_ = formTop.GetId();

            beginUpdateTime_  = JSystem.CurrentTimeMillis();
        }
		
        protected override void Updated(){
            AppData appData = AppData.GetInstance();
            // Wraps before overflow: at int.MaxValue - 1, the next value is int.MaxValue %
            // int.MaxValue, which is 0.
            loopCounter_ = ((loopCounter_ + 1) % int.MaxValue);
            base.Updated();
		}
		
		protected override void PreDraw()
		{
            base.PreDraw();
            beginDrawTime_ = JSystem.CurrentTimeMillis();
       }
		
		protected override void Drawn()
		{
            base.Drawn();
        }
		protected override bool DoTerminationDialog()
		{
			Debug.LogWarning("DoTerminationDialog");
			// When this flag is set, the SDK quit call replaces the base dialog and false is
			// returned.
			if(GameDefines.B_NeedCallSDKQuit) {
				TalkingDataGA.DoSDKCallQuit();
				return false;
			}
			return base.DoTerminationDialog();
        }
    }
}
