/*
 * Lists the image files (.bmp, .jpg, .png, .gif) in one folder of a patient's record as a
 * scrolling column of thumbnails, and shows the chosen image in an ink picture where the pen can
 * draw over it. 初期処理 stores the record date and number and calls サムネイル画像一覧表示, which clears ink and
 * old thumbnails, gathers paths with searchdir and hands them to mkrPicboxes to build the column.
 * A thumbnail click stores its path in 共変.検査画像path, raises OnDO_Click, loads the full image and
 * enables ink. The scroll bar slides panel1 inside panel2, the toolbar switches between pen and
 * stroke eraser, and each finished stroke raises ストローク.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Resources;

namespace 電子カルテ
{
    public class UserControl検査画像 : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Together with カルテのナンバー this picks the folder; while either is empty the list is always
        /// left empty.
        /// </summary>
        public string カルテの年月日 = "";
        string カルテのナンバー = "";
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.VScrollBar vScrollBar1;
        /// <summary>
        /// Last recorded size of the ink picture, used as the base for the renderer scale on the
        /// next resize.
        /// </summary>
        private float width, height;
        /// <summary>
        /// Thumbnails from the latest mkrPicboxes call, in the same order as the paths it was
        /// given.
        /// </summary>
        private PictureBox[] pictureBox = null;
        public string imgpath = "";
        #region デリゲート
        public delegate void ButtonHandler();
        private ButtonHandler onDoClickHandler;
        /// <summary>
        /// OnDO_Click and 履歴画像クリア are raised without a subscriber check, so each needs a handler
        /// before a thumbnail click or 初期処理 respectively.
        /// </summary>
        public event ButtonHandler OnDO_Click
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                onDoClickHandler = (ButtonHandler)System.Delegate.Combine(onDoClickHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                onDoClickHandler = (ButtonHandler)System.Delegate.Remove(onDoClickHandler, value);
            }
        }
        private ButtonHandler 履歴画像クリアHandler;
        public event ButtonHandler 履歴画像クリア
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                履歴画像クリアHandler = (ButtonHandler)System.Delegate.Combine(履歴画像クリアHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                履歴画像クリアHandler = (ButtonHandler)System.Delegate.Remove(履歴画像クリアHandler, value);
            }
        }
        private ButtonHandler ストロークHandler;
        public event ButtonHandler ストローク
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                ストロークHandler = (ButtonHandler)System.Delegate.Combine(ストロークHandler, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                ストロークHandler = (ButtonHandler)System.Delegate.Remove(ストロークHandler, value);
            }
        }
        #endregion

        /// <summary> 必要なデザイナ変数です。</summary>
		private System.ComponentModel.Container components = null;
        private KarteControl.KarteTool karteTool1;
        private Panel panel3;
        public Microsoft.Ink.InkPicture inkPictureタブレットPC表示用;
        private enum PenSize
        {
            Thin = 10,
            Medium = 80,
            Thick = 150
        }
        /// <summary>
        /// Sets a size-1 black pen (width 5) and keeps ink off until an image is chosen, then
        /// records the starting size for resize scaling.
        /// </summary>
        public UserControl検査画像()
		{
			// この呼び出しは、Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();
            karteTool1_MarkerClick(1, Color.Black);
            inkPictureタブレットPC表示用.InkEnabled = false;
            height = inkPictureタブレットPC表示用.Height;
            width = inkPictureタブレットPC表示用.Width;
        }

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// コード エディタで、このメソッドの内容を
		/// 変更しないでください。
		/// </summary>
		private void InitializeComponent()
        {
            this.panel2 = new System.Windows.Forms.Panel();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.karteTool1 = new KarteControl.KarteTool();
            this.panel3 = new System.Windows.Forms.Panel();
            this.inkPictureタブレットPC表示用 = new Microsoft.Ink.InkPicture();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.vScrollBar1);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(90, 312);
            this.panel2.TabIndex = 1;
            this.panel2.Resize += new System.EventHandler(this.panel2_Resize);
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Dock = System.Windows.Forms.DockStyle.Right;
            this.vScrollBar1.LargeChange = 1;
            this.vScrollBar1.Location = new System.Drawing.Point(70, 0);
            this.vScrollBar1.Maximum = 0;
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(16, 308);
            this.vScrollBar1.TabIndex = 2;
            this.vScrollBar1.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(96, 112);
            this.panel1.TabIndex = 1;
            this.panel1.Resize += new System.EventHandler(this.panel1_Resize);
            // 
            // karteTool1
            // 
            this.karteTool1.Dock = System.Windows.Forms.DockStyle.Top;
            this.karteTool1.Location = new System.Drawing.Point(90, 0);
            this.karteTool1.Name = "karteTool1";
            this.karteTool1.PenOnly = true;
            this.karteTool1.Size = new System.Drawing.Size(414, 26);
            this.karteTool1.TabIndex = 2;
            this.karteTool1.EraserClick += new KarteControl.KarteTool.EraserClickHandler(this.karteTool1_EraserClick);
            this.karteTool1.MarkerClick += new KarteControl.KarteTool.SizeColorClickHandler(this.karteTool1_MarkerClick);
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Controls.Add(this.inkPictureタブレットPC表示用);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(90, 26);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(414, 286);
            this.panel3.TabIndex = 3;
            // 
            // inkPictureタブレットPC表示用
            // 
            this.inkPictureタブレットPC表示用.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inkPictureタブレットPC表示用.Location = new System.Drawing.Point(0, 0);
            this.inkPictureタブレットPC表示用.MarginX = -2147483648;
            this.inkPictureタブレットPC表示用.MarginY = -2147483648;
            this.inkPictureタブレットPC表示用.Name = "inkPictureタブレットPC表示用";
            this.inkPictureタブレットPC表示用.Size = new System.Drawing.Size(410, 282);
            this.inkPictureタブレットPC表示用.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.inkPictureタブレットPC表示用.TabIndex = 6;
            this.inkPictureタブレットPC表示用.Resize += new System.EventHandler(this.inkPictureタブレットPC表示用_Resize);
            this.inkPictureタブレットPC表示用.Stroke += new Microsoft.Ink.InkCollectorStrokeEventHandler(this.inkPictureタブレットPC表示用_Stroke);
            // 
            // UserControl検査画像
            // 
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.karteTool1);
            this.Controls.Add(this.panel2);
            this.Name = "UserControl検査画像";
            this.Size = new System.Drawing.Size(504, 312);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion


        #region 初期処理

        /// <summary>
        /// Remembers the record date and number for later calls of the one-argument overload, then
        /// rebuilds the thumbnails.
        /// </summary>
        public void 初期処理(string Vsタイトル, string カルテの年月日, string カルテのナンバー)
        {
            this.カルテの年月日 = カルテの年月日;
            this.カルテのナンバー = カルテのナンバー;
            サムネイル画像一覧表示();
        }
        /// <summary>
        /// Rebuilds from the date and number already stored, so before the three-argument call it
        /// finds no folder.
        /// </summary>
        public void 初期処理(string Vsタイトル)
        {
            サムネイル画像一覧表示();
        }
        #endregion

        #region 一覧表示
        /// <summary>
        /// Clears the previous display and shows thumbnails for the current record folder; any
        /// exception is passed to 共通処理.ErrProc instead of being thrown.
        /// </summary>
        private void サムネイル画像一覧表示()
        {
            try
            {
                int j;
                string[] imgpathes = new string[0];

                //    フォームイレイズ
                inkPictureタブレットPC表示用.Ink.DeleteStrokes();
                inkPictureタブレットPC表示用.InkEnabled = false;
                // Walks backward so removing a control does not shift the indices still to visit;
                // each thumbnail's image is disposed along with it.
                for (j = panel1.Controls.Count - 1; j >= 0; j--)
                {
                    Control c = panel1.Controls[j];
                    panel1.Controls.RemoveAt(j);
                    PictureBox oldPb = c as PictureBox;
                    if (oldPb != null && oldPb.Image != null) oldPb.Image.Dispose();
                    c.Dispose();
                }

                // Replaces the shared 共変.カルテ with a fresh ten-element array on every rebuild.
                共変.カルテ = new 共構_カルテ[10];

                if (カルテの年月日 != "" && カルテのナンバー != "")
                {
                    // Path is <startup dir>\data\患者\<patient ID>\<date>\<number>.
                    string dir_intest = 共変.環境.Dir起動 + "\\data\\患者\\" + 共変.環境.患者ID + "\\" + カルテの年月日 + "\\" + カルテのナンバー;
                    DirectoryInfo qdir = new DirectoryInfo(dir_intest);
                    if (qdir.Exists)
                    {
                        // A missing folder leaves imgpathes as the empty array, which mkrPicboxes
                        // treats as nothing to show.
                        imgpathes = searchdir(dir_intest);
                    }
                }

                mkrPicboxes(imgpathes);
            }
            catch (Exception ex)
            {
                共通処理.ErrProc(this.Name + "サムネイル画像一覧表示", ex.Message);
            }

        }

        /// <summary>
        /// Uses two passes over the same listing: the first counts matching files to size the
        /// array, the second fills it. Extensions are lowered first, so "scan.JPG" matches. Paths
        /// come back in the order Directory.GetFiles returns them.
        /// </summary>
        private string[] searchdir(string sd)
        {
            int j = 0;
            foreach (string f in System.IO.Directory.GetFiles(sd, "*"))
            {
                if (System.IO.Path.GetExtension(f).ToLower().Equals(".bmp") ||
                    System.IO.Path.GetExtension(f).ToLower().Equals(".jpg") ||
                    System.IO.Path.GetExtension(f).ToLower().Equals(".png") ||
                    System.IO.Path.GetExtension(f).ToLower().Equals(".gif"))
                    j++;
            }

            string[] nu = new string[j];
            j = 0;
            foreach (string f in System.IO.Directory.GetFiles(sd, "*"))
            {
                if (System.IO.Path.GetExtension(f).ToLower().Equals(".bmp") ||
                    System.IO.Path.GetExtension(f).ToLower().Equals(".jpg") ||
                    System.IO.Path.GetExtension(f).ToLower().Equals(".png") ||
                    System.IO.Path.GetExtension(f).ToLower().Equals(".gif"))
                {
                    nu[j] = f;
                    j++;
                }
            }
            return nu;
        }

        /// <summary>
        /// Resets scrolling, clears old thumbnails, the displayed image and the history (via
        /// 履歴画像クリア) before laying out one 50x50 box per path.
        /// </summary>
        private void mkrPicboxes(string[] imgpathes)
        {
            int j = 0, pbtop = 0;

            // Back to the top before the old content goes, so panel1 is not left shifted by the
            // earlier scroll position.
            vScrollBar1.Value = 0;
            for (j = panel1.Controls.Count - 1; j >= 0; j--)
            {
                Control c = panel1.Controls[j];
                panel1.Controls.RemoveAt(j);
                PictureBox oldPb = c as PictureBox;
                if (oldPb != null && oldPb.Image != null) oldPb.Image.Dispose();
                c.Dispose();
            }
            inkPictureタブレットPC表示用.Image = null;
            履歴画像クリアHandler();

            // 履歴がない場合は戻る
            if (imgpathes.Length <= 0)
            {
                return;
            }
            //画像表示
            pictureBox = new PictureBox[imgpathes.Length];

            // Boxes sit 60 apart starting at 10: with three paths the tops are 10, 70 and 130, and
            // pbtop ends at 130+50+10 = 190.
            for (j = 0; j < imgpathes.Length; j++)
            {

                pictureBox[j] = new PictureBox();
                pictureBox[j].Left = 10;
                pictureBox[j].Top = (10 + (j * 60));
                // The full path is kept in Name so the click handler can reload the image at full
                // size.
                pictureBox[j].Name = imgpathes[j];
                pictureBox[j].Size = new Size(50, 50);
                pbtop = pictureBox[j].Top + pictureBox[j].Height + 10;
                pictureBox[j].TabIndex = j;
                pictureBox[j].TabStop = false;
                pictureBox[j].BorderStyle = BorderStyle.FixedSingle;
                // Reading the bytes into a MemoryStream means the image file itself is not held
                // open by the Image.
                pictureBox[j].Image = System.Drawing.Image.FromStream(new MemoryStream(File.ReadAllBytes(imgpathes[j])));
                pictureBox[j].Click += new EventHandler(pictureBox_Click);
                pictureBox[j].SizeMode = PictureBoxSizeMode.StretchImage;
                panel1.Controls.Add(pictureBox[j]);

            }
            panel1.Top = 0;
            // Setting the height fires panel1_Resize, which decides whether the scroll bar is
            // needed.
            panel1.Height = pbtop;

            // 60=10+50
            vScrollBar1.SmallChange = 60;
        }
        /// <summary>
        /// Strokes are removed first, and the path is stored before OnDO_Click so its subscribers
        /// can read 共変.検査画像path.
        /// </summary>
        private void pictureBox_Click(Object sender, EventArgs e)
        {
            //    フォームイレイズ
            inkPictureタブレットPC表示用.Ink.DeleteStrokes();
            PictureBox pb = (PictureBox)sender;
            共変.検査画像path = pb.Name;
            onDoClickHandler();

            //image表示      
            inkPictureタブレットPC表示用.Image = System.Drawing.Image.FromStream(new MemoryStream(File.ReadAllBytes(pb.Name)));
            inkPictureタブレットPC表示用.InkEnabled = true;
        }

        #endregion

        #region 各イベント

        /// <summary>
        /// The bar is on only when the thumbnail column is taller than its frame. With Maximum =
        /// panel1 height and LargeChange = panel2 height the largest reachable value is the
        /// overflow plus one: panel1 190 and panel2 120 give 71.
        /// </summary>
        private void panel1_Resize(object sender, System.EventArgs e)
        {
            if (this.panel1.Height > this.panel2.Height)
            {
                this.vScrollBar1.Enabled = true;
                this.vScrollBar1.Maximum = this.panel1.Height;
                this.vScrollBar1.LargeChange = this.panel2.Height;
            }
            else
            {
                this.vScrollBar1.Enabled = false;
                this.vScrollBar1.Maximum = 0;
            }
        }

        /// <summary>
        /// Same rule as panel1_Resize, re-run when the frame's height changes instead of the
        /// column's.
        /// </summary>
        private void panel2_Resize(object sender, System.EventArgs e)
        {
            if (this.panel1.Height > this.panel2.Height)
            {
                this.vScrollBar1.Enabled = true;
                this.vScrollBar1.Maximum = this.panel1.Height;
                this.vScrollBar1.LargeChange = this.panel2.Height;
            }
            else
            {
                this.vScrollBar1.Enabled = false;
                this.vScrollBar1.Maximum = 0;
            }

        }

        private void vScrollBar1_ValueChanged(object sender, System.EventArgs e)
        {
            // Scrolling moves panel1 up by the bar value rather than moving each thumbnail.
            panel1.Top = 0 - vScrollBar1.Value;
        }
        /// <summary>
        /// Pen width and height come from 100*(iSize-1) + 5*iSize²: size 1 gives 5, size 2 gives
        /// 120, size 3 gives 245. Transparency 0 draws fully opaque ink.
        /// </summary>
        private void karteTool1_MarkerClick(int iSize, Color selColor)
        {
            this.inkPictureタブレットPC表示用.EditingMode = Microsoft.Ink.InkOverlayEditingMode.Ink;
            this.inkPictureタブレットPC表示用.DefaultDrawingAttributes.Color = selColor;
            this.inkPictureタブレットPC表示用.DefaultDrawingAttributes.PenTip = Microsoft.Ink.PenTip.Ball;

            this.inkPictureタブレットPC表示用.DefaultDrawingAttributes.Width = (float)(100 * (iSize - 1) + 5 * (Math.Pow(iSize, 2)));
            this.inkPictureタブレットPC表示用.DefaultDrawingAttributes.Height = (float)(100 * (iSize - 1) + 5 * (Math.Pow(iSize, 2)));
            this.inkPictureタブレットPC表示用.DefaultDrawingAttributes.AntiAliased = false;

            this.inkPictureタブレットPC表示用.DefaultDrawingAttributes.Transparency = (byte)0;
        }
        /// <summary>
        /// Only acts once ink is enabled, i.e. after an image was chosen; stroke erase deletes
        /// whole strokes touched by the eraser.
        /// </summary>
        private void karteTool1_EraserClick()
        {
            if (this.inkPictureタブレットPC表示用.InkEnabled == true)
            {
                this.inkPictureタブレットPC表示用.EditingMode = Microsoft.Ink.InkOverlayEditingMode.Delete;
                this.inkPictureタブレットPC表示用.EraserMode = Microsoft.Ink.InkOverlayEraserMode.StrokeErase;
            }
        }
        /// <summary>
        /// Scales the ink rendering by the ratio to the last recorded size, then records the new
        /// size so the next call scales by the change alone: 410 wide becoming 820 gives xScale 2.
        /// </summary>
        private void inkPictureタブレットPC表示用_Resize(object sender, System.EventArgs e)
        {
            if ((width > 0) && (height > 0) && (inkPictureタブレットPC表示用.Width > 0) && (inkPictureタブレットPC表示用.Height > 0))
            {
                float xScale = ((float)inkPictureタブレットPC表示用.Width) / (float)width;
                float yScale = ((float)inkPictureタブレットPC表示用.Height) / (float)height;
                if ((xScale != 0f) && (yScale != 0f))
                {
                    inkPictureタブレットPC表示用.Renderer.Scale(xScale, yScale);
                    height = inkPictureタブレットPC表示用.Height;
                    width = inkPictureタブレットPC表示用.Width;
                }
            }
        }
        /// <summary>
        /// Forwards each completed stroke to ストローク subscribers, if any.
        /// </summary>
        private void inkPictureタブレットPC表示用_Stroke(object sender, Microsoft.Ink.InkCollectorStrokeEventArgs e)
        {
            if(ストロークHandler!=null)
                ストロークHandler();
        }

        #endregion



    }
}
