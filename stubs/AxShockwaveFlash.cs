// スタンドイン: ActiveX の Flash プレーヤー (AxShockwaveFlashObjects.AxShockwaveFlash) の代わり．
// Mono には COM も ActiveX もないので，読み込むよう言われたムービーを覚えるだけで，再生はしない．
using System.ComponentModel;
using System.Windows.Forms;

namespace AxShockwaveFlashObjects
{
    public class AxShockwaveFlash : Control, ISupportInitialize
    {
        public AxHost.State OcxState { get; set; }

        /// <summary>読み込んだムービー ("" はなし)．</summary>
        public string Movie { get; private set; } = "";

        public void LoadMovie(int layer, string url)
        {
            Movie = url;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
