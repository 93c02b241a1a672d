// スタンドイン: Mono の WebBrowser コントロールが MONO_BROWSER_ENGINE=webkit のときに読み込むブラウザエンジン
// (アセンブリ mono-webkit の Mono.WebKit.WebBrowser) の代わり．ページのファイルを読み，id のある要素ごとに
// style 属性と中身の HTML を覚えて読み書きさせる．描画もスクリプトもしない．
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text.RegularExpressions;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
    public class WebBrowser : IWebBrowser
    {
        private readonly Node navigation;
        private Node document;

        public WebBrowser()
        {
            navigation = new Node(typeof(INavigation), this);
        }

        // url はページのファイルのパス (ファイル名の前の区切りが \ のこともある)．
        internal void Go(string url)
        {
            string path = url.Replace('\\', '/');
            Node page = new Node(typeof(IDocument), this);
            // A real engine parses the whole page into a DOM. Here, only elements with a quoted
            // word id and a closing tag of the same name are kept, each with its style attribute
            // and raw inner text. Matches do not overlap, so an element inside a matched one is
            // not stored on its own.
            foreach (Match element in Regex.Matches(File.ReadAllText(path),
                @"<(\w+)([^>]*\bid=""(\w+)""[^>]*)>(.*?)</\1>", RegexOptions.Singleline))
            {
                Node node = new Node(typeof(IElement), this);
                node.Style = Regex.Match(element.Groups[2].Value, @"\bstyle=""([^""]*)""").Groups[1].Value;
                node.InnerHtml = element.Groups[4].Value;
                page.Elements[element.Groups[3].Value] = node;
            }
            document = page;
            if (LoadFinished != null) LoadFinished(this, new LoadFinishedEventArgs("file://" + path));
        }

        public bool Load(IntPtr handle, int width, int height) { return true; }
        public void Shutdown() { }
        public void FocusIn(FocusOption focus) { }
        public void FocusOut() { }
        public void Activate() { }
        public void Deactivate() { }
        public void Resize(int width, int height) { }
        public void Render(byte[] data) { }
        public void Render(string html) { }
        public void Render(string html, string uri, string contentType) { }
        /// <summary>
        /// Scripts are dropped here, while a real engine runs them, so the page changes only
        /// through the style and inner HTML calls that Node handles.
        /// </summary>
        public void ExecuteScript(string script) { }
        public bool Initialized { get { return true; } }
        public IWindow Window { get { return null; } }
        public IDocument Document { get { return document == null ? null : (IDocument)document.GetTransparentProxy(); } }
        public bool Offline { get; set; }
        public INavigation Navigation { get { return (INavigation)navigation.GetTransparentProxy(); } }

        public event NodeEventHandler KeyDown, KeyPress, KeyUp, MouseClick, MouseDoubleClick, MouseDown, MouseEnter, MouseLeave, MouseMove, MouseUp;
        public event EventHandler Focus;
        public event CreateNewWindowEventHandler CreateNewWindow;
        public event AlertEventHandler Alert;
        public event LoadStartedEventHandler LoadStarted;
        public event LoadCommitedEventHandler LoadCommited;
        public event ProgressChangedEventHandler ProgressChanged;
        public event LoadFinishedEventHandler LoadFinished;
        public event StatusChangedEventHandler StatusChanged;
        public event SecurityChangedEventHandler SecurityChanged;
        public event ContextMenuEventHandler ContextMenuShown;
        public event NavigationRequestedEventHandler NavigationRequested;
    }

    // INavigation・IDocument・IElement の呼び出しを名前で受ける．ほかの呼び出しは何もせず既定値を返す．
    internal class Node : RealProxy
    {
        internal readonly Dictionary<string, Node> Elements = new Dictionary<string, Node>();
        internal string Style, InnerHtml;
        private readonly WebBrowser browser;

        internal Node(Type type, WebBrowser browser) : base(type)
        {
            this.browser = browser;
        }

        public override IMessage Invoke(IMessage message)
        {
            IMethodCallMessage call = (IMethodCallMessage)message;
            Type type = ((MethodInfo)call.MethodBase).ReturnType;
            object arg = call.ArgCount > 0 ? call.GetArg(0) : null;
            object result = type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
            Node element;
            switch (call.MethodName)
            {
                case "Go": if (arg is string) browser.Go((string)arg); break;
                case "GetElementById": result = Elements.TryGetValue((string)arg, out element) ? element.GetTransparentProxy() : null; break;
                case "get_Style": result = Style; break;
                case "set_Style": Style = (string)arg; break;
                case "get_InnerHTML": result = InnerHtml; break;
                case "set_InnerHTML": InnerHtml = (string)arg; break;
            }
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }
}
