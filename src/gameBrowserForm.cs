/*
 * Hosts a WebView2 browser in a fixed-border form. From it the user opens a URL, grows or shrinks
 * the window and browser area, scrolls the page to a position, zooms, and sets the audio volume or
 * mute of the browser processes. Window and browser sizes are kept as offsets added to the sizes
 * captured at construction, so an offset of 0 means the designer layout. Eight save slots live in
 * an XML file. Saving writes the current offsets, zoom, page title and URL into the selected slot,
 * and loading copies a slot back into the controls and then navigates. After each successful
 * navigation windowSet reapplies the size and scroll handlers. Audio works by matching
 * msedgewebview2 process IDs against the sessions on the default render device through NAudio.
 */
using System.Xml;
using System.Threading.Tasks;
using Microsoft.Web.WebView2.Core;
using NAudio.CoreAudioApi;
using System.Diagnostics;
using System;
using System.Text;
using System.Text.RegularExpressions;


namespace GameBrowser
{
    public partial class gameBrowserForm : Form
    {
        /// <summary>
        /// Baselines read once in the constructor. The size spinners add their values to these, so
        /// a width spinner value of 100 makes the browser 1253 pixels wide instead of its designed
        /// 1153.
        /// </summary>
        readonly int windowHeightSize;
        readonly int windowWidthSize;
        readonly int frameWidthSize;
        readonly int frameHeightSize;
        readonly int windowSizePanelLocationX;
        readonly int windowSizePanelLocationY;
        readonly int framePanelLocationX;
        readonly int framePanelLocationY;
        readonly int windowSizePanelLabelX;
        readonly int windowSizePanelLabelY;
        readonly int framePanelLabelX;
        readonly int framePanelLabelY;
        /// <summary>
        /// Static, so every instance of the form shares it. It holds the mute state last applied to
        /// a matched audio session, and muteButton_Click toggles from it.
        /// </summary>
        static Boolean muteFlg;


        /// <summary>
        /// A relative path, so it resolves against the process's current working directory.
        /// </summary>
        readonly string saveFile = ".\\config.xml";

        public gameBrowserForm()
        {

            InitializeComponent();
            // Starts core creation without awaiting it. CoreWebView2 stays null until creation
            // finishes, so openButton_Click awaits InitializeAsync before using it.
            webView21.EnsureCoreWebView2Async(null, null);

            // The baselines must be read after InitializeComponent has applied the designer sizes;
            // read earlier, they would hold the form's default size.
            this.windowHeightSize = this.Size.Height;
            this.windowWidthSize = this.Size.Width;
            this.frameHeightSize = webView21.Height;
            this.frameWidthSize = webView21.Width;

            // The user cannot drag-resize the window, so its size changes only through the
            // spinners.
            this.FormBorderStyle = FormBorderStyle.FixedSingle;

            // A missing file is created with eight blank slots before the combo box reads it; an
            // existing file is used as it is.
            if (!File.Exists(saveFile))
            {
                createSaveFile(saveFile);
            }
            saveComboBoxSet();
            // Preselects slot 00 so that save and load have an index to match against.
            saveComboBox.SelectedIndex = 0;
        }

        private void windowHeightNum_ValueChanged(object sender, EventArgs e)
        {
            // For example, a value of -100 makes the form 100 pixels shorter than designed and the
            // browser 529 - 100 = 429 pixels tall; the width is left unchanged.
            this.Size = new Size(this.Size.Width, windowHeightSize + (int)windowHeightNum.Value);
            webView21.Size = new Size(webView21.Width, frameHeightSize + (int)windowHeightNum.Value);
        }

        private void windowWidthNum_ValueChanged(object sender, EventArgs e)
        {

            this.Size = new Size(windowWidthSize + (int)windowWidthNum.Value, this.Size.Height);
            webView21.Size = new Size(frameWidthSize + (int)windowWidthNum.Value, webView21.Height);
        }

        private void framePositionYNum_ValueChanged(object sender, EventArgs e)
        {
            StringBuilder script = new StringBuilder();
            // Both spinners go into one scrollTo call, so a change to either one scrolls to the
            // full pair; X=0 and Y=200 give "window.scrollTo(0, 200);". The script's result is not
            // awaited.
            script.AppendLine("window.scrollTo(" + framePositionXNum.Value.ToString() + ", " + framePositionYNum.Value.ToString() + ");");

            webView21.ExecuteScriptAsync(script.ToString());

        }

