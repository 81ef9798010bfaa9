// The floating chart toolbar: one small tool window shared by the chart's text boxes. It acts on the RichInkTextBox it
// was last given (SetFormat): KarteTool's buttons (text, marker, highlighter, text colour, eraser, undo, redo), bold,
// underline and larger type for the selected text, and 図 / サマリGO, which hand the text box to the host (a diagram is
// inserted into it; its selected text is taken into the summary).
using System.Drawing;
using System.Windows.Forms;

namespace KarteControl
{
    public class FloatingToolBar : System.Windows.Forms.Form
    {
        public delegate void TextBoxHandler(RichInkTextBox textBox);
        /// <summary>図 was clicked: the host inserts a diagram into the text box.</summary>
        public event TextBoxHandler 図Click;
        /// <summary>サマリGO was clicked: the host takes the text box's selected text (it is selected again) into the summary.</summary>
        public event TextBoxHandler サマリGOClick;

        private KarteTool karteTool1;
        private ToolBar toolBar1;
        private ToolBarButton toolBarButton太字;
        private ToolBarButton toolBarButton下線;
        private ToolBarButton toolBarButton拡大;
        private ToolBarButton toolBarButton1;
        private ToolBarButton toolBarButton図;
        private ToolBarButton toolBarButtonサマリGO;

        private RichInkTextBox textBox = null;
        // The selection reported by SelectText. Clicking this window can clear it in the text box, so it is selected
        // again before it is formatted.
        private int selectionStart = 0;
        private int selectionLength = 0;
        private bool _図 = false;
        private bool _サマリGO = false;

        public FloatingToolBar()
        {
            InitializeComponent();
            // the text buttons decide the second row's height
            this.ClientSize = new Size(this.ClientSize.Width, this.karteTool1.Height + this.toolBar1.Height);
            this.UpdateButtons();
        }

        /// <summary>Whether a diagram may be inserted into the current text box (SinryozuOK turns it on).</summary>
        public bool 図
        {
            set { _図 = value; this.UpdateButtons(); }
        }

        /// <summary>Whether the current text box's selected text may be taken into the summary.</summary>
        public bool サマリGO
        {
            set { _サマリGO = value; this.UpdateButtons(); }
        }

        /// <summary>The toolbar acts on this text box from now on; nothing is selected in it yet.</summary>
        public void SetFormat(RichInkTextBox textBox)
        {
            if (this.textBox != textBox)
            {
                if (this.textBox != null)
                {
                    this.textBox.UndoBuffChanged -= new RichInkTextBox.BuffChangeHandler(this.textBox_UndoBuffChanged);
                    this.textBox.RedoBuffChanged -= new RichInkTextBox.BuffChangeHandler(this.textBox_RedoBuffChanged);
                }
                this.textBox = textBox;
                this.textBox.UndoBuffChanged += new RichInkTextBox.BuffChangeHandler(this.textBox_UndoBuffChanged);
                this.textBox.RedoBuffChanged += new RichInkTextBox.BuffChangeHandler(this.textBox_RedoBuffChanged);
            }
            // The last entry of UndoBuff is the current state, so there is something to undo from two entries on.
            this.karteTool1.UndoEnabled(textBox.UndoBuff.Count > 1);
            this.karteTool1.RedoEnabled(textBox.RedoBuff.Count > 0);
            this.selectionLength = 0;
            this.UpdateButtons();
        }

        /// <summary>Text has been selected in the current text box: the buttons for a selection are enabled.</summary>
        public void SelectText()
        {
            if (this.textBox == null) return;
            this.selectionStart = this.textBox.SelectionStart;
            this.selectionLength = this.textBox.SelectionLength;
            this.UpdateButtons();
        }

        /// <summary>The chart's text box has the focus with nothing selected: a diagram may be inserted.</summary>
        public void SinryozuOK()
        {
            _図 = true;
            this.selectionLength = 0;
            this.UpdateButtons();
        }

        private void UpdateButtons()
        {
            bool selected = this.textBox != null && this.selectionLength > 0;
            this.karteTool1.Enabled = this.textBox != null;
            this.toolBarButton太字.Enabled = selected;
            this.toolBarButton下線.Enabled = selected;
            this.toolBarButton拡大.Enabled = selected;
            this.toolBarButton図.Enabled = this.textBox != null && _図;
            this.toolBarButtonサマリGO.Enabled = selected && _サマリGO;
        }

        private void Reselect()
        {
            this.textBox.Select(this.selectionStart, this.selectionLength);
        }

