/*
 * Owner-drawn menu item that carries a colour and a pen-size choice, plus layout constants and a
 * text helper for painting it.
 */
using System.Drawing;
using System.Windows.Forms;
 
namespace KarteControl
{
	/// <summary>
	/// MenuItem の概要の説明です。
	/// </summary>
	public class KarteMenuItem : MenuItem
	{
        #region 定義変数
        /// <summary>
        /// 描画用メニュー情報
        /// </summary>
		private const int imageHeight = 16;
		private const int imageWidth = 16;
		private const int topMargin = 1;
		private const int leftMargin = 2;
		private const int intervalImageAndText = 4;
		private const int rightMargin = 20;
		/// <summary>
		/// Text starts after the left margin, a 16-pixel image and the gap: 2 + 16 + 4 = 22 pixels.
		/// widthExceptText adds the 20-pixel right margin, giving 42 pixels on top of the text
		/// width.
		/// </summary>
		private const int textLeft = leftMargin + imageWidth + intervalImageAndText;
		private const int widthExceptText = leftMargin + imageWidth + intervalImageAndText + rightMargin;

        public enum enumPenSize { None, thin, middle, thick };
        private Color _Color = new Color();
        private enumPenSize _PenSize = enumPenSize.None;
        /// <summary>
        /// Only the Color setter sets this to true; the initial _Color is an empty Color.
        /// </summary>
        private bool _ColorSet = false;
        #endregion

        #region プロパティ
        public Color Color
		{
			get 
			{
				return _Color;
			}
			set 
			{
				_Color = value;
				_ColorSet = true;
			}
		}

		public enumPenSize PenSize
		{
			get 
			{
				return _PenSize;
			}
			set 
			{
				_PenSize = value;
			}
		}
        #endregion

        public KarteMenuItem()
		{
			// OwnerDraw makes Windows Forms raise measure and draw events for this item instead of
			// painting it itself.
			this.OwnerDraw = true;
		}

		private static void DrawMenuText(DrawItemEventArgs e, string text, Brush textBrush, PointF point, StringFormat sf)
		{
			// Disabled items get a light copy drawn one pixel down and to the right before the
			// main text, which gives an embossed look.
			if ((e.State & DrawItemState.Disabled) != 0)
			{
				// 影になる部分
				e.Graphics.DrawString(text, SystemInformation.MenuFont, SystemBrushes.ControlLightLight, point.X + 1, point.Y + 1, sf);
			}

			// 文字部分
			e.Graphics.DrawString(text, SystemInformation.MenuFont, textBrush, point, sf);
		}
	}
}
