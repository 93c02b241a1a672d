/*
 * A borderless, topmost display window that shows an HTML page in a WebBrowser; its public methods
 * change the SONG, TITLE, NOTE and BGIMAGE elements by setting inner HTML or rewriting inline
 * style text. A Flash control can take the browser's place for .swf backgrounds, and two black
 * picture boxes can blank the whole window or a band at its bottom. On load the window moves onto
 * the second monitor if one exists and navigates to the HTML file named in the settings. The page
 * must be loaded and contain these IDs before any of the element methods are called.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
// セットアップ用
using Microsoft.Win32;
using System.Text.RegularExpressions;

namespace akatuki
{
    internal class SubForm : System.Windows.Forms.Form
    {
        #region Windows フォーム デザイナで生成されたコード 
        /// <summary>
        /// Holds the last name passed to BGImg; it starts empty, so an early call with an empty
        /// name changes nothing.
        /// </summary>
        private string prevBGImg = "";


        public void SongAlign(string text)
        {
            // An empty alignment is treated as "center".
            if (text == "") text = "center";

            string now_style = webBrowser.Document.GetElementById("SONG").Style;
            // Only an existing "text-align: ...;" declaration is replaced; if the style text has
            // none, it is written back unchanged.
            now_style = Regex.Replace(now_style, "text-align: [^;]*;",
                                     "text-align: " + text + ";",
                                     RegexOptions.IgnoreCase);
            webBrowser.Document.GetElementById("SONG").Style = now_style;
            Console.WriteLine(now_style);
        }
        public void Song(string text)
        {
            webBrowser.Document.GetElementById("SONG").InnerHtml = text;
        }

        public void SongOpacity(int op)
        {
            string now_style = webBrowser.Document.GetElementById("SONG").Style;
            // Rewrites the digits after "opacity=", e.g. op 40 gives "opacity=40"; a style without
            // that text is left as it is.
            now_style = Regex.Replace(now_style, "opacity=[0-9]*", "opacity=" + op.ToString());
            webBrowser.Document.GetElementById("SONG").Style = now_style;
        }

        public void Title(string text)
        {
            webBrowser.Document.GetElementById("TITLE").InnerHtml = text;
        }
        public void Note(string text)
        {
            webBrowser.Document.GetElementById("NOTE").InnerHtml = text;
        }
        public void black(bool state)
        {
            pictureBox_black.Visible = state;
        }
        public void bottomcut(bool state)
        {
            pictureBox_bottomcut.Visible = state;
        }

        /// <summary>
        /// 背景画像の表示を on/off する．
        /// </summary>
        /// <param name="state"></param>
        public void SetImageStatus(bool state)
        {
            SetVisibility("BGIMAGE", state);


        }
        /// <summary>
        /// The title and the note are shown or hidden together.
        /// </summary>
        public void SetTitleStatus(bool state)
        {
            SetVisibility("TITLE", state);
            SetVisibility("NOTE", state);
        }

        /// <summary>
        /// Rewrites the "visibility: ...;" declaration of the element with this ID to visible or
        /// hidden; as with the other style methods, nothing changes if that declaration is absent.
        /// </summary>
        private void SetVisibility(string ID, bool state)
        {
            string now_style = webBrowser.Document.GetElementById(ID).Style;
            string hidden_or_visible;
            if (state)
            {
                hidden_or_visible = "visible";
            }
            else
            {
                hidden_or_visible = "hidden";
            }
            now_style = Regex.Replace(now_style, "visibility: [^;]*;",
                                      "visibility: " + hidden_or_visible + ";",
                                      RegexOptions.IgnoreCase);
            webBrowser.Document.GetElementById(ID).Style = now_style;

            Console.WriteLine(now_style);
        }
        /// <summary>
        /// 背景画像を変える．
        /// </summary>
        /// <param name="text"></param>
        public void BGImg(string text)
        {
            // The background is rebuilt only when the name changes, so repeating the same name
            // keeps the page and any playing movie as is.
            if (text != prevBGImg)
            {
                // The browser is shown and the Flash movie is unloaded first, so that switching
                // from a .swf to a picture or to nothing does not leave the movie on screen.
                this.webBrowser.Visible = true;
                axShockwaveFlash1.LoadMovie(0, "");

                webBrowser.Document.GetElementById("BGIMAGE").InnerHtml = "";
                if (text != "")
                {
                    // The directory setting is joined without a separator, so it must end with one
                    // itself.
                    String fullPath = Properties.Settings.Default.strImgDir + text;
                    // 相対パスなら絶対パスに変換する．
                    fullPath = System.IO.Path.GetFullPath(fullPath);

                    // フラッシュ表示
                    switch (System.IO.Path.GetExtension(fullPath).ToUpper())
                    {
                        // The extension is compared in upper case, so ".swf" and ".SWF" both play
                        // as Flash.
                        case ".SWF":
                            axShockwaveFlash1.LoadMovie(0, fullPath);
                            // The browser is hidden so that the Flash control beneath it can be
                            // seen.
                            this.webBrowser.Visible = false;
                            break;
                        default:
                            // Any other file is put in an img tag stretched to 100% width and
                            // height.
                            webBrowser.Document.GetElementById("BGIMAGE").InnerHtml
                                = "<IMG SRC='file://" + fullPath + "' width=100% height=100%>";
                            break;
                    }// end switch

                    Console.WriteLine(webBrowser.Document.GetElementById("BGIMAGE").InnerHtml);
                }
            }
            // Stored on every call, whether or not the name changed.
            prevBGImg = text;
        }




        private void SubForm_Load(object sender, System.EventArgs e)
        {
            int lastIndex;
            Screen[] screens = Screen.AllScreens;
            // GetUpperBound returns the last index, so lastIndex is 0 with one monitor and the
            // second monitor is screens[1].
            lastIndex = screens.GetUpperBound(0);
            // With a second monitor, the form fills that monitor's working area; otherwise it
            // stays on the single screen with a sizable border and no control box.
            if (lastIndex > 0)
            {
                this.Location = screens[1].WorkingArea.Location;
                this.Size = screens[1].WorkingArea.Size;
                this.Show();
            }
            else
            {
                this.FormBorderStyle = FormBorderStyle.Sizable;
                this.ControlBox = false;
            }

            // The HTML file is looked for in the application's startup folder.
            string filename = Application.StartupPath
                + @"\" + Properties.Settings.Default.strSubwindowHtmlFileName;
            webBrowser.Navigate(filename, false);
            this.KeyPreview = true;
        }


        public void SetMaskHeight(int maskPercent)
        {
            // The mask is maskPercent percent of the form height; e.g. 480 px and 20 gives 96 px.
            this.pictureBox_bottomcut.Height = this.Height * maskPercent / 100;
        }

        #region Designer generated code
        /// <summary>
        /// 必要なデザイナ変数。
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.WebBrowser webBrowser;


        private System.Windows.Forms.PictureBox pictureBox_black;
        private System.Windows.Forms.PictureBox pictureBox_bottomcut;
        /// <summary>
        /// This control plays .swf backgrounds when BGImg hides the browser.
        /// </summary>
        private AxShockwaveFlashObjects.AxShockwaveFlash axShockwaveFlash1;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubForm));
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.pictureBox_black = new System.Windows.Forms.PictureBox();
            this.pictureBox_bottomcut = new System.Windows.Forms.PictureBox();
            this.axShockwaveFlash1 = new AxShockwaveFlashObjects.AxShockwaveFlash();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_black)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_bottomcut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash1)).BeginInit();
            this.SuspendLayout();

            this.webBrowser.AllowWebBrowserDrop = false;
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser.Location = new System.Drawing.Point(0, 0);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.ScrollBarsEnabled = false;
            this.webBrowser.Size = new System.Drawing.Size(640, 480);
            this.webBrowser.TabIndex = 0;
            this.webBrowser.WebBrowserShortcutsEnabled = false;

            this.pictureBox_black.BackColor = System.Drawing.Color.Black;
            this.pictureBox_black.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox_black.Location = new System.Drawing.Point(0, 0);
            this.pictureBox_black.Name = "pictureBox_black";
            this.pictureBox_black.Size = new System.Drawing.Size(640, 380);
            this.pictureBox_black.TabIndex = 1;
            this.pictureBox_black.TabStop = false;
            this.pictureBox_black.Visible = false;

            this.pictureBox_bottomcut.BackColor = System.Drawing.Color.Black;
            this.pictureBox_bottomcut.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureBox_bottomcut.Location = new System.Drawing.Point(0, 380);
            this.pictureBox_bottomcut.Name = "pictureBox_bottomcut";
            this.pictureBox_bottomcut.Size = new System.Drawing.Size(640, 100);
            this.pictureBox_bottomcut.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox_bottomcut.TabIndex = 2;
            this.pictureBox_bottomcut.TabStop = false;
            this.pictureBox_bottomcut.Visible = false;
            this.pictureBox_bottomcut.Click += new System.EventHandler(this.pictureBox_bottomcut_Click);

            this.axShockwaveFlash1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axShockwaveFlash1.Enabled = true;
            this.axShockwaveFlash1.Location = new System.Drawing.Point(0, 0);
            this.axShockwaveFlash1.Name = "axShockwaveFlash1";
            this.axShockwaveFlash1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axShockwaveFlash1.OcxState")));
            this.axShockwaveFlash1.Size = new System.Drawing.Size(640, 480);
            this.axShockwaveFlash1.TabIndex = 3;

            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.pictureBox_black);
            this.Controls.Add(this.pictureBox_bottomcut);
            this.Controls.Add(this.webBrowser);
            this.Controls.Add(this.axShockwaveFlash1);
            this.Cursor = System.Windows.Forms.Cursors.Cross;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SubForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SubForm";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.SubForm_Load);
            this.SizeChanged += new System.EventHandler(this.SubForm_SizeChanged);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SubForm_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_black)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_bottomcut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axShockwaveFlash1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion


        public SubForm()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
        }


        /// <summary>
        /// Escape hides the form instead of closing it, so it can be shown again with its page and
        /// settings intact.
        /// </summary>
        private void SubForm_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    this.Hide();
                    break;
            }
        }


        private void timer1_Tick(object sender, EventArgs e)
        {
        }

        private void pictureBox_bottomcut_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The bottom band gets bottomcut_percent of the form height, and its top is set to the
        /// remaining share; e.g. a height of 480 px and 20 give a height of 96 and a top of 384.
        /// </summary>
        private void SubForm_SizeChanged(object sender, EventArgs e)
        {
            int bc = Properties.Settings.Default.bottomcut_percent;
            pictureBox_bottomcut.Height = this.Height * bc / 100;
            pictureBox_bottomcut.Top = this.Height * (100 - bc) / 100;
        }

    }
}