        private void framePositionXNum_ValueChanged(object sender, EventArgs e)
        {

            // The X change reuses the Y handler, because the script reads both spinners.
            framePositionYNum_ValueChanged(sender, e);
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            var document = new XmlDocument();
            document.Load(saveFile);


            // A slot is matched by parsing its text and comparing it with the combo index, so "03"
            // parses to 3 and matches index 3.
            var index = saveComboBox.SelectedIndex;
            foreach (XmlNode nodeSave in document.SelectNodes("/data/save"))
            {
                if (Int32.Parse(nodeSave.SelectSingleNode("slot").InnerText) == index)
                {
                    // The title comes from the page that is loaded now and later becomes this
                    // slot's label in the combo box.
                    nodeSave.SelectSingleNode("title").InnerText = (webView21.CoreWebView2.DocumentTitle);
                    nodeSave.SelectSingleNode("URL").InnerText = (webView21.CoreWebView2.Source);
                    nodeSave.SelectSingleNode("windowSizeX").InnerText = (windowWidthNum.Value.ToString());
                    nodeSave.SelectSingleNode("windowSizeY").InnerText = (windowHeightNum.Value.ToString());
                    nodeSave.SelectSingleNode("gamePositionX").InnerText = (framePositionXNum.Value.ToString());
                    nodeSave.SelectSingleNode("gamePositionY").InnerText = (framePositionYNum.Value.ToString());
                    // Zoom is stored without its unit, so "125 %" is saved as 125.
                    nodeSave.SelectSingleNode("zoom").InnerText = (zoomValueUnitOff(zoomValueBox.Text).ToString());

                    break;
                }
            }

            document.Save(saveFile);
            // Rebuilding the list clears the selection, so the slot index is restored afterwards.
            saveComboBoxSet();
            saveComboBox.SelectedIndex = index;

        }

        private async void loadButton_Click(object sender, EventArgs e)
        {
            var document = new XmlDocument();
            document.Load(saveFile);
            foreach (XmlNode nodeSave in document.SelectNodes("/data/save"))
            {
                var index = saveComboBox.SelectedIndex;
                if (Int32.Parse(nodeSave.SelectSingleNode("slot").InnerText) == index)
                {
                    urlBox.Text = nodeSave.SelectSingleNode("URL").InnerText;
                    // Setting a spinner's Value fires its ValueChanged handler, so the window
                    // resizes and the page scrolls at once, before the new navigation starts.
                    windowWidthNum.Value = Int32.Parse(nodeSave.SelectSingleNode("windowSizeX").InnerText);
                    windowHeightNum.Value = Int32.Parse(nodeSave.SelectSingleNode("windowSizeY").InnerText);
                    framePositionXNum.Value = Int32.Parse(nodeSave.SelectSingleNode("gamePositionX").InnerText);
                    framePositionYNum.Value = Int32.Parse(nodeSave.SelectSingleNode("gamePositionY").InnerText);
                    // The control and the text box both take the same stored number; 125 gives
                    // ZoomFactor 1.25 and the text "125 %".
                    zoomChange(double.Parse(nodeSave.SelectSingleNode("zoom").InnerText));
                    zoomValueBox.Text = zoomValueUnitOn(double.Parse(nodeSave.SelectSingleNode("zoom").InnerText));

                }
            }
            // Navigation runs last, so the URL just copied into urlBox is opened. The
            // NavigationCompleted handler then reapplies the sizes and scroll to the new page.
            openButton_Click(sender, e);
        }

        private void createSaveFile(string filePath)
        {

            var document = new XmlDocument();

            var data = document.CreateElement("data");
            document.AppendChild(data);
            // The slots are written as 00 to 07, two digits each through the "D2" format.
            for (int i = 0; i < 8; i++)
            {
                var save = document.CreateElement("save");
                data.AppendChild(save);

                var slot = document.CreateElement("slot");
                slot.InnerText = i.ToString("D2");
                save.AppendChild(slot);


                var title = document.CreateElement("title");
                title.InnerText = "Blank Save " + i.ToString("D2");
                save.AppendChild(title);

                var URL = document.CreateElement("URL");
                URL.InnerText = "https://games.dmm.com/";
                save.AppendChild(URL);

                var windowSizeX = document.CreateElement("windowSizeX");
                // Zero offsets mean the designer size and no scroll. Zoom 100 means ZoomFactor 1.
                windowSizeX.InnerText = "0";
                save.AppendChild(windowSizeX);

                var windowSizeY = document.CreateElement("windowSizeY");
                windowSizeY.InnerText = "0";
                save.AppendChild(windowSizeY);

                var gamePositionX = document.CreateElement("gamePositionX");
                gamePositionX.InnerText = "0";
                save.AppendChild(gamePositionX);

                var gamePositionY = document.CreateElement("gamePositionY");
                gamePositionY.InnerText = "0";
                save.AppendChild(gamePositionY);

                var zoom = document.CreateElement("zoom");
                zoom.InnerText = "100";
                save.AppendChild(zoom);
            }
            document.Save(filePath);
        }

