/*
 * A user control showing one consultation item on a single 20-pixel row. The item text and unit
 * appear as labels beside a checkbox in view mode, or as editable text boxes in edit mode. They
 * are followed by one answer control that EditMode picks: a number box with unit, a drop-down
 * list, or a pair of radio buttons. Setting Edit, ReadOnly or EditMode reruns SetControl, which
 * hides and shows controls, recolours them for read-only, places them left to right and stores the
 * total width in ControlWidth. Enter, Leave and SetFocus use panel3's border as the "selected"
 * flag, and OnSelect is raised on selection.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace KarteControl
{
	public class KarteConsult : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label単位;
		private System.Windows.Forms.TextBox textBox単位;
		private System.Windows.Forms.TextBox textBox数値入力;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.TextBox textBox問診内容;
		private System.Windows.Forms.ComboBox comboBox1;
		public enum enumEditMode 
		{
			Mode数値,
			Modeコンボ,
			Modeラジオ
		}
		/// <summary>
		/// Defaults to Mode数値, the first member, so a new control shows the number panel until
		/// EditMode is set.
		/// </summary>
		private enumEditMode _EditMode;
		private string _Text;
		private string  _Unit;
		private bool _Edit = false;
		private bool _ReadOnly = false;
		/// <summary>
		/// Written only by SetControl; it is the right edge of the answer control and is also
		/// applied to this.Width.
		/// </summary>
		private int  _ControlWidth=0;

		public delegate void SuutiDubbleClickHandler(TextBox textBox数値);
		public delegate void SelectHandler(object sender);

		private  SuutiDubbleClickHandler OnSuutiDubbleClickHandler;
		private SelectHandler  OnSelectHandler;
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// SetControl must follow InitializeComponent because it reads and moves the child
		/// controls; this first call lays out the default mode.
		/// </summary>
		public KarteConsult()
		{
			// この呼び出しは Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();

			// InitializeComponent() 呼び出しの後に初期化を追加します。
			this.SetControl();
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
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.label単位 = new System.Windows.Forms.Label();
			this.textBox単位 = new System.Windows.Forms.TextBox();
			this.textBox数値入力 = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.textBox問診内容 = new System.Windows.Forms.TextBox();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.panel3.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.SystemColors.Control;
			this.label1.Location = new System.Drawing.Point(16, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(0, 15);
			this.label1.TabIndex = 6;
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft ;
			this.label1.Click += new System.EventHandler(this.label1_Click);
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.panel2);
			this.panel3.Controls.Add(this.panel1);
			this.panel3.Controls.Add(this.textBox問診内容);
			this.panel3.Controls.Add(this.comboBox1);
			this.panel3.Controls.Add(this.checkBox1);
			this.panel3.Controls.Add(this.label1);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(368, 160);
			this.panel3.TabIndex = 8;
			this.panel3.Click += new System.EventHandler(this.panel3_Click);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.label単位);
			this.panel2.Controls.Add(this.textBox単位);
			this.panel2.Controls.Add(this.textBox数値入力);
			this.panel2.Location = new System.Drawing.Point(216, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(152, 20);
			this.panel2.TabIndex = 11;
			// 
			// label単位
			// 
			this.label単位.AutoSize = true;
			this.label単位.BackColor = System.Drawing.SystemColors.Control;
			this.label単位.Location = new System.Drawing.Point(56, 0);
			this.label単位.Name = "label単位";
			this.label単位.Size = new System.Drawing.Size(0, 15);
			this.label単位.TabIndex = 7;
			this.label単位.TextAlign = System.Drawing.ContentAlignment.MiddleLeft ;
			// 
			// textBox単位
			// 
			this.textBox単位.ImeMode = System.Windows.Forms.ImeMode.Hiragana ;
			this.textBox単位.Location = new System.Drawing.Point(56, 0);
			this.textBox単位.Name = "textBox単位";
			this.textBox単位.Size = new System.Drawing.Size(96, 19);
			this.textBox単位.TabIndex = 6;
			this.textBox単位.Text = "";
			this.textBox単位.TextChanged += new System.EventHandler(this.textBox単位_TextChanged);
			// 
			// textBox数値入力
			// 
			this.textBox数値入力.Location = new System.Drawing.Point(0, 0);
			this.textBox数値入力.Name = "textBox数値入力";
			this.textBox数値入力.Size = new System.Drawing.Size(56, 19);
			this.textBox数値入力.TabIndex = 5;
			this.textBox数値入力.Text = "";
			this.textBox数値入力.DoubleClick += new System.EventHandler(this.textBox数値入力_DoubleClick);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.radioButton2);
			this.panel1.Controls.Add(this.radioButton1);
			this.panel1.Location = new System.Drawing.Point(216, 26);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(96, 20);
			this.panel1.TabIndex = 10;
			this.panel1.Visible = false;
			// 
			// radioButton2
			// 
			this.radioButton2.Location = new System.Drawing.Point(48, 3);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(48, 16);
			this.radioButton2.TabIndex = 4;
			this.radioButton2.Text = "なし";
			// 
			// radioButton1
			// 
			this.radioButton1.Location = new System.Drawing.Point(2, 3);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(46, 16);
			this.radioButton1.TabIndex = 3;
			this.radioButton1.Text = "あり";
			// 
			// textBox問診内容
			// 
			this.textBox問診内容.AutoSize = false;
			this.textBox問診内容.ImeMode = System.Windows.Forms.ImeMode.Hiragana ;
			this.textBox問診内容.Location = new System.Drawing.Point(16, 0);
			this.textBox問診内容.Name = "textBox問診内容";
			this.textBox問診内容.Size = new System.Drawing.Size(200, 19);
			this.textBox問診内容.TabIndex = 9;
			this.textBox問診内容.Text = "";
			this.textBox問診内容.Visible = false;
			this.textBox問診内容.TextChanged += new System.EventHandler(this.textBox問診内容_TextChanged);
			// 
			// comboBox1
			// 
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList ;
			this.comboBox1.ItemHeight = 12;
			this.comboBox1.Location = new System.Drawing.Point(216, 50);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(128, 20);
			this.comboBox1.TabIndex = 8;
			this.comboBox1.Visible = false;
			this.comboBox1.DropDown += new System.EventHandler(this.comboBox1_DropDown);
			// 
			// checkBox1
			// 
			this.checkBox1.Dock = System.Windows.Forms.DockStyle.Left;
			this.checkBox1.Location = new System.Drawing.Point(0, 0);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(16, 160);
			this.checkBox1.TabIndex = 1;
			// 
			// KarteConsult
			// 
			this.Controls.Add(this.panel3);
			this.Name = "KarteConsult";
			this.Size = new System.Drawing.Size(368, 160);
			this.Enter += new System.EventHandler(this.KarteConsult_Enter);
			this.Leave += new System.EventHandler(this.KarteConsult_Leave);
			this.panel3.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		public bool Edit
		{
			set
			{
				_Edit = value;
				SetControl();
			}
			get
			{
				return _Edit;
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
				// Turning read-only on forces view mode, but turning it off again leaves Edit
				// false.
				if(_ReadOnly)
				{
					_Edit =false;
				}
				SetControl();
			}
		}

		public enumEditMode EditMode
		{
			set
			{
				_EditMode = value;
				
				SetControl();
			}
			get
			{
				return _EditMode;
			}
		}

		/// <summary>
		/// Only the label and text box copies are updated here; layout is recomputed in SetControl,
		/// so set Text before Edit or EditMode for the new label width to count.
		/// </summary>
		public string Text
		{
			set
			{
				_Text = value;
				label1.Text = _Text;
				textBox問診内容.Text = _Text;
			}
			get
			{
				return _Text;
			}
		}

		public string Unit
		{
			set
			{
				_Unit = value;
				label単位.Text = _Unit;
				textBox単位.Text = _Unit;
			}
			get
			{
				return _Unit;
			}
		}
		
		public string ConsultData
		{
			get
			{
				return GetConsultData();
			}
		}

		public bool IsChecked
		{
			get
			{
				return checkBox1.Checked;
			}
			set
			{
				checkBox1.Checked = value;
			}
		}

		/// <summary>
		/// The answer alone, as the answer control of the mode holds it: the number typed, the
		/// list entry chosen, or the text of the yes/no button that is on ("" when neither is).
		/// </summary>
		public string Answer
		{
			get
			{
				switch (_EditMode)
				{
					case enumEditMode.Mode数値 :
						return textBox数値入力.Text;
					case enumEditMode.Modeコンボ :
						return comboBox1.Text;
					default :
						return radioButton1.Checked ? radioButton1.Text : radioButton2.Checked ? radioButton2.Text : "";
				}
			}
			set
			{
				// Null is ignored, so the current answer stays.
				if(value == null) return;
				switch (_EditMode)
				{
					case enumEditMode.Mode数値 :
						textBox数値入力.Text = value;
						break;
					case enumEditMode.Modeコンボ :
						// an answer that is not among the entries keeps SetComboData's first entry
						if(comboBox1.Items.IndexOf(value) >= 0) comboBox1.SelectedIndex = comboBox1.Items.IndexOf(value);
						break;
					case enumEditMode.Modeラジオ :
						// A value matching neither button text clears both.
						radioButton1.Checked = value == radioButton1.Text;
						radioButton2.Checked = value == radioButton2.Text;
						break;
				}
			}
		}

		public int ControlWidth
		{
			get
			{
				return _ControlWidth;
			}
		}
	
		public event SuutiDubbleClickHandler  OnSuutiDubbleClick // イベント
		{
			add{ OnSuutiDubbleClickHandler += value; }
			remove{ OnSuutiDubbleClickHandler -= value; }
		}

		public event SelectHandler OnSelect
		{
			add { OnSelectHandler += value; }
			remove { OnSelectHandler -= value; }
		}


		private void SetControl ()
		{
			// The checkbox and labels show only in view mode, and the two text boxes only in edit
			// mode.
			checkBox1.Visible =!_Edit;
			label1.Visible = !_Edit;
			textBox問診内容.Visible = _Edit;
			label単位.Visible = !_Edit;
			textBox単位.Visible = _Edit;
			switch (_EditMode)
			{
				case enumEditMode.Mode数値 :
					panel1.Visible = false;
					comboBox1.Visible=false;
					panel2.Visible=true;
					break;
				case enumEditMode.Modeコンボ :
					panel1.Visible = false;
					panel2.Visible=false;
					comboBox1.Visible = true;
					break;
				case enumEditMode.Modeラジオ :
					comboBox1.Visible = false;
					panel2.Visible=false;
					panel1.Visible = true;
					break;
			}
			this.textBox数値入力.ReadOnly = this._ReadOnly;
			if(this._ReadOnly)
			{
				// Collapsing the checkbox to width 0 moves label1 to the left edge in the layout
				// below.
				this.checkBox1.Width = 0;
				this.BackColor = Color.LightYellow;
				this.label1.BackColor = Color.LightYellow;
				this.label単位.BackColor = Color.LightYellow;
				this.textBox数値入力.BackColor = Color.LightYellow;
			}
			else
			{
				this.checkBox1.Width = 16;
				this.BackColor = SystemColors.Control;
				this.label1.BackColor = SystemColors.Control;
				this.label単位.BackColor = SystemColors.Control;
				this.textBox数値入力.BackColor = SystemColors.Window;

			}
			if(_Edit==false)
			{
				label1.Left = checkBox1.Width;
				label1.Height = 20;
				// The answer control starts 10 pixels after the label, e.g. checkbox 16 and label
				// 60 give label1.Left 16 and answer Left 16+60+10=86.
				panel1.Left = label1.Left + label1.Width + 10;
				panel2.Left = label1.Left + label1.Width + 10;
				panel2.Width = this.textBox数値入力.Width + this.label単位.Width;
				comboBox1.Left = label1.Left + label1.Width + 10;
			}
			else
			{
				textBox問診内容.Left = 0;
				textBox問診内容.Height = 20;
				panel1.Left = textBox問診内容.Left + textBox問診内容.Width + 10;
				panel2.Left = textBox問診内容.Left + textBox問診内容.Width + 10;
				panel2.Width = this.textBox数値入力.Width + this.textBox単位.Width;
				comboBox1.Left = textBox問診内容.Left + textBox問診内容.Width + 10;
			}
			textBox問診内容.Top = 0;
			label1.Top = 0;
			panel1.Top = 0;
			panel2.Top = 0;
			label単位.Top =0;
			comboBox1.Top = 0;
			int intWidth=0;

            // Widens the combo to its widest entry plus 5 pixels; it never shrinks, so a shorter
            // list keeps the earlier width.
            for (int i = 0; i < comboBox1.Items.Count; i++ )
			{
				intWidth = this.comboBox1.CreateGraphics().MeasureString(this.comboBox1.GetItemText(comboBox1.Items[i]),comboBox1.Font).ToSize().Width;
				intWidth +=5;
				if( this.comboBox1.Width < intWidth)
				{
					this.comboBox1.Width = intWidth;
				}
			}
			if(_Edit == false)
			{
				switch (_EditMode)
				{
					case enumEditMode.Mode数値 :
						// For example 16 + 60 + panel2 (56 + unit label 20 = 76) + 10 = 162, which
						// equals panel2's Left 86 plus its width 76.
						_ControlWidth = checkBox1.Width + label1.Width + panel2.Width + 10;
						break;
					case enumEditMode.Modeコンボ :
						_ControlWidth = checkBox1.Width  + label1.Width + comboBox1.Width + 10;
						break;
					case enumEditMode.Modeラジオ :
						_ControlWidth = checkBox1.Width + label1.Width + panel1.Width + 10;
						break;
				}
			}
			else
			{
				switch (_EditMode)
				{
					case enumEditMode.Mode数値 :
						_ControlWidth = textBox問診内容.Width + panel2.Width + 10;
						break;
					case enumEditMode.Modeコンボ :
						_ControlWidth = textBox問診内容.Width + comboBox1.Width + 10;
						break;
					case enumEditMode.Modeラジオ :
						_ControlWidth = textBox問診内容.Width + panel1.Width + 10;
						break;
				}
			}
			this.Width = _ControlWidth;
			// The height is forced to 20 whatever size the designer or host set.
			this.Height = 20;
		}

		/// <summary>
		/// Replaces all entries and selects the first; null or an empty array leaves the list
		/// empty. The combo width is refit only on the next SetControl call.
		/// </summary>
		public void SetComboData(string[] comboData)
		{
			int intCnt=0;
			comboBox1.Items.Clear();
			if(comboData != null)
			{
				for (intCnt=0; intCnt < comboData.Length ; intCnt++)
				{
					comboBox1.Items.Add(comboData[intCnt]);
					if(intCnt == 0)
					{
						comboBox1.SelectedIndex = 0;
					}
				}
			}

		}

		public string[] GetComboData()
		{
			int intCnt;
			string[] strArray = new string[comboBox1.Items.Count];
			for (intCnt = 0; intCnt < comboBox1.Items.Count ; intCnt++)
			{
				// Each entry is cast to string, which holds for entries added here or from the
				// editor dialog's string array.
				strArray[intCnt] = (string)comboBox1.Items[intCnt];
			}
			return strArray;

		}



		/// <summary>
		/// Builds one summary line from the labels, not the edit text boxes. For example "weight 60
		/// kg" in number mode, or the item text followed by the radio text with no space in radio
		/// mode.
		/// </summary>
		private string GetConsultData()
		{
			string strData="";
			switch (_EditMode)
			{
				case enumEditMode.Mode数値 :
					strData = label1.Text + " " + textBox数値入力.Text + " " + label単位.Text;
					break;
				case enumEditMode.Modeコンボ :
					strData = label1.Text + " " + comboBox1.Text ;
					break;
				case enumEditMode.Modeラジオ :
					strData = label1.Text ;
					if(radioButton1.Checked)
					{
						strData += radioButton1.Text;
					}
					else
					{
						// When neither radio button is checked, radioButton2's text is used.
						strData += radioButton2.Text;
					}
					break;

			}
			return strData;
		}

		//Control変更をして、開いた時はLeaveが呼ばれ
		//閉じた後でEnterが呼ばれていたため、EnterとLeaveとBorderStyleで制御する
		public void SetFocus()
		{
			// A visible border means Enter has already run, and Select would not fire it again, so
			// OnSelect is raised directly; otherwise Select leads to Enter, which raises it.
			if (panel3.BorderStyle == BorderStyle.FixedSingle)
			{
				if(OnSelectHandler != null)
				{
					OnSelectHandler(this);
				}
			}
			else
			{
				this.Select();
			}
		}

		private void KarteConsult_Enter(object sender, System.EventArgs e)
		{
			// The border is the selected marker that SetFocus tests.
			panel3.BorderStyle = BorderStyle.FixedSingle;
			if(OnSelectHandler != null)
			{
				OnSelectHandler (this);
			}
		}

		private void KarteConsult_Leave(object sender, System.EventArgs e)
		{
			panel3.BorderStyle = BorderStyle.None ;
		}

		private void textBox問診内容_TextChanged(object sender, System.EventArgs e)
		{
			// Keeps _Text in step with edits so the Text getter returns the typed value.
			_Text = textBox問診内容.Text;
		}

		private void textBox単位_TextChanged(object sender, System.EventArgs e)
		{
			_Unit = textBox単位.Text;
		}

		private void textBox数値入力_DoubleClick(object sender, System.EventArgs e)
		{
			// In read-only mode double-clicking the number box raises no event.
			if(_ReadOnly)
			{
				return;
			}
			if(OnSuutiDubbleClickHandler !=null)
			{
				OnSuutiDubbleClickHandler (this.textBox数値入力);
			}
		}

		private void comboBox1_DropDown(object sender, System.EventArgs e)
		{
			// Only in edit mode with the list answer does opening the list show the editor dialog,
			// seeded with the current entries.
			if(Edit == true && EditMode == KarteConsult.enumEditMode.Modeコンボ)
			{
				FormCollectionEditer frm =new FormCollectionEditer ();
				string[] strArray = new string[comboBox1.Items.Count];
				int intCnt;
				for (intCnt=0; intCnt<comboBox1.Items.Count ; intCnt++)
				{
					strArray[intCnt] = comboBox1.Items[intCnt].ToString();
				}
				frm.Items = strArray;
				// The dialog is centred vertically on the cursor and kept from going above the
				// screen top.
				frm.Top = System.Windows.Forms.Cursor.Position.Y - frm.Height/2;
				frm.Left = System.Windows.Forms.Cursor.Position.X -  comboBox1.Width;
				if (frm.Top  < 0 )
				{
					frm.Top = 0;
				}
				DialogResult dlg =	frm.ShowDialog (this.comboBox1);
				// Only OK replaces the entries; any other result keeps the old ones.
				if(dlg == DialogResult.OK)
				{
					comboBox1.Items.Clear();
					comboBox1.Items.AddRange (frm.Items);
				}
			}
		}

		private void panel3_Click(object sender, System.EventArgs e)
		{
			this.Select();
		}

		private void label1_Click(object sender, System.EventArgs e)
		{
			// Clicking the item label toggles the checkbox and selects the control, which raises
			// OnSelect through Enter.
			checkBox1.Checked = !checkBox1.Checked;
			this.Select();
		}
	}
}
