/*
 * Lets the user edit each project file's compile, build and execute commands and move one file to
 * the front of the list. The load handler copies ProMan's files and splits each stored command
 * into three parts. The selection handler and StoreShown swap those parts in and out of the three
 * text boxes, keyed by the shown index. Save joins the parts with '^', writes them back into
 * ProMan in list order, and saves the project.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace EMPU
{
    /// <summary>
    /// Project > Build Settings: edits each project file's compile, build and execute commands
    /// and which file is primary (Files[0], the one Execute Project runs). The edits are made on
    /// copies; Save writes them into ProMan, keeping Files and FileCommands aligned, and saves
    /// the project, as no caller handles the closing.
    /// </summary>
    public partial class ProjectBuildSettings : Form
    {
        public ProjectManager ProMan;

        /// <summary>
        /// Working copies; commands[i] always belongs to files[i], and both lists reorder together.
        /// </summary>
        private List<string> files = new List<string>();
        private List<string[]> commands = new List<string[]>();
        /// <summary>
        /// The index whose commands the text boxes show, or -1.
        /// </summary>
        private int shown = -1;

        public ProjectBuildSettings()
        {
            InitializeComponent();
        }

        private void ProjectBuildSettings_Load(object sender, EventArgs e)
        {
            files = new List<string>(ProMan.Files);
            foreach (string command in ProMan.FileCommands)
            {
                // "compile^build^execute", as ProjectManager stores it.
                string[] parts = command.Split('^');
                // Pads to exactly three entries with nulls and drops any beyond three; "gcc a.c^"
                // splits to ["gcc a.c", ""] and becomes ["gcc a.c", "", null].
                Array.Resize(ref parts, 3);
                commands.Add(parts);
            }

            FillList();
        }

        private void FillList()
        {
            // Reset before clearing so that StoreShown, run by the selection handler while the
            // list is rebuilt, cannot write the boxes into an index that now holds another file.
            shown = -1;
            listFiles.Items.Clear();
            foreach (string file in files)
            {
                listFiles.Items.Add(Path.GetFileName(file));
            }

            bool any = files.Count > 0;
            txtCompile.Enabled = any;
            txtBuild.Enabled = any;
            txtExecute.Enabled = any;
            btnPrimary.Enabled = any;
            if (any)
            {
                // Raises SelectedIndexChanged, which loads index 0's commands into the boxes.
                listFiles.SelectedIndex = 0;
            }
        }

        private void StoreShown()
        {
            if (shown >= 0)
            {
                commands[shown] = new string[] { txtCompile.Text, txtBuild.Text, txtExecute.Text };
            }
        }

        private void listFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the edits of the file being left before the boxes are refilled.
            StoreShown();
            shown = listFiles.SelectedIndex;
            if (shown >= 0)
            {
                txtCompile.Text = commands[shown][0];
                txtBuild.Text = commands[shown][1];
                txtExecute.Text = commands[shown][2];
            }
        }

        private void btnPrimary_Click(object sender, EventArgs e)
        {
            // Stores the edits before the move, because the move shifts every index below the
            // chosen one.
            StoreShown();
            int index = listFiles.SelectedIndex;
            // Index 0 is already first and -1 means nothing is selected; with [a, b, c] and c
            // chosen, the list becomes [c, a, b].
            if (index > 0)
            {
                string file = files[index];
                string[] command = commands[index];
                files.RemoveAt(index);
                commands.RemoveAt(index);
                files.Insert(0, file);
                commands.Insert(0, command);
                FillList();
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            StoreShown();
            foreach (string[] command in commands)
            {
                // A '^' would add a part when the stored command is split on '^' again.
                if (string.Join("", command).Contains("^"))
                {
                    MessageBox.Show("A command may not contain '^'.", "Build Settings", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }

            // Overwrites ProMan's entries in place, so a moved file keeps its own commands there.
            for (int i = 0; i < files.Count; i++)
            {
                ProMan.Files[i] = files[i];
                ProMan.FileCommands[i] = string.Join("^", commands[i]);
            }

            // SaveProject writes only while Saved is false.
            ProMan.Saved = false;
            ProMan.SaveProject();
            this.Close();
        }
    }
}
