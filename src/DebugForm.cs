/*
 * Debug screen that lists labelled values from GetText and marks the selected row. With the first
 * row selected, two repeat-checked key bits lower or raise the funds in save_.lngs[0] by 10000.
 * Soft label 3 pops the form. ShowText displays a message for a limited number of frames.
 */
using form;
using java.lang;
using bririlin.unity.form;
using bririlin.unity.ui;
using main;

namespace form
{
	public class DebugForm : MyFormBase
	{
		public DebugForm() : base(5)
		{
		}

		internal string[][] GetText()
		{
			return new string[][]
			{
				new string[]
				{
					"資金",
					AppData.CommaSeparate(this.apdat_.save_.lngs[0]) + " 円"
				}
			};
		}

		public override bool Init()
		{
			this.apdat_ = AppData.GetInstance();
			this.canvas_ = Canvas.GetInstance();
			this.formMan_ = FormManager.GetInstance();
			this.canvas_.DecideKeyState();
			base.SetSoftLabel(AppData.softLabels_[0], AppData.softLabels_[3], null, null);
			this.state_ = 0;
			return true;
		}

		public override bool Update()
		{
			string[][] text = this.GetText();
			if (this.state_ == 0)
			{
				int num = 0;
				if (this.select_ == num++)
				{
					if (this.canvas_.CheckKeyRepeat(65536))
					{
						this.apdat_.save_.lngs[0] -= 10000L;
					}
					if (this.canvas_.CheckKeyRepeat(262144))
					{
						this.apdat_.save_.lngs[0] += 10000L;
					}
				}
				if (this.canvas_.CheckKeyRepeat(131072))
				{
					// num ends equal to the row count, so the modulo wraps select_. With one row,
					// select_ always stays 0.
					this.select_ = (this.select_ - 1 + num) % num;
				}
				if (this.canvas_.CheckKeyRepeat(524288))
				{
					this.select_ = (this.select_ + 1 + num) % num;
				}
				if (this.apdat_.IsPushSoftLabel(3))
				{
					return this.formMan_.Pop();
				}
			}
			return true;
		}

		public override void Draw(Graphics g)
		{
			string[][] text = this.GetText();
			g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
			g.FillRect(0f, 0f, 240f, 240f);
			if (this.state_ == 0)
			{
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				for (int i = 0; i < text.Length; i++)
				{
					g.DrawString(text[i][0], 20f, (float)(10 + i * 14));
					g.DrawString(text[i][1], 120f, (float)(10 + i * 14));
					if (this.select_ == i)
					{
						g.DrawString("○", 5f, (float)(10 + i * 14));
					}
				}
				// ShowText sets wait_ to 20, and each Draw counts it down, so the message appears
				// for 20 frames.
				if (this.wait_-- > 0)
				{
					g.SetColor(Graphics.GetColorOfRGB(0, 255, 255));
					g.DrawString(this.text_, 2f, 226f);
				}
			}
		}

		public override bool Resume()
		{
			return true;
		}

		public override bool Finish()
		{
			return true;
		}

		public override bool CheckMainWindow()
		{
			// Returns false, so this form does not count as a main window.
			return false;
		}

		private void ShowText(string str)
		{
			this.text_ = str;
			this.wait_ = 20;
		}

		public string text_ = string.Empty;

		public int wait_;

		private const int STATE_MAIN = 0;

		private AppData apdat_;

		private Canvas canvas_;

		private FormManager formMan_;

		private int select_;

		private int state_;
	}
}
