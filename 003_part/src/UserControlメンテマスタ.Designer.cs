namespace 電子カルテ
{
    partial class UserControlメンテマスタ
    {
        private GrapeCity.Win.ElTabelle.WorkBook workBook編集;
        private GrapeCity.Win.ElTabelle.Sheet sheet全体;
        private GrapeCity.Win.ElTabelle.Sheet sheet内服;
        private GrapeCity.Win.ElTabelle.Sheet sheet頓服;
        private GrapeCity.Win.ElTabelle.Sheet sheet外用;
        private GrapeCity.Win.ElTabelle.Sheet sheet注射;
        private GrapeCity.Win.ElTabelle.Sheet sheet画像;
        private GrapeCity.Win.ElTabelle.Sheet sheet生体;
        private GrapeCity.Win.ElTabelle.Sheet sheet処置;
        private GrapeCity.Win.ElTabelle.Sheet sheetリハ;
        private GrapeCity.Win.ElTabelle.Sheet sheet材料;
        private GrapeCity.Win.ElTabelle.Sheet sheet手技;
        private GrapeCity.Win.ElTabelle.Sheet sheet指導;
        private GrapeCity.Win.ElTabelle.Sheet sheet分類なし;
        private System.Windows.Forms.Button button終了;
        private System.Windows.Forms.GroupBox groupBox検索;
        private System.Windows.Forms.RadioButton radioButton7;
        private System.Windows.Forms.RadioButton radioButton6;
        private System.Windows.Forms.RadioButton radioButton5;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.Button button行削除;
        private System.Windows.Forms.Button button下;
        private System.Windows.Forms.Button button上;
        private System.Windows.Forms.Button button行追加;
        private System.Windows.Forms.TextBox textBox検索条件;
        private System.Windows.Forms.Button button検索;
        private System.Windows.Forms.CheckBox checkBox選択データ;
        private System.Windows.Forms.Button buttonコピー;

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UserControlメンテマスタ));
            this.workBook編集 = new GrapeCity.Win.ElTabelle.WorkBook();
            this.sheet全体 = new GrapeCity.Win.ElTabelle.Sheet();
            this.sheet内服 = new GrapeCity.Win.ElTabelle.Sheet();
            this.sheet頓服 = new GrapeCity.Win.ElTabelle.Sheet();
            this.sheet外用 = new GrapeCity.Win.ElTabelle.Sheet();
            this.sheet注射 = new GrapeCity.Win.ElTabelle.Sheet();
            this.sheet画像 = new GrapeCity.Win.ElTabelle.Sheet();
            this.sheet生体 = new GrapeCity.Win.ElTabelle.Sheet();
            this.sheet処置 = new GrapeCity.Win.ElTabelle.Sheet();
            this.sheetリハ = new GrapeCity.Win.ElTabelle.Sheet();
            this.sheet材料 = new GrapeCity.Win.ElTabelle.Sheet();
            this.sheet手技 = new GrapeCity.Win.ElTabelle.Sheet();
            this.sheet指導 = new GrapeCity.Win.ElTabelle.Sheet();
            this.sheet分類なし = new GrapeCity.Win.ElTabelle.Sheet();
            this.button終了 = new System.Windows.Forms.Button();
            this.groupBox検索 = new System.Windows.Forms.GroupBox();
            this.buttonコピー = new System.Windows.Forms.Button();
            this.checkBox選択データ = new System.Windows.Forms.CheckBox();
            this.radioButton7 = new System.Windows.Forms.RadioButton();
            this.radioButton6 = new System.Windows.Forms.RadioButton();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.button行削除 = new System.Windows.Forms.Button();
            this.button下 = new System.Windows.Forms.Button();
            this.button上 = new System.Windows.Forms.Button();
            this.button行追加 = new System.Windows.Forms.Button();
            this.textBox検索条件 = new System.Windows.Forms.TextBox();
            this.button検索 = new System.Windows.Forms.Button();
            this.workBook編集.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sheet全体)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheet内服)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheet頓服)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheet外用)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheet注射)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheet画像)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheet生体)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheet処置)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheetリハ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheet材料)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheet手技)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheet指導)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheet分類なし)).BeginInit();
            this.groupBox検索.SuspendLayout();
            this.SuspendLayout();
            // 
            // workBook編集
            // 
            this.workBook編集.Controls.Add(this.sheet全体);
            this.workBook編集.Controls.Add(this.sheet内服);
            this.workBook編集.Controls.Add(this.sheet頓服);
            this.workBook編集.Controls.Add(this.sheet外用);
            this.workBook編集.Controls.Add(this.sheet注射);
            this.workBook編集.Controls.Add(this.sheet画像);
            this.workBook編集.Controls.Add(this.sheet生体);
            this.workBook編集.Controls.Add(this.sheet処置);
            this.workBook編集.Controls.Add(this.sheetリハ);
            this.workBook編集.Controls.Add(this.sheet材料);
            this.workBook編集.Controls.Add(this.sheet手技);
            this.workBook編集.Controls.Add(this.sheet指導);
            this.workBook編集.Controls.Add(this.sheet分類なし);
            this.workBook編集.Location = new System.Drawing.Point(24, 96);
            this.workBook編集.Name = "workBook編集";
            this.workBook編集.Size = new System.Drawing.Size(592, 208);
            this.workBook編集.TabIndex = 4;
            this.workBook編集.SheetIndexChanged += new System.EventHandler(this.workBook編集_SheetIndexChanged);
            // 
            // sheet全体
            // 
            this.sheet全体.Data = ((GrapeCity.Win.ElTabelle.SheetData)(resources.GetObject("sheet全体.Data")));
            this.sheet全体.Location = new System.Drawing.Point(2, 2);
            this.sheet全体.Name = "sheet全体";
            this.sheet全体.Size = new System.Drawing.Size(572, 188);
            this.sheet全体.TabIndex = 0;
            this.sheet全体.Text = "編集";
            this.sheet全体.VScrollCount = 1;
            this.sheet全体.DoubleClick += new System.EventHandler(this.sheet全体_DoubleClick);
            this.sheet全体.ValueChanged += new GrapeCity.Win.ElTabelle.ValueChangedEventHandler(this.sheet全体_ValueChanged);
            this.sheet全体.Click += new System.EventHandler(this.sheet全体_Click);
            // 
            // sheet内服
            // 
            this.sheet内服.Data = ((GrapeCity.Win.ElTabelle.SheetData)(resources.GetObject("sheet内服.Data")));
            this.sheet内服.Location = new System.Drawing.Point(2, 2);
            this.sheet内服.Name = "sheet内服";
            this.sheet内服.Size = new System.Drawing.Size(572, 188);
            this.sheet内服.TabIndex = 1;
            this.sheet内服.Text = "内服";
            this.sheet内服.VScrollCount = 1;
            // 
            // sheet頓服
            // 
            this.sheet頓服.Data = ((GrapeCity.Win.ElTabelle.SheetData)(resources.GetObject("sheet頓服.Data")));
            this.sheet頓服.Location = new System.Drawing.Point(2, 2);
            this.sheet頓服.Name = "sheet頓服";
            this.sheet頓服.Size = new System.Drawing.Size(572, 188);
            this.sheet頓服.TabIndex = 2;
            this.sheet頓服.Text = "頓服";
            this.sheet頓服.VScrollCount = 1;
            // 
            // sheet外用
            // 
            this.sheet外用.Data = ((GrapeCity.Win.ElTabelle.SheetData)(resources.GetObject("sheet外用.Data")));
            this.sheet外用.Location = new System.Drawing.Point(2, 2);
            this.sheet外用.Name = "sheet外用";
            this.sheet外用.Size = new System.Drawing.Size(572, 188);
            this.sheet外用.TabIndex = 3;
            this.sheet外用.Text = "外用";
            this.sheet外用.VScrollCount = 1;
            // 
            // sheet注射
            // 
            this.sheet注射.Data = ((GrapeCity.Win.ElTabelle.SheetData)(resources.GetObject("sheet注射.Data")));
            this.sheet注射.Location = new System.Drawing.Point(2, 2);
            this.sheet注射.Name = "sheet注射";
            this.sheet注射.Size = new System.Drawing.Size(572, 188);
            this.sheet注射.TabIndex = 4;
            this.sheet注射.Text = "注射";
            this.sheet注射.VScrollCount = 1;
            // 
            // sheet画像
            // 
            this.sheet画像.Data = ((GrapeCity.Win.ElTabelle.SheetData)(resources.GetObject("sheet画像.Data")));
            this.sheet画像.Location = new System.Drawing.Point(2, 2);
            this.sheet画像.Name = "sheet画像";
            this.sheet画像.Size = new System.Drawing.Size(572, 188);
            this.sheet画像.TabIndex = 5;
            this.sheet画像.Text = "画像";
            this.sheet画像.VScrollCount = 1;
            // 
            // sheet生体
            // 
            this.sheet生体.Data = ((GrapeCity.Win.ElTabelle.SheetData)(resources.GetObject("sheet生体.Data")));
            this.sheet生体.Location = new System.Drawing.Point(2, 2);
            this.sheet生体.Name = "sheet生体";
            this.sheet生体.Size = new System.Drawing.Size(572, 188);
            this.sheet生体.TabIndex = 6;
            this.sheet生体.Text = "生体";
            this.sheet生体.VScrollCount = 1;
            // 
            // sheet処置
            // 
            this.sheet処置.Data = ((GrapeCity.Win.ElTabelle.SheetData)(resources.GetObject("sheet処置.Data")));
            this.sheet処置.Location = new System.Drawing.Point(2, 2);
            this.sheet処置.Name = "sheet処置";
            this.sheet処置.Size = new System.Drawing.Size(572, 188);
            this.sheet処置.TabIndex = 7;
            this.sheet処置.Text = "処置";
            this.sheet処置.VScrollCount = 1;
            // 
            // sheetリハ
            // 
            this.sheetリハ.Data = ((GrapeCity.Win.ElTabelle.SheetData)(resources.GetObject("sheetリハ.Data")));
            this.sheetリハ.Location = new System.Drawing.Point(2, 2);
            this.sheetリハ.Name = "sheetリハ";
            this.sheetリハ.Size = new System.Drawing.Size(572, 188);
            this.sheetリハ.TabIndex = 8;
            this.sheetリハ.Text = "リハ";
            this.sheetリハ.VScrollCount = 1;
            // 
            // sheet材料
            // 
            this.sheet材料.Data = ((GrapeCity.Win.ElTabelle.SheetData)(resources.GetObject("sheet材料.Data")));
            this.sheet材料.Location = new System.Drawing.Point(2, 2);
            this.sheet材料.Name = "sheet材料";
            this.sheet材料.Size = new System.Drawing.Size(572, 188);
            this.sheet材料.TabIndex = 9;
            this.sheet材料.Text = "材料";
            this.sheet材料.VScrollCount = 1;
            // 
            // sheet手技
            // 
            this.sheet手技.Data = ((GrapeCity.Win.ElTabelle.SheetData)(resources.GetObject("sheet手技.Data")));
            this.sheet手技.Location = new System.Drawing.Point(2, 2);
            this.sheet手技.Name = "sheet手技";
            this.sheet手技.Size = new System.Drawing.Size(572, 188);
            this.sheet手技.TabIndex = 10;
            this.sheet手技.Text = "手技";
            this.sheet手技.VScrollCount = 1;
            this.sheet手技.ValueChanged += new GrapeCity.Win.ElTabelle.ValueChangedEventHandler(this.sheet手技_ValueChanged);
            // 
            // sheet指導
            // 
            this.sheet指導.Data = ((GrapeCity.Win.ElTabelle.SheetData)(resources.GetObject("sheet指導.Data")));
            this.sheet指導.Location = new System.Drawing.Point(2, 2);
            this.sheet指導.Name = "sheet指導";
            this.sheet指導.Size = new System.Drawing.Size(572, 188);
            this.sheet指導.TabIndex = 11;
            this.sheet指導.Text = "指導";
            this.sheet指導.VScrollCount = 1;
            // 
            // sheet分類なし
            // 
            this.sheet分類なし.Data = ((GrapeCity.Win.ElTabelle.SheetData)(resources.GetObject("sheet分類なし.Data")));
            this.sheet分類なし.Location = new System.Drawing.Point(2, 2);
            this.sheet分類なし.Name = "sheet分類なし";
            this.sheet分類なし.Size = new System.Drawing.Size(572, 188);
            this.sheet分類なし.TabIndex = 12;
            this.sheet分類なし.Text = "分類なし";
            this.sheet分類なし.VScrollCount = 1;
            this.sheet分類なし.ValueChanged += new GrapeCity.Win.ElTabelle.ValueChangedEventHandler(this.sheet分類なし_ValueChanged);
            // 
            // button終了
            // 
            this.button終了.BackColor = System.Drawing.Color.Silver;
            this.button終了.Location = new System.Drawing.Point(552, 16);
            this.button終了.Name = "button終了";
            this.button終了.Size = new System.Drawing.Size(96, 24);
            this.button終了.TabIndex = 6;
            this.button終了.Text = "終了";
            this.button終了.Click += new System.EventHandler(this.button終了_Click);
            // 
            // groupBox検索
            // 
            this.groupBox検索.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.groupBox検索.Controls.Add(this.buttonコピー);
            this.groupBox検索.Controls.Add(this.checkBox選択データ);
            this.groupBox検索.Controls.Add(this.radioButton7);
            this.groupBox検索.Controls.Add(this.radioButton6);
            this.groupBox検索.Controls.Add(this.radioButton5);
            this.groupBox検索.Controls.Add(this.radioButton4);
            this.groupBox検索.Controls.Add(this.radioButton3);
            this.groupBox検索.Controls.Add(this.radioButton2);
            this.groupBox検索.Controls.Add(this.radioButton1);
            this.groupBox検索.Controls.Add(this.button行削除);
            this.groupBox検索.Controls.Add(this.button下);
            this.groupBox検索.Controls.Add(this.button上);
            this.groupBox検索.Controls.Add(this.button行追加);
            this.groupBox検索.Controls.Add(this.textBox検索条件);
            this.groupBox検索.Controls.Add(this.button検索);
            this.groupBox検索.Location = new System.Drawing.Point(16, 8);
            this.groupBox検索.Name = "groupBox検索";
            this.groupBox検索.Size = new System.Drawing.Size(520, 80);
            this.groupBox検索.TabIndex = 11;
            this.groupBox検索.TabStop = false;
            this.groupBox検索.Text = "検索条件設定";
            // 
            // buttonコピー
            // 
            this.buttonコピー.BackColor = System.Drawing.Color.Silver;
            this.buttonコピー.Location = new System.Drawing.Point(368, 56);
            this.buttonコピー.Name = "buttonコピー";
            this.buttonコピー.Size = new System.Drawing.Size(96, 24);
            this.buttonコピー.TabIndex = 12;
            this.buttonコピー.Text = "行コピー";
            this.buttonコピー.Click += new System.EventHandler(this.buttonコピー_Click);
            // 
            // checkBox選択データ
            // 
            this.checkBox選択データ.Location = new System.Drawing.Point(256, 24);
            this.checkBox選択データ.Name = "checkBox選択データ";
            this.checkBox選択データ.Size = new System.Drawing.Size(112, 16);
            this.checkBox選択データ.TabIndex = 2;
            this.checkBox選択データ.Text = "選択データのみ";
            // 
            // radioButton7
            // 
            this.radioButton7.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.radioButton7.Location = new System.Drawing.Point(304, 48);
            this.radioButton7.Name = "radioButton7";
            this.radioButton7.Size = new System.Drawing.Size(48, 24);
            this.radioButton7.TabIndex = 9;
            this.radioButton7.Text = "指導";
            // 
            // radioButton6
            // 
            this.radioButton6.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.radioButton6.Location = new System.Drawing.Point(256, 48);
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.Size = new System.Drawing.Size(48, 24);
            this.radioButton6.TabIndex = 8;
            this.radioButton6.Text = "手技";
            // 
            // radioButton5
            // 
            this.radioButton5.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.radioButton5.Location = new System.Drawing.Point(208, 48);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new System.Drawing.Size(48, 24);
            this.radioButton5.TabIndex = 7;
            this.radioButton5.Text = "リハ";
            // 
            // radioButton4
            // 
            this.radioButton4.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.radioButton4.Location = new System.Drawing.Point(160, 48);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(48, 24);
            this.radioButton4.TabIndex = 6;
            this.radioButton4.Text = "処置";
            // 
            // radioButton3
            // 
            this.radioButton3.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.radioButton3.Location = new System.Drawing.Point(112, 48);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(48, 24);
            this.radioButton3.TabIndex = 5;
            this.radioButton3.Text = "生体";
            // 
            // radioButton2
            // 
            this.radioButton2.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.radioButton2.Location = new System.Drawing.Point(64, 48);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(48, 24);
            this.radioButton2.TabIndex = 4;
            this.radioButton2.Text = "画像";
            // 
            // radioButton1
            // 
            this.radioButton1.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.radioButton1.Location = new System.Drawing.Point(16, 48);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(48, 24);
            this.radioButton1.TabIndex = 3;
            this.radioButton1.Text = "全件";
            // 
            // button行削除
            // 
            this.button行削除.BackColor = System.Drawing.Color.Silver;
            this.button行削除.Location = new System.Drawing.Point(368, 32);
            this.button行削除.Name = "button行削除";
            this.button行削除.Size = new System.Drawing.Size(96, 24);
            this.button行削除.TabIndex = 11;
            this.button行削除.Text = "行削除";
            this.button行削除.Click += new System.EventHandler(this.button行削除_Click);
            // 
            // button下
            // 
            this.button下.BackColor = System.Drawing.Color.Silver;
            this.button下.Location = new System.Drawing.Point(472, 32);
            this.button下.Name = "button下";
            this.button下.Size = new System.Drawing.Size(40, 24);
            this.button下.TabIndex = 14;
            this.button下.Text = "下";
            this.button下.Click += new System.EventHandler(this.button下_Click);
            // 
            // button上
            // 
            this.button上.BackColor = System.Drawing.Color.Silver;
            this.button上.Location = new System.Drawing.Point(472, 8);
            this.button上.Name = "button上";
            this.button上.Size = new System.Drawing.Size(40, 24);
            this.button上.TabIndex = 13;
            this.button上.Text = "上";
            this.button上.Click += new System.EventHandler(this.button上_Click);
            // 
            // button行追加
            // 
            this.button行追加.BackColor = System.Drawing.Color.Silver;
            this.button行追加.Location = new System.Drawing.Point(368, 8);
            this.button行追加.Name = "button行追加";
            this.button行追加.Size = new System.Drawing.Size(96, 24);
            this.button行追加.TabIndex = 10;
            this.button行追加.Text = "行追加";
            this.button行追加.Click += new System.EventHandler(this.button行追加_Click);
            // 
            // textBox検索条件
            // 
            this.textBox検索条件.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.textBox検索条件.Location = new System.Drawing.Point(8, 24);
            this.textBox検索条件.MaxLength = 20;
            this.textBox検索条件.Name = "textBox検索条件";
            this.textBox検索条件.Size = new System.Drawing.Size(136, 19);
            this.textBox検索条件.TabIndex = 0;
            this.textBox検索条件.Text = "12345678901234567890";
            this.textBox検索条件.Enter += new System.EventHandler(this.textBox検索条件_Enter);
            // 
            // button検索
            // 
            this.button検索.BackColor = System.Drawing.Color.Silver;
            this.button検索.Location = new System.Drawing.Point(152, 16);
            this.button検索.Name = "button検索";
            this.button検索.Size = new System.Drawing.Size(96, 24);
            this.button検索.TabIndex = 1;
            this.button検索.Text = "検索";
            this.button検索.Click += new System.EventHandler(this.button検索_Click);
            // 
            // UserControlメンテマスタ
            // 
            this.Controls.Add(this.groupBox検索);
            this.Controls.Add(this.workBook編集);
            this.Controls.Add(this.button終了);
            this.Name = "UserControlメンテマスタ";
            this.Size = new System.Drawing.Size(656, 496);
            this.Load += new System.EventHandler(this.UserControlメンテマスタ_Load);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.UserControlメンテマスタ_Layout);
            this.workBook編集.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sheet全体)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheet内服)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheet頓服)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheet外用)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheet注射)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheet画像)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheet生体)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheet処置)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheetリハ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheet材料)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheet手技)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheet指導)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sheet分類なし)).EndInit();
            this.groupBox検索.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
