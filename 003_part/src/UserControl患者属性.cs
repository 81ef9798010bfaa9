/*
 * A user control that shows and edits one patient's attribute record: six rich-text sections, a
 * bookmark mark chosen from a combo box, and a short memo. Data moves through the shared array
 * 共変.患者属性. 初期処理 copies element 0 into the controls, and write患者属性 rebuilds a one-element array
 * from the controls and can also write it out with the code 0xcb, the same code the constructor
 * passes to CsvRead. The six group boxes are arranged in one of four grid patterns. That
 * arrangement is recomputed whenever the control is resized or the pattern changes, and button1
 * steps through the patterns in a fixed cycle.
 */
namespace 電子カルテ
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using KarteControl;

    public class UserControl患者属性 : UserControl
    {
        private GroupBox groupBox6;
        private RichInkTextBox richInkTextBox喫煙アルコール;
        private GroupBox groupBox5;
        private RichInkTextBox richInkTextBox家族既往歴;
        private GroupBox groupBox4;
        private RichInkTextBox richInkTextBox既往歴;
        private GroupBox groupBox3;
        private RichInkTextBox richInkTextBox感染症;
        private GroupBox groupBox2;
        private RichInkTextBox richInkTextBoxアレルギー;
        private GroupBox groupBox1;
        private RichInkTextBox richInkTextBox禁句;
        private Panel panel1;
        private Label label栞;
        private ComboBox comboBox1;
        private Label label栞値;
        private Button button1;
        private ToolTip toolTip1;
        private TextBox textBox備忘録;
        private Label label備忘録;
        private IContainer components;
        public EventHandler event画面遷移;
        private string Msタイトル;
        /// <summary>
        /// Starts false, yet the designer sets all six rich text boxes to read-only with the combo
        /// box visible, so the controls only become consistent once the ReadOnly setter is called.
        /// </summary>
        private bool _ReadOnly = false;
        /// <summary>
        /// Starts as the single-column pattern, which matches the vertical stacking the designer
        /// sets up.
        /// </summary>
        private enumLayout _Layout = enumLayout.W1H6;

        public UserControl患者属性() 
        {
            this.InitializeComponent();
            // Runs after the controls exist; it does not fill them, since that only happens
            // through 患者属性表示 when 初期処理 is called.
            共通処理F.CsvRead(0xcb);

        }

        /// <summary>
        /// Releases the container that owns toolTip1, then lets the base class dispose the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: panel1 is docked at the top with a height of 0x20, and the group boxes
        /// start stacked below it. The Resize handler is attached only after the control's own Size
        /// is set, so this setup does not run 表示位置設定. Positions set here hold until the first
        /// resize or layout change.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UserControl患者属性));
            this.groupBox6 = new GroupBox();
            this.richInkTextBox喫煙アルコール = new RichInkTextBox();
            this.groupBox5 = new GroupBox();
            this.richInkTextBox家族既往歴 = new RichInkTextBox();
            this.groupBox4 = new GroupBox();
            this.richInkTextBox既往歴 = new RichInkTextBox();
            this.groupBox3 = new GroupBox();
            this.richInkTextBox感染症 = new RichInkTextBox();
            this.groupBox2 = new GroupBox();
            this.richInkTextBoxアレルギー = new RichInkTextBox();
            this.groupBox1 = new GroupBox();
            this.richInkTextBox禁句 = new RichInkTextBox();
            this.panel1 = new Panel();
            this.label備忘録 = new Label();
            this.textBox備忘録 = new TextBox();
            this.button1 = new Button();
            this.label栞値 = new Label();
            this.comboBox1 = new ComboBox();
            this.label栞 = new Label();
            this.toolTip1 = new ToolTip(this.components);
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            this.groupBox6.Controls.Add(this.richInkTextBox喫煙アルコール);
            this.groupBox6.Location = new Point(0, 0x188);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new Size(0x2b0, 80);
            this.groupBox6.TabIndex = 12;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "喫煙・アルコール";
            this.richInkTextBox喫煙アルコール.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.richInkTextBox喫煙アルコール.BackColor = Color.LemonChiffon;
            this.richInkTextBox喫煙アルコール.Font = new Font("ＭＳ Ｐゴシック", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            this.richInkTextBox喫煙アルコール.ImeMode = ImeMode.Hiragana;
            this.richInkTextBox喫煙アルコール.Ink = false;
            this.richInkTextBox喫煙アルコール.InkMode = RichInkTextBox.enumInkMode.Marker;
            this.richInkTextBox喫煙アルコール.Location = new Point(8, 0x10);
            this.richInkTextBox喫煙アルコール.MarkerSize = 1;
            this.richInkTextBox喫煙アルコール.Name = "richInkTextBox喫煙アルコール";
            this.richInkTextBox喫煙アルコール.PenColor = Color.Black;
            this.richInkTextBox喫煙アルコール.ReadOnly = true;
            this.richInkTextBox喫煙アルコール.ScrollBars = RichTextBoxScrollBars.Vertical;
            this.richInkTextBox喫煙アルコール.Size = new Size(0x2a0, 0x38);
            this.richInkTextBox喫煙アルコール.TabIndex = 1;
            this.richInkTextBox喫煙アルコール.Text = "";
            this.groupBox5.Controls.Add(this.richInkTextBox家族既往歴);
            this.groupBox5.Location = new Point(0, 0x140);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new Size(0x2b0, 0x48);
            this.groupBox5.TabIndex = 11;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "家族既往歴";
            this.richInkTextBox家族既往歴.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.richInkTextBox家族既往歴.BackColor = Color.LemonChiffon;
            this.richInkTextBox家族既往歴.Font = new Font("ＭＳ Ｐゴシック", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            this.richInkTextBox家族既往歴.ImeMode = ImeMode.Hiragana;
            this.richInkTextBox家族既往歴.Ink = false;
            this.richInkTextBox家族既往歴.InkMode = RichInkTextBox.enumInkMode.Marker;
            this.richInkTextBox家族既往歴.Location = new Point(8, 0x10);
            this.richInkTextBox家族既往歴.MarkerSize = 1;
            this.richInkTextBox家族既往歴.Name = "richInkTextBox家族既往歴";
            this.richInkTextBox家族既往歴.PenColor = Color.Black;
            this.richInkTextBox家族既往歴.ReadOnly = true;
            this.richInkTextBox家族既往歴.ScrollBars = RichTextBoxScrollBars.Vertical;
            this.richInkTextBox家族既往歴.Size = new Size(0x2a0, 0x30);
            this.richInkTextBox家族既往歴.TabIndex = 1;
            this.richInkTextBox家族既往歴.Text = "";
            this.groupBox4.Controls.Add(this.richInkTextBox既往歴);
            this.groupBox4.Location = new Point(0, 0xf8);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(0x2b0, 0x48);
            this.groupBox4.TabIndex = 10;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "既往歴";
            this.richInkTextBox既往歴.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.richInkTextBox既往歴.BackColor = Color.LemonChiffon;
            this.richInkTextBox既往歴.Font = new Font("ＭＳ Ｐゴシック", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            this.richInkTextBox既往歴.ImeMode = ImeMode.Hiragana;
            this.richInkTextBox既往歴.Ink = false;
            this.richInkTextBox既往歴.InkMode = RichInkTextBox.enumInkMode.Marker;
            this.richInkTextBox既往歴.Location = new Point(8, 0x10);
            this.richInkTextBox既往歴.MarkerSize = 1;
            this.richInkTextBox既往歴.Name = "richInkTextBox既往歴";
            this.richInkTextBox既往歴.PenColor = Color.Black;
            this.richInkTextBox既往歴.ReadOnly = true;
            this.richInkTextBox既往歴.ScrollBars = RichTextBoxScrollBars.Vertical;
            this.richInkTextBox既往歴.Size = new Size(0x2a0, 0x30);
            this.richInkTextBox既往歴.TabIndex = 1;
            this.richInkTextBox既往歴.Text = "";
            this.groupBox3.Controls.Add(this.richInkTextBox感染症);
            this.groupBox3.Location = new Point(0, 0xb0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(0x2b0, 0x48);
            this.groupBox3.TabIndex = 9;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "感染症";
            this.richInkTextBox感染症.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.richInkTextBox感染症.BackColor = Color.LemonChiffon;
            this.richInkTextBox感染症.Font = new Font("ＭＳ Ｐゴシック", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            this.richInkTextBox感染症.ImeMode = ImeMode.Hiragana;
            this.richInkTextBox感染症.Ink = false;
            this.richInkTextBox感染症.InkMode = RichInkTextBox.enumInkMode.Marker;
            this.richInkTextBox感染症.Location = new Point(8, 0x10);
            this.richInkTextBox感染症.MarkerSize = 1;
            this.richInkTextBox感染症.Name = "richInkTextBox感染症";
            this.richInkTextBox感染症.PenColor = Color.Black;
            this.richInkTextBox感染症.ReadOnly = true;
            this.richInkTextBox感染症.ScrollBars = RichTextBoxScrollBars.Vertical;
            this.richInkTextBox感染症.Size = new Size(0x2a0, 0x30);
            this.richInkTextBox感染症.TabIndex = 1;
            this.richInkTextBox感染症.Text = "";
            this.groupBox2.Controls.Add(this.richInkTextBoxアレルギー);
            this.groupBox2.Location = new Point(0, 0x68);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(0x2b0, 0x48);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "アレルギー";
            this.richInkTextBoxアレルギー.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.richInkTextBoxアレルギー.BackColor = Color.LemonChiffon;
            this.richInkTextBoxアレルギー.Font = new Font("ＭＳ Ｐゴシック", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            this.richInkTextBoxアレルギー.ImeMode = ImeMode.Hiragana;
            this.richInkTextBoxアレルギー.Ink = false;
            this.richInkTextBoxアレルギー.InkMode = RichInkTextBox.enumInkMode.Marker;
            this.richInkTextBoxアレルギー.Location = new Point(8, 0x10);
            this.richInkTextBoxアレルギー.MarkerSize = 1;
            this.richInkTextBoxアレルギー.Name = "richInkTextBoxアレルギー";
            this.richInkTextBoxアレルギー.PenColor = Color.Black;
            this.richInkTextBoxアレルギー.ReadOnly = true;
            this.richInkTextBoxアレルギー.ScrollBars = RichTextBoxScrollBars.Vertical;
            this.richInkTextBoxアレルギー.Size = new Size(0x2a0, 0x30);
            this.richInkTextBoxアレルギー.TabIndex = 1;
            this.richInkTextBoxアレルギー.Text = "";
            this.groupBox1.Controls.Add(this.richInkTextBox禁句);
            this.groupBox1.Location = new Point(0, 0x20);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(0x2b0, 0x48);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "禁忌";
            this.richInkTextBox禁句.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.richInkTextBox禁句.BackColor = Color.LemonChiffon;
            this.richInkTextBox禁句.Font = new Font("ＭＳ Ｐゴシック", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            this.richInkTextBox禁句.ImeMode = ImeMode.Hiragana;
            this.richInkTextBox禁句.Ink = false;
            this.richInkTextBox禁句.InkMode = RichInkTextBox.enumInkMode.Marker;
            this.richInkTextBox禁句.Location = new Point(8, 0x10);
            this.richInkTextBox禁句.MarkerSize = 1;
            this.richInkTextBox禁句.Name = "richInkTextBox禁句";
            this.richInkTextBox禁句.PenColor = Color.Black;
            this.richInkTextBox禁句.ReadOnly = true;
            this.richInkTextBox禁句.ScrollBars = RichTextBoxScrollBars.Vertical;
            this.richInkTextBox禁句.Size = new Size(0x2a0, 0x30);
            this.richInkTextBox禁句.TabIndex = 1;
            this.richInkTextBox禁句.Text = "";
            this.panel1.Controls.Add(this.label備忘録);
            this.panel1.Controls.Add(this.textBox備忘録);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.label栞値);
            this.panel1.Controls.Add(this.comboBox1);
            this.panel1.Controls.Add(this.label栞);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x2b0, 0x20);
            this.panel1.TabIndex = 0;
            this.label備忘録.Location = new Point(160, 10);
            this.label備忘録.Name = "label備忘録";
            this.label備忘録.Size = new Size(0x2a, 0x10);
            this.label備忘録.TabIndex = 6;
            this.label備忘録.Text = "備忘録";
            this.textBox備忘録.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.textBox備忘録.BackColor = SystemColors.Window;
            this.textBox備忘録.CausesValidation = false;
            this.textBox備忘録.ImeMode = ImeMode.Hiragana;
            this.textBox備忘録.Location = new Point(0xcd, 6);
            this.textBox備忘録.MaxLength = 50;
            this.textBox備忘録.Name = "textBox備忘録";
            this.textBox備忘録.Size = new Size(0x1c3, 0x13);
            this.textBox備忘録.TabIndex = 2;
            this.textBox備忘録.Text = "";
            this.button1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button1.Image = (Image) resources.GetObject("button1.Image");
            this.button1.ImageAlign = ContentAlignment.TopCenter;
            this.button1.Location = new Point(0x298, 5);
            this.button1.Name = "button1";
            this.button1.Size = new Size(20, 20);
            this.button1.TabIndex = 3;
            this.toolTip1.SetToolTip(this.button1, "レイアウト変更");
            this.button1.Click += new EventHandler(this.button1_Click);
            this.label栞値.BackColor = Color.LemonChiffon;
            this.label栞値.BorderStyle = BorderStyle.Fixed3D;
            this.label栞値.Location = new Point(0x1c, 8);
            this.label栞値.Name = "label栞値";
            this.label栞値.Size = new Size(120, 0x10);
            this.label栞値.TabIndex = 1;
            this.label栞値.Visible = false;
            this.comboBox1.Items.AddRange(new object[] { "", "●", "○", "▲", "△", "■", "□" });
            this.comboBox1.Location = new Point(30, 6);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new Size(0x79, 20);
            this.comboBox1.TabIndex = 1;
            this.label栞.AutoSize = true;
            this.label栞.Location = new Point(8, 10);
            this.label栞.Name = "label栞";
            this.label栞.Size = new Size(0x11, 15);
            this.label栞.TabIndex = 0;
            this.label栞.Text = "栞";
            base.Controls.Add(this.groupBox6);
            base.Controls.Add(this.groupBox5);
            base.Controls.Add(this.groupBox4);
            base.Controls.Add(this.groupBox3);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.panel1);
            base.Name = "UserControl患者属性";
            base.Size = new Size(0x2b0, 0x1d8);
            base.Resize += new EventHandler(this.患者属性_OnResize);
            this.groupBox6.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Recomputes the grid each time the control's size changes; any layout error is reported
        /// and swallowed so resizing never throws.
        /// </summary>
        private void 患者属性_OnResize(object sender, EventArgs e)
        {
            try
            {
                this.表示位置設定();
            }
            catch (Exception exception)
            {
                // The error source is tagged as the control's Name followed by the method name.
                共通処理.ErrProc(base.Name + "患者属性_OnResize", exception.Message);
            }
        }

        /// <summary>
        /// Rebuilds the shared record from the current control contents. Rich text sections are
        /// stored as RTF, so formatting is kept, while the combo box and memo are stored as plain
        /// text. If an exception occurs partway, the shared array stays partly filled and the error
        /// is only reported.
        /// </summary>
        private void 患者属性_データ取得()
        {
            try
            {
                // A new one-element array replaces whatever was loaded before, so any fields not
                // assigned below keep their default values.
                共変.患者属性 = new 共構_患者属性[1];
                共変.患者属性[0].N01_患者ID = 共変.環境.患者ID;
                共変.患者属性[0].N02_栞 = this.comboBox1.Text;
                共変.患者属性[0].N03_禁忌 = this.richInkTextBox禁句.Rtf;
                共変.患者属性[0].N04_アレルギー = this.richInkTextBoxアレルギー.Rtf;
                共変.患者属性[0].N05_感染症 = this.richInkTextBox感染症.Rtf;
                共変.患者属性[0].N06_既往歴 = this.richInkTextBox既往歴.Rtf;
                共変.患者属性[0].N07_家族既往歴 = this.richInkTextBox家族既往歴.Rtf;
                共変.患者属性[0].N08_喫煙_アルコール = this.richInkTextBox喫煙アルコール.Rtf;
                // The change timestamp is taken at collection time, in the format named by the
                // enum value, together with the logged-in user.
                共変.患者属性[0].N10_データ変更日時 = 共通処理.現在時刻取得(enum現在時.YYYYMMDDHHMMSSMMM);
                共変.患者属性[0].N11_データ変更者ID = 共変.環境.Login利用者ID;
                共変.患者属性[0].N09_備忘録 = this.textBox備忘録.Text;
            }
            catch (Exception exception)
            {
                共通処理.ErrProc(base.Name + "患者属性_データ取得", exception.Message);
            }
        }

        /// <summary>
        /// Clears every control first, so a null or empty shared array leaves the screen blank
        /// instead of showing the previous patient's data.
        /// </summary>
        private void 患者属性表示()
        {
            try
            {
                this.comboBox1.Text = "";
                this.label栞値.Text = "";
                this.richInkTextBox禁句.Text = "";
                this.richInkTextBoxアレルギー.Text = "";
                this.richInkTextBox感染症.Text = "";
                this.richInkTextBox既往歴.Text = "";
                this.richInkTextBox家族既往歴.Text = "";
                this.richInkTextBox喫煙アルコール.Text = "";
                this.textBox備忘録.Text = "";
                if (共変.患者属性 != null)
                {
                    if (共変.患者属性.Length > 0)
                    {
                        this.comboBox1.Text = 共変.患者属性[0].N02_栞;
                        // The label mirrors the combo text because read-only mode hides the combo
                        // box and shows this label in its place. Later edits in the combo box do
                        // not update it.
                        this.label栞値.Text = 共変.患者属性[0].N02_栞;
                        this.richInkTextBox禁句.Rtf = 共変.患者属性[0].N03_禁忌;
                        this.richInkTextBoxアレルギー.Rtf = 共変.患者属性[0].N04_アレルギー;
                        this.richInkTextBox感染症.Rtf = 共変.患者属性[0].N05_感染症;
                        this.richInkTextBox既往歴.Rtf = 共変.患者属性[0].N06_既往歴;
                        this.richInkTextBox家族既往歴.Rtf = 共変.患者属性[0].N07_家族既往歴;
                        this.richInkTextBox喫煙アルコール.Rtf = 共変.患者属性[0].N08_喫煙_アルコール;
                        this.textBox備忘録.Text = 共変.患者属性[0].N09_備忘録;
                    }
                }
            }
            catch (Exception exception)
            {
                共通処理.ErrProc(base.Name + "患者属性表示", exception.Message);
            }
        }

        /// <summary>
        /// Splits the area below panel1 into equal cells. Integer division leaves a remainder,
        /// which the last row or column takes so that the cells fill the area exactly. A layout
        /// value outside the four handled ones leaves the boxes where they are.
        /// </summary>
        private void 表示位置設定()
        {
            int num2;
            int num3;
            try
            {
                if (this._Layout == enumLayout.W1H6)
                {
                    num2 = base.Height - this.panel1.Height;
                    // Example with the designer size 688x472 and a 32-high panel: the area is 440
                    // high, each box is 73 high, and groupBox6 gets 440-365=75.
                    num3 = num2 / 6;
                    this.groupBox1.Height = num3;
                    this.groupBox2.Height = num3;
                    this.groupBox3.Height = num3;
                    this.groupBox4.Height = num3;
                    this.groupBox5.Height = num3;
                    // The last box absorbs the remainder of the division.
                    this.groupBox6.Height = num2 - (num3 * 5);
                    this.groupBox1.Width = base.Width;
                    this.groupBox1.Top = this.panel1.Height;
                    this.groupBox1.Left = 0;
                    this.groupBox2.Width = base.Width;
                    // Each box's Top is chained from the one above it, so the boxes must be
                    // assigned in this order.
                    this.groupBox2.Top = this.groupBox1.Top + this.groupBox1.Height;
                    this.groupBox2.Left = 0;
                    this.groupBox3.Width = base.Width;
                    this.groupBox3.Top = this.groupBox2.Top + this.groupBox2.Height;
                    this.groupBox3.Left = 0;
                    this.groupBox4.Width = base.Width;
                    this.groupBox4.Top = this.groupBox3.Top + this.groupBox3.Height;
                    this.groupBox4.Left = 0;
                    this.groupBox5.Width = base.Width;
                    this.groupBox5.Top = this.groupBox4.Top + this.groupBox4.Height;
                    this.groupBox5.Left = 0;
                    this.groupBox6.Width = base.Width;
                    this.groupBox6.Top = this.groupBox5.Top + this.groupBox5.Height;
                    this.groupBox6.Left = 0;
                }
                else if (this._Layout == enumLayout.W2H3)
                {
                    num2 = base.Height - this.panel1.Height;
                    // Two columns by three rows: 440/3 gives 146 per row and 688/2 gives 344 per
                    // column. The bottom row gets 440-292=148.
                    num3 = num2 / 3;
                    int num = base.Width / 2;
                    this.groupBox1.Height = num3;
                    this.groupBox2.Height = num3;
                    this.groupBox3.Height = num3;
                    this.groupBox4.Height = num3;
                    this.groupBox5.Height = num2 - (num3 * 2);
                    this.groupBox6.Height = num2 - (num3 * 2);
                    this.groupBox1.Width = num;
                    this.groupBox1.Top = this.panel1.Height;
                    this.groupBox1.Left = 0;
                    this.groupBox2.Width = base.Width - num;
                    this.groupBox2.Top = this.panel1.Height;
                    // The right column starts at the left column's right edge, and its width,
                    // base.Width minus num, absorbs an odd pixel.
                    this.groupBox2.Left = this.groupBox1.Left + this.groupBox1.Width;
                    this.groupBox3.Width = num;
                    this.groupBox3.Top = this.groupBox1.Top + this.groupBox1.Height;
                    this.groupBox3.Left = 0;
                    this.groupBox4.Width = base.Width - num;
                    this.groupBox4.Top = this.groupBox1.Top + this.groupBox1.Height;
                    this.groupBox4.Left = this.groupBox2.Left;
                    this.groupBox5.Width = num;
                    this.groupBox5.Top = this.groupBox3.Top + this.groupBox3.Height;
                    this.groupBox5.Left = 0;
                    this.groupBox6.Width = base.Width - num;
                    this.groupBox6.Top = this.groupBox3.Top + this.groupBox3.Height;
                    this.groupBox6.Left = this.groupBox2.Left;
                }
                else if (this._Layout == enumLayout.W3H2)
                {
                    num2 = base.Height - this.panel1.Height;
                    num3 = num2 / 2;
                    // Three columns by two rows: 440/2 gives 220 per row, and 688/3 gives 229 per
                    // column, with the third column getting 688-458=230.
                    int num4 = base.Width / 3;
                    this.groupBox1.Height = num3;
                    this.groupBox2.Height = num3;
                    this.groupBox3.Height = num3;
                    this.groupBox4.Height = num2 - num3;
                    this.groupBox5.Height = num2 - num3;
                    this.groupBox6.Height = num2 - num3;
                    this.groupBox1.Width = num4;
                    this.groupBox1.Top = this.panel1.Height;
                    this.groupBox1.Left = 0;
                    this.groupBox2.Width = num4;
                    this.groupBox2.Top = this.panel1.Height;
                    this.groupBox2.Left = this.groupBox1.Left + this.groupBox1.Width;
                    this.groupBox3.Width = base.Width - (num4 * 2);
                    this.groupBox3.Top = this.panel1.Height;
                    this.groupBox3.Left = this.groupBox2.Left + this.groupBox2.Width;
                    this.groupBox4.Width = num4;
                    this.groupBox4.Top = this.groupBox1.Top + this.groupBox1.Height;
                    this.groupBox4.Left = 0;
                    this.groupBox5.Width = num4;
                    this.groupBox5.Top = this.groupBox1.Top + this.groupBox1.Height;
                    this.groupBox5.Left = this.groupBox2.Left;
                    this.groupBox6.Width = base.Width - (num4 * 2);
                    this.groupBox6.Top = this.groupBox1.Top + this.groupBox1.Height;
                    this.groupBox6.Left = this.groupBox3.Left;
                }
                else if (this._Layout == enumLayout.W6H1)
                {
                    num2 = base.Height - this.panel1.Height;
                    // Six columns in one row: 688/6 gives 114 per column, and groupBox6 gets
                    // 688-570=118.
                    num3 = base.Width / 6;
                    this.groupBox1.Height = num2;
                    this.groupBox2.Height = num2;
                    this.groupBox3.Height = num2;
                    this.groupBox4.Height = num2;
                    this.groupBox5.Height = num2;
                    this.groupBox6.Height = num2;
                    this.groupBox1.Width = num3;
                    this.groupBox1.Top = this.panel1.Height;
                    this.groupBox1.Left = 0;
                    this.groupBox2.Width = num3;
                    this.groupBox2.Top = this.panel1.Height;
                    this.groupBox2.Left = this.groupBox1.Left + this.groupBox1.Width;
                    this.groupBox3.Width = num3;
                    this.groupBox3.Top = this.panel1.Height;
                    this.groupBox3.Left = this.groupBox2.Left + this.groupBox2.Width;
                    this.groupBox4.Width = num3;
                    this.groupBox4.Top = this.panel1.Height;
                    this.groupBox4.Left = this.groupBox3.Left + this.groupBox3.Width;
                    this.groupBox5.Width = num3;
                    this.groupBox5.Top = this.panel1.Height;
                    this.groupBox5.Left = this.groupBox4.Left + this.groupBox4.Width;
                    this.groupBox6.Width = base.Width - (num3 * 5);
                    this.groupBox6.Top = this.panel1.Height;
                    // Measured back from the right edge, which gives the same value as 5*num3,
                    // here 570.
                    this.groupBox6.Left = base.Width - this.groupBox6.Width;
                }
            }
            catch (Exception exception)
            {
                共通処理.ErrProc(base.Name + "表示位置設定", exception.Message);
            }
        }

        /// <summary>
        /// Cycles W1H6 → W2H3 → W3H2 → W6H1 → W1H6. Going through LayoutPattern means each click
        /// relays the boxes out immediately.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (this._Layout == enumLayout.W1H6)
            {
                this.LayoutPattern = enumLayout.W2H3;
            }
            else if (this._Layout == enumLayout.W2H3)
            {
                this.LayoutPattern = enumLayout.W3H2;
            }
            else if (this._Layout == enumLayout.W3H2)
            {
                this.LayoutPattern = enumLayout.W6H1;
            }
            else if (this._Layout == enumLayout.W6H1)
            {
                this.LayoutPattern = enumLayout.W1H6;
            }
        }

        /// <summary>
        /// Displays whatever 共変.患者属性 holds at the time of the call, after storing the title in
        /// Msタイトル.
        /// </summary>
        public void 初期処理(string Vsタイトル)
        {
            try
            {
                this.Msタイトル = Vsタイトル;
                this.患者属性表示();
            }
            catch (Exception exception)
            {
                共通処理.ErrProc(base.Name + "初期処理", exception.Message);
            }
        }

        /// <summary>
        /// With false, this only refreshes the shared array from the controls. With true, it also
        /// writes using code 0xcb. A failed write is reported through ErrProc and not rethrown, so
        /// the caller gets no signal.
        /// </summary>
        public void write患者属性(bool VblFile書込Flg)
        {
            try
            {
                this.患者属性_データ取得();
                if (VblFile書込Flg)
                {
                    共通処理F.CsvWrite(0xcb);
                }
            }
            catch (Exception exception)
            {
                共通処理.ErrProc(base.Name + "write患者属性", exception.Message);
            }
        }

        /// <summary>
        /// This handler and the ones below it only rerun the layout for the current pattern.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            this.表示位置設定();
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            this.表示位置設定();
        }

        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            this.表示位置設定();
        }

        private void radioButton4_CheckedChanged(object sender, EventArgs e)
        {
            this.表示位置設定();
        }

        private void radioButton5_CheckedChanged(object sender, EventArgs e)
        {
            this.表示位置設定();
        }

        private void radioButton6_CheckedChanged(object sender, EventArgs e)
        {
            this.表示位置設定();
        }

        private void radioButton7_CheckedChanged(object sender, EventArgs e)
        {
            this.表示位置設定();
        }

        /// <summary>
        /// Switches the whole control between viewing and editing. In read-only mode the bookmark
        /// is shown by label栞値 instead of the combo box.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return this._ReadOnly;
            }
            set
            {
                this._ReadOnly = value;
                this.label栞値.Visible = this._ReadOnly;
                this.comboBox1.Visible = !this._ReadOnly;
                this.textBox備忘録.ReadOnly = this._ReadOnly;
                if (this._ReadOnly)
                {
                    // LemonChiffon matches the rich text boxes' background for read-only fields,
                    // and White marks the memo as editable.
                    this.textBox備忘録.BackColor = Color.LemonChiffon;
                }
                else
                {
                    this.textBox備忘録.BackColor = Color.White;
                }
                this.richInkTextBox禁句.ReadOnly = this._ReadOnly;
                this.richInkTextBoxアレルギー.ReadOnly = this._ReadOnly;
                this.richInkTextBox感染症.ReadOnly = this._ReadOnly;
                this.richInkTextBox既往歴.ReadOnly = this._ReadOnly;
                this.richInkTextBox家族既往歴.ReadOnly = this._ReadOnly;
                this.richInkTextBox喫煙アルコール.ReadOnly = this._ReadOnly;
                this.textBox備忘録.ReadOnly = this._ReadOnly;
            }
        }

        /// <summary>
        /// Setting this always relays the boxes out, even when the value is unchanged.
        /// </summary>
        public enumLayout LayoutPattern
        {
            get
            {
                return this._Layout;
            }
            set
            {
                this._Layout = value;
                this.表示位置設定();
            }
        }

        /// <summary>
        /// Each name is columns by rows: W2H3 places the six boxes in two columns of three rows, as
        /// 表示位置設定 lays them out.
        /// </summary>
        public enum enumLayout
        {
            W1H6,
            W2H3,
            W3H2,
            W6H1
        }
    }
}
