/*
 * End-to-end tests of the dialogs reached from the main window, run against devices named TxA, RxB
 * and Duo. Each test opens the route form, opens a dialog through a button, acts on it, and checks
 * both the dialog and the device state read back through the native calls. Clicks, typing and
 * drags that control methods cannot imitate come from an xdotool process. Drawn cells are checked
 * by copying screen pixels.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;
using static GaldaRa.Tests.TestDevices;

namespace GaldaRa.Tests
{
    // the dialogs, opened from the main window's buttons
    public class DialogTests
    {
        public DialogTests()
        {
            // xUnit builds a new instance for each test, so Reset runs before each one.
            Reset();
        }

        private static ListViewItem Row(ListView list, string first, string second)
        {
            // First throws if no row has this text and second column, which fails the test at that
            // point.
            return list.Items.Cast<ListViewItem>().First(i => i.Text == first && i.SubItems[1].Text == second);
        }

        // the colour on screen at the middle left of a cell
        private static Color OnScreen(ListView list, Rectangle cell)
        {
            Settle();
            // With MyItemIcon drawing from X + 2, the point X + 8 lands 6 pixels into a 15-pixel
            // icon.
            Point pt = list.PointToScreen(new Point(cell.X + 8, cell.Y + cell.Height / 2));
            using (var bmp = new Bitmap(1, 1))
            {
                using (Graphics g = Graphics.FromImage(bmp)) g.CopyFromScreen(pt, Point.Empty, new Size(1, 1));
                return bmp.GetPixel(0, 0);
            }
        }

        private static Point Middle(Control control, Rectangle rc)
        {
            return control.PointToScreen(new Point(rc.X + rc.Width / 2, rc.Y + rc.Height / 2));
        }

        // opens the configuration dialog from the main window's button, selects the device and drives the dialog
        private static void WhileConfigOpen(string device, Action<DanteConfigForm> drive)
        {
            using (var form = OpenRouteForm())
            {
                WhileOpen<DanteConfigForm>(Find<Button>(form, "ConfigButton").PerformClick, cfg =>
                {
                    var devices = Find<ComboBox>(cfg, "DanteDevLst");
                    // IndexOf gives -1 for an unknown name, which leaves no device selected.
                    devices.SelectedIndex = devices.Items.IndexOf(device);
                    drive(cfg);
                });
                form.Close();
            }
        }

        // what a user does with the mouse and the keyboard, played by xdotool
        private static void User(string actions)
        {
            // Waits by polling HasExited through PumpUntil and then calls Settle, so the next step
            // sees the result of the input.
            using (var xdotool = Process.Start(new ProcessStartInfo("xdotool", actions) { UseShellExecute = false }))
                PumpUntil(() => xdotool.HasExited);
            Settle();
        }

        private static void ClickAt(Point pt, string then)
        {
            // Button 1 is clicked, and after 0.3 s the extra actions, such as "type Vox", run in
            // the same xdotool call.
            User($"mousemove {pt.X} {pt.Y} click 1 sleep 0.3 {then}");
        }

        private static string ChannelName(string dev, int tx, int ch)
        {
            var sb = new StringBuilder(256);
            // Selector 0 reads a receive channel name and 1 a transmit one, matching RcvChList and
            // SndChList below.
            DanteConfigForm.GetDanteDevRtxName(Id(dev), tx, ch, sb, 255);
            return sb.ToString();
        }

        [Fact]
        public void StatusShowsEachReceiveChannelWithItsSourceAndStatus()
        {
            // RxB channel index 1 takes TxA channel index 2, which shows as "03@TxA" in the row
            // named "02".
            DanteConfigForm.SetRxCh_Subscribe(Id("RxB"), 1, "TxA", 2);
            using (var form = OpenRouteForm())
            {
                WhileOpen<DanteStatusForm>(Find<Button>(form, "StatusButton").PerformClick, status =>
                {
                    var list = Find<ListView>(status, "StatusListView");
                    // The count is every receive channel of the test devices.
                    Assert.Equal(24, list.Items.Count);
                    ListViewItem row = Row(list, "RxB", "02");
                    Assert.Equal("03@TxA", row.SubItems[2].Text);
                    // The Status cell must show check_on, compared by one pixel of the image
                    // against the screen.
                    Assert.Equal(Properties.Resources.check_on.GetPixel(7, 7), OnScreen(list, row.SubItems[3].Bounds));
                });
                form.Close();
            }
        }

        [Fact]
        public void InformationShowsVersionsAddressesAndSpeeds()
        {
            // After SetDanteRedundant(…, 1), TxA gains a second address and speed, while RxB and
            // Duo keep those cells empty.
            DanteConfigForm.SetDanteRedundant(Id("TxA"), 1);
            using (var form = OpenRouteForm())
            {
                WhileOpen<DanteInfoForm>(Find<Button>(form, "InfoButton").PerformClick, info =>
                {
                    // Each row maps to its columns after the first two, joined by "|".
                    var rows = Find<ListView>(info, "InfoListView").Items.Cast<ListViewItem>()
                        .ToDictionary(i => i.Text, i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(2).Select(s => s.Text)));
                    Assert.Equal("2.0.0|TX-12|169.254.1.1|1 Gbps|172.31.1.1|1 Gbps", rows["TxA"]);
                    Assert.Equal("2.0.0|RX-20|169.254.1.2|100 Mbps||", rows["RxB"]);
                    Assert.Equal("2.0.0|DUO-4||||", rows["Duo"]);
                });
                form.Close();
            }
        }

        [Fact]
        public void UpgradeReportsProgressAndTheNewFirmware()
        {
            // GetTempFileName creates the file, so even the empty one passes the form's
            // File.Exists check and the failure comes from the device call.
            string empty = Path.GetTempFileName(), firmware = Path.GetTempFileName();
            // The upgrade is expected to leave 5.0.1, the first line of this file, as Duo's
            // firmware version.
            File.WriteAllText(firmware, "5.0.1\nimage\n");
            using (var form = OpenRouteForm())
            {
                WhileOpen<DanteUpgradeForm>(Find<Button>(form, "DanteUpgrade").PerformClick, up =>
                {
                    ListViewItem row = Row(Find<ListView>(up, "DevListView"), "Duo", "1.0.0");
                    row.Selected = true;
                    Find<TextBox>(up, "FileText").Text = empty;
                    Find<Button>(up, "UpgradeButton").PerformClick();
                    // The click handler sets Failed synchronously, so no wait is needed.
                    Assert.Equal("Failed", row.SubItems[2].Text);

                    Find<TextBox>(up, "FileText").Text = firmware;
                    Find<Button>(up, "UpgradeButton").PerformClick();
                    // Done is set only in FlushUpgradeStatus, so the test waits for it.
                    PumpUntil(() => row.SubItems[2].Text == "Done");
                    Assert.Equal("5.0.1", row.SubItems[1].Text);
                });
                form.Close();
            }
        }

        [Fact]
        public void ConfigShowsAndEndsSubscriptions()
        {
            DanteConfigForm.SetRxCh_Subscribe(Id("RxB"), 1, "TxA", 2);
            WhileConfigOpen("RxB", cfg =>
            {
                var list = Find<ListView>(cfg, "RcvChList");
                Assert.Equal("03@TxA", list.Items[1].SubItems[2].Text);

                list.Items[1].Selected = true;
                Find<Button>(cfg, "UnsubscribeBtn").PerformClick();
                // The cell empties later, so it is polled before the device is read back.
                PumpUntil(() => list.Items[1].SubItems[2].Text == "");
                Assert.Equal("", Subscription("RxB", 1));
            });
        }

        [Fact]
        public void ConfigMakesAMulticastFlowOfTheCheckedChannels()
        {
            // a device that only transmits
            WhileConfigOpen("TxA", cfg =>
            {
                Find<TabControl>(cfg, "CtrlTabControl").SelectedIndex = 1;

                // Channels 01 and 02 are checked, so OK hands both back to the configuration
                // dialog.
                WhileOpen<DanteMultiFlow>(Find<Button>(cfg, "AddMulticastBtn").PerformClick, dlg =>
                {
                    var channels = Find<CheckedListBox>(dlg, "ChList");
                    channels.SetItemChecked(0, true);
                    channels.SetItemChecked(1, true);
                    Find<Button>(dlg, "OKBtn").PerformClick();
                });
                var flows = Find<ListBox>(cfg, "SndFlowLst");
                PumpUntil(() => flows.Items.Count == 1);
                // The flow's line lists its channel names after "Multicast Flow 1:".
                Assert.Equal("Multicast Flow 1:   01,02", flows.Items[0]);
            });
        }

        [Fact]
        public void ConfigFollowsATransmitOnlyDeviceThroughNetworkClearAndReboot()
        {
            WhileConfigOpen("TxA", cfg =>
            {
                var mode = Find<Label>(cfg, "CurRedundancy");

                DanteConfigForm.SetDanteRedundant(Id("TxA"), 1);
                // The mode label follows changes made directly on the device while the dialog is
                // open.
                PumpUntil(() => mode.Text == "Redundant");

                DanteConfigForm.ClearDanteConfig(Id("TxA"), 0);
                PumpUntil(() => mode.Text == "Switched");

                // Apply reboots the device; once it is back, the dialog follows it again
                var devices = Find<ComboBox>(cfg, "DanteDevLst");
                Find<TabControl>(cfg, "CtrlTabControl").SelectedIndex = 3;
                // Only the form titled Warning is matched; its OK button confirms the apply.
                WhileOpen<Form>(Find<Button>(cfg, "SetupNetBtn").PerformClick, f => f.Text == "Warning",
                    warning => warning.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick());
                // The device list loses its selection during the reboot, and the device is then
                // picked again.
                PumpUntil(() => devices.SelectedIndex < 0);
                devices.SelectedIndex = devices.Items.IndexOf("TxA");
                DanteConfigForm.SetDanteRedundant(Id("TxA"), 1);
                PumpUntil(() => mode.Text == "Redundant");
            });
        }

        [Fact]
        public void ConfigRenamesChannelsInPlaceOnReturn()
        {
            WhileConfigOpen("Duo", cfg =>
            {
                var rcv = Find<ListView>(cfg, "RcvChList");
                Rectangle cell = rcv.Items[1].SubItems[0].Bounds;
                // Clicking the name cell of row 1 opens a TextBox; the pixel check proves it is
                // drawn on top of the cell.
                ClickAt(Middle(rcv, cell), "");
                TextBox editor = rcv.Parent.Controls.OfType<TextBox>().Single(t => t.Visible);
                Assert.Equal(editor.BackColor.ToArgb(), OnScreen(rcv, new Rectangle(cell.X + cell.Width / 2, cell.Y, 8, cell.Height)).ToArgb());
                User("type Kick");
                // Return commits the text to the device, which is read back through ChannelName.
                User("key Return");
                Assert.Equal("Kick", ChannelName("Duo", 0, 1));

                Find<TabControl>(cfg, "CtrlTabControl").SelectedIndex = 1;
                Settle();
                var snd = Find<ListView>(cfg, "SndChList");
                // Here the click and the typing share one xdotool call.
                ClickAt(Middle(snd, snd.Items[2].SubItems[2].Bounds), "type Vox");
                User("key Return");
                Assert.Equal("Vox", ChannelName("Duo", 1, 2));
            });
        }

        [Fact]
        public void ConfigSubscribesByDragAndDropAndUnsubscribesWithDelete()
        {
            WhileConfigOpen("RxB", cfg =>
            {
                var tree = Find<TreeView>(cfg, "SndChTree");
                TreeNode txa = tree.Nodes.Cast<TreeNode>().First(n => n.Text == "TxA");
                txa.ExpandAll();
                Settle();
                var list = Find<ListView>(cfg, "RcvChList");
                // The drag runs from the third node under TxA's first child to the source cell of
                // RxB row 1.
                Point from = Middle(tree, txa.Nodes[0].Nodes[2].Bounds), to = Middle(list, list.Items[1].SubItems[2].Bounds);
                // A 20-pixel move with the button held starts the drag; the last moves end on the
                // target cell before the button is released there.
                User($"mousemove {from.X} {from.Y} mousedown 1 sleep 0.2 mousemove {from.X - 20} {from.Y} sleep 0.2 " +
                     $"mousemove {to.X} {to.Y + 6} sleep 0.2 mousemove {to.X} {to.Y} sleep 0.3 mouseup 1");
                PumpUntil(() => list.Items[1].SubItems[2].Text == "03@TxA");
                Assert.Equal("03@TxA", Subscription("RxB", 1));

                // Delete on the clicked row ends the subscription, which is checked both on screen
                // and on the device.
                ClickAt(to, "key Delete");
                PumpUntil(() => list.Items[1].SubItems[2].Text == "");
                Assert.Equal("", Subscription("RxB", 1));
            });
        }
    }
}
