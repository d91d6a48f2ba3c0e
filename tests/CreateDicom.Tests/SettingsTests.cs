/*
 * Exercises CDForm's settings dialog, the private dictionary editor, and the about and help items.
 * Settings are read from and written to a settings file in the current directory. The constructor
 * moves the current directory to a fresh temporary folder and writes a file with a private creator
 * and a private element. Dispose moves it back, so each test starts without a saved settings file.
 * Copy places editable copies of the dictionaries found beside the application assembly into that
 * folder, so they can be changed without touching the originals.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CreateDicom.設定パネル群;
using Xunit;

namespace CreateDicom.Tests
{
    /// <summary>Each test runs in its own folder, where CreateDicomsettings.xml is read and written.</summary>
    public class SettingsTests : IDisposable
    {
        readonly string old = Environment.CurrentDirectory;
        readonly string dir = Ui.TempDir();
        readonly string dcm;

        public SettingsTests()
        {
            Environment.CurrentDirectory = dir;
            dcm = Dcm.Write(dir, "a.dcm", Dcm.File(2, true, Dcm.Sample(2),
                Dcm.Text(2, 0x0009, 0x0010, "LO", "MAKER"), Dcm.Text(2, 0x0009, 0x1001, "LO", "PRIV")));
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = old;
        }

        /// <summary>
        /// Searches every control of the form, nested ones too, by its Name; First throws when none
        /// matches.
        /// </summary>
        static T Find<T>(Form f, string name) where T : Control
        {
            return Dialogs.All(f).OfType<T>().First(c => c.Name == name);
        }

        static string Desc(CDForm form, string tag)
        {
            var grid = Ui.Get<DataGridView>(form, "ddv");
            // Column 4 of the row is the description taken from the dictionary in use.
            return Enumerable.Range(0, grid.Rows.Count).Select(r => Ui.Row(grid, r)).First(r => r[0] == tag)[4];
        }

        /// <summary>A copy of a dictionary beside the exe, in the test folder.</summary>
        string Copy(string name, string from = null, string to = null)
        {
            var text = File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(CDForm).Assembly.Location), name));
            var p = Path.Combine(dir, name);
            // from and to rewrite one piece of text, so the grid can be shown to take its
            // descriptions from the copy.
            File.WriteAllText(p, from == null ? text : text.Replace(from, to));
            return p;
        }

        [Fact]
        public void OkSavesTheEditedSettingsAndTheyHoldAfterARestart()
        {
            // The Japanese name of 00100010 is changed in the copy, so after OK the grid shows 氏名
            // only if the new dictionary path was taken.
            var dic = Copy("DicomDictionary.xml", "ExpJPN=\"患者名\"", "ExpJPN=\"氏名\"");
            var form = new CDForm(new[] { dcm });
            using (new Dialogs(Dialogs.Then(f =>
            {
                Find<RadioButton>(f, "radioButtonタブ").Checked = true;
                Find<CheckBox>(f, "checkBox文法チェック").Checked = false;
                Find<ListBox>(f, "listBox設定").SelectedIndex = 1;
                Find<TextBox>(f, "textBox標準辞書").Text = dic;
                // The colours are set on the dialog's own settings object; after OK they must
                // reach the comparison labels of a later window.
                var color = ((toolsform)f).tods.まとめデータ.setcolor;
                color.file比較1 = Color.Blue;
                color.file比較2 = Color.FromArgb(10, 20, 30);
            }, "OK")))
                Ui.Click(form, "SettingsMenuItem_Click");
            // The open form picks up the new dictionary at once, without reopening the file.
            Assert.Equal("氏名", Desc(form, "00100010"));

            int panel = -1;
            using (new Dialogs(Dialogs.Then(f => panel = Find<ListBox>(f, "listBox設定").SelectedIndex, "キャンセル")))
                Ui.Click(form, "SettingsMenuItem_Click");
            // The panel chosen last time is selected again when the dialog reopens, even though
            // this time it is cancelled.
            Assert.Equal(1, panel);

            // A new form rereads the saved settings file, so the dictionary choice holds after a
            // restart.
            form = new CDForm(new[] { dcm });
            Assert.Equal("氏名", Desc(form, "00100010"));
            Assert.Equal(Ui.Call(form, "ShowStatus"), Ui.Get<ToolStripStatusLabel>(form, "StatusLabel").Text);
            using (new Dialogs())
                Ui.Click(form, "TextOutMenuItem_Click");
            // Filter index 2 is the tab type, matching radioButtonタブ saved above.
            Assert.Equal(2, Ui.Get<SaveFileDialog>(form, "saveTextFileDialog").FilterIndex);

            // Two files make a comparison window, whose two name labels take the two saved
            // colours.
            form = new CDForm(new[] { dcm, dcm });
            Assert.Equal(Color.Blue.ToArgb(), form.Controls["Label1_Name"].BackColor.ToArgb());
            Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), form.Controls["Label2_Name"].BackColor.ToArgb());
        }

        [Fact]
        public void CancelLeavesEverySettingAsItWas()
        {
            var form = new CDForm(new[] { dcm });
            using (new Dialogs(Dialogs.Then(f =>
            {
                Find<RadioButton>(f, "radioButtonExcel").Checked = true;
                Find<RadioButton>(f, "radioButtonシート追加").Checked = true;
                Find<CheckBox>(f, "checkBox文法チェック").Checked = false;
                Find<ListBox>(f, "listBox設定").SelectedIndex = 1;
                Find<TextBox>(f, "textBoxプライベート辞書").Text = "x.xml";
                ((toolsform)f).tods.まとめデータ.setcolor.file比較1 = Color.Blue;
            }, "キャンセル")))
                Ui.Click(form, "SettingsMenuItem_Click");

            // Every value is still the default: csv, overwrite-new, syntax check on, the
            // PrivateDictionary.xml path and red for the first comparison file.
            var s = form.TDs.まとめデータ;
            Assert.Equal(out書式.csv, s.ippan1.output書式);
            Assert.Equal(out書式_Excel単体保存.上書き新規, s.ippan1.outputExcel単体保存書式);
            Assert.True(s.ippan1.check文法);
            Assert.EndsWith("PrivateDictionary.xml", s.dcmp.dicプライベート辞書);
            Assert.Equal(Color.Red, s.setcolor.file比較1);
            // Cancel writes no settings file at all, and the remembered panel index stays 0.
            Assert.False(File.Exists("CreateDicomsettings.xml"));
            Assert.Equal(0, Ui.Get<int>(form, "initツール位置"));
        }

        /// <summary>
        /// Clicks a button once the answer has returned, so that Dialogs can answer the message
        /// box it opens (an answer's own modal dialogs are not seen).
        /// </summary>
        static void PressLater(Form f, string text)
        {
            f.BeginInvoke((Action)(() => Dialogs.Press(text)(f)));
        }

        static void Fill(Form f, string g, string e, string vr, string jp = "", string en = "")
        {
            Find<TextBox>(f, "textBoxグループ").Text = g;
            Find<TextBox>(f, "textBoxエレメント").Text = e;
            Find<ComboBox>(f, "comboBoxVR").Text = vr;
            Find<TextBox>(f, "textBox日本語名").Text = jp;
            Find<TextBox>(f, "textBox英語名").Text = en;
        }

        [Fact]
        public void PrivateRegistrationAddsOrReplacesTheTagAndTheGridShowsIt()
        {
            var form = new CDForm(new string[0]);
            // The private dictionary path is pointed at a copy and saved first, so registrations
            // go into the copy.
            var dic = form.TDs.まとめデータ.dcmp.dicプライベート辞書 = Copy("PrivateDictionary.xml");
            form.TDs.保存();

            foreach (var jp in new[] { "私的名", "私的名2" })
            {
                Form edit = null;
                // The first answer fills the editor and queues 登録; the second answers the result
                // message, then closes the editor by setting its DialogResult.
                using (var d = new Dialogs(f => { edit = f; Fill(f, "0009", "1001", "LO", jp, "Private " + jp); PressLater(f, "登録"); },
                                           m => { Dialogs.Press("OK")(m); edit.DialogResult = DialogResult.Cancel; }))
                {
                    Ui.Click(form, "pDicEditMenuItem_Click");
                    Assert.Equal("プライベート辞書登録", d.Shown[0]);
                    Assert.Contains("0009,1001 を登録しました。", d.Shown[1]);
                }
            }
            // Registering the same tag twice leaves one entry, replaced rather than duplicated.
            Assert.Single(File.ReadAllLines(dic), l => l.Contains("Tag00091001"));

            string shown = null;
            using (new Dialogs(Dialogs.Then(f =>
            {
                // Typing an element already in the dictionary fills in its VR and Japanese name.
                Find<TextBox>(f, "textBoxエレメント").Text = "1001";
                shown = Find<ComboBox>(f, "comboBoxVR").Text + " " + Find<TextBox>(f, "textBox日本語名").Text;
            }, "閉じる")))
                Ui.Click(form, "pDicEditMenuItem_Click");
            Assert.Equal("LO 私的名2", shown);

            // The file opened next in the same window uses the registered name.
            using (new Dialogs(Dialogs.File(dcm))) Ui.Click(form, "DrMenuItem_Click");
            Assert.Equal("私的名2", Desc(form, "00091001"));
        }

        [Fact]
        public void BadTagsAndEmptyVrAreRefusedAndNothingIsSaved()
        {
            // The editor is driven directly, without CDForm, with its dictionary file set to a
            // fresh copy.
            var edit = new DicEdit();
            edit.group_init(true);
            edit.element_init();
            edit.DicFilename = Copy("DicomDictionary.xml");
            var before = File.ReadAllBytes(edit.DicFilename);
            using (var d = new Dialogs(Dialogs.Press("OK"), Dialogs.Press("OK"), Dialogs.Press("OK")))
            {
                // Each attempt is refused with its own message: an odd group, a group that is not
                // hex, and a VR of only a space.
                Fill(edit, "0009", "1001", "LO");
                Ui.Click(edit, "button登録_Click");
                Fill(edit, "00G8", "0010", "LO");
                Ui.Click(edit, "button登録_Click");
                Fill(edit, "0008", "9999", " ");
                Ui.Click(edit, "button登録_Click");
                Assert.Equal(3, d.Shown.Count);
                Assert.Contains("偶数グループ", d.Shown[0]);
                Assert.Contains("16進数4桁", d.Shown[1]);
                Assert.Contains("VRを入力", d.Shown[2]);
            }
            // The dictionary file is byte for byte unchanged after the refusals.
            Assert.Equal(before, File.ReadAllBytes(edit.DicFilename));

            // A dictionary that can't be read is told, on the typed tag and on 登録.
            edit.DicFilename = Path.Combine(dir, "none", "x.xml");
            // The folder none is never created, so the path can't be read; both messages name the
            // file.
            using (var d = new Dialogs(Dialogs.Press("OK"), Dialogs.Press("OK")))
            {
                Fill(edit, "0008", "1001", "LO");
                Ui.Click(edit, "button登録_Click");
                Assert.Equal(2, d.Shown.Count);
                Assert.All(d.Shown, m => Assert.Contains("x.xml", m));
            }
        }

        [Fact]
        public void AboutShowsTheNameAndVersionAndHelpOpensTheChmBesideTheExe()
        {
            var form = new CDForm(new string[0]);
            string about = null;
            using (new Dialogs(Dialogs.Then(f => about = string.Join(" ", Dialogs.All(f).OfType<Label>().Select(l => l.Text)), "OK")))
                Ui.Click(form, "AboutMenuItem_Click");
            Assert.Contains("CreateDicom", about);
            Assert.Contains("バージョン 1.0.0.0", about);

            // Under the test host Application.ExecutablePath is not CreateDicom.exe.
            typeof(CDForm).GetField("Exefile", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, typeof(CDForm).Assembly.Location);
            // The help handler finds the .chm through Exefile, set above by reflection; the viewer
            // script copies whatever path it is given to opened.chm.
            var viewer = Path.Combine(dir, "viewer.sh");
            File.WriteAllText(viewer, "#!/bin/sh\ncp \"$1\" \"" + dir + "/opened.chm\"\n");
            // The script must be executable before it can be started as the viewer.
            System.Diagnostics.Process.Start("chmod", "+x " + viewer).WaitForExit();
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
            try
            {
                Ui.Click(form, "HelpfileMenuItem_Click");
                // The viewer runs in its own process, so the test polls up to 50 times at 100 ms,
                // five seconds in all, for the copy.
                for (int i = 0; i < 50 && !File.Exists("opened.chm"); i++) Thread.Sleep(100);
            }
            finally { Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", null); }
            // The first four bytes of the copy are compared to show that the opened file is the
            // .chm itself.
            Assert.Equal("ITSF", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes("opened.chm"), 0, 4));
        }
    }
}
