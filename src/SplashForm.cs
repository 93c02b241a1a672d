/*
 * Shows a borderless, topmost, centred window with the program name and closes it when the given
 * form first raises Shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace akatuki
{
    /// <summary>
    /// 起動時のスプラッシュ画面．メインフォームが最初に表示されたら閉じる．
    /// </summary>
    internal class SplashForm : Form
    {
        /// <summary>
        /// スプラッシュ画面を表示する．mainForm が表示されたら閉じる．
        /// </summary>
        public static void ShowSplash(Form mainForm)
        {
            SplashForm splash = new SplashForm();
            splash.Show();
            // Refresh paints the window at once instead of waiting for a paint message.
            splash.Refresh();
            mainForm.Shown += delegate { splash.Close(); };
        }

        public SplashForm()
        {
            InitializeComponent();
        }

        #region Windows フォーム デザイナで生成されたコード
        private Label label_name;

        private void InitializeComponent()
        {
            this.label_name = new Label();
            this.SuspendLayout();

            this.label_name.Dock = DockStyle.Fill;
            this.label_name.Font = new Font("MS UI Gothic", 24F);
            this.label_name.Name = "label_name";
            this.label_name.Text = "akatuki";
            this.label_name.TextAlign = ContentAlignment.MiddleCenter;

            this.ClientSize = new Size(320, 120);
            this.Controls.Add(this.label_name);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "SplashForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