        private void saveComboBoxSet()
        {
            saveComboBox.Items.Clear();
            var document = new XmlDocument();
            document.Load(saveFile);
            foreach (XmlNode nodeSave in document.SelectNodes("/data/save"))
            {
                // Each label is "slot:title", for example "00:Blank Save 00". Items follow
                // document order, and save and load take that order to match the slot numbers.
                saveComboBox.Items.Add(nodeSave.SelectSingleNode("slot").InnerText + ":" + (nodeSave.SelectSingleNode("title").InnerText));
            }
        }

        /// <summary>
        /// Reapplies height, width and scroll from the current spinner values. It runs after
        /// navigation because a freshly loaded page starts at its top.
        /// </summary>
        private void windowSet(object sender, EventArgs e)
        {

            windowHeightNum_ValueChanged(sender, e);
            windowWidthNum_ValueChanged(sender, e);
            // One call covers both axes, because the script reads both spinners.
            framePositionYNum_ValueChanged(sender, e);

        }

        async Task InitializeAsync()
        {
            await webView21.EnsureCoreWebView2Async(null);

        }

        private void webView2_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
        {
            // After a failed navigation the layout stays as it is.
            if (e.IsSuccess == true)
            {
                windowSet(sender, e);
            }
        }

        private async void openButton_Click(object sender, EventArgs e)
        {

            // An empty box does nothing.
            if (urlBox.Text != string.Empty)
            {

                await InitializeAsync();
                try
                {
                    // Navigate throws ArgumentException for text that is not an absolute URI, such
                    // as "puzzle game". Control then goes to the catch, where the text is sent as
                    // a search query.
                    webView21.CoreWebView2.Navigate(urlBox.Text);

                    // Removing the handler before adding it keeps exactly one subscription, so
                    // repeated opens do not run windowSet several times per navigation.
                    webView21.CoreWebView2.NavigationCompleted -= webView2_NavigationCompleted;
                    webView21.CoreWebView2.NavigationCompleted += webView2_NavigationCompleted;
                }
                catch
                {
                    MessageBox.Show("ゲームサイトが見つかりませんでした。入力単語でGoogle検索します");
                    // EscapeDataString percent-encodes spaces and symbols, so "puzzle game"
                    // becomes "puzzle%20game".
                    string search = "https://www.google.com/search?q=" + Uri.EscapeDataString(urlBox.Text);
                    webView21.CoreWebView2.Navigate(search);
                    webView21.CoreWebView2.NavigationCompleted -= webView2_NavigationCompleted;
                    webView21.CoreWebView2.NavigationCompleted += webView2_NavigationCompleted;
                }
            }
        }

        private void urlBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Pressing Enter in the URL box does the same as the open button.
            if (e.KeyCode == Keys.Enter)
            {
                openButton_Click(sender, e);
            }
        }

