/*
 * Drives the real MainForm through its controls and checks the results on SubForm: control
 * visibility and size, and the style and inner HTML of page elements read through its WebBrowser.
 * Each test gets a fresh MainForm from the constructor. The constructor points the page setting at
 * the built subwindow.html, shows the splash and the main form, pumps messages, then reads the
 * private subForm field by reflection. Parallel runs are off because the forms share the static
 * Settings.Default and Application.OpenForms.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AxShockwaveFlashObjects;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace akatuki.Tests
{
    // プログラムと同じように MainForm を開き，そのコントロールを操作して，出力画面 (SubForm) から結果を読む．
    public class MainFormTests : IDisposable
    {
        private readonly MainForm main = new MainForm();
        private readonly SplashForm splash;
        private readonly SubForm sub;

        public MainFormTests()
        {
            // テストではプログラムのフォルダがテストホストのフォルダなので，ビルドが置いたページをそこからの相対パスで指す．
            Properties.Settings.Default.strSubwindowHtmlFileName = Uri.UnescapeDataString(new Uri(Application.StartupPath + "/")
                .MakeRelativeUri(new Uri(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "subwindow.html"))).ToString());
            SplashForm.ShowSplash(main);
            // The splash is taken before main.Show, while it is still open and listed in
            // OpenForms; a closed form leaves that list.
            splash = Application.OpenForms.OfType<SplashForm>().LastOrDefault();
            main.Show();
            // DoEvents runs pending messages so the main form's startup events, including Shown,
            // which closes the splash, have fired before subForm is read.
            Application.DoEvents();
            // This reads the field by its name, so renaming subForm in MainForm breaks every test
            // here.
            sub = (SubForm)typeof(MainForm).GetField("subForm", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
        }

        public void Dispose()
        {
            // sub is a separate top-level form, not one of main's controls, so it is disposed on
            // its own.
            sub.Dispose();
            main.Dispose();
        }

        private T Main<T>(string name) where T : Control
        {
            // Find searches nested controls, and Single throws when the name matches none or more
            // than one.
            return (T)main.Controls.Find(name, true).Single();
        }

        private T Sub<T>(string name) where T : Control
        {
            return (T)sub.Controls.Find(name, true).Single();
        }

        private HtmlElement Page(string id)
        {
            return Sub<WebBrowser>("webBrowser").Document.GetElementById(id);
        }

        private static string ImgPath(string name)
        {
            // GetFullPath resolves the relative image folder against the current directory, for
            // example img/ plus bg.jpg.
            return Path.GetFullPath(Properties.Settings.Default.strImgDir + name);
        }

        [Fact]
        public void SplashClosesOnceMainFormShows()
        {
            Assert.NotNull(splash);
            // Closing a form that was opened with Show disposes it, so IsDisposed shows the splash
            // was closed.
            Assert.True(splash.IsDisposed);
        }

        [Fact]
        public void BlackScreen()
        {
            Main<CheckBox>("checkBox_black").Checked = true;
            Assert.True(Sub<PictureBox>("pictureBox_black").Visible);
        }

        [Fact]
        public void BottomMaskAndItsSize()
        {
            Main<CheckBox>("checkBox_bottomcut").Checked = true;
            Main<NumericUpDown>("numericUpDown_mask").Value = 50;
            PictureBox mask = Sub<PictureBox>("pictureBox_bottomcut");
            Assert.True(mask.Visible);
            // At 50 percent the mask is half the window height; for example, a height of 600 gives
            // 300, with integer division.
            Assert.Equal(sub.Height / 2, mask.Height);
        }

        [Fact]
        public void MaskFollowsSettingOnResize()
        {
            sub.Height = 500;
            PictureBox mask = Sub<PictureBox>("pictureBox_bottomcut");
            // With the default setting of 20, a height of 500 gives a mask of 100.
            Assert.Equal(500 * Properties.Settings.Default.bottomcut_percent / 100, mask.Height);
        }

        [Fact]
        public void EscapeHidesAndButtonShows()
        {
            // OnKeyUp is protected, so it is invoked by reflection to simulate Escape without a
            // real key press.
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(sub, new object[] { new KeyEventArgs(Keys.Escape) });
            Assert.False(sub.Visible);
            Main<Button>("button_show").PerformClick();
            Assert.True(sub.Visible);
        }

        [Fact]
        public void LyricsTitleAndNoteAreSent()
        {
            Main<TextBox>("textBox_song").Lines = new[] { "一行目", "二行目" };
            Main<TextBox>("textBox_title").Text = "曲名";
            Main<TextBox>("textBox_note").Text = "メモ";
            Main<Button>("button_send").PerformClick();
            Assert.Equal("一行目<BR>二行目", Page("SONG").InnerHtml);
            Assert.Equal("曲名", Page("TITLE").InnerHtml);
            Assert.Equal("メモ", Page("NOTE").InnerHtml);
        }

        [Fact]
        public void Alignment()
        {
            // Clicking checks the right button and unchecks center, and only the newly checked
            // button's Tag reaches SongAlign.
            Main<RadioButton>("radioButton_right").PerformClick();
            Assert.Contains("text-align: right;", Page("SONG").Style);
        }

        [Fact]
        public void Opacity()
        {
            Main<NumericUpDown>("numericUpDown_opacity").Value = 40;
            Assert.Contains("alpha(opacity=40)", Page("SONG").Style);
        }

        [Fact]
        public void TitleAndNoteHidden()
        {
            Main<CheckBox>("checkBox_title").Checked = false;
            Assert.Contains("visibility: hidden;", Page("TITLE").Style);
            Assert.Contains("visibility: hidden;", Page("NOTE").Style);
        }

        [Fact]
        public void BackgroundPictureSetAndHidden()
        {
            Main<TextBox>("textBox_bg").Text = "bg.jpg";
            Main<Button>("button_bg").PerformClick();
            Assert.Equal("<IMG SRC='file://" + ImgPath("bg.jpg") + "' width=100% height=100%>", Page("BGIMAGE").InnerHtml);
            Main<CheckBox>("checkBox_image").Checked = false;
            Assert.Contains("visibility: hidden;", Page("BGIMAGE").Style);
        }

        [Fact]
        public void EmptyAlignmentIsCenter()
        {
            // After left, an empty alignment must reset the song to center rather than keep left.
            sub.SongAlign("left");
            sub.SongAlign("");
            Assert.Contains("text-align: center;", Page("SONG").Style);
        }

        [Fact]
        public void SwfGoesToFlashAndStaysOnRepeatAndEmptyClears()
        {
            // An empty name must clear the background HTML. A name ending in .swf goes to the
            // Flash control as a full path and hides the browser, and sending it twice leaves it
            // loaded.
            sub.BGImg("bg.jpg");
            sub.BGImg("");
            Assert.Equal("", Page("BGIMAGE").InnerHtml);
            sub.BGImg("movie.swf");
            sub.BGImg("movie.swf");
            Assert.Equal(ImgPath("movie.swf"), Sub<AxShockwaveFlash>("axShockwaveFlash1").Movie);
            Assert.False(Sub<WebBrowser>("webBrowser").Visible);
        }
    }
}
