/*
 * User control that shows KarteConsult rows in a scrolling panel under a KarteToolMonsin toolbar
 * and lets the user build and rearrange them. SetConsult rebuilds the rows from a Set, toolbar
 * handlers add, move, cut, copy, paste and remove rows, and GetSetData or GetSelectedString read
 * them back. ConsultData keeps the rows in logical order and SelectConsult holds the selected
 * index. Each change restacks the rows, and kc_OnSelect re-enables toolbar buttons to match the
 * selection. Cut and Copy store a snapshot row that Paste inserts.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
 
namespace KarteControl
{
	/// <summary>
	/// KarteMonsin の概要の説明です。
	/// </summary>
	public class KarteMonsin : System.Windows.Forms.UserControl
	{
        #region コントロール変数
        private System.Windows.Forms.Panel panel問診内容;
		private KarteControl.KarteToolMonsin karteToolMonsin1;
		#endregion

        #region メンバー変数
        /// <summary>
        /// 必須コンポーネント デザイナ変数です。
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Rows in display order. Up and Down reorder this list, not the panel's Controls
        /// collection, so GetSetData and GetSelectedString follow it.
        /// </summary>
        private System.Collections.ArrayList ConsultData;
        /// <summary>
        /// Widest ControlWidth seen among the rows; SetControlSize only ever raises it, and
        /// SetConsult resets it to 0 before loading.
        /// </summary>
        private int iMaxConsultWidth;
        /// <summary>
        /// Snapshot row filled by Cut or Copy and added as a live row by Paste.
        /// </summary>
        private KarteConsult 保存用KarteConsult = null;

        private bool b共通フラグ = false;     // 問診済みのテンプレートを使い回す時のロックフラグ
        /// <summary>
        /// Index into ConsultData of the selected row, or -1 when none. The Up, Down, Cut, Copy and
        /// Sakujo handlers index ConsultData with it directly, so they must only run while a row is
        /// selected.
        /// </summary>
        private int SelectConsult = -1;
        private bool _EditMode = false;
        private bool _ReadOnly = false;


        /// <summary>
        /// Raised when a row's textBox数値 is double-clicked, passing that text box on to the host.
        /// </summary>
        public delegate void SuutiDubbleClickHandler(TextBox textBox数値);
        public event SuutiDubbleClickHandler OnSuutiDubbleClick;
        #endregion

        #region プロパティー
        public bool EditMode
		{
			get 
			{
				return _EditMode;
			}
			set 
			{
				_EditMode = value;
			}
		}

		public bool ReadOnly
		{
			get
			{
				return _ReadOnly;
			}
			set
			{
				_ReadOnly = value;
                // Read-only hides the toolbar, so nothing can be added or rearranged through it;
                // rows take this value only when SetConsult creates them.
                karteToolMonsin1.Visible = ! _ReadOnly;
			}
		}
        #endregion

        #region コンポーネント デザイナで生成されたコード
        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel問診内容 = new System.Windows.Forms.Panel();
            this.karteToolMonsin1 = new KarteControl.KarteToolMonsin();
            this.SuspendLayout();
            // 
            // panel問診内容
            // 
            this.panel問診内容.AutoScroll = true;
            this.panel問診内容.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel問診内容.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel問診内容.Location = new System.Drawing.Point(0, 28);
            this.panel問診内容.Name = "panel問診内容";
            this.panel問診内容.Size = new System.Drawing.Size(328, 348);
            this.panel問診内容.TabIndex = 8;
            this.panel問診内容.Resize += new System.EventHandler(this.panel問診内容_Resize);
            // 
            // karteToolMonsin1
            // 
            this.karteToolMonsin1.Dock = System.Windows.Forms.DockStyle.Top;
            this.karteToolMonsin1.IsCopy = false;
            this.karteToolMonsin1.IsCut = false;
            this.karteToolMonsin1.IsDown = false;
            this.karteToolMonsin1.IsPaste = false;
            this.karteToolMonsin1.IsSakujo = false;
            this.karteToolMonsin1.IsUp = false;
            this.karteToolMonsin1.Location = new System.Drawing.Point(0, 0);
            this.karteToolMonsin1.Name = "karteToolMonsin1";
            this.karteToolMonsin1.Size = new System.Drawing.Size(328, 28);
            this.karteToolMonsin1.TabIndex = 7;
            this.karteToolMonsin1.TreeViewMode = false;
            this.karteToolMonsin1.UpDown = true;
            this.karteToolMonsin1.DownClick += new KarteControl.KarteToolMonsin.ToolButtonClickHandler(this.karteToolMonsin1_DownClick);
            this.karteToolMonsin1.PasteClick += new KarteControl.KarteToolMonsin.ToolButtonClickHandler(this.karteToolMonsin1_PasteClick);
            this.karteToolMonsin1.SuutiClick += new KarteControl.KarteToolMonsin.ToolButtonClickHandler(this.karteToolMonsin1_SuutiClick);
            this.karteToolMonsin1.CopyClick += new KarteControl.KarteToolMonsin.ToolButtonClickHandler(this.karteToolMonsin1_CopyClick);
            this.karteToolMonsin1.UpClick += new KarteControl.KarteToolMonsin.ToolButtonClickHandler(this.karteToolMonsin1_UpClick);
            this.karteToolMonsin1.SakujoClick += new KarteControl.KarteToolMonsin.ToolButtonClickHandler(this.karteToolMonsin1_SakujoClick);
            this.karteToolMonsin1.ComboClick += new KarteControl.KarteToolMonsin.ToolButtonClickHandler(this.karteToolMonsin1_ComboClick);
            this.karteToolMonsin1.CutClick += new KarteControl.KarteToolMonsin.ToolButtonClickHandler(this.karteToolMonsin1_CutClick);
            this.karteToolMonsin1.RadioClick += new KarteControl.KarteToolMonsin.ToolButtonClickHandler(this.karteToolMonsin1_RadioClick);
            // 
            // KarteMonsin
            // 
            this.Controls.Add(this.panel問診内容);
            this.Controls.Add(this.karteToolMonsin1);
            this.Name = "KarteMonsin";
            this.Size = new System.Drawing.Size(328, 376);
            this.Resize += new System.EventHandler(this.KarteMonsin_Resize);
            this.Load += new System.EventHandler(this.KarteMonsin_Load);
            this.ResumeLayout(false);

        }
        #endregion

        public KarteMonsin()
		{
			// この呼び出しは、Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();
		}

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 画面描画
        /// </summary>
        private void KarteMonsin_Load(object sender, System.EventArgs e)
        {
            // Load starts from an empty list, a fresh ConsultData and every row button disabled.
            this.ClearAll();
        }

        /// <summary>
        /// リサイズ
        /// </summary>
        private void KarteMonsin_Resize(object sender, System.EventArgs e)
        {
            // Width is held at a minimum of 98 pixels, and the toolbar height steps with width:
            // below 124 it is 84, below 224 it is 54, otherwise 26. For example, a width of 150
            // gives 54.
            if (this.Width < 98)
            {
                this.Width = 98;
            }

            if (this.Width < 124)
            {
                this.karteToolMonsin1.Height = 84;
            }
            else if (this.Width < 224)
            {
                this.karteToolMonsin1.Height = 54;
            }
            else
            {
                this.karteToolMonsin1.Height = 26;
            }
        }

        private void panel問診内容_Resize(object sender, System.EventArgs e)
        {
            SetControlSize();
        }

        /// <summary>
        /// 大きさのセット
        /// </summary>
        private void SetControlSize()
        {
            // The first pass raises iMaxConsultWidth to the largest row ControlWidth, and the
            // second makes every row the larger of that and the panel width. A 300-pixel panel
            // with a 350-pixel widest row sets all rows to 350 and AutoScroll adds a horizontal
            // bar; a 400-pixel panel sets them to 400. Every panel child is cast to KarteConsult.
            for (int i = 0; i < this.panel問診内容.Controls.Count; i++)
            {
                KarteConsult kr = (KarteConsult)this.panel問診内容.Controls[i];
                if (kr.ControlWidth > this.iMaxConsultWidth)
                {
                    this.iMaxConsultWidth = kr.ControlWidth;
                }
            }

            for (int i = 0; i < this.panel問診内容.Controls.Count; i++)
            {
                if (this.panel問診内容.Width < this.iMaxConsultWidth)
                {
                    this.panel問診内容.Controls[i].Width = this.iMaxConsultWidth;
                }
                else
                {
                    this.panel問診内容.Controls[i].Width = this.panel問診内容.Width;    
                }
            }
        }

        /// <summary>
        /// コントロールセット
        /// </summary>
        public void SetConsult(Set SetData, bool bFlg)
        {
            // Clearing first disposes the old rows and disables the buttons. A null Set leaves the
            // control empty with buttons off, while a Set with no DataCollection still enables the
            // three add buttons. bFlg locks the buttons in kc_OnSelect unless EditMode is on.
            ClearAll();

            b共通フラグ = bFlg;

            if (SetData == null)
            {
                return;
            }

            karteToolMonsin1.Is数値Add = true;
            karteToolMonsin1.IsコンボAdd = true;
            karteToolMonsin1.IsラジオAdd = true;

            if (SetData.DataCollection == null)
            {
                return;
            }

            this.iMaxConsultWidth = 0;

            // Hiding the panel while rows are added avoids a relayout and repaint per row. Each
            // row sits at i times its height and takes a TabIndex just after the toolbar's.
            this.panel問診内容.Visible = false;
            for (int i = 0; i < SetData.DataCollection.Length; i++)
            {
                KarteConsult kr = new KarteConsult();
                kr.Left = 0;
                kr.Top = i * kr.Height;
                kr.Text = SetData.DataCollection[i].Text;
                kr.Unit = SetData.DataCollection[i].Unit;
                kr.SetComboData(SetData.DataCollection[i].Combo);
                kr.EditMode = SetData.DataCollection[i].Mode;
                kr.Answer = SetData.DataCollection[i].Answer;
                kr.IsChecked = SetData.DataCollection[i].Checked;
                kr.TabIndex = karteToolMonsin1.TabIndex  + i + 1;
                kr.OnSelect += new KarteConsult.SelectHandler(kc_OnSelect);
                kr.OnSuutiDubbleClick += new KarteConsult.SuutiDubbleClickHandler(kc_OnSuutiDubbleClick);
                kr.Edit = this.EditMode;
                kr.ReadOnly = this.ReadOnly;
                this.panel問診内容.Controls.Add(kr);
                ConsultData.Add(kr);
            }
            this.panel問診内容.Visible = true;

            SetControlSize();
        }

        public Set GetSetData()
        {
            // Builds a new Set in ConsultData order, copying each row's text, mode, unit, combo
            // items, answer and check state. ConsultData is null only before ClearAll has run.
            Set set = new Set();
            if (this.ConsultData == null)
            {
                return set;
            }
            for (int i = 0; i < this.ConsultData.Count; i++)
            {
                Data data = new Data();
                KarteConsult kr = (KarteConsult)this.ConsultData[i];
                data.Text = kr.Text;
                data.Mode = kr.EditMode;
                data.Unit = kr.Unit;
                data.Combo = kr.GetComboData();
                data.Answer = kr.Answer;
                data.Checked = kr.IsChecked;
                set.Add(data);
            }

            return set;
        }

        /// <summary>
        /// クリア
        /// ・配置情報の全クリア
        /// </summary>
        public void ClearAll()
        {
            // IsPaste is left as it was, so the snapshot row survives a reload.
            karteToolMonsin1.Is数値Add = false;
            karteToolMonsin1.IsコンボAdd = false;
            karteToolMonsin1.IsラジオAdd = false;
            karteToolMonsin1.IsCopy = false;
            karteToolMonsin1.IsCut = false;
            karteToolMonsin1.IsDown = false;
            karteToolMonsin1.IsSakujo = false;
            karteToolMonsin1.IsUp = false;

            ConsultData = new ArrayList();
            // Walking backwards, each row is unhooked from this control's handlers and disposed,
            // and Clear then empties the panel.
            for (int i = this.panel問診内容.Controls.Count - 1; i >= 0; i--)
            {
                KarteConsult kr = (KarteConsult)this.panel問診内容.Controls[i];
                kr.OnSelect -= new KarteConsult.SelectHandler(kc_OnSelect);
                kr.OnSuutiDubbleClick -= new KarteConsult.SuutiDubbleClickHandler(kc_OnSuutiDubbleClick);
                kr.Dispose();
            }
            this.panel問診内容.Controls.Clear();
            SelectConsult = -1;
        }

        public string GetSelectedString()
        {
            string Consult = "";
            // Joins the ConsultData text of checked rows, each followed by a line feed, and ends a
            // non-empty result with a carriage return. Checked rows "a" and "b" give a, LF, b, LF,
            // CR; no checked rows give an empty string.
            for (int i = 0; i < this.ConsultData.Count; i++)
            {
                KarteConsult kc = (KarteConsult)ConsultData[i];
                if (kc.IsChecked)
                {
                    Consult = Consult + kc.ConsultData + "\n";
                }
            }

            if (Consult.Length > 0)
            {
                Consult = Consult + "\r";
            }

            return Consult;
        }

        /// <summary>
        /// The three add handlers differ only in the row's EditMode. The new row is appended below
        /// the others at ConsultData.Count times 20 pixels, made editable, hooked up, selected and
        /// focused, and SetControlSize then widens it to match.
        /// </summary>
        private void karteToolMonsin1_SuutiClick()
        {
            KarteConsult kr = new KarteConsult();
            kr.EditMode = KarteConsult.enumEditMode.Mode数値;
            kr.Left = 0;
            kr.Top = ConsultData.Count * 20;
            kr.TabIndex = ConsultData.Count;
            kr.Edit = true;
            kr.OnSelect += new KarteConsult.SelectHandler(kc_OnSelect);
            kr.OnSuutiDubbleClick += new KarteConsult.SuutiDubbleClickHandler(kc_OnSuutiDubbleClick);
            SelectConsult = ConsultData.Count;
            ConsultData.Add(kr);
            this.panel問診内容.Controls.Add(kr);
            kr.SetFocus();
            SetControlSize();
        }

        private void karteToolMonsin1_ComboClick()
        {
            KarteConsult kr = new KarteConsult();
            kr.EditMode = KarteConsult.enumEditMode.Modeコンボ;
            kr.Left = 0;
            kr.Top = ConsultData.Count * 20;
            kr.TabIndex = ConsultData.Count;
            kr.Edit = true;
            kr.OnSelect += new KarteConsult.SelectHandler(kc_OnSelect);
            kr.OnSuutiDubbleClick += new KarteConsult.SuutiDubbleClickHandler(kc_OnSuutiDubbleClick);
            SelectConsult = ConsultData.Count;
            ConsultData.Add(kr);
            this.panel問診内容.Controls.Add(kr);
            kr.SetFocus();
            SetControlSize();
        }

        private void karteToolMonsin1_RadioClick()
        {
            KarteConsult kr = new KarteConsult();
            kr.EditMode = KarteConsult.enumEditMode.Modeラジオ;
            kr.Left = 0;
            kr.Top = ConsultData.Count * 20;
            kr.TabIndex = ConsultData.Count;
            kr.Edit = true;
            kr.OnSelect += new KarteConsult.SelectHandler(kc_OnSelect);
            kr.OnSuutiDubbleClick += new KarteConsult.SuutiDubbleClickHandler(kc_OnSuutiDubbleClick);
            SelectConsult = ConsultData.Count;
            ConsultData.Add(kr);
            this.panel問診内容.Controls.Add(kr);
            kr.SetFocus();
            SetControlSize();
        }

        /// <summary>
        /// コントロールの選択ハンドラ
        /// </summary>
        /// <param name="sender">選んだオブジェクト</param>
        private void kc_OnSelect(object sender)
        {
            // Enables the add, copy, cut and Sakujo buttons, then Up only when the row is not
            // first and Down only when it is not last. With three rows, selecting index 2 enables
            // Up but not Down. The row's position in ConsultData becomes SelectConsult.
            KarteConsult kc = (KarteConsult)sender;
            karteToolMonsin1.Is数値Add = true;
            karteToolMonsin1.IsコンボAdd = true;
            karteToolMonsin1.IsラジオAdd = true;
            karteToolMonsin1.IsUp = false;
            karteToolMonsin1.IsDown = false;
            karteToolMonsin1.IsCopy = true;
            karteToolMonsin1.IsCut = true;
            karteToolMonsin1.IsSakujo = true;

            for (int i = 0; i < ConsultData.Count; i++)
            {
                KarteConsult kr = (KarteConsult)ConsultData[i];
                if (kc.Equals(kr))
                {
                    if (i != 0)
                    {
                        karteToolMonsin1.IsUp = true;
                    }
                    if (i != ConsultData.Count - 1)
                    {
                        karteToolMonsin1.IsDown = true;
                    }
                    SelectConsult = i;
                    break;
                }
            }

            // 共通テンプレのときは、ロックを掛ける
            if (b共通フラグ && !_EditMode)
            {
                // For a locked template outside edit mode, only Copy stays enabled.
                karteToolMonsin1.Is数値Add = false;
                karteToolMonsin1.IsコンボAdd = false;
                karteToolMonsin1.IsラジオAdd = false;
                karteToolMonsin1.IsUp = false;
                karteToolMonsin1.IsDown = false;
                karteToolMonsin1.IsCopy = true;
                karteToolMonsin1.IsCut = false;
                karteToolMonsin1.IsSakujo = false;
            }

        }

        private void kc_OnSuutiDubbleClick(TextBox textBox数値)
        {

            // Relays only when the host has subscribed.
            if (this.OnSuutiDubbleClick != null)
            {
                this.OnSuutiDubbleClick(textBox数値);
            }

        }

        #region 問診ツール関連
        private void karteToolMonsin1_UpClick()
        {
            // Moves the selected row up one, so [A,B,C] with index 2 selected becomes [A,C,B].
            // Every row is restacked at i times its height with a TabIndex after the toolbar's,
            // and the moved row gets focus. SelectConsult must be at least 1.
            int index = SelectConsult - 1;
            KarteConsult kr = (KarteConsult)ConsultData[SelectConsult];
            ConsultData.RemoveAt(SelectConsult);
            ConsultData.Insert(index, kr);
            for (int i = 0; i < ConsultData.Count; i++)
            {
                kr = (KarteConsult)ConsultData[i];
                kr.Top = i * kr.Height;
                kr.TabIndex = karteToolMonsin1.TabIndex + i + 1;
                if (i == index)
                {
                    kr.SetFocus();
                }
            }
        }

        private void karteToolMonsin1_DownClick()
        {
            // After RemoveAt, inserting at the old index plus one puts the row after its former
            // lower neighbour: [A,B,C] with index 0 selected becomes [B,A,C]. SelectConsult must
            // not be the last index.
            int index = SelectConsult + 1;
            KarteConsult kr = (KarteConsult)ConsultData[SelectConsult];
            ConsultData.RemoveAt(SelectConsult);
            ConsultData.Insert(index, kr);
            for (int i = 0; i < ConsultData.Count; i++)
            {
                kr = (KarteConsult)ConsultData[i];
                kr.Top = i * kr.Height;
                kr.TabIndex = karteToolMonsin1.TabIndex + i + 1;
                if (i == index)
                {
                    kr.SetFocus();
                }
            }
        }

        private void karteToolMonsin1_CutClick()
        {
            KarteConsult kr = (KarteConsult)ConsultData[SelectConsult];
            // The snapshot copies text, mode, unit, combo items and size, but not the answer or
            // check state.
            保存用KarteConsult = new KarteConsult();
            保存用KarteConsult.Text = kr.Text;
            保存用KarteConsult.EditMode = kr.EditMode;
            保存用KarteConsult.Unit = kr.Unit;
            保存用KarteConsult.SetComboData(kr.GetComboData());
            保存用KarteConsult.Width = kr.Width;
            保存用KarteConsult.Height = kr.Height;
            // The original is then removed from both lists, unhooked and disposed, and Paste is
            // enabled.
            ConsultData.Remove(kr);
            this.panel問診内容.Controls.Remove(kr);
            kr.OnSelect -= new KarteConsult.SelectHandler(kc_OnSelect);
            kr.OnSuutiDubbleClick -= new KarteConsult.SuutiDubbleClickHandler(kc_OnSuutiDubbleClick);
            kr.Dispose();
            karteToolMonsin1.IsPaste = true;
            
            for (int i = 0; i < ConsultData.Count; i++)
            {
                kr = (KarteConsult)ConsultData[i];
                kr.Top = i * kr.Height;
                kr.TabIndex = karteToolMonsin1.TabIndex + 1 + i;
            }
            // The selection is clamped to the new last row, so cutting index 2 of 3 rows selects
            // index 1. With no rows left, the row buttons are turned off.
            if (SelectConsult >= ConsultData.Count)
            {
                SelectConsult = ConsultData.Count - 1;
            }
            if (SelectConsult >= 0)
            {
                ((KarteConsult)ConsultData[SelectConsult]).SetFocus();
                SetControlSize();
            }
            else
            {
                karteToolMonsin1.IsCopy = false;
                karteToolMonsin1.IsCut = false;
                karteToolMonsin1.IsDown = false;
                karteToolMonsin1.IsSakujo = false;
                karteToolMonsin1.IsUp = false;
            }
        }

        private void karteToolMonsin1_CopyClick()
        {
            // Takes the same snapshot as Cut but leaves the original row in place.
            KarteConsult kr = (KarteConsult)ConsultData[SelectConsult];
            保存用KarteConsult = new KarteConsult();
            保存用KarteConsult.Text = kr.Text;
            保存用KarteConsult.EditMode = kr.EditMode;
            保存用KarteConsult.Unit = kr.Unit;
            保存用KarteConsult.SetComboData(kr.GetComboData());
            保存用KarteConsult.Width = kr.Width;
            保存用KarteConsult.Height = kr.Height;
            karteToolMonsin1.IsPaste = true;
        }

        private void karteToolMonsin1_PasteClick()
        {
            // The stored instance itself becomes a live row at the bottom, so Paste is disabled
            // until the next Cut or Copy creates a fresh snapshot.
            保存用KarteConsult.Edit = true;
            保存用KarteConsult.Left = 0;
            保存用KarteConsult.Top = ConsultData.Count * 20;
            保存用KarteConsult.TabIndex = ConsultData.Count;
            保存用KarteConsult.OnSelect += new KarteConsult.SelectHandler(kc_OnSelect);
            保存用KarteConsult.OnSuutiDubbleClick += new KarteConsult.SuutiDubbleClickHandler(kc_OnSuutiDubbleClick);
            SelectConsult = ConsultData.Count;
            ConsultData.Add(保存用KarteConsult);
            this.panel問診内容.Controls.Add(保存用KarteConsult);
            保存用KarteConsult.SetFocus();
            karteToolMonsin1.IsPaste = false;
            SetControlSize();
        }

        private void karteToolMonsin1_SakujoClick()
        {
            // Works like Cut without keeping a snapshot: the row is removed, unhooked and
            // disposed, the rest are restacked, and the selection is clamped or cleared.
            KarteConsult kr = (KarteConsult)ConsultData[SelectConsult];
            ConsultData.Remove(kr);
            this.panel問診内容.Controls.Remove(kr);
            kr.OnSelect -= new KarteConsult.SelectHandler(kc_OnSelect);
            kr.OnSuutiDubbleClick -= new KarteConsult.SuutiDubbleClickHandler(kc_OnSuutiDubbleClick);
            kr.Dispose();

            for (int i = 0; i < ConsultData.Count; i++)
            {
                kr = (KarteConsult)ConsultData[i];
                kr.Top = i * kr.Height;
                kr.TabIndex = karteToolMonsin1.TabIndex + 1 + i;
            }
            if (SelectConsult >= ConsultData.Count)
            {
                SelectConsult = ConsultData.Count - 1;
            }
            if (SelectConsult >= 0)
            {
                ((KarteConsult)ConsultData[SelectConsult]).SetFocus();
                SetControlSize();
            }
            else
            {
                karteToolMonsin1.IsCopy = false;
                karteToolMonsin1.IsCut = false;
                karteToolMonsin1.IsDown = false;
                karteToolMonsin1.IsSakujo = false;
                karteToolMonsin1.IsUp = false;
            }
        }
		#endregion
	}
}
