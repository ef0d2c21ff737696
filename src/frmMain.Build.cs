/*
 * Handles the main window's menu commands for closing or removing documents, applying preferences,
 * keeping the recent-files menu, merging projects, checking for updates, and building, compiling
 * and running files. Documents live in the Records dictionary, and each one is tied to a tree node
 * under "docs" or "project" and possibly to a tab. Build and Compile each start a background
 * thread that runs the configured command line, reads its output, and marks error lines in the
 * editor. All UI changes from those threads go back through Invoke or BeginInvoke. The shared
 * isCompiling flag is set before each thread starts and cleared when its results are shown, and
 * buildProjectToolStripMenuItem_Click waits on that flag so that files build one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using ScintillaNET;
using System.Text;
using System.Net;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Media;

namespace EMPU
{
	public partial class frmMain : Form
	{
		#region Windows Forms Events

		private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The selected node's Tag holds the record's key in Records, so this assumes a
			// document node is selected.
			Record toClose = Records[(int)treeProject.SelectedNode.Tag];
			bool deleteSuccess = false;
			bool deleteFile = false;

			// There are three cases. An unsaved loose document (under "docs") gets a Yes/No/Cancel
			// prompt, a saved loose document closes at once, and any other node is treated as a
			// project file whose removal also deletes it from disk. Cancel, or No in the last
			// case, leaves deleteSuccess false, so nothing is changed.
			if (!toClose.Saved && treeProject.SelectedNode.Parent == treeProject.Nodes["docs"])
			{
				string message = "Save file " + Path.GetFileName(toClose.File) + "?";
				string title = "Save File";
				DialogResult res = MessageBox.Show(message, title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

				if (res == DialogResult.Yes)
				{
					if (toClose.Save())
					{
						UpdateStatusWindow("File " + toClose.File + " saved successfully." + nl, SuccessColor);
						deleteSuccess = true;
					}
					else
					{
						DialogResult res2 = MessageBox.Show("There was an problem saving the file. Would you like to cose the file without saving?", "Error Saving", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

						if (res2 == DialogResult.Yes)
						{
							deleteSuccess = true;
						}
					}
				}
				else if (res == DialogResult.No)
				{
					deleteSuccess = true;
				}
			}
			else if (toClose.Saved && treeProject.SelectedNode.Parent == treeProject.Nodes["docs"])
			{
				deleteSuccess = true;
			}
			else
			{
				string message = "Remove file " + Path.GetFileName(toClose.File) + " from project?" + nl + "Note: This will delete the file from the project directory.";
				string title = "Remove File";
				DialogResult res = MessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

				if (res == DialogResult.Yes)
				{
					deleteSuccess = true;
					deleteFile = true;
				}
			}

			if (deleteSuccess)
			{
				// The tab position and open/current state are captured before the record is torn
				// down, because the tab selection below depends on them.
				int tabIndex = this.Tabs.TabButtons.IndexOf(toClose.TabButton);
				bool wasOpen = toClose.Open;
				bool current = (toClose == currentRecord);

				if (this.treeProject.Nodes["project"] != null)
				{
					// Only files under the project node are taken out of the project list. The
					// project is flagged unsaved first so that SaveProject writes the change.
					if (toClose.Node.Parent == this.treeProject.Nodes["project"])
					{
						ProMan.RemoveFile(toClose.File);
						ProMan.Saved = false;
						ProMan.SaveProject();

						if (deleteFile)
						{
							File.Delete(toClose.File);
						}
					}
				}

				if (toClose.Open)
				{
					toClose.Open = false;
					// The tab button's Tag holds the tab's index in Tabs.
					this.Tabs.RemoveAt((int)toClose.TabButton.Tag);
				}

				// The node, the dictionary entry and the record itself are all released here, so
				// the record must not be looked up again by its ID after this.
				toClose.Open = false;
				toClose.Node.Remove();
				this.Records.Remove(toClose.ID);
				toClose.Dispose();

				if (this.Tabs.TabCount > 0)
				{
					if (current)
					{
						if (wasOpen)
						{
							// This picks the neighbour to the left of the closed tab. For example,
							// closing tab 3 selects tab 2, and closing tab 0 selects whatever tab
							// has moved into slot 0.
							if (tabIndex == 0)
							{
								Tabs.SelectTab(0);
							}
							else
							{
								Tabs.SelectTab(tabIndex - 1);
							}
						}
					}
				}

				UpdateStatusWindow("File " + toClose.File + " removed." + nl);

				// With no open documents left, currentRecord is cleared so that the View menu and
				// other code treat the editor as empty.
				if (OpenRecordCount() == 0)
				{
					currentRecord = null;
				}
			}
		}

		private void openToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (treeProject.SelectedNode != null)
			{
				// IndexOf only searches the root nodes. The two roots (index 0 and 1) are ignored,
				// while a child node gives -1 and is opened.
				int index = treeProject.Nodes.IndexOf(treeProject.SelectedNode);

				if (index != 0 && index != 1)
				{
					OpenRecord(treeProject.SelectedNode);
				}
			}
		}

		private void preferencesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The current window geometry is copied into settings before the modal dialog runs, so
			// those values are current while the dialog is open.
			Properties.Settings.Default.WinPosition = this.Location;
			Properties.Settings.Default.WinSize = this.Size;

			if (this.WindowState == FormWindowState.Maximized)
			{
				Properties.Settings.Default.IsMax = true;
			}
			else
			{
				Properties.Settings.Default.IsMax = false;
			}

			SetDialog.ShowDialog();
		}

		private void SetDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The applied flag is reset before anything else, so closing the dialog again without
			// applying does not reapply the settings.
			if (SetDialog.applied)
			{
				SetDialog.applied = false;

				ApplySettings();

				// Apply Misc UI Settings
				if (Properties.Settings.Default.ToolbarVisible)
				{
					// When the split container sits where the toolbar is, it is moved down to y=54
					// to make room for the toolbar. Hiding the toolbar moves the container back up
					// to the toolbar's spot.
					if (this.PointToClient(splitContainerMain.Location) == this.PointToClient(toolStrip.Location))
					{
						splitContainerMain.Location = new Point(0, 54);
					}

					toolStrip.Visible = true;
				}
				else if (!Properties.Settings.Default.ToolbarVisible)
				{
					if (this.PointToClient(splitContainerMain.Location) != this.PointToClient(toolStrip.Location))
					{
						splitContainerMain.Location = toolStrip.Location;
					}

					toolStrip.Visible = false;
				}

				// Icon size setting 0, 1 or 2 maps to 20, 24 or 28 pixel buttons, and any other
				// value leaves sizes as they are. The GetType comparison matches ToolStripButton
				// exactly, so other item types such as separators and drop-downs are skipped.
				switch (Properties.Settings.Default.ToolbarIconSize)
				{
					case 0:
						foreach (ToolStripItem btn in toolStrip.Items)
						{
							if (btn.GetType() == typeof(ToolStripButton))
							{
								btn.Size = new Size(20, 20);
							}
						}
						toolStrip.Refresh();
						break;
					case 1:
						foreach (ToolStripItem btn in toolStrip.Items)
						{
							if (btn.GetType() == typeof(ToolStripButton))
							{
								btn.Size = new Size(24, 24);
							}
						}
						toolStrip.Refresh();
						break;
					case 2:
						foreach (ToolStripItem btn in toolStrip.Items)
						{
							if (btn.GetType() == typeof(ToolStripButton))
							{
								btn.Size = new Size(28, 28);
							}
						}
						toolStrip.Refresh();
						break;
				}

				// Apply Tab UI Settings
				if (Properties.Settings.Default.ShowTabs)
				{
					if (!Tabs.ButtonPanel.Visible)
					{
						foreach (Panel tab in Tabs.TabPages)
						{
							// Pages are moved down by the button panel height only when that panel
							// was hidden, so that they start below it.
							tab.Location = new Point(0, Tabs.ButtonPanel.Height);
						}
					}

					Tabs.ButtonPanel.Visible = true;
				}
				else if (!Properties.Settings.Default.ShowTabs)
				{
					Point offset = Tabs.ButtonPanel.Location;
					Point test = new Point(offset.X, Tabs.ButtonPanel.Location.Y + Tabs.ButtonPanel.Height);
					// The two points differ by the panel height in Y, so the pages are moved to
					// the top whenever the button panel has a nonzero height.
					if (this.PointToClient(test) != this.PointToClient(Tabs.ButtonPanel.Location))
					{
						foreach (Panel tab in Tabs.TabPages)
						{
							tab.Location = new Point(0, 0);
						}
					}

					Tabs.ButtonPanel.Visible = false;
				}

				// Apply Layout Settings
				if (layoutSwitched != Properties.Settings.Default.SwapMainLayout)
				{
					// layoutSwitched records the layout that is actually shown. SwitchLayout runs
					// only when it disagrees with the setting.
					SwitchLayout();
				}

				// Apply Document Manager & Message Window Visibilty
				if (Properties.Settings.Default.SwapMainLayout)
				{
					// A swapped layout puts the document manager in Panel1, and the normal layout
					// puts it in Panel2, so the collapse flag must target the matching panel.
					splitContainerVert.Panel1Collapsed = !Properties.Settings.Default.ShowDocMan;
				}
				else
				{
					splitContainerVert.Panel2Collapsed = !Properties.Settings.Default.ShowDocMan;
				}

				splitContainerMain.Panel2Collapsed = !Properties.Settings.Default.ShowMsgWin;

				// Editor settings are pushed to every record, including ones whose tab is closed.
				foreach (Record rec in Records.Values)
				{
					rec.ApplyEditorSettings();
				}
			}
		}

		#endregion

		#region Recent Files List

		/// <summary>
		/// recentFiles keeps the oldest path at index 0, while the menu inserts the newest path at
		/// the top. Each menu item's Name is its path so it can be removed by key.
		/// </summary>
		private void AddToRecent(string file)
		{
			// An existing path is moved to the end of the list and to the top of the menu instead
			// of being added twice.
			if(recentFiles.Contains(file))
			{
				recentFiles.Remove(file);
				recentFiles.Add(file);

				recentToolStripMenuItem.DropDownItems.RemoveByKey(file);
				ToolStripMenuItem recentItem = new ToolStripMenuItem(file, null, new EventHandler(recentItem_Click));
				recentItem.Name = file;
				recentToolStripMenuItem.DropDownItems.Insert(0, recentItem);
			}
			else
			{
				if(this.recentFiles.Count < Properties.Settings.Default.RecentFileListLen)
				{
					this.recentFiles.Add(file);

					ToolStripMenuItem recentItem = new ToolStripMenuItem(file, null, new EventHandler(recentItem_Click));
					recentItem.Name = file;
					recentToolStripMenuItem.DropDownItems.Insert(0, recentItem);
				}
				else
				{
					// When the list is full, the bottom menu entry and the first list entry are
					// both dropped. With a length of 5, for example, the menu entry at index 4 and
					// the list entry at index 0 go, then the new path is added.
					recentToolStripMenuItem.DropDownItems.RemoveAt(Properties.Settings.Default.RecentFileListLen-1);
					recentFiles.RemoveAt(0);

					this.recentFiles.Add(file);
					ToolStripMenuItem recentItem = new ToolStripMenuItem(file, null, new EventHandler(recentItem_Click));
					recentItem.Name = file;

					recentToolStripMenuItem.DropDownItems.Insert(0, recentItem);
				}
			}
		}

		private void clearRecentToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ClearRecentFilesList();
			UpdateStatusWindow("Recent document list cleared." + nl, SuccessColor);
		}

		public void ClearRecentFilesList()
		{
			recentFiles.Clear();
			// Entries are removed from the top until a separator reaches index 0, so the recent
			// entries must come before a separator in the drop-down.
			while (recentToolStripMenuItem.DropDownItems[0].GetType() != typeof(ToolStripSeparator))
			{
				recentToolStripMenuItem.DropDownItems.RemoveAt(0);
			}
		}

		#endregion

		#region Project Merger

		private void mergeProjectToolStripMenuItem_Click(object sender, EventArgs e)
		{
			MergeProject wind = new MergeProject();
			// The merge runs in the dialog's FormClosing handler, which reads the dialog's fields
			// before it is disposed below.
			wind.FormClosing += new FormClosingEventHandler(merge_FormClosing);
			wind.ShowDialog();
			wind.Dispose();
		}

		private void merge_FormClosing(object sender, FormClosingEventArgs e)
		{
			MergeProject wind = (MergeProject)sender;

			// Nothing happens unless the dialog chose a project file and a project is currently
			// loaded.
			if (!string.IsNullOrWhiteSpace(wind.project) && treeProject.Nodes["project"] != null)
			{
				XmlDocument mergedProject = new XmlDocument();
				List<string> files = new List<string>();

				string projectPath = Path.GetDirectoryName(ProMan.Location);
				string combinedPath = "";

				mergedProject.Load(wind.project);

				// The merged project's file paths come from the Location attribute of each child
				// of its Files element.
				foreach (XmlNode node in mergedProject.DocumentElement["Files"].ChildNodes)
				{
					files.Add(node.Attributes["Location"].Value);
				}

				if (wind.replace)
				{
					foreach (string cand in files)
					{
						// In replace mode, each incoming file is matched by file name against the
						// current project's directory.
						combinedPath = Path.Combine(projectPath, Path.GetFileName(cand));

						if (File.Exists(combinedPath))
						{
							foreach (Record record in Records.Values)
							{
								if (record.File == combinedPath)
								{
									// An open record takes the incoming copy only when that copy's
									// last write time is newer. Its text, encoding and baseline
									// hash are reloaded, then it is saved to its own path. A
									// matching file on disk with no open record is left unchanged.
									if (File.GetLastWriteTime(record.File) < File.GetLastWriteTime(cand))
									{
										record.SetFileEncoding(cand, DefaultEncoding);
										record.Editor.Text = File.ReadAllText(cand, record.Editor.Encoding);
										record.PreviousState = record.CalculateHash();
										record.Saved = false;
										record.Save();
									}
								}
							}
						}
						else
						{
							Record cur = OpenDragDoc(cand, this.treeProject.Nodes["project"]);
							// AddFile returns the path the file has inside the project, so the
							// record and its node label are updated to that path.
							cur.File = ProMan.AddFile(ref cur);
							cur.Node.Text = Path.GetFileName(cur.File);
						}
					}
				}
				else
				{
					// Without replace, every listed file is opened and added, whether or not a
					// file with the same name already exists.
					foreach (string cand in files)
					{
						Record cur = OpenDragDoc(cand, this.treeProject.Nodes["project"]);
						cur.File = ProMan.AddFile(ref cur);
						cur.Node.Text = Path.GetFileName(cur.File);
					}
				}
			}
		}

		#endregion

		#region View Control

		private void viewToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
		{
			switchLayoutToolStripMenuItem.Checked = Properties.Settings.Default.SwapMainLayout;
			messageWindowToolStripMenuItem.Checked = Properties.Settings.Default.ShowMsgWin;
			projectWindowToolStripMenuItem.Checked = Properties.Settings.Default.ShowDocMan;

			// Zoom applies to an editor, so it is disabled when no document is current or open.
			if (currentRecord == null || OpenRecordCount() == 0)
			{
				zoomToolStripMenuItem.Enabled = false;
			}
			else
			{
				zoomToolStripMenuItem.Enabled = true;
			}
		}

		#endregion

		#region Update Checker

		private void updateToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The check runs on a separate thread so the web request does not block the UI. Only
			// the error path is marshalled back with Invoke.
			new Thread(new ThreadStart(() =>
			{
				try
				{
					WebClient wclient = new WebClient();
					wclient.Headers.Add("user-agent", "zenbevan");
					Stream stream = wclient.OpenRead("http://updates.example/applications/empu/version_information");
					StreamReader reader = new StreamReader(stream);
					string version = reader.ReadToEnd();
					reader.Dispose();
					wclient.Dispose();
					Version latest, current;
					// The whole && expression chooses the branch. When both strings parse as
					// Version they are compared numerically, so "1.10.0" counts as newer than
					// "1.9.0". Otherwise a plain string comparison decides.
					if (Version.TryParse(version.Trim(), out latest) && Version.TryParse(Application.ProductVersion, out current) ? latest > current : version.CompareTo(Application.ProductVersion) > 0)
					{
						DialogResult res1 = MessageBox.Show("A new version of EMPU (" + version + ") is available." + nl + "Would you like to visit the website to download it?", "EMPU Update", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
						if(res1 == DialogResult.Yes)
						{
							Process.Start("http://updates.example/empu/");
						}
					}
					else
					{
						MessageBox.Show("You are using the latest version of EMPU", "EMPU Update", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}
				catch(Exception exc)
				{
					this.Invoke(new Action(() =>
					{
						UpdateStatusWindow("An error occurred while checking for updates. Please try again later." + nl, ErrorColor);
					}));
					Log.Write(exc.Message);
				}
			})).Start();

		}

		#endregion

		#region Build and Project Settings

		private void buildSettingsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The dialog gets the active project manager so it can read and change per-file
			// settings.
			ProjectBuildSettings wind = new ProjectBuildSettings();
			wind.ProMan = ProMan;
			wind.ShowDialog();
			wind.Dispose();
		}

		private void Build(Record rec)
		{
			// isCompiling is set on the UI thread before the worker starts, so
			// buildProjectToolStripMenuItem_Click sees it at once. Every exit path of the worker
			// clears it again.
			isCompiling = true;
			string fileName = Path.GetFileName(rec.File);
			// The echoed command shows only the file name, while the command that actually runs
			// gets the full path.
			UpdateCompileWindow("Building " + fileName, Color.FromArgb(38, 125, 189));
			UpdateCompileWindow(rec.Language.Build.Replace("%f", fileName) + " (Directory: " + Path.GetDirectoryName(rec.File) + ")", Color.FromArgb(38, 125, 189));

			new Thread(delegate()
			{
					#region variable setup

				// %f becomes the full source path and %e becomes the source name with ".exe" in
				// place of its extension. For example, C:\p\a.c gives a.exe.
				string command = rec.Language.Build.Replace("%f", rec.File);
				command = command.Replace("%e", Path.GetFileNameWithoutExtension(rec.File) + ".exe");
				Process compilerProcess = new Process();
				compilerProcess.StartInfo.RedirectStandardError = true;
				compilerProcess.StartInfo.RedirectStandardOutput = true;
				compilerProcess.StartInfo.WorkingDirectory = Path.GetDirectoryName(rec.File);
				compilerProcess.StartInfo.UseShellExecute = false;
				compilerProcess.StartInfo.ErrorDialog = true;
				compilerProcess.StartInfo.CreateNoWindow = true;

				bool foundProcess = false;
				bool appendExe = false;
				string process = "";
				string lookFor = "";

					#endregion

					#region command line parsing

				// A quoted first token is taken up to the matching quote, so paths with spaces
				// work. An unquoted command takes everything up to the first space.
				if (command[0] == '"' || command[0] == '\'')
				{
					lookFor = command[0].ToString();
					for (int i = 1; i < command.Length; i++)
					{
						if (command[i].ToString() == lookFor)
						{
							break;
						}
						process += command[i].ToString();
					}
					// File.Exists resolves a relative name against the current directory. If that
					// fails, a ".exe" suffix is tried and then the PATH directories.
					if (File.Exists(process))
					{
						foundProcess = true;
					}
					else if (File.Exists(process + ".exe"))
					{
						foundProcess = true;
						appendExe = true;
					}
					else
					{
						// The PATH search only sets foundProcess, which selects the error message
						// shown if Start fails. It does not change which file is launched.
						foreach (string dir in Environment.GetEnvironmentVariable("PATH").Split(Path.PathSeparator))
						{
							if (foundProcess)
							{
								break;
							}
							if (Directory.Exists(dir))
							{
								foreach (string file in Directory.GetFiles(dir))
								{
									// A PATH entry matches on its full name or its name without
									// extension, so "gcc" matches gcc.exe.
									if (Path.GetFileName(file) == process || Path.GetFileNameWithoutExtension(file) == process)
									{
										foundProcess = true;
										break;
									}
								}
							}
						}
					}
				}
				else
				{
					process = command.Split(' ')[0];

					foreach (string dir in Environment.GetEnvironmentVariable("PATH").Split(Path.PathSeparator))
					{
						if (foundProcess)
						{
							break;
						}
						if (Directory.Exists(dir))
						{
							foreach (string file in Directory.GetFiles(dir))
							{
								if (Path.GetFileName(file) == process || Path.GetFileNameWithoutExtension(file) == process)
								{
									foundProcess = true;
									break;
								}
							}
						}
					}
				}

					#endregion

				try
				{	
					compilerProcess.StartInfo.FileName = appendExe ? process + ".exe" : process;
					// The arguments are whatever follows the first token and its quotes. For
					// example, "C:\tools\gcc" -o a.exe a.c has a 14-character token, leaving " -o
					// a.exe a.c". An unquoted gcc -o a.exe a.c skips 3 characters.
					compilerProcess.StartInfo.Arguments = command.Substring((lookFor + process + lookFor).Length);
					compilerProcess.Start();
					// Both streams start reading before the wait, so a process that fills one pipe
					// cannot stall while this thread waits for it to exit.
					Task<string> outputText = compilerProcess.StandardOutput.ReadToEndAsync();
					Task<string> errorText = compilerProcess.StandardError.ReadToEndAsync();

					// The process gets 200 * 100 = 20000 ms (20 seconds). After that the worker
					// reports a timeout and stops without reading any output.
					if (!compilerProcess.WaitForExit(200 * 100))
					{
						this.Invoke(new Action(() =>
						{
							UpdateCompileWindow("Error: The build process timed out : " + fileName, ErrorColor);
						}));
						isCompiling = false;
						return;
					}

					StringReader outputReader = new StringReader(outputText.Result);
					while(outputReader.Peek() != -1)
					{
						string output = outputReader.ReadLine();

						if (!string.IsNullOrWhiteSpace(output))
						{
							// Each loop pass has its own output variable, so each queued
							// BeginInvoke shows its own line.
							this.BeginInvoke(new Action(() =>
							{
								UpdateCompileWindow(output);
							}));
						}
					}

					// Each pair holds the source line number taken from stderr and the stderr
					// text. Success is decided only by whether any non-blank stderr line arrived,
					// and the exit code is not read.
					List<KeyValuePair<int, string>> errors = new List<KeyValuePair<int, string>>();
					int errorline = 0;
					StringReader errorReader = new StringReader(errorText.Result);
					while (errorReader.Peek() != -1)
					{
						string error = errorReader.ReadLine();

						// The language's RegEx must capture the line number in group 1. With no
						// pattern, errors are listed without line numbers.
						if (!string.IsNullOrWhiteSpace(rec.Language.RegEx))
						{
							if (!string.IsNullOrWhiteSpace(error))
							{
								string number = "";

								try
								{
									Regex lineFind = new Regex(rec.Language.RegEx);
									Match lineFound = lineFind.Match(error);
									number = lineFound.Groups[1].Value;
								}
								catch
								{
									this.Invoke(new Action(() =>
									{
										UpdateCompileWindow("Regular expression for finding error line was not in the correct format.", ErrorColor);
									}));
								}

								if (!string.IsNullOrWhiteSpace(number))
								{
									// errorline is declared outside the loop, so a stderr line
									// with no number keeps the last number found.
									errorline = Convert.ToInt32(number);

									if (errorline != 0)
									{
										// Invoke is synchronous here because the closure reads the
										// shared errorline, which the next loop pass may change.
										this.Invoke(new Action(() =>
										{
											// Compiler line numbers start at 1 and editor lines at
											// 0. The range start then skips leading whitespace: "
											// int x;" has length 10 and trimmed length 6, so the
											// start moves by 4.
											Range range = rec.Editor.Lines[errorline - 1].Range;
											range.Start += range.Text.Length - range.Text.TrimStart().Length;
											range.SetIndicator(0);
										}));
									}
								}
							}
						}

						if (!string.IsNullOrWhiteSpace(error))
							errors.Add(new KeyValuePair<int, string>(errorline, error));
					}

					if (errors.Count == 0)
					{
						this.BeginInvoke(new Action(() =>
						{
							UpdateCompileWindow("Build finished successfully", SuccessColor);
							if (Properties.Settings.Default.CompFinishBeep)
							{
								SystemSounds.Asterisk.Play();
							}
							isCompiling = false;
						}));
					}
					else
					{
						this.BeginInvoke(new Action(() =>
						{
							foreach (KeyValuePair<int, string> error in errors)
							{
								// Passing the line number and record with each error lets the
								// compile list tie the entry to its source line.
								UpdateCompileWindow(error.Value, ErrorColor, error.Key, rec);
							}
							if (Properties.Settings.Default.CompErrBeep)
							{
								SystemSounds.Exclamation.Play();
							}
							isCompiling = false;
						}));
					}
				}
				catch (Exception e)
				{
					// foundProcess only chooses the message. A compiler that was never found gets
					// the PATH hint, and any other failure shows and logs the exception text.
					if(!foundProcess)
					{
						this.BeginInvoke(new Action(() =>
						{
							isCompiling = false;
							UpdateCompileWindow("The compiler you specified could not be found.", ErrorColor);
							UpdateCompileWindow("You may need to add its location to the PATH environment variable.", ErrorColor);
						}));
					}
					else
					{
						this.BeginInvoke(new Action(() =>
						{
							isCompiling = false;
							UpdateCompileWindow(e.Message, ErrorColor);
							Log.Write(e.Message);
						}));
					}
				}
			}).Start();
		}

		/// <summary>
		/// Works like Build step for step, but runs the language's Compile command and reports
		/// "Compiling" and "Compilation" in its messages.
		/// </summary>
		private void Compile(Record rec)
		{
			isCompiling = true;
			string fileName = Path.GetFileName(rec.File);
			UpdateCompileWindow("Compiling " + fileName, Color.FromArgb(38, 125, 189));
			UpdateCompileWindow(rec.Language.Compile.Replace("%f", fileName) + " (Directory: " + Path.GetDirectoryName(rec.File) + ")", Color.FromArgb(38, 125, 189));

			new Thread(delegate()
			{
					#region variable setup

				// The same placeholders apply: %f is the full source path and %e is the name with
				// ".exe" in place of the extension.
				string command = rec.Language.Compile.Replace("%f", rec.File);
				command = command.Replace("%e", Path.GetFileNameWithoutExtension(rec.File) + ".exe");
				Process compilerProcess = new Process();
				compilerProcess.StartInfo.RedirectStandardError = true;
				compilerProcess.StartInfo.RedirectStandardOutput = true;
				compilerProcess.StartInfo.WorkingDirectory = Path.GetDirectoryName(rec.File);
				compilerProcess.StartInfo.UseShellExecute = false;
				compilerProcess.StartInfo.ErrorDialog = true;
				compilerProcess.StartInfo.CreateNoWindow = true;

				bool foundProcess = false;
				bool appendExe = false;
				string process = "";
				string lookFor = "";

					#endregion

					#region command line parsing

				// The executable is parsed from the command as in Build. The quoted token, the
				// ".exe" fallback and the PATH scan only decide the found or not-found message.
				if (command[0] == '"' || command[0] == '\'')
				{
					lookFor = command[0].ToString();
					for (int i = 1; i < command.Length; i++)
					{
						if (command[i].ToString() == lookFor)
						{
							break;
						}
						process += command[i].ToString();
					}
					if (File.Exists(process))
					{
						foundProcess = true;
					}
					else if (File.Exists(process + ".exe"))
					{
						foundProcess = true;
						appendExe = true;
					}
					else
					{
						foreach (string dir in Environment.GetEnvironmentVariable("PATH").Split(Path.PathSeparator))
						{
							if (foundProcess)
							{
								break;
							}
							if (Directory.Exists(dir))
							{
								foreach (string file in Directory.GetFiles(dir))
								{
									if (Path.GetFileName(file) == process || Path.GetFileNameWithoutExtension(file) == process)
									{
										foundProcess = true;
										break;
									}
								}
							}
						}
					}
				}
				else
				{
					process = command.Split(' ')[0];

					foreach (string dir in Environment.GetEnvironmentVariable("PATH").Split(Path.PathSeparator))
					{
						if (foundProcess)
						{
							break;
						}
						if (Directory.Exists(dir))
						{
							foreach (string file in Directory.GetFiles(dir))
							{
								if (Path.GetFileName(file) == process || Path.GetFileNameWithoutExtension(file) == process)
								{
									foundProcess = true;
									break;
								}
							}
						}
					}
				}

					#endregion

				try
				{	
					compilerProcess.StartInfo.FileName = appendExe ? process + ".exe" : process;
					// For the arguments, the token plus its quotes is skipped, which leaves a
					// leading space that the process receives.
					compilerProcess.StartInfo.Arguments = command.Substring((lookFor + process + lookFor).Length);
					compilerProcess.Start();
					Task<string> outputText = compilerProcess.StandardOutput.ReadToEndAsync();
					Task<string> errorText = compilerProcess.StandardError.ReadToEndAsync();

					// The timeout is the same 20 seconds, after which no output is read.
					if (!compilerProcess.WaitForExit(200 * 100))
					{
						this.Invoke(new Action(() =>
						{
							UpdateCompileWindow("Error: The compilation process timed out : " + fileName, ErrorColor);
						}));
						isCompiling = false;
						return;
					}

					StringReader outputReader = new StringReader(outputText.Result);
					while(outputReader.Peek() != -1)
					{
						string output = outputReader.ReadLine();

						if (!string.IsNullOrWhiteSpace(output))
						{
							this.BeginInvoke(new Action(() =>
							{
								UpdateCompileWindow(output);
							}));
						}
					}

					List<KeyValuePair<int, string>> errors = new List<KeyValuePair<int, string>>();
					int errorline = 0;
					StringReader errorReader = new StringReader(errorText.Result);
					while (errorReader.Peek() != -1)
					{
						string error = errorReader.ReadLine();

						if (!string.IsNullOrWhiteSpace(rec.Language.RegEx))
						{
							if (!string.IsNullOrWhiteSpace(error))
							{
								string number = "";

								try
								{
									Regex lineFind = new Regex(rec.Language.RegEx);
									Match lineFound = lineFind.Match(error);
									number = lineFound.Groups[1].Value;
								}
								catch
								{
									this.Invoke(new Action(() =>
									{
										UpdateCompileWindow("Regular expression for finding error line was not in the correct format.", ErrorColor);
									}));
								}

								if (!string.IsNullOrWhiteSpace(number))
								{
									errorline = Convert.ToInt32(number);

									if (errorline != 0)
									{
										// The call is synchronous so that the shared errorline is
										// read before the next stderr line changes it.
										this.Invoke(new Action(() =>
										{
											Range range = rec.Editor.Lines[errorline - 1].Range;
											range.Start += range.Text.Length - range.Text.TrimStart().Length;
											range.SetIndicator(0);
										}));
									}
								}
							}
						}

						if (!string.IsNullOrWhiteSpace(error))
							errors.Add(new KeyValuePair<int, string>(errorline, error));
					}

					if (errors.Count == 0)
					{
						this.BeginInvoke(new Action(() =>
						{
							// The success message here uses Color.Green, while Build uses
							// SuccessColor.
							UpdateCompileWindow("Compilation finished successfully", Color.Green);
							if (Properties.Settings.Default.CompFinishBeep)
							{
								SystemSounds.Asterisk.Play();
							}
							isCompiling = false;
						}));
					}
					else
					{
						this.BeginInvoke(new Action(() =>
						{
							foreach (KeyValuePair<int, string> error in errors)
							{
								UpdateCompileWindow(error.Value, ErrorColor, error.Key, rec);
							}
							if (Properties.Settings.Default.CompErrBeep)
							{
								SystemSounds.Exclamation.Play();
							}
							isCompiling = false;
						}));
					}
				}
				catch (Exception e)
				{
					if(!foundProcess)
					{
						this.BeginInvoke(new Action(() =>
						{
							isCompiling = false;
							UpdateCompileWindow("The compiler you specified could not be found.", ErrorColor);
							UpdateCompileWindow("You may need to add its location to the PATH environment variable.", ErrorColor);
						}));
					}
					else
					{
						this.BeginInvoke(new Action(() =>
						{
							isCompiling = false;
							UpdateCompileWindow(e.Message, ErrorColor);
							Log.Write(e.Message);
						}));
					}
				}
			}).Start();
		}

		private void buildProjectToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The compile list is cleared once for the whole project, so messages from every
			// file's build add up in it.
			this.listCompile.Items.Clear();
			
			// Files are built in project order, but only those with an open record in Records.
			// Unsaved ones are saved first so that the build sees the current text.
			foreach(string path in ProMan.Files)
			{
				foreach(Record record in Records.Values)
				{
					if(record.File == path)
					{
						if(string.IsNullOrWhiteSpace(record.File) || !record.Saved)
						{
							record.Save();
						}

						if(!string.IsNullOrWhiteSpace(record.Language.Build))
						{
							// DoEvents keeps the UI pumping while waiting. This lets the previous
							// build's BeginInvoke callbacks run and clear isCompiling, so only one
							// build runs at a time.
							while(isCompiling){ Application.DoEvents(); }
							
							Build(record);
						}
						else
						{
							UpdateStatusWindow("File " + Path.GetFileName(record.File) + " has no build command." + nl, ErrorColor);
						}
					}
				}
			}
		}

		private void executeProjectToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(ProMan.Files.Count > 0)
			{
				// The first project file is treated as the primary file and is the one that gets
				// run.
				string primary = ProMan.Files[0];

				foreach(Record record in Records.Values)
				{
					if(record.File == primary)
					{
						// The copy gets its own LanguageInfo, so overriding the commands with
						// project values leaves the shared language settings unchanged.
						Record fakeRec = new Record();

						fakeRec.File = record.File;
						fakeRec.Encoding = record.Encoding;
						fakeRec.Language = new LanguageInfo(record.Language.Name, record.Language.Config, record.Language.Extension, record.Language.Build, record.Language.Compile, record.Language.Execute, record.Language.RegEx);
						// A project command entry at the same index as the file holds compile,
						// build and execute, joined by '^'. For example, "gcc %f^make^%e" gives
						// cmds[2] = "%e".
						string[] cmds = ProMan.FileCommands[ProMan.Files.IndexOf(primary)].Split('^');
						fakeRec.Language.Compile = cmds[0];
						fakeRec.Language.Build = cmds[1];
						fakeRec.Language.Execute = cmds[2];

						if(!string.IsNullOrWhiteSpace(fakeRec.Language.Execute))
						{
							try
							{
								string batch = "@echo off\n";
								string path = Path.Combine(Path.GetDirectoryName(fakeRec.File), "empu_run.bat");
								// Without %f, the command goes after "@echo off", with %e as the
								// bare name (no ".exe"), and is followed by pause and a line that
								// deletes the batch file. With %f, the batch is only the command
								// with the file name put in.
								if (!fakeRec.Language.Execute.Contains("%f"))
								{
									batch += fakeRec.Language.Execute.Replace("%e", Path.GetFileNameWithoutExtension(fakeRec.File)) + "\npause\ndel \"%~f0\"&exit";
								}
								else
								{
									batch = fakeRec.Language.Execute.Replace("%f", Path.GetFileName(fakeRec.File));
								}
								// The batch file is written next to the source, and its directory
								// is used as the working directory, so relative names in the
								// command refer to that folder.
								File.WriteAllText(path, batch);
								Process process = new Process();
								process.StartInfo.FileName = path;
								process.StartInfo.WorkingDirectory = Path.GetDirectoryName(fakeRec.File);
								process.Start();
							}
							catch(Exception exc)
							{
								UpdateCompileWindow(exc.Message, ErrorColor);
								Log.Write(exc.Message);
							}
						}
						else
						{
							UpdateStatusWindow("The primary project file has no execute command." + nl, ErrorColor);
						}
					}
				}
			}
		}

		#endregion
	}
}
