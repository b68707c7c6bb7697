/*
 * Runs xUnit tests that each build and show a gameBrowserForm and work it only through its named
 * controls, in a fresh temporary current folder with Console.Out captured. The constructor sets up
 * the folder and console writer, which are process-wide, and Dispose restores them in reverse
 * order. Helpers find controls, call protected On* event methods by reflection, pump messages
 * until a condition holds, close message boxes from a timer, and write local HTML pages. Results
 * are read from the controls, the config.xml the form writes, the web view, the captured console
 * text and the audio sessions.
 */
using System.Reflection;
using System.Xml;
using GameBrowser;
using Microsoft.Web.WebView2.WinForms;
using NAudio.CoreAudioApi;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GameBrowser.Tests
{
    // Each test drives a real gameBrowserForm through its controls, in a fresh current folder.
    public class GameBrowserFormTests : IDisposable
    {
        readonly string oldFolder = Environment.CurrentDirectory;
        /// <summary>
        /// A new GUID-named folder for each test, so each test starts with no config.xml and sees
        /// only the one its own form writes.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "GameBrowserTests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Collects everything written to the console, including the web view's script and zoom
        /// lines, which the scroll test reads.
        /// </summary>
        readonly StringWriter output = new StringWriter();
        readonly TextWriter oldOutput = Console.Out;
        readonly gameBrowserForm form;

        /// <summary>
        /// The folder must be current and the console redirected before the form is built, so that
        /// the config file it writes at start-up and its output land in them.
        /// </summary>
        public GameBrowserFormTests()
        {
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
            Console.SetOut(output);
            form = new gameBrowserForm();
            // Showing the form creates the window handles that Control.BeginInvoke needs, and the
            // web view uses BeginInvoke to report finished navigations.
            form.Show();
        }

        public void Dispose()
        {
            // Disposing the form also disposes its web view, which kills the browser process; only
            // then are the console and folder restored and the folder deleted.
            form.Dispose();
            Console.SetOut(oldOutput);
            Environment.CurrentDirectory = oldFolder;
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Searches all nested controls by name and takes the first match; an unknown name throws
        /// IndexOutOfRangeException at [0], and a wrong T throws InvalidCastException.
        /// </summary>
        T Find<T>(string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        WebView2 View => Find<WebView2>("webView21");

        // The audio sessions of the web view processes, as the default render device shows them now.
        static List<SimpleAudioVolume> WebViewSessions()
        {
            // Sessions are kept only when their process id belongs to a process named
            // msedgewebview2, so a second form's browser counts and all other processes are
            // dropped.
            var processIds = System.Diagnostics.Process.GetProcessesByName("msedgewebview2").Select(p => (uint)p.Id).ToList();
            // Each read of Sessions builds a new collection from the processes running at that
            // moment, so it is read once here.
            var sessions = new MMDeviceEnumerator().GetDefaultAudioEndpoint(DataFlow.Render, Role.Multimedia).AudioSessionManager.Sessions;
            return Enumerable.Range(0, sessions.Count).Select(i => sessions[i]).Where(session => processIds.Contains(session.GetProcessID)).Select(session => session.SimpleAudioVolume).ToList();
        }

        /// <summary>
        /// Calls the non-public On* method that takes the given args type, e.g.
        /// OnKeyUp(KeyEventArgs), so the control raises its event as user input would; if no such
        /// method exists, GetMethod returns null and Invoke throws NullReferenceException.
        /// </summary>
        static void Raise(Control control, string method, EventArgs args) =>
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { args.GetType() }, null)
                .Invoke(control, new object[] { args });

        static void WaitFor(Func<bool> done)
        {
            // Polls for up to 20 seconds, pumping queued messages with DoEvents so that
            // BeginInvoke callbacks, such as a navigation result, can run on this thread.
            var until = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // Checked once more after the loop, so a timeout fails the test instead of returning
            // quietly.
            Assert.True(done(), "timed out");
        }

        // Runs the action while a timer closes each message box it opens, and returns their texts.
        static List<string> ClosingMessageBoxes(Action action)
        {
            var texts = new List<string>();
            // A WinForms timer ticks on this UI thread, so it fires only while a modal message box
            // inside the action runs its own message loop.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // ToList copies the matches first, because closing a box changes
                // Application.OpenForms during the loop.
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                    // Closing the box ends its modal loop, so the action can go on.
                    box.Close();
                }
            };
            timer.Start();
            action();
            // Stopped once the action returns, so no later tick closes forms that other code
            // opens.
            timer.Stop();
            return texts;
        }

        string WritePage(string name, string title)
        {
            var path = Path.Combine(folder, name);
            // The title is put into the page unescaped; the web view later takes DocumentTitle
            // from the title element.
            File.WriteAllText(path, "<html><head><title>" + title + "</title></head><body>game</body></html>");
            return new Uri(path).AbsoluteUri;
        }

        void Open(string address)
        {
            Find<TextBox>("urlBox").Text = address;
            Find<Button>("openButton").PerformClick();
            // DocumentTitle stays empty until the background read finishes and the completion
            // callback runs, so a non-empty title means the load has ended.
            WaitFor(() => View.CoreWebView2.DocumentTitle != "");
        }

        [Fact]
        public void FirstStartWritesEightBlankSlotsAndSelectsTheFirst()
        {
            // The folder is fresh, so this file was written by the form at start-up.
            var document = new XmlDocument();
            document.Load(Path.Combine(folder, "config.xml"));
            var slots = document.SelectNodes("/data/save/slot").Cast<XmlNode>().Select(n => n.InnerText);
            Assert.Equal(new[] { "00", "01", "02", "03", "04", "05", "06", "07" }, slots);

            // Items read as slot:title, e.g. slot 00 with title Blank Save 00 gives 00:Blank Save
            // 00.
            var saves = Find<ComboBox>("saveComboBox");
            Assert.Equal(8, saves.Items.Count);
            Assert.Equal("00:Blank Save 00", saves.SelectedItem);
            Assert.Equal("07:Blank Save 07", saves.Items[7]);
        }

        [Fact]
        public void OpenNavigatesAndReappliesTheLayoutAfterTheLoad()
        {
            Find<NumericUpDown>("windowHeightNum").Value = 40;
            // This height already includes the 40 offset; after the window is shrunk by hand, the
            // load must restore it, which shows the layout is applied again.
            int height = form.Height;
            form.Height = 300;
            var page = WritePage("game.html", "ゲーム");

            Open(page);

            Assert.Equal(page, View.CoreWebView2.Source);
            Assert.Equal("ゲーム", View.CoreWebView2.DocumentTitle);
            Assert.Equal(height, form.Height);
        }

        [Fact]
        public void AnEmptyAddressDoesNothing()
        {
            // The address box starts empty, so Open must not navigate and Source stays
            // about:blank.
            Find<Button>("openButton").PerformClick();

            Assert.Equal("about:blank", View.CoreWebView2.Source);
        }

        [Fact]
        public void TextThatIsNoAddressShowsTheMessageThenSearchesForIt()
        {
            var urlBox = Find<TextBox>("urlBox");
            urlBox.Text = "puzzle";

            // Enter goes through OnKeyUp; the timer closes the message box, and the text is then
            // sent as a Google search query.
            var messages = ClosingMessageBoxes(() => Raise(urlBox, "OnKeyUp", new KeyEventArgs(Keys.Enter)));

            Assert.Equal(new[] { "ゲームサイトが見つかりませんでした。入力単語でGoogle検索します" }, messages);
            Assert.Equal("https://www.google.com/search?q=puzzle", View.CoreWebView2.Source);
        }

        [Fact]
        public void SizeSpinnersGrowTheWindowAndTheViewByTheSameOffset()
        {
            var height = Find<NumericUpDown>("windowHeightNum");
            var width = Find<NumericUpDown>("windowWidthNum");
            // Offsets of 100 are the baseline; going to 300 and -50 must move both the window and
            // the view by +200 in height and -150 in width.
            height.Value = 100;
            width.Value = 100;
            var size = form.Size;
            var viewSize = View.Size;

            height.Value = 300;
            width.Value = -50;

            Assert.Equal(new Size(size.Width - 150, size.Height + 200), form.Size);
            Assert.Equal(new Size(viewSize.Width - 150, viewSize.Height + 200), View.Size);
        }

        [Fact]
        public void SpinnersAcceptTypedDigitsOnly()
        {
            foreach (var name in new[] { "windowHeightNum", "windowWidthNum", "framePositionXNum", "framePositionYNum" })
            {
                // Each spinner must let the digit 5 through and mark both a and - as handled.
                foreach (var key in "5a-")
                {
                    var args = new KeyPressEventArgs(key);
                    Raise(Find<NumericUpDown>(name), "OnKeyPress", args);
                    Assert.Equal(key != '5', args.Handled);
                }
            }
        }

        [Fact]
        public void PositionSpinnersScrollThePageToXAndY()
        {
            Find<NumericUpDown>("framePositionXNum").Value = 30;
            Find<NumericUpDown>("framePositionYNum").Value = 45;

            // The last console line must be the scroll script with X then Y, so setting Y sends
            // both current values.
            Assert.EndsWith("ExecuteScriptAsync window.scrollTo(30, 45);", output.ToString().Trim());
        }

        [Fact]
        public void ZoomButtonsStepByOnePercent()
        {
            var zoomBox = Find<TextBox>("zoomValueBox");

            // Each click moves the percent by 1 and ZoomFactor is percent/100, e.g. 101 % gives
            // 1.01, compared to six decimals because doubles are inexact.
            Find<Button>("zoomUpButton").PerformClick();
            Assert.Equal("101 %", zoomBox.Text);
            Assert.Equal(1.01, View.ZoomFactor, 6);

            Find<Button>("zoomDownButton").PerformClick();
            Find<Button>("zoomDownButton").PerformClick();
            Assert.Equal("99 %", zoomBox.Text);
            Assert.Equal(0.99, View.ZoomFactor, 6);
        }

        [Fact]
        public void ZoomRefusesToGoBelowOnePercent()
        {
            var zoomBox = Find<TextBox>("zoomValueBox");
            // Only the text is set, so a down click would reach 0 %; the form shows its message
            // and leaves the text and ZoomFactor, still 1, unchanged.
            zoomBox.Text = "1 %";

            var messages = ClosingMessageBoxes(() => Find<Button>("zoomDownButton").PerformClick());

            Assert.Equal(new[] { "表示倍率を0には出来ません" }, messages);
            Assert.Equal("1 %", zoomBox.Text);
            Assert.Equal(1, View.ZoomFactor);
        }

        [Fact]
        public void SaveWritesTheLayoutIntoTheSelectedSlot()
        {
            var page = WritePage("save.html", "Saved Game");
            Open(page);
            Find<NumericUpDown>("windowWidthNum").Value = 20;
            Find<NumericUpDown>("windowHeightNum").Value = 10;
            Find<NumericUpDown>("framePositionXNum").Value = 5;
            Find<NumericUpDown>("framePositionYNum").Value = 7;
            Find<Button>("zoomUpButton").PerformClick();
            var saves = Find<ComboBox>("saveComboBox");
            // Index 3 is the fourth item, slot 03.
            saves.SelectedIndex = 3;

            Find<Button>("saveButton").PerformClick();

            var document = new XmlDocument();
            document.Load(Path.Combine(folder, "config.xml"));
            var slot = document.SelectSingleNode("/data/save[slot='03']");
            // Children in order: slot, title, URL, width, height, X, Y, zoom percent; slot 02
            // staying blank shows that only the selected slot is written.
            Assert.Equal(new[] { "03", "Saved Game", page, "20", "10", "5", "7", "101" },
                slot.ChildNodes.Cast<XmlNode>().Select(n => n.InnerText));
            Assert.Equal("Blank Save 02", document.SelectSingleNode("/data/save[slot='02']/title").InnerText);
            Assert.Equal(3, saves.SelectedIndex);
            // The selection is kept, and its item text is rebuilt from the new title.
            Assert.Equal("03:Saved Game", saves.SelectedItem);
        }

        [Fact]
        public void LoadRestoresTheSelectedSlotAndOpensItsAddress()
        {
            var page = WritePage("load.html", "Loaded Game");
            var path = Path.Combine(folder, "config.xml");
            var document = new XmlDocument();
            document.Load(path);
            var slot = document.SelectSingleNode("/data/save[slot='02']");
            // Slot 02 is edited on disk, so the restored values can only come from the file; the
            // negative height checks that negative offsets load.
            foreach (var (name, value) in new[] { ("URL", page), ("windowSizeX", "30"), ("windowSizeY", "-20"), ("gamePositionX", "11"), ("gamePositionY", "12"), ("zoom", "125") })
            {
                slot.SelectSingleNode(name).InnerText = value;
            }
            document.Save(path);
            Find<ComboBox>("saveComboBox").SelectedIndex = 2;

            Find<Button>("loadButton").PerformClick();
            // Load navigates asynchronously like Open, so the test waits for the title.
            WaitFor(() => View.CoreWebView2.DocumentTitle != "");

            Assert.Equal(page, View.CoreWebView2.Source);
            Assert.Equal("Loaded Game", View.CoreWebView2.DocumentTitle);
            Assert.Equal(new decimal[] { 30, -20, 11, 12 },
                new[] { "windowWidthNum", "windowHeightNum", "framePositionXNum", "framePositionYNum" }.Select(n => Find<NumericUpDown>(n).Value));
            Assert.Equal("125 %", Find<TextBox>("zoomValueBox").Text);
            Assert.Equal(1.25, View.ZoomFactor, 6);
        }

        [Fact]
        public void VolumeBarSetsTheWebViewSessionVolume()
        {
            var volumeBar = Find<TrackBar>("volumeBar");
            volumeBar.Value = 40;

            // Setting Value does not raise Scroll, so OnScroll runs the handler, which must show
            // 40 and set the session volume to 40/100 = 0.4.
            Raise(volumeBar, "OnScroll", EventArgs.Empty);

            Assert.Equal("40", Find<Label>("soundVolumeValue").Text);
            // Single asserts that there is exactly one browser session, the one this form's web
            // view started.
            Assert.Equal(0.4f, WebViewSessions().Single().Volume);
        }

        [Fact]
        public void MuteButtonTogglesEveryWebViewSessionAndItsIcon()
        {
            var muteButton = Find<Button>("muteButton");

            // A second form's web view adds a second msedgewebview2 process with its own session.
            using (new gameBrowserForm())
            {
                Assert.Equal(2, WebViewSessions().Count);

                // One click must mute every msedgewebview2 session, the other form's included, and
                // switch the icon; a second click unmutes them all.
                muteButton.PerformClick();
                Assert.All(WebViewSessions(), session => Assert.True(session.Mute));
                Assert.Equal("🔇", muteButton.Text);

                muteButton.PerformClick();
                Assert.All(WebViewSessions(), session => Assert.False(session.Mute));
                Assert.Equal("🔊", muteButton.Text);
            }
        }
    }
}
