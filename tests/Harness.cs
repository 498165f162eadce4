using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using NUnit.Framework;
using IPDiscovery;

namespace Tests
{
    /// <summary>
    /// Points the registry at a temporary folder before anything reads it.
    /// </summary>
    [SetUpFixture]
    public class Registry_
    {
        [SetUp]
        public void SetUp()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Harness.NewFolder());
        }
    }

    /// <summary>
    /// Each test gets a copy of the shipped station file, an access point on eth0 and no
    /// settings of its own; it drives the program's classes as MainForm joins them.
    /// </summary>
    [RequiresSTA]
    public class Harness
    {
        protected const BindingFlags c_flags = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;

        protected string m_strFolder;
        internal MainForm m_form;

        [SetUp]
        public void SetUpHarness()
        {
            m_strFolder = NewFolder();
            string strStubs = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../stubs");
            File.Copy(Path.Combine(strStubs, "stations.txt"), Path.Combine(m_strFolder, "stations.txt"));
            foreach (string strFile in Directory.GetFiles(Path.Combine(strStubs, "stations"), "*", SearchOption.AllDirectories))
            {
                string strCopy = m_strFolder + strFile.Substring(strStubs.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(strCopy));
                File.Copy(strFile, strCopy);
            }
            Environment.SetEnvironmentVariable("IPDISCOVERY_STATIONS", Path.Combine(m_strFolder, "stations.txt"));
            Environment.SetEnvironmentVariable("IPDISCOVERY_PGPC", null);

            Registry.CurrentUser.DeleteSubKeyTree("Software\\IPDiscovery", false);
            Registry.LocalMachine.DeleteSubKeyTree(AccessPoint("S7IPTOOL").Split('\\')[0], false);
            SetAccessPoint("eth0", "TCP/IP");
            new Device().ClearArpCache();
        }

        [TearDown]
        public void TearDownHarness()
        {
            foreach (Form form in new List<Form>(Application.OpenForms.Cast<Form>()))
            {
                form.Dispose();
            }
            Directory.Delete(m_strFolder, true);
        }

        public static string NewFolder()
        {
            string strFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(strFolder);
            return strFolder;
        }

        /// <summary>
        /// The key of an access point, beside the default one that Device reads.
        /// </summary>
        protected static string AccessPoint(string strName)
        {
            string strDefault = (string)typeof(Device).GetField("c_strAccessPoint", c_flags).GetValue(null);
            return strDefault.Substring(0, strDefault.LastIndexOf('\\') + 1) + strName;
        }

        /// <summary>
        /// Writes the tool's own access point, as the PG/PC Interface program does.
        /// </summary>
        protected static void SetAccessPoint(string strDevice, string strType)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(AccessPoint("S7IPTOOL")))
            {
                key.SetValue("LogDevice", strDevice);
                key.SetValue("CP_TYPE", strType);
            }
            Registry.LocalMachine.CreateSubKey(AccessPoint("S7ONLINE")).Close();
        }

        protected static T Get<T>(object o, string strName)
        {
            for (Type type = o.GetType(); ; type = type.BaseType)
            {
                FieldInfo field = type.GetField(strName, c_flags);
                if (field != null)
                {
                    return (T)field.GetValue(o);
                }
            }
        }

        protected static object Call(object o, string strName, params object[] args)
        {
            return o.GetType().GetMethod(strName, c_flags).Invoke(o, args);
        }

        protected static void Pump()
        {
            for (int i = 0; i < 10; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Runs action, closing every modal dialog it opens with result, and answering a file or
        /// folder dialog with strFile; returns the dialogs.
        /// </summary>
        protected static List<Form> Answer(DialogResult result, Action action, string strFile = null)
        {
            List<Form> aSeen = new List<Form>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (form.Modal && !aSeen.Contains(form))
                    {
                        aSeen.Add(form);
                        ComboBox fileName = form.Controls.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                        TreeView folders = form.Controls.OfType<TreeView>().FirstOrDefault();
                        if (strFile != null && fileName != null)
                        {
                            fileName.Text = strFile;
                            form.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
                        }
                        else if (strFile != null && folders != null)
                        {
                            // Mono's folder dialog returns the path it holds when it is closed.
                            typeof(FolderBrowserDialog).GetField("selectedPath", c_flags).SetValue(Get<object>(folders, "parentDialog"), strFile);
                            form.DialogResult = result;
                        }
                        else
                        {
                            form.DialogResult = result;
                        }
                        break;
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            return aSeen;
        }

        /// <summary>
        /// The message of a MessageForm, MessageFormOk or PasswordCancel.
        /// </summary>
        protected static string Message(Form form)
        {
            return Get<Label>(form, "m_labelMessage").Text;
        }

        internal MainForm Start()
        {
            m_form = new MainForm();
            m_form.Show();
            Pump();
            return m_form;
        }

        protected TreeView Tree
        {
            get { return Get<TreeView>(m_form, "m_treeView"); }
        }

        protected Control View
        {
            get { return Get<SplitContainer>(m_form, "m_splitContainer").Panel2.Controls[0]; }
        }

        /// <summary>
        /// The device node of the station with that MAC.
        /// </summary>
        protected TreeNode Node(ulong mac)
        {
            return Tree.Nodes[1].Nodes.Cast<TreeNode>().Single(n => n.Tag != null && ((TreeData)n.Tag).MACAddress == mac);
        }

        /// <summary>
        /// Gives the network view's status icons distinct colours, in the order of its
        /// ErrorIcons: Failed, Succeeded, Warning, Clear, QuestionMark.
        /// </summary>
        protected static readonly Color[] s_aIcons = { Color.Red, Color.Lime, Color.Yellow, Color.Blue, Color.Magenta };

        protected static void ColourIcons(Control view)
        {
            ImageList images = Get<ImageList>(view, "m_imageList");
            images.Images.Clear();
            foreach (Color colour in s_aIcons)
            {
                Bitmap bitmap = new Bitmap(16, 16);
                Graphics.FromImage(bitmap).Clear(colour);
                images.Images.Add(bitmap);
            }
        }

        /// <summary>
        /// The status icon of each row of the network view, as an index into s_aIcons.
        /// </summary>
        protected static int[] Icons(Control view)
        {
            return Get<DataGridView>(view, "m_dataGridView").Rows.Cast<DataGridViewRow>()
                .Select(r => Array.FindIndex(s_aIcons, c => c.ToArgb() == ((Bitmap)r.Cells[0].Value).GetPixel(8, 8).ToArgb())).ToArray();
        }

        /// <summary>
        /// Selects the node and returns the view it brings up.
        /// </summary>
        protected Control Select(TreeNode node)
        {
            Tree.SelectedNode = node;
            Pump();
            return View;
        }

        internal static Stubs.Station Station(ulong mac)
        {
            return Stubs.StationNetwork.Load().Find(s => s.MAC == mac);
        }
    }
}