        #region Windows フォーム デザイナで生成されたコード
        private void InitializeComponent()
        {
            this.karteTool1 = new KarteControl.KarteTool();
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.toolBarButton太字 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton下線 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton拡大 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton図 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonサマリGO = new System.Windows.Forms.ToolBarButton();
            this.SuspendLayout();
            // 
            // karteTool1
            // 
            this.karteTool1.Dock = System.Windows.Forms.DockStyle.Top;
            this.karteTool1.Name = "karteTool1";
            this.karteTool1.Size = new System.Drawing.Size(464, 28);
            this.karteTool1.TabIndex = 0;
            this.karteTool1.TextClick += new KarteControl.KarteTool.TextClickHandler(this.karteTool1_TextClick);
            this.karteTool1.MarkerClick += new KarteControl.KarteTool.SizeColorClickHandler(this.karteTool1_MarkerClick);
            this.karteTool1.PenClick += new KarteControl.KarteTool.ColorClickHandler(this.karteTool1_PenClick);
            this.karteTool1.TextColorClick += new KarteControl.KarteTool.ColorClickHandler(this.karteTool1_TextColorClick);
            this.karteTool1.EraserClick += new KarteControl.KarteTool.EraserClickHandler(this.karteTool1_EraserClick);
            this.karteTool1.UndoClick += new KarteControl.KarteTool.UndoActionHandler(this.karteTool1_UndoClick);
            this.karteTool1.RedoClick += new KarteControl.KarteTool.UndoActionHandler(this.karteTool1_RedoClick);
            // 
            // toolBar1
            // 
            this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButton太字,
            this.toolBarButton下線,
            this.toolBarButton拡大,
            this.toolBarButton1,
            this.toolBarButton図,
            this.toolBarButtonサマリGO});
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ShowToolTips = true;
            this.toolBar1.TabIndex = 1;
            this.toolBar1.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
            // 
            // toolBarButton太字
            // 
            this.toolBarButton太字.Text = "太字";
            this.toolBarButton太字.ToolTipText = "選択した文字を太字に";
            // 
            // toolBarButton下線
            // 
            this.toolBarButton下線.Text = "下線";
            this.toolBarButton下線.ToolTipText = "選択した文字に下線";
            // 
            // toolBarButton拡大
            // 
            this.toolBarButton拡大.Text = "拡大";
            this.toolBarButton拡大.ToolTipText = "選択した文字を大きく";
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButton図
            // 
            this.toolBarButton図.Text = "図";
            this.toolBarButton図.ToolTipText = "診療図の挿入";
            // 
            // toolBarButtonサマリGO
            // 
            this.toolBarButtonサマリGO.Text = "サマリGO";
            this.toolBarButtonサマリGO.ToolTipText = "選択した文字をサマリーへ";
            // 
            // FloatingToolBar
            // 
            this.ClientSize = new System.Drawing.Size(464, 56);
            this.ControlBox = false;
            this.Controls.Add(this.toolBar1);
            this.Controls.Add(this.karteTool1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FloatingToolBar";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ツールバー";
            this.ResumeLayout(false);
        }
        #endregion

        private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            if (e.Button == this.toolBarButton図)
            {
                if (this.図Click != null) this.図Click(this.textBox);
                return;
            }
            this.Reselect();
            if (e.Button == this.toolBarButton太字)
            {
                this.textBox.StringStyleChange(FontStyle.Bold, false);
            }
            else if (e.Button == this.toolBarButton下線)
            {
                this.textBox.StringStyleChange(FontStyle.Underline, false);
            }
            else if (e.Button == this.toolBarButton拡大)
            {
                this.textBox.StringSizeChange(this.textBox.Font.Size * 1.5F, false);
            }
            else if (e.Button == this.toolBarButtonサマリGO)
            {
                if (this.サマリGOClick != null) this.サマリGOClick(this.textBox);
            }
        }

        private void karteTool1_TextClick()
        {
            this.textBox.Ink = false;
        }

        private void karteTool1_MarkerClick(int iSize, Color selColor)
        {
            this.textBox.Ink = true;
            this.textBox.PenColor = selColor;
            this.textBox.MarkerSize = iSize;
            this.textBox.InkMode = RichInkTextBox.enumInkMode.Marker;
        }

        private void karteTool1_PenClick(Color selColor)
        {
            this.textBox.Ink = true;
            this.textBox.PenColor = selColor;
            this.textBox.InkMode = RichInkTextBox.enumInkMode.Fluorescence;
        }

        private void karteTool1_TextColorClick(Color selColor)
        {
            this.Reselect();
            this.textBox.StringColorChange(selColor, false);
        }

        private void karteTool1_EraserClick()
        {
            // In ink mode the eraser removes strokes; in text mode it removes the selected text.
            if (this.textBox.Ink)
            {
                this.textBox.InkMode = RichInkTextBox.enumInkMode.Eraser;
            }
            else
            {
                this.Reselect();
                this.textBox.SelectedText = "";
                this.selectionLength = 0;
                this.UpdateButtons();
            }
        }

        private void karteTool1_UndoClick()
        {
            this.textBox.Undo();
        }

        private void karteTool1_RedoClick()
        {
            this.textBox.Redo();
        }

        private void textBox_UndoBuffChanged(int BuffCount)
        {
            this.karteTool1.UndoEnabled(BuffCount > 0);
        }

        private void textBox_RedoBuffChanged(int BuffCount)
        {
            this.karteTool1.RedoEnabled(BuffCount > 0);
        }
    }
}
