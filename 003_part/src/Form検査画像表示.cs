/*
 * Shows exam images in a docked InkPicture with inking disabled, driven entirely by Form検査画像. 画像表示
 * loads a file, and 画像クリア removes the image. ストローク表示 takes a bitmap, or else a metafile, from the
 * clipboard. 変更 scales the ink renderer once, by the ratio of this picture's size to the size of
 * the source ink control.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Ink;

namespace 電子カルテ
{
	/// <summary>
	/// Form検査画像表示 の概要の説明です。
	/// </summary>
	public class Form検査画像表示 : KarteControl.KarteForm
	{
		#region フィールド
		private Microsoft.Ink.InkPicture inkPicture1;
		#endregion
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Counts calls to 変更; scaling is applied only while it is 0.
		/// </summary>
		private int i = 0;			// 画像の大きさを変更するフラグ

		public Form検査画像表示()
		{
			InitializeComponent();
		}

		#region Windows フォーム デザイナで生成されたコード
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

		public Form検査画像表示(System.Windows.Forms.Form owner)
			: this()
		{
			this.Owner = owner;
		}

		/// <summary>
		/// デザイナサポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.inkPicture1 = new Microsoft.Ink.InkPicture();
			this.SuspendLayout();
			// 
			// inkPicture1
			// 
			this.inkPicture1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.inkPicture1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.inkPicture1.InkEnabled = false;
			this.inkPicture1.Location = new System.Drawing.Point(0, 0);
			this.inkPicture1.MarginX = -2147483648;
			this.inkPicture1.MarginY = -2147483648;
			this.inkPicture1.Name = "inkPicture1";
			this.inkPicture1.Size = new System.Drawing.Size(292, 273);
			this.inkPicture1.TabIndex = 0;
			// 
			// Form検査画像表示
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Controls.Add(this.inkPicture1);
			this.Name = "Form検査画像表示";
			this.ShowInTaskbar = false;
			this.Text = "検査画像表示";
			this.ResumeLayout(false);

		}
		#endregion
		//******************************
		// Name     : 			画像表示
		// <summary>
		/// 画像を表示
		/// </summary>
		// Date     	 :		2006/03/06
		//
		// Parameter		:
		// <param name="imgpath">画像のパス</param>
		//
		// Returns			:		なし
		//******************************
		public void 画像表示(string imgpath)
		{
			// The file is read fully into memory first, so the image is built from a MemoryStream
			// rather than from the file itself.
			this.inkPicture1.Image = Image.FromStream(new System.IO.MemoryStream(System.IO.File.ReadAllBytes(imgpath)));
			this.inkPicture1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// The cut keeps the backslash: "C:\a\b.jpg" gives "\b.jpg". A path without a backslash
			// makes LastIndexOf return -1, and Substring then throws.
			string imgname = imgpath.Substring(imgpath.LastIndexOf(@"\"));
			this.Text = "検査画像表示[" + imgname + "]";
		}
		//******************************
		// Name     : 			画像クリア
		// <summary>
		/// 表示画像のクリア
		/// </summary>
		// Date     	 :		2006/03/06
		//
		// Parameter		:
		// <param name="なし"></param>
		//
		// Returns			:		なし
		//******************************
		public void 画像クリア()
		{
			this.inkPicture1.Image = null;
		}
		/// <summary>
		/// 画面名称を入力し初期化を行います。
		/// </summary>
		/// <param name="name">画面名称</param>
		public void 初期処理( string name )
		{
		}
		//******************************
		// Name     : 			ストローク表示
		// <summary>
		/// 描かれたストロークを表示
		/// </summary>
		// Date     	 :		2006/03/06
		//
		// Parameter		:
		// <param name="なし"></param>
		//
		// Returns			:		なし
		//******************************
		public void ストローク表示()
		{
			try
			{
				System.Windows.Forms.IDataObject data = System.Windows.Forms.Clipboard.GetDataObject();
				System.Drawing.Image pic;
				// The Bitmap format is tried first; the MetafilePict format is used only when no
				// bitmap is found.
				pic=(System.Drawing.Image)data.GetData( System.Windows.Forms.DataFormats.Bitmap );
				if(pic != null)
				{
					this.Init();
					this.inkPicture1.Image=pic;
					this.Invalidate(true);
				}
				else
				{
					pic=(System.Drawing.Image)data.GetData( System.Windows.Forms.DataFormats.MetafilePict );					if(pic != null)
						{
							this.Init();
							this.inkPicture1.Image=pic;
							this.Invalidate(true);
						}
					}
			}
			catch(Exception ex)
				{
					共通処理.ErrProc( this.Name + "ストローク表示", ex.Message );
				}
		}
		// サイズの変更設定　20120608
		public void 変更( int ww, int hh )
		{
			if ( i == 0 )	//初期値入力時のみ変更
			{
				// For example, a 292-pixel picture with a source width of 584 gives a ratio of
				// 0.5. A ratio is 0 only when this picture's own size is 0; a source size of 0
				// gives infinity instead.
				float wdrawrateG = ( float ) this.inkPicture1.Width / ( float ) ww;
				float wdrawrateH = ( float ) this.inkPicture1.Height / ( float ) hh;
				if ( wdrawrateG == 0 || wdrawrateH == 0 )
				{
					return;
				}
					this.inkPicture1.Renderer.Scale( wdrawrateG, wdrawrateH );  //初期値入力
			}
			// The counter grows on every call, so later resizes never rescale the renderer again.
			i++;	//変更している
		}
	}
}
