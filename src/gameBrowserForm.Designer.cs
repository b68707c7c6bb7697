namespace GameBrowser
{
    partial class gameBrowserForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            webView21 = new Microsoft.Web.WebView2.WinForms.WebView2();
            urlBox = new TextBox();
            openButton = new Button();
            windowHeightNum = new NumericUpDown();
            windowWidthNum = new NumericUpDown();
            framePositionYNum = new NumericUpDown();
            framePositionXNum = new NumericUpDown();
            windowWidthLabel = new Label();
            windowHeightLabel = new Label();
            frameWidthLabel = new Label();
            frameHeightLabel = new Label();
            saveComboBox = new ComboBox();
            saveButton = new Button();
            loadButton = new Button();
            windowSizeGroup = new GroupBox();
            displayPositionGroup = new GroupBox();
            saveLoadGroup = new GroupBox();
            zoomGroup = new GroupBox();
            zoomDownButton = new Button();
            zoomUpButton = new Button();
            zoomValueBox = new TextBox();
            volumeBar = new TrackBar();
            soundVolumeLabel = new Label();
            soundVolumeValue = new Label();
            muteButton = new Button();
            ((System.ComponentModel.ISupportInitialize)webView21).BeginInit();
            ((System.ComponentModel.ISupportInitialize)windowHeightNum).BeginInit();
            ((System.ComponentModel.ISupportInitialize)windowWidthNum).BeginInit();
            ((System.ComponentModel.ISupportInitialize)framePositionYNum).BeginInit();
            ((System.ComponentModel.ISupportInitialize)framePositionXNum).BeginInit();
            windowSizeGroup.SuspendLayout();
            displayPositionGroup.SuspendLayout();
            saveLoadGroup.SuspendLayout();
            zoomGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)volumeBar).BeginInit();
            SuspendLayout();
            // 
            // webView21
            // 
            webView21.AllowExternalDrop = true;
            webView21.CreationProperties = null;
            webView21.DefaultBackgroundColor = Color.White;
            webView21.Location = new Point(9, 114);
            webView21.Margin = new Padding(0);
            webView21.Name = "webView21";
            webView21.Size = new Size(1153, 529);
            webView21.TabIndex = 0;
            webView21.ZoomFactor = 1D;
            // 
            // urlBox
            // 
            urlBox.ImeMode = ImeMode.Off;
            urlBox.Location = new Point(12, 12);
            urlBox.Name = "urlBox";
            urlBox.Size = new Size(1073, 23);
            urlBox.TabIndex = 1;
            urlBox.KeyUp += urlBox_KeyUp;
            // 
            // openButton
            // 
            openButton.Location = new Point(1091, 12);
            openButton.Name = "openButton";
            openButton.Size = new Size(75, 23);
            openButton.TabIndex = 2;
            openButton.Text = "開く";
            openButton.UseVisualStyleBackColor = true;
            openButton.Click += openButton_Click;
            // 
            // windowHeightNum
            // 
            windowHeightNum.ImeMode = ImeMode.Off;
            windowHeightNum.Location = new Point(43, 26);
            windowHeightNum.Maximum = new decimal(new int[] { 3000, 0, 0, 0 });
            windowHeightNum.Minimum = new decimal(new int[] { 3000, 0, 0, int.MinValue });
            windowHeightNum.Name = "windowHeightNum";
            windowHeightNum.Size = new Size(45, 23);
            windowHeightNum.TabIndex = 3;
            windowHeightNum.TextAlign = HorizontalAlignment.Center;
            windowHeightNum.ValueChanged += windowHeightNum_ValueChanged;
            windowHeightNum.KeyPress += windowHeightNum_KeyPress;
            // 
            // windowWidthNum
            // 
            windowWidthNum.ImeMode = ImeMode.Off;
            windowWidthNum.Location = new Point(136, 26);
            windowWidthNum.Maximum = new decimal(new int[] { 3000, 0, 0, 0 });
            windowWidthNum.Minimum = new decimal(new int[] { 3000, 0, 0, int.MinValue });
            windowWidthNum.Name = "windowWidthNum";
            windowWidthNum.Size = new Size(45, 23);
            windowWidthNum.TabIndex = 4;
            windowWidthNum.TextAlign = HorizontalAlignment.Center;
            windowWidthNum.ValueChanged += windowWidthNum_ValueChanged;
            windowWidthNum.KeyPress += windowWidthNum_KeyPress;
            // 
            // framePositionYNum
            // 
            framePositionYNum.ImeMode = ImeMode.Off;
            framePositionYNum.Location = new Point(55, 26);
            framePositionYNum.Maximum = new decimal(new int[] { 3000, 0, 0, 0 });
            framePositionYNum.Minimum = new decimal(new int[] { 3000, 0, 0, int.MinValue });
            framePositionYNum.Name = "framePositionYNum";
            framePositionYNum.Size = new Size(45, 23);
            framePositionYNum.TabIndex = 5;
            framePositionYNum.TextAlign = HorizontalAlignment.Center;
            framePositionYNum.ValueChanged += framePositionYNum_ValueChanged;
            framePositionYNum.KeyPress += framePositionYNum_KeyPress;
            // 
            // framePositionXNum
            // 
            framePositionXNum.ImeMode = ImeMode.Off;
            framePositionXNum.Location = new Point(160, 26);
            framePositionXNum.Maximum = new decimal(new int[] { 3000, 0, 0, 0 });
            framePositionXNum.Minimum = new decimal(new int[] { 3000, 0, 0, int.MinValue });
            framePositionXNum.Name = "framePositionXNum";
            framePositionXNum.Size = new Size(45, 23);
            framePositionXNum.TabIndex = 6;
            framePositionXNum.TextAlign = HorizontalAlignment.Center;
            framePositionXNum.ValueChanged += framePositionXNum_ValueChanged;
            framePositionXNum.KeyPress += framePositionXNum_KeyPress;
            // 
            // windowWidthLabel
            // 
            windowWidthLabel.AutoSize = true;
            windowWidthLabel.Location = new Point(99, 30);
            windowWidthLabel.Name = "windowWidthLabel";
            windowWidthLabel.Size = new Size(31, 15);
            windowWidthLabel.TabIndex = 4;
            windowWidthLabel.Text = "横幅";
            // 
            // windowHeightLabel
            // 
            windowHeightLabel.AutoSize = true;
            windowHeightLabel.Font = new Font("Yu Gothic UI", 9F);
            windowHeightLabel.Location = new Point(6, 30);
            windowHeightLabel.Name = "windowHeightLabel";
            windowHeightLabel.Size = new Size(31, 15);
            windowHeightLabel.TabIndex = 0;
            windowHeightLabel.Text = "縦幅";
            // 
            // frameWidthLabel
            // 
            frameWidthLabel.AutoSize = true;
            frameWidthLabel.Location = new Point(111, 30);
            frameWidthLabel.Name = "frameWidthLabel";
            frameWidthLabel.Size = new Size(43, 15);
            frameWidthLabel.TabIndex = 5;
            frameWidthLabel.Text = "横位置";
            // 
            // frameHeightLabel
            // 
            frameHeightLabel.AutoSize = true;
            frameHeightLabel.Font = new Font("Yu Gothic UI", 9F);
            frameHeightLabel.Location = new Point(6, 30);
            frameHeightLabel.Name = "frameHeightLabel";
            frameHeightLabel.Size = new Size(43, 15);
            frameHeightLabel.TabIndex = 1;
            frameHeightLabel.Text = "縦位置";
            // 
            // saveComboBox
            // 
            saveComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            saveComboBox.FormattingEnabled = true;
            saveComboBox.Location = new Point(6, 26);
            saveComboBox.Name = "saveComboBox";
            saveComboBox.Size = new Size(238, 23);
            saveComboBox.TabIndex = 11;
            // 
            // saveButton
            // 
            saveButton.Location = new Point(250, 26);
            saveButton.Name = "saveButton";
            saveButton.Size = new Size(75, 23);
            saveButton.TabIndex = 12;
            saveButton.Text = "セーブ";
            saveButton.UseVisualStyleBackColor = true;
            saveButton.Click += saveButton_Click;
            // 
            // loadButton
            // 
            loadButton.Location = new Point(331, 28);
            loadButton.Name = "loadButton";
            loadButton.Size = new Size(75, 21);
            loadButton.TabIndex = 13;
            loadButton.Text = "ロード";
            loadButton.UseVisualStyleBackColor = true;
            loadButton.Click += loadButton_Click;
            // 
            // windowSizeGroup
            // 
            windowSizeGroup.Controls.Add(windowWidthNum);
            windowSizeGroup.Controls.Add(windowWidthLabel);
            windowSizeGroup.Controls.Add(windowHeightLabel);
            windowSizeGroup.Controls.Add(windowHeightNum);
            windowSizeGroup.Location = new Point(9, 41);
            windowSizeGroup.Name = "windowSizeGroup";
            windowSizeGroup.Size = new Size(194, 57);
            windowSizeGroup.TabIndex = 15;
            windowSizeGroup.TabStop = false;
            windowSizeGroup.Text = "ウインドウサイズ";
            // 
            // displayPositionGroup
            // 
            displayPositionGroup.Controls.Add(framePositionXNum);
            displayPositionGroup.Controls.Add(frameWidthLabel);
            displayPositionGroup.Controls.Add(frameHeightLabel);
            displayPositionGroup.Controls.Add(framePositionYNum);
            displayPositionGroup.Location = new Point(209, 41);
            displayPositionGroup.Name = "displayPositionGroup";
            displayPositionGroup.Size = new Size(221, 57);
            displayPositionGroup.TabIndex = 16;
            displayPositionGroup.TabStop = false;
            displayPositionGroup.Text = "ゲーム画面位置";
            // 
            // saveLoadGroup
            // 
            saveLoadGroup.Controls.Add(loadButton);
            saveLoadGroup.Controls.Add(saveComboBox);
            saveLoadGroup.Controls.Add(saveButton);
            saveLoadGroup.Location = new Point(748, 41);
            saveLoadGroup.Name = "saveLoadGroup";
            saveLoadGroup.Size = new Size(414, 57);
            saveLoadGroup.TabIndex = 17;
            saveLoadGroup.TabStop = false;
            saveLoadGroup.Text = "保存・読み込み";
            // 
            // zoomGroup
            // 
            zoomGroup.Controls.Add(zoomDownButton);
            zoomGroup.Controls.Add(zoomUpButton);
            zoomGroup.Controls.Add(zoomValueBox);
            zoomGroup.Location = new Point(436, 41);
            zoomGroup.Name = "zoomGroup";
            zoomGroup.Size = new Size(136, 57);
            zoomGroup.TabIndex = 18;
            zoomGroup.TabStop = false;
            zoomGroup.Text = "拡大縮小";
            // 
            // zoomDownButton
            // 
            zoomDownButton.Location = new Point(6, 26);
            zoomDownButton.Name = "zoomDownButton";
            zoomDownButton.Size = new Size(23, 23);
            zoomDownButton.TabIndex = 2;
            zoomDownButton.Text = "-";
            zoomDownButton.UseVisualStyleBackColor = true;
            zoomDownButton.Click += zoomDownButton_Click;
            // 
            // zoomUpButton
            // 
            zoomUpButton.Font = new Font("Yu Gothic UI", 9F);
            zoomUpButton.Location = new Point(98, 26);
            zoomUpButton.Name = "zoomUpButton";
            zoomUpButton.Size = new Size(23, 23);
            zoomUpButton.TabIndex = 1;
            zoomUpButton.Text = "+";
            zoomUpButton.UseVisualStyleBackColor = true;
            zoomUpButton.Click += zoomUpButton_Click;
            // 
            // zoomValueBox
            // 
            zoomValueBox.Location = new Point(35, 26);
            zoomValueBox.Name = "zoomValueBox";
            zoomValueBox.ReadOnly = true;
            zoomValueBox.Size = new Size(57, 23);
            zoomValueBox.TabIndex = 0;
            zoomValueBox.Text = "100 %";
            // 
            // volumeBar
            // 
            volumeBar.Location = new Point(620, 66);
            volumeBar.Maximum = 100;
            volumeBar.Name = "volumeBar";
            volumeBar.Size = new Size(88, 45);
            volumeBar.TabIndex = 0;
            volumeBar.Value = 100;
            volumeBar.Scroll += volumeBar_Scroll;
            // 
            // soundVolumeLabel
            // 
            soundVolumeLabel.AutoSize = true;
            soundVolumeLabel.Location = new Point(620, 48);
            soundVolumeLabel.Name = "soundVolumeLabel";
            soundVolumeLabel.Size = new Size(31, 15);
            soundVolumeLabel.TabIndex = 19;
            soundVolumeLabel.Text = "音量";
            // 
            // soundVolumeValue
            // 
            soundVolumeValue.AutoSize = true;
            soundVolumeValue.Location = new Point(714, 68);
            soundVolumeValue.Name = "soundVolumeValue";
            soundVolumeValue.Size = new Size(25, 15);
            soundVolumeValue.TabIndex = 20;
            soundVolumeValue.Text = "100";
            // 
            // muteButton
            // 
            muteButton.Font = new Font("Yu Gothic UI", 11F);
            muteButton.Location = new Point(582, 66);
            muteButton.Name = "muteButton";
            muteButton.Size = new Size(30, 27);
            muteButton.TabIndex = 21;
            muteButton.Text = "🔊";
            muteButton.UseVisualStyleBackColor = true;
            muteButton.Click += muteButton_Click;
            // 
            // gameBrowserForm
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1171, 649);
            Controls.Add(muteButton);
            Controls.Add(soundVolumeValue);
            Controls.Add(soundVolumeLabel);
            Controls.Add(volumeBar);
            Controls.Add(zoomGroup);
            Controls.Add(saveLoadGroup);
            Controls.Add(displayPositionGroup);
            Controls.Add(windowSizeGroup);
            Controls.Add(openButton);
            Controls.Add(urlBox);
            Controls.Add(webView21);
            Name = "gameBrowserForm";
            Text = "GameBrowser";
            ((System.ComponentModel.ISupportInitialize)webView21).EndInit();
            ((System.ComponentModel.ISupportInitialize)windowHeightNum).EndInit();
            ((System.ComponentModel.ISupportInitialize)windowWidthNum).EndInit();
            ((System.ComponentModel.ISupportInitialize)framePositionYNum).EndInit();
            ((System.ComponentModel.ISupportInitialize)framePositionXNum).EndInit();
            windowSizeGroup.ResumeLayout(false);
            windowSizeGroup.PerformLayout();
            displayPositionGroup.ResumeLayout(false);
            displayPositionGroup.PerformLayout();
            saveLoadGroup.ResumeLayout(false);
            zoomGroup.ResumeLayout(false);
            zoomGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)volumeBar).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Microsoft.Web.WebView2.WinForms.WebView2 webView21;
        private Button openButton;
        private TextBox urlBox;
        private NumericUpDown windowHeightNum;
        private NumericUpDown windowWidthNum;
        private NumericUpDown framePositionYNum;
        private NumericUpDown framePositionXNum;
        private Label windowHeightLabel;
        private Label windowWidthLabel;
        private Label frameWidthLabel;
        private Label frameHeightLabel;
        private ComboBox saveComboBox;
        private Button saveButton;
        private Button loadButton;
        private GroupBox windowSizeGroup;
        private GroupBox displayPositionGroup;
        private GroupBox saveLoadGroup;
        private GroupBox zoomGroup;
        private Button zoomDownButton;
        private Button zoomUpButton;
        private TextBox zoomValueBox;
        private TrackBar volumeBar;
        private Label soundVolumeLabel;
        private Label soundVolumeValue;
        private Button muteButton;
    }
}