        private void framePositionXNum_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Any key other than a digit or Backspace is swallowed, so typed values cannot be
            // negative. The spinner arrows can still reach the -3000 Minimum.
            if (!('0' <= e.KeyChar && e.KeyChar <= '9' || '\b' == e.KeyChar) || '-' == e.KeyChar)
            {
                e.Handled = true;
            }
        }

        private void framePositionYNum_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!('0' <= e.KeyChar && e.KeyChar <= '9' || '\b' == e.KeyChar) || '-' == e.KeyChar)
            {
                e.Handled = true;
            }
        }

        private void windowWidthNum_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!('0' <= e.KeyChar && e.KeyChar <= '9' || '\b' == e.KeyChar) || '-' == e.KeyChar)
            {
                e.Handled = true;
            }
        }

        private void windowHeightNum_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!('0' <= e.KeyChar && e.KeyChar <= '9' || '\b' == e.KeyChar) || '-' == e.KeyChar)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Zoom moves in steps of one percentage point: "100 %" becomes 101, which is ZoomFactor
        /// 1.01.
        /// </summary>
        private void zoomUpButton_Click(object sender, EventArgs e)
        {
            double zoom = zoomValueUnitOff(zoomValueBox.Text);

            zoom += 1.00;
            zoomChange(zoom);
            zoomValueBox.Text = zoomValueUnitOn(zoom);
        }

        private void zoomDownButton_Click(object sender, EventArgs e)
        {
            double zoom = zoomValueUnitOff(zoomValueBox.Text);
            // The step down only runs above 1, so the lowest zoom these buttons reach is 1 %.
            if (zoom > 1)
            {
                zoom -= 1.00;
                zoomChange(zoom);
                zoomValueBox.Text = zoomValueUnitOn(zoom);
            }
            else
            {
                MessageBox.Show("表示倍率を0には出来ません");
            }

        }

        private void zoomChange(double zoom)
        {
            // Converts a percentage to a factor, so 150 becomes 1.5.
            zoom = zoom / 100;
            webView21.ZoomFactor = zoom;
        }
        private string zoomValueUnitOn(double value)
        {
            // Adds the unit that zoomValueUnitOff strips off; 101 becomes "101 %".
            return (value.ToString() + " %");
        }

        private double zoomValueUnitOff(string text)
        {
            // Takes the first run of digits, so "101 %" gives 101.
            string result = Regex.Match(text, @"\d+").Value;
            return (double.Parse(result));
        }

        private void volumeBar_Scroll(object sender, EventArgs e)
        {

            soundVolumeValue.Text = volumeBar.Value.ToString();
            // Page audio comes from the WebView2 browser processes, so the volume is applied to
            // each process with that name instead of to this form's own process.
            Process[] ps = Process.GetProcessesByName("msedgewebview2");
            for (int i = ps.Length; i > 0; i--)
            {
                // The TrackBar's range of 0 to 100 matches the range check in
                // SetApplicationVolume.
                SetApplicationVolume(ps[i - 1].Id, volumeBar.Value);
            }
        }

        private void muteButton_Click(object sender, EventArgs e)
        {
            Process[] ps = Process.GetProcessesByName("msedgewebview2");
            // The target state is worked out once from the shared flag, before the loop, so every
            // process is given the same state.
            Boolean mute = !muteFlg;
            for (int i = ps.Length; i > 0; i--)
            {
                int processId = ps[i - 1].Id;
                ChangeMuteApplication(processId, mute);
            }

        }

        private static void SetApplicationVolume(int processId, int volume)
        {
            // This check sits outside the try, so an out-of-range value reaches the caller and is
            // not caught by the catch below.
            if (volume < 0 || volume > 100)
                throw new ArgumentOutOfRangeException(nameof(volume), "Volume must be between 0 and 100.");

            try
            {
                // A new enumerator and endpoint are opened on each call, and the using
                // declarations dispose of them when the method returns.
                using var enumerator = new MMDeviceEnumerator();
                using var device = enumerator.GetDefaultAudioEndpoint(DataFlow.Render, Role.Multimedia);
                var sessions = device.AudioSessionManager.Sessions;

                int count = sessions.Count;
                for (int i = 0; i < count; i++)
                {
                    var session = sessions[i];
                    if (session.GetProcessID == processId)
                    {
                        // Scales 0 to 100 onto 0.0 to 1.0, so 40 becomes 0.4f. Because of the
                        // break, only the first session with this process ID is changed.
                        session.SimpleAudioVolume.Volume = volume / 100.0f;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures go to the console only; the user sees no message.
                Console.WriteLine($"Failed to set application volume: {ex.Message}");
            }
        }


        private void ChangeMuteApplication(int processId, Boolean mute)
        {
            try
            {
                using var enumerator = new MMDeviceEnumerator();
                using var device = enumerator.GetDefaultAudioEndpoint(DataFlow.Render, Role.Multimedia);
                var sessions = device.AudioSessionManager.Sessions;

                int count = sessions.Count;
                for (int i = 0; i < count; i++)
                {
                    var session = sessions[i];
                    if (session.GetProcessID == processId)
                    {
                        // Every matching session gets the same new mute state, the opposite of
                        // the shared flag when the button was clicked, and the flag keeps it.
                        session.SimpleAudioVolume.Mute = mute;
                        // The icon shows the state just applied, so the next click sets the
                        // opposite state.
                        if (mute == true) { muteButton.Text = "🔇"; }
                        else { muteButton.Text = "🔊"; }
                        muteFlg = mute;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // When the exception comes before any session matches, the flag and the icon keep
                // their old values.
                Console.WriteLine($"Failed to mute application: {ex.Message}");
            }
        }


    }
}
