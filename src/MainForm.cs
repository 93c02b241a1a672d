/*
 * Builds the operator window and forwards each control's input to one output window, SubForm,
 * which is created and shown when this form loads. Every handler calls one SubForm method with the
 * control's current value, so subForm must exist before any handler runs. Lyrics, title and note
 * go out only when the send button is clicked. Alignment, opacity, visibility and mask changes go
 * out as soon as the control changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace akatuki
{
    /// <summary>
    /// 操作画面．出力画面 (SubForm) を作って表示し，各コントロールの操作を SubForm に渡す．
    /// </summary>
    internal class MainForm : Form
    {
        // 出力画面
        private SubForm subForm;

        public MainForm()
        {
            // InitializeComponent sets the starting Checked and Value states before it attaches
            // the handlers, so no handler runs while subForm is still null before Load.
            InitializeComponent();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            subForm = new SubForm();
            subForm.Show();
            // This must come after subForm is created. Assigning the saved percent (default 20)
            // raises ValueChanged when it differs from the current 0, and that calls
            // SetMaskHeight. NumericUpDown's default range is 0 to 100, so a larger saved value
            // throws.
            numericUpDown_mask.Value = Properties.Settings.Default.bottomcut_percent;
        }

        private void button_send_Click(object sender, EventArgs e)
        {
            // ページは HTML なので，改行は <BR> にする．
            subForm.Song(String.Join("<BR>", textBox_song.Lines));
            subForm.Title(textBox_title.Text);
            subForm.Note(textBox_note.Text);
        }

        private void radioButton_align_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButton = (RadioButton)sender;
            // Switching buttons raises CheckedChanged on both the old and the new button. The
            // Checked test keeps only the new one, whose Tag is left, center or right.
            if (radioButton.Checked) subForm.SongAlign((string)radioButton.Tag);
        }

        private void numericUpDown_opacity_ValueChanged(object sender, EventArgs e)
        {
            subForm.SongOpacity((int)numericUpDown_opacity.Value);
        }

        private void checkBox_title_CheckedChanged(object sender, EventArgs e)
        {
            subForm.SetTitleStatus(checkBox_title.Checked);
        }

        private void button_bg_Click(object sender, EventArgs e)
        {
            subForm.BGImg(textBox_bg.Text);
        }

        private void checkBox_image_CheckedChanged(object sender, EventArgs e)
        {
            subForm.SetImageStatus(checkBox_image.Checked);
        }

        private void checkBox_black_CheckedChanged(object sender, EventArgs e)
        {
            subForm.black(checkBox_black.Checked);
        }

        private void checkBox_bottomcut_CheckedChanged(object sender, EventArgs e)
        {
            subForm.bottomcut(checkBox_bottomcut.Checked);
        }

        private void numericUpDown_mask_ValueChanged(object sender, EventArgs e)
        {
            subForm.SetMaskHeight((int)numericUpDown_mask.Value);
        }

        // Esc で隠した出力画面をもう一度表示する．
        private void button_show_Click(object sender, EventArgs e)
        {
            subForm.Show();
        }

        #region Windows フォーム デザイナで生成されたコード
        private Label label_song;
        private TextBox textBox_song;
        private Label label_title;
        private TextBox textBox_title;
        private Label label_note;
        private TextBox textBox_note;
        private Button button_send;
        private RadioButton radioButton_left;
        private RadioButton radioButton_center;
        private RadioButton radioButton_right;
        private Label label_opacity;
        private NumericUpDown numericUpDown_opacity;
        private CheckBox checkBox_title;
        private TextBox textBox_bg;
        private Button button_bg;
        private CheckBox checkBox_image;
        private CheckBox checkBox_black;
        private CheckBox checkBox_bottomcut;
        private NumericUpDown numericUpDown_mask;
        private Button button_show;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.label_song = new Label();
            this.textBox_song = new TextBox();
            this.label_title = new Label();
            this.textBox_title = new TextBox();
            this.label_note = new Label();
            this.textBox_note = new TextBox();
            this.button_send = new Button();
            this.radioButton_left = new RadioButton();
            this.radioButton_center = new RadioButton();
            this.radioButton_right = new RadioButton();
            this.label_opacity = new Label();
            this.numericUpDown_opacity = new NumericUpDown();
            this.checkBox_title = new CheckBox();
            this.textBox_bg = new TextBox();
            this.button_bg = new Button();
            this.checkBox_image = new CheckBox();
            this.checkBox_black = new CheckBox();
            this.checkBox_bottomcut = new CheckBox();
            this.numericUpDown_mask = new NumericUpDown();
            this.button_show = new Button();
            this.SuspendLayout();

            this.label_song.AutoSize = true;
            this.label_song.Location = new Point(12, 9);
            this.label_song.Name = "label_song";
            this.label_song.Text = "歌詞";

            this.textBox_song.Location = new Point(12, 27);
            this.textBox_song.Multiline = true;
            this.textBox_song.Name = "textBox_song";
            this.textBox_song.Size = new Size(300, 120);

            this.label_title.AutoSize = true;
            this.label_title.Location = new Point(324, 9);
            this.label_title.Name = "label_title";
            this.label_title.Text = "タイトル";

            this.textBox_title.Location = new Point(324, 27);
            this.textBox_title.Name = "textBox_title";
            this.textBox_title.Size = new Size(160, 19);

            this.label_note.AutoSize = true;
            this.label_note.Location = new Point(324, 55);
            this.label_note.Name = "label_note";
            this.label_note.Text = "ノート";

            this.textBox_note.Location = new Point(324, 73);
            this.textBox_note.Name = "textBox_note";
            this.textBox_note.Size = new Size(160, 19);

            this.button_send.Location = new Point(324, 117);
            this.button_send.Name = "button_send";
            this.button_send.Size = new Size(160, 30);
            this.button_send.Text = "送信";
            this.button_send.Click += new EventHandler(this.button_send_Click);

            this.radioButton_left.AutoSize = true;
            this.radioButton_left.Location = new Point(12, 160);
            this.radioButton_left.Name = "radioButton_left";
            this.radioButton_left.Tag = "left";
            this.radioButton_left.Text = "左寄せ";
            this.radioButton_left.CheckedChanged += new EventHandler(this.radioButton_align_CheckedChanged);

            this.radioButton_center.AutoSize = true;
            this.radioButton_center.Checked = true;
            this.radioButton_center.Location = new Point(116, 160);
            this.radioButton_center.Name = "radioButton_center";
            this.radioButton_center.Tag = "center";
            this.radioButton_center.Text = "中央";
            this.radioButton_center.CheckedChanged += new EventHandler(this.radioButton_align_CheckedChanged);

            this.radioButton_right.AutoSize = true;
            this.radioButton_right.Location = new Point(220, 160);
            this.radioButton_right.Name = "radioButton_right";
            this.radioButton_right.Tag = "right";
            this.radioButton_right.Text = "右寄せ";
            this.radioButton_right.CheckedChanged += new EventHandler(this.radioButton_align_CheckedChanged);

            this.label_opacity.AutoSize = true;
            this.label_opacity.Location = new Point(324, 162);
            this.label_opacity.Name = "label_opacity";
            this.label_opacity.Text = "不透明度";

            this.numericUpDown_opacity.Location = new Point(404, 160);
            this.numericUpDown_opacity.Name = "numericUpDown_opacity";
            this.numericUpDown_opacity.Size = new Size(80, 19);
            this.numericUpDown_opacity.Value = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericUpDown_opacity.ValueChanged += new EventHandler(this.numericUpDown_opacity_ValueChanged);

            this.checkBox_title.AutoSize = true;
            this.checkBox_title.Checked = true;
            this.checkBox_title.Location = new Point(12, 192);
            this.checkBox_title.Name = "checkBox_title";
            this.checkBox_title.Text = "タイトルとノートを表示";
            this.checkBox_title.CheckedChanged += new EventHandler(this.checkBox_title_CheckedChanged);

            this.textBox_bg.Location = new Point(12, 227);
            this.textBox_bg.Name = "textBox_bg";
            this.textBox_bg.Size = new Size(300, 19);

            this.button_bg.Location = new Point(324, 223);
            this.button_bg.Name = "button_bg";
            this.button_bg.Size = new Size(160, 26);
            this.button_bg.Text = "背景を変える";
            this.button_bg.Click += new EventHandler(this.button_bg_Click);

            this.checkBox_image.AutoSize = true;
            this.checkBox_image.Checked = true;
            this.checkBox_image.Location = new Point(12, 258);
            this.checkBox_image.Name = "checkBox_image";
            this.checkBox_image.Text = "背景を表示";
            this.checkBox_image.CheckedChanged += new EventHandler(this.checkBox_image_CheckedChanged);

            this.checkBox_black.AutoSize = true;
            this.checkBox_black.Location = new Point(12, 290);
            this.checkBox_black.Name = "checkBox_black";
            this.checkBox_black.Text = "暗転";
            this.checkBox_black.CheckedChanged += new EventHandler(this.checkBox_black_CheckedChanged);

            this.checkBox_bottomcut.AutoSize = true;
            this.checkBox_bottomcut.Location = new Point(116, 290);
            this.checkBox_bottomcut.Name = "checkBox_bottomcut";
            this.checkBox_bottomcut.Text = "下部マスク (%)";
            this.checkBox_bottomcut.CheckedChanged += new EventHandler(this.checkBox_bottomcut_CheckedChanged);

            this.numericUpDown_mask.Location = new Point(224, 288);
            this.numericUpDown_mask.Name = "numericUpDown_mask";
            this.numericUpDown_mask.Size = new Size(60, 19);
            this.numericUpDown_mask.ValueChanged += new EventHandler(this.numericUpDown_mask_ValueChanged);

            this.button_show.Location = new Point(324, 284);
            this.button_show.Name = "button_show";
            this.button_show.Size = new Size(160, 26);
            this.button_show.Text = "出力画面を表示";
            this.button_show.Click += new EventHandler(this.button_show_Click);

            this.ClientSize = new Size(496, 324);
            this.Controls.AddRange(new Control[] {
                this.label_song, this.textBox_song, this.label_title, this.textBox_title, this.label_note,
                this.textBox_note, this.button_send, this.radioButton_left, this.radioButton_center,
                this.radioButton_right, this.label_opacity, this.numericUpDown_opacity, this.checkBox_title,
                this.textBox_bg, this.button_bg, this.checkBox_image, this.checkBox_black,
                this.checkBox_bottomcut, this.numericUpDown_mask, this.button_show});
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "akatuki";
            this.Load += new EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
