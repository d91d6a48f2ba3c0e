using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace CreateDicom.Tests
{
    /// <summary>
    /// Answers the modal dialogs that a handler opens, in the order they appear; a dialog with no
    /// answer left is closed. Shown records each dialog's caption, and a message box's text.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        readonly Timer timer = new Timer { Interval = 100 };
        readonly Queue<Action<Form>> answers;
        readonly Dictionary<Form, int> seen = new Dictionary<Form, int>();
        public readonly List<string> Shown = new List<string>();

        public Dialogs(params Action<Form>[] answers)
        {
            this.answers = new Queue<Action<Form>>(answers);
            timer.Tick += Tick;
            timer.Start();
        }

        void Tick(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!f.Modal || !f.Visible) continue;
                // A dialog left open for long, as after a wrong answer, is closed so the test fails
                // instead of hanging.
                if (seen.ContainsKey(f))
                {
                    if (++seen[f] == 100) f.Close();
                    continue;
                }
                seen[f] = 0;
                var text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                Shown.Add(f.Text + (text != null ? ": " + text.GetValue(f) : ""));
                // Answered after this tick, so a dialog that the answer opens is seen too.
                Action<Form> answer = answers.Count > 0 ? answers.Dequeue() : (x => x.Close());
                f.BeginInvoke((MethodInvoker)(() => answer(f)));
            }
        }

        public void Dispose()
        {
            timer.Dispose();
        }

        public static IEnumerable<Control> All(Control c)
        {
            foreach (Control k in c.Controls)
            {
                yield return k;
                foreach (var d in All(k)) yield return d;
            }
        }

        /// <summary>Clicks the button whose text starts with one of the given words.</summary>
        public static Action<Form> Press(params string[] texts)
        {
            return f => All(f).OfType<Button>().First(b => texts.Any(t => b.Text.Replace("&", "").StartsWith(t))).PerformClick();
        }

        /// <summary>Types the path into a file dialog and accepts it.</summary>
        public static Action<Form> File(string path)
        {
            return f =>
            {
                var boxes = All(f).OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).ToList();
                boxes[boxes.Count - 1].Text = path;
                Press("Save", "Open", "OK")(f);
            };
        }

        /// <summary>Lets a test set up a dialog of the program's own and press its OK.</summary>
        public static Action<Form> Then(Action<Form> setup, params string[] press)
        {
            return f => { setup(f); Press(press)(f); };
        }
    }

    public static class Ui
    {
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;

        public static object Call(object o, string name, params object[] args)
        {
            var t = o as Type ?? o.GetType();
            var m = t.GetMethods(Any).First(x => x.Name == name && x.GetParameters().Length == args.Length);
            try { return m.Invoke(o is Type ? null : o, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        /// <summary>Runs an event handler of a form, such as DrMenuItem_Click.</summary>
        public static void Click(object form, string handler)
        {
            Call(form, handler, form, EventArgs.Empty);
        }

        public static T Get<T>(object o, string name)
        {
            var t = o.GetType();
            var f = t.GetField(name, Any);
            if (f != null) return (T)f.GetValue(o);
            return (T)t.GetProperty(name, Any).GetValue(o);
        }

        public static string[] Row(DataGridView g, int r)
        {
            return g.Rows[r].Cells.Cast<DataGridViewCell>().Select(c => c.Value == null ? null : c.Value.ToString()).ToArray();
        }

        public static string TempDir()
        {
            var d = Path.Combine(Path.GetTempPath(), "cdtest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }
    }

    /// <summary>
    /// Builds DICOM bytes for the tests. syntax: 1 implicit little, 2 explicit little, 3 explicit big.
    /// </summary>
    public static class Dcm
    {
        public const string ImLittle = "1.2.840.10008.1.2", ExLittle = "1.2.840.10008.1.2.1", ExBig = "1.2.840.10008.1.2.2";
        static readonly string[] LongVr = { "OB", "OW", "OF", "SQ", "UT", "UN" };

        static byte[] U16(int syntax, int v)
        {
            return syntax == 3 ? new[] { (byte)(v >> 8), (byte)v } : new[] { (byte)v, (byte)(v >> 8) };
        }

        static byte[] U32(int syntax, uint v)
        {
            var b = BitConverter.GetBytes(v);
            if (syntax == 3) Array.Reverse(b);
            return b;
        }

        public static byte[] Cat(params byte[][] parts)
        {
            return parts.SelectMany(p => p).ToArray();
        }

        /// <summary>Text padded to even length (UI with NUL, others with space).</summary>
        public static byte[] Str(string vr, string s)
        {
            var b = Encoding.ASCII.GetBytes(s);
            return b.Length % 2 == 0 ? b : Cat(b, new[] { vr == "UI" ? (byte)0 : (byte)' ' });
        }

        public static byte[] US(int syntax, params int[] v)
        {
            return v.SelectMany(x => U16(syntax, x)).ToArray();
        }

        public static byte[] El(int syntax, int g, int e, string vr, byte[] value, uint? length = null)
        {
            uint len = length ?? (uint)value.Length;
            byte[] head;
            if (syntax == 1)
                head = Cat(U16(1, g), U16(1, e), U32(1, len));
            else if (LongVr.Contains(vr))
                head = Cat(U16(syntax, g), U16(syntax, e), Encoding.ASCII.GetBytes(vr), new byte[2], U32(syntax, len));
            else
                head = Cat(U16(syntax, g), U16(syntax, e), Encoding.ASCII.GetBytes(vr), U16(syntax, (int)len));
            return Cat(head, value);
        }

        public static byte[] Text(int syntax, int g, int e, string vr, string s)
        {
            return El(syntax, g, e, vr, Str(vr, s));
        }

        /// <summary>An item (FFFE,E000), of defined length or closed by (FFFE,E00D).</summary>
        public static byte[] Item(int syntax, bool defined, params byte[][] elements)
        {
            var body = Cat(elements);
            var head = Cat(U16(syntax, 0xfffe), U16(syntax, 0xe000), U32(syntax, defined ? (uint)body.Length : 0xffffffff));
            return defined ? Cat(head, body) : Cat(head, body, U16(syntax, 0xfffe), U16(syntax, 0xe00d), new byte[4]);
        }

        /// <summary>A sequence of defined length or closed by (FFFE,E0DD).</summary>
        public static byte[] Sq(int syntax, int g, int e, bool defined, params byte[][] items)
        {
            var body = Cat(items);
            var head = El(syntax, g, e, "SQ", new byte[0], defined ? (uint)body.Length : 0xffffffff);
            return defined ? Cat(head, body) : Cat(head, body, U16(syntax, 0xfffe), U16(syntax, 0xe0dd), new byte[4]);
        }

        /// <summary>
        /// A file: with header, the preamble, "DICM" and group 0002 (group length, version, SOP
        /// class, transfer syntax) in explicit little endian come first.
        /// </summary>
        public static byte[] File(int syntax, bool header, params byte[][] elements)
        {
            return header ? File(syntax == 1 ? ImLittle : syntax == 2 ? ExLittle : ExBig, elements) : Cat(elements);
        }

        /// <summary>A file whose header names the transfer syntax ts.</summary>
        public static byte[] File(string ts, params byte[][] elements)
        {
            var body = Cat(elements);
            var meta = Cat(El(2, 2, 1, "OB", new byte[] { 0, 1 }),
                           Text(2, 2, 2, "UI", "1.2.840.10008.5.1.4.1.1.7"),
                           Text(2, 2, 0x10, "UI", ts));
            return Cat(new byte[128], Encoding.ASCII.GetBytes("DICM"), El(2, 2, 0, "UL", U32(2, (uint)meta.Length)), meta, body);
        }

        /// <summary>A small data set: patient name, ID, rows 512, columns 256.</summary>
        public static byte[] Sample(int syntax)
        {
            return Cat(Text(syntax, 0x0008, 0x0060, "CS", "CT"),
                       Text(syntax, 0x0010, 0x0010, "PN", "TEST^TARO"),
                       Text(syntax, 0x0010, 0x0020, "LO", "ID001"),
                       El(syntax, 0x0028, 0x0010, "US", US(syntax, 512)),
                       El(syntax, 0x0028, 0x0011, "US", US(syntax, 256)));
        }

        public static string Write(string dir, string name, byte[] bytes)
        {
            var p = Path.Combine(dir, name);
            System.IO.File.WriteAllBytes(p, bytes);
            return p;
        }
    }
}
