// Stand-in for WebView2 (its browser runtime does not run under Mono): a plain control that shows the address it was asked to open.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.Core
{
    public enum CoreWebView2WebErrorStatus { Unknown, OperationCanceled = 14 }

    public class CoreWebView2Environment
    {
        public static Task<CoreWebView2Environment> CreateAsync(string browserExecutableFolder = null, string userDataFolder = null) => Task.FromResult(new CoreWebView2Environment());
        /// <summary>
        /// A fixed string is returned whether or not a runtime exists, while WebView2 reports the
        /// installed runtime's version.
        /// </summary>
        public static string GetAvailableBrowserVersionString(string browserExecutableFolder = null) => "0.0.0.0 stand-in";
    }

    public class CoreWebView2 { public event EventHandler<CoreWebView2FrameCreatedEventArgs> FrameCreated; }
    public class CoreWebView2Frame { public event EventHandler<CoreWebView2WebMessageReceivedEventArgs> WebMessageReceived; }
    public class CoreWebView2FrameCreatedEventArgs : EventArgs { public CoreWebView2Frame Frame { get; set; } }

    public class CoreWebView2InitializationCompletedEventArgs : EventArgs
    {
        public bool IsSuccess { get; set; }
        public Exception InitializationException { get; set; }
    }

    public class CoreWebView2NavigationStartingEventArgs : EventArgs
    {
        public string Uri { get; set; }
        public bool Cancel { get; set; }
    }

    public class CoreWebView2NavigationCompletedEventArgs : EventArgs
    {
        public bool IsSuccess { get; set; }
        public CoreWebView2WebErrorStatus WebErrorStatus { get; set; }
    }

    public class CoreWebView2WebMessageReceivedEventArgs : EventArgs
    {
        public string Source { get; set; }
        public string WebMessageAsJson { get; set; }
        public string TryGetWebMessageAsString() => WebMessageAsJson;
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    public class CoreWebView2CreationProperties { }

    public class WebView2 : Control, ISupportInitialize
    {
        Uri source;
        public WebView2() { SetStyle(ControlStyles.ResizeRedraw, true); }
        public CoreWebView2 CoreWebView2 { get; private set; }
        public double ZoomFactor { get; set; } = 1;
        public Color DefaultBackgroundColor { get; set; } = Color.White;
        public CoreWebView2CreationProperties CreationProperties { get; set; }
        public bool AllowExternalDrop { get; set; }
        public event EventHandler<CoreWebView2InitializationCompletedEventArgs> CoreWebView2InitializationCompleted;
        public event EventHandler<CoreWebView2NavigationStartingEventArgs> NavigationStarting;
        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;
        public event EventHandler<CoreWebView2WebMessageReceivedEventArgs> WebMessageReceived;

        public Uri Source
        {
            get => source;
            set
            {
                // Only NavigationStarting is raised here; NavigationCompleted never follows as it
                // does in WebView2, and nothing is loaded.
                var a = new CoreWebView2NavigationStartingEventArgs { Uri = value?.ToString() };
                NavigationStarting?.Invoke(this, a);
                if (!a.Cancel) { source = value; Invalidate(); }
            }
        }

        public Task EnsureCoreWebView2Async(CoreWebView2Environment environment = null)
        {
            if (CoreWebView2 == null)
            {
                CoreWebView2 = new CoreWebView2();
                CoreWebView2InitializationCompleted?.Invoke(this, new CoreWebView2InitializationCompletedEventArgs { IsSuccess = true });
            }
            return Task.FromResult(0);
        }

        /// <summary>
        /// No script runs and the result is always the JSON text null, where WebView2 returns the
        /// script's own result.
        /// </summary>
        public Task<string> ExecuteScriptAsync(string javaScript) => Task.FromResult("null");

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(DefaultBackgroundColor);
            TextRenderer.DrawText(e.Graphics, source?.ToString() ?? string.Empty, Font, ClientRectangle, Color.Black, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
