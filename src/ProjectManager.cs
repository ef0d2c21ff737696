/*
 * Holds one project's details, dates, description and two parallel lists (file paths and their
 * "compile^build^execute" command strings), and moves them between fields and an XmlDocument.
 * OpenProject fills the fields from a project file and marks it saved; SaveProject writes the
 * fields back into the Details, Updates, Description and Files elements only while Saved is false.
 * CreateProject shows a modal dialog whose closing handler builds a fresh XML skeleton, writes it,
 * then saves over it. AddFile writes an editor's text next to the project file under a free name,
 * records it and saves at once. Each constructor loads language definitions into FileTypes on a
 * worker thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml;

namespace EMPU
{
    public class ProjectManager
    {
        /// <summary>
        /// SaveProject edits this document in place, so it must already hold Details, Updates,
        /// Description and Files elements, as a loaded project file or the skeleton from
        /// create_FormClosing does.
        /// </summary>
        private XmlDocument project;
        /// <summary>
        /// files[i] pairs with fileCommands[i]; SaveProject and RemoveFile index both lists
        /// together and rely on equal counts.
        /// </summary>
        private List<string> files = new List<string>();
        private List<string> fileCommands = new List<string>();
        /// <summary>
        /// The default DateTime (year 1) means "never saved"; SaveProject replaces it with the
        /// current time.
        /// </summary>
        private DateTime creationDate = new DateTime();
        private DateTime lastUpdate = new DateTime();
        private string location = "";
        private string name = "";
        private string version = "";
        private string company = "";
        private string copyright = "";
        private string author = "";
        private string description = "";
        private bool propSave;
        /// <summary>
        /// True when the XML file matches the fields; SaveProject writes nothing while it is true,
        /// so callers must clear it after changing a property.
        /// </summary>
        private bool saved;
        /// <summary>
        /// Set only when the creation dialog closes with its own Create flag set; ResetProject
        /// clears it.
        /// </summary>
        public bool Create = false;
        /// <summary>
        /// Filled by the worker thread started in each constructor, so it may still be empty or
        /// partly filled right after construction.
        /// </summary>
        private volatile List<LanguageInfo> FileTypes = new List<LanguageInfo>();

        public ProjectManager()
        {
            project = new XmlDocument();
            name = "New Project";
            version = "0.0.0.0";
            new System.Threading.Thread(() =>
            {
                BuildLanguages();
            }).Start();

        }

        /// <summary>
        /// Loads the project through OpenProject, so the fields hold the file's values.
        /// </summary>
        public ProjectManager(string proj)
        {
            project = new XmlDocument();
            OpenProject(proj);
            new System.Threading.Thread(() =>
            {
                BuildLanguages();
            }).Start();

        }

        public bool Saved { get { return saved; } set { saved = value; } }

        public bool SavedInProperties { get { return propSave; } set { propSave = value; } }

        public List<String> FileCommands { get { return fileCommands; } set { fileCommands = value; } }

        public string Name { get { return name; } set { name = value; } }

        public DateTime CreationDate { get { return creationDate; } set { creationDate = value; } }

        public DateTime LastUpdate { get { return lastUpdate; } set { lastUpdate = value; } }

        public string Version { get { return version; } set { version = value; } }

        public string Company { get { return company; } set { company = value; } }

        public string Copyright { get { return copyright; } set { copyright = value; } }

        public string Author { get { return author; } set { author = value; } }

        public string Description { get { return description; } set { description = value; } }

        public List<string> Files { get { return files; } set { files = value; } }

        public string Location { get { return location; } set { location = value; } }

        /// <summary>
        /// Runs on a worker thread, so any exception here is not thrown to the constructor's
        /// caller. The path is relative to the current working directory, and each Language element
        /// needs all six attributes or the indexer yields null and the read throws.
        /// </summary>
        private void BuildLanguages()
        {
            XmlDocument data = new XmlDocument();

            data.Load(Path.Combine("config", "languages.xml"));

            XmlNodeList fileTypes = data.SelectNodes("//Language");

            LanguageInfo lang;

            foreach (XmlNode typ in fileTypes)
            {
                lang = new LanguageInfo();
                lang.Name = typ.Attributes["Name"].Value;
                lang.Type = typ.Attributes["Type"].Value;
                lang.Extension = typ.Attributes["Extensions"].Value;
                lang.Compile = typ.Attributes["Compile"].Value;
                lang.Build = typ.Attributes["Build"].Value;
                lang.Execute = typ.Attributes["Execute"].Value;
                FileTypes.Add(lang);
            }
        }

        /// <summary>
        /// Always returns true or throws; every File child of Files needs Location, Compile, Build
        /// and Execute attributes. Dates are parsed with the current culture, matching the ToString
        /// calls in SaveProject.
        /// </summary>
        public bool OpenProject(string file)
        {
            project.Load(file);
            location = file;

            name = project.DocumentElement["Details"].Attributes["Name"].Value;
            version = project.DocumentElement["Details"].Attributes["Version"].Value;
            company = project.DocumentElement["Details"].Attributes["Company"].Value;
            copyright = project.DocumentElement["Details"].Attributes["Copyright"].Value;
            author = project.DocumentElement["Details"].Attributes["Author"].Value;
            description = project.DocumentElement["Description"].InnerText;

            creationDate = Convert.ToDateTime(project.DocumentElement["Updates"].Attributes["CreationDate"].Value);
            lastUpdate = Convert.ToDateTime(project.DocumentElement["Updates"].Attributes["LastUpdated"].Value);

            // Cleared rather than replaced, so lists handed out through Files and FileCommands see
            // the new contents.
            Files.Clear();
            fileCommands.Clear();

            foreach (XmlNode fil in project.DocumentElement["Files"].ChildNodes)
            {
                Files.Add(fil.Attributes["Location"].Value);
                // Joined with '^', so none of the three commands may contain '^' itself, since
                // SaveProject splits on it and reads exactly three parts.
                fileCommands.Add(fil.Attributes["Compile"].Value + "^" + fil.Attributes["Build"].Value + "^" + fil.Attributes["Execute"].Value);
            }
            // The fields now match the file, so an immediate SaveProject writes nothing.
            saved = true;
            return true;
        }

        /// <summary>
        /// Returns true both after writing and when nothing needed writing; Location must name a
        /// writable path.
        /// </summary>
        public bool SaveProject()
        {
            if (!saved)
            {
                project.DocumentElement["Details"].Attributes["Name"].Value = name;
                project.DocumentElement["Details"].Attributes["Version"].Value = version;
                project.DocumentElement["Details"].Attributes["Company"].Value = company;
                project.DocumentElement["Details"].Attributes["Copyright"].Value = copyright;
                project.DocumentElement["Details"].Attributes["Author"].Value = author;

                project.DocumentElement["Updates"].Attributes["LastUpdated"].Value = DateTime.Now.ToString();
                project.DocumentElement["Description"].InnerText = description;

                // A project that was never saved still has the default date, so it is stamped now;
                // otherwise the stored date is written back unchanged.
                if (creationDate == new DateTime())
                {
                    creationDate = DateTime.Now;
                    project.DocumentElement["Updates"].Attributes["CreationDate"].Value = creationDate.ToString();
                }
                else
                {
                    project.DocumentElement["Updates"].Attributes["CreationDate"].Value = creationDate.ToString();
                }

                // The Files element is emptied and rebuilt from the lists, so the XML order always
                // follows files.
                project.DocumentElement["Files"].RemoveAll();
                for (int i = 0; i < files.Count; i++)
                {
                    XmlElement record = project.CreateElement("File");
                    XmlAttribute file = project.CreateAttribute("Location");
                    file.Value = files[i];

                    // For example "make^make all^run.bat" splits into "make", "make all" and
                    // "run.bat"; a string with fewer than two '^' throws here.
                    string[] commands = fileCommands[i].Split('^');
                    XmlAttribute comp = project.CreateAttribute("Compile");
                    comp.Value = commands[0];
                    XmlAttribute bui = project.CreateAttribute("Build");
                    bui.Value = commands[1];
                    XmlAttribute exec = project.CreateAttribute("Execute");
                    exec.Value = commands[2];

                    record.Attributes.Append(file);
                    record.Attributes.Append(comp);
                    record.Attributes.Append(bui);
                    record.Attributes.Append(exec);

                    project.DocumentElement["Files"].AppendChild(record);
                }

                project.Save(location);
                saved = true;
            }
            return saved;
        }

        /// <summary>
        /// The dialog receives this manager as ProMan and runs modally; create_FormClosing does the
        /// real work as it closes.
        /// </summary>
        public void CreateProject()
        {
            CreateProject frm = new CreateProject();
            frm.ProMan = this;
            frm.FormClosing += new FormClosingEventHandler(create_FormClosing);
            frm.ShowDialog();
            frm.Dispose();
        }

        /// <summary>
        /// Does nothing unless the dialog reports Create; then it takes location, creation date and
        /// name from the dialog's ProMan.
        /// </summary>
        private void create_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (((CreateProject)sender).Create)
            {
                Create = true;
                ProjectManager pm = ((CreateProject)sender).ProMan;
                location = pm.Location;
                creationDate = pm.CreationDate;
                this.name = pm.Name;

                // Takes the folder of the file, for example "C:\proj\demo.emp" gives "C:\proj";
                // CreateDirectory succeeds even if it already exists.
                string folder = Path.GetDirectoryName(location);
                Directory.CreateDirectory(folder);

                // Replaces any loaded document with a skeleton of placeholder values, which
                // SaveProject overwrites from the fields while Saved is false.
                project = new XmlDocument();

                XmlElement doc = project.CreateElement("EMPU");
                XmlAttribute ver = project.CreateAttribute("Version");
                ver.Value = "1.0";
                doc.Attributes.Append(ver);

                XmlElement details = project.CreateElement("Details");
                XmlAttribute name = project.CreateAttribute("Name");
                name.Value = "New Project";
                details.Attributes.Append(name);
                XmlAttribute version = project.CreateAttribute("Version");
                version.Value = "1.0";
                details.Attributes.Append(version);
                XmlAttribute company = project.CreateAttribute("Company");
                company.Value = "Company Name";
                details.Attributes.Append(company);
                XmlAttribute copyright = project.CreateAttribute("Copyright");
                copyright.Value = "";
                details.Attributes.Append(copyright);
                XmlAttribute author = project.CreateAttribute("Author");
                author.Value = "Author Name";
                details.Attributes.Append(author);

                XmlElement updates = project.CreateElement("Updates");
                XmlAttribute created = project.CreateAttribute("CreationDate");
                created.Value = "00/00/0000";
                updates.Attributes.Append(created);
                XmlAttribute last = project.CreateAttribute("LastUpdated");
                last.Value = "00/00/0000";
                updates.Attributes.Append(last);

                doc.AppendChild(details);
                doc.AppendChild(updates);

                XmlElement description = project.CreateElement("Description");
                description.InnerText = "";
                doc.AppendChild(description);

                XmlElement fi = project.CreateElement("Files");
                doc.AppendChild(fi);

                project.AppendChild(doc);

                // Written first so the file exists before SaveProject edits and saves it again.
                project.Save(location);

                SaveProject();
            }
        }

        /// <summary>
        /// Gives new list instances instead of clearing, so lists obtained earlier from Files or
        /// FileCommands keep their old items; the XmlDocument is left as it was.
        /// </summary>
        public void ResetProject()
        {
            files = new List<string>();
            fileCommands = new List<string>();
            creationDate = new DateTime();
            lastUpdate = new DateTime();
            location = "";
            name = "";
            version = "";
            company = "";
            copyright = "";
            author = "";
            description = "";
            saved = false;
            Create = false;
        }

        /// <summary>
        /// The target is the project folder plus the record's file name. If the source exists on
        /// disk, the first free name is chosen, starting from the plain name and then "(2)", "(3)"
        /// and so on, the file is copied there and overwritten with the editor text. If only the
        /// target exists, the first free numbered name from "(2)" is used; otherwise the plain
        /// target is written. For example, with main.c and main(2).c present, a new main.c becomes
        /// main(3).c. Returns the path finally used.
        /// </summary>
        public string AddFile(ref Record rec)
        {
            string save = rec.File;
            string newLoc = Path.Combine(Path.GetDirectoryName(location), Path.GetFileName(save));
            if (File.Exists(save))
            {
                string fileWithout = Path.GetFileNameWithoutExtension(newLoc);
                string sPath = newLoc.Replace(Path.GetFileName(newLoc), "");
                string ext = Path.GetExtension(newLoc);
                int i = 2;
                while (File.Exists(newLoc))
                {
                    newLoc = sPath + fileWithout + "(" + i + ")" + ext;
                    i++;
                }
                File.Copy(save, newLoc);
                save = newLoc;
                using (var stream = new StreamWriter(newLoc, false, rec.Encoding))
                {
                    stream.Write(rec.Editor.Text);
                }
            }
            else if (File.Exists(newLoc))
            {
                int i = 2;
                string fileWithout = Path.GetFileNameWithoutExtension(newLoc);
                string sPath = newLoc.Replace(Path.GetFileName(newLoc), "");
                string ext = Path.GetExtension(newLoc);
                while (File.Exists(sPath + fileWithout + "(" + i + ")" + ext))
                    i++;
                newLoc = sPath + fileWithout + "(" + i + ")" + ext;
                save = newLoc;
                using (var stream = new StreamWriter(newLoc, false, rec.Encoding))
                {
                    stream.Write(rec.Editor.Text);
                }
            }
            else
            {
                save = newLoc;
                using (var stream = new StreamWriter(newLoc, false, rec.Encoding))
                {
                    stream.Write(rec.Editor.Text);
                }
            }
            // A path already listed keeps its entry and commands, so both lists stay aligned.
            if (!files.Contains(save))
            {
                files.Add(save);
                fileCommands.Add(rec.Language.Compile + "^" + rec.Language.Build + "^" + rec.Language.Execute);
            }
            // Cleared so the SaveProject call below actually writes the new file list.
            saved = false;
            SaveProject();
            // rec is passed by ref, so this flag reaches the caller's variable even if Record is a
            // value type.
            rec.IsProjectRecord = true;
            return save;
        }

        /// <summary>
        /// Matches the exact, case-sensitive path and removes its command at the same index to keep
        /// the lists aligned; the file on disk and Saved are left untouched.
        /// </summary>
        public void RemoveFile(string file)
        {
            if (files.Contains(file))
            {
                int pos = files.IndexOf(file);
                files.RemoveAt(pos);
                fileCommands.RemoveAt(pos);
            }
        }
    }
}
