using System;
using System.Drawing;
using System.Windows.Forms;

namespace 電子カルテ
{
	/// <summary>
	/// UserControl診療図: the examination diagram. The pen (the same pen tool as UserControl検査画像) draws on a
	/// white picture; 貼付 puts the picture with its ink on the clipboard as a Bitmap and raises OnExit, on which the
	/// host adds the clipboard to the chart. Closing the host's window without 貼付 adds nothing.
	/// </summary>
	public class UserControl診療図 : System.Windows.Forms.UserControl
	{
		public delegate void ExitHandler();
		public event ExitHandler OnExit;

		private KarteControl.KarteTool karteTool1;
		private Microsoft.Ink.InkPicture inkPicture診療図;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button button貼付;

		public UserControl診療図()
		{
			InitializeComponent();
			// A black pen of size 1, as the examination image starts; ink is taken once Init has run.
			karteTool1_MarkerClick(1, Color.Black);
			inkPicture診療図.InkEnabled = false;
		}

		#region コンポーネント デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.karteTool1 = new KarteControl.KarteTool();
			this.inkPicture診療図 = new Microsoft.Ink.InkPicture();
			this.panel1 = new System.Windows.Forms.Panel();
			this.button貼付 = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// karteTool1
			// 
			this.karteTool1.Dock = System.Windows.Forms.DockStyle.Top;
			this.karteTool1.Name = "karteTool1";
			this.karteTool1.PenOnly = true;
			this.karteTool1.Size = new System.Drawing.Size(480, 26);
			this.karteTool1.TabIndex = 0;
			this.karteTool1.EraserClick += new KarteControl.KarteTool.EraserClickHandler(this.karteTool1_EraserClick);
			this.karteTool1.MarkerClick += new KarteControl.KarteTool.SizeColorClickHandler(this.karteTool1_MarkerClick);
			// 
			// inkPicture診療図
			// 
			this.inkPicture診療図.BackColor = System.Drawing.Color.White;
			this.inkPicture診療図.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.inkPicture診療図.Dock = System.Windows.Forms.DockStyle.Fill;
			this.inkPicture診療図.Name = "inkPicture診療図";
			this.inkPicture診療図.TabIndex = 1;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.button貼付);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(480, 32);
			this.panel1.TabIndex = 2;
			// 
			// button貼付
			// 
			this.button貼付.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.button貼付.Location = new System.Drawing.Point(392, 4);
			this.button貼付.Name = "button貼付";
			this.button貼付.Size = new System.Drawing.Size(80, 24);
			this.button貼付.TabIndex = 0;
			this.button貼付.Text = "貼付";
			this.button貼付.Click += new System.EventHandler(this.button貼付_Click);
			// 
			// UserControl診療図
			// 
			this.Controls.Add(this.inkPicture診療図);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.karteTool1);
			this.Name = "UserControl診療図";
			this.Size = new System.Drawing.Size(480, 285);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Clears the drawing and takes ink with the pen.
		/// </summary>
		public void Init()
		{
			inkPicture診療図.Ink.DeleteStrokes();
			inkPicture診療図.InkEnabled = true;
		}

		private void button貼付_Click(object sender, System.EventArgs e)
		{
			try
			{
				Bitmap bmp = new Bitmap(inkPicture診療図.ClientSize.Width, inkPicture診療図.ClientSize.Height);
				inkPicture診療図.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
				Clipboard.SetImage(bmp);
				if (OnExit != null) OnExit();
			}
			catch (Exception ex)
			{
				共通処理.ErrProc(this.Name + "button貼付_Click", ex.Message);
			}
		}

		private void karteTool1_MarkerClick(int iSize, Color selColor)
		{
			inkPicture診療図.EditingMode = Microsoft.Ink.InkOverlayEditingMode.Ink;
			inkPicture診療図.DefaultDrawingAttributes.Color = selColor;
			inkPicture診療図.DefaultDrawingAttributes.PenTip = Microsoft.Ink.PenTip.Ball;
			// the pen sizes of UserControl検査画像: size 1, 2, 3 give 5, 120, 245 in ink space
			inkPicture診療図.DefaultDrawingAttributes.Width = (float)(100 * (iSize - 1) + 5 * (Math.Pow(iSize, 2)));
			inkPicture診療図.DefaultDrawingAttributes.Height = inkPicture診療図.DefaultDrawingAttributes.Width;
			inkPicture診療図.DefaultDrawingAttributes.AntiAliased = false;
			inkPicture診療図.DefaultDrawingAttributes.Transparency = (byte)0;
		}

		private void karteTool1_EraserClick()
		{
			inkPicture診療図.EditingMode = Microsoft.Ink.InkOverlayEditingMode.Delete;
			inkPicture診療図.EraserMode = Microsoft.Ink.InkOverlayEraserMode.StrokeErase;
		}
	}
}
