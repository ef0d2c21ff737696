/*
 * Holds the open project's details and its file list, reads them from an XML project file, and
 * writes them back. files and fileCommands are parallel lists, and each command is stored as
 * "compile^build^execute". SaveProject writes only when saved is false, so callers clear Saved
 * before calling it. Both constructors also start a background thread that fills FileTypes from
 * config\languages.xml. CreateProject shows a dialog, and when that dialog closes with Create set,
 * a skeleton project file is written and then saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace EMPU
{
	public class ProjectManager
	{
		//XML File Used for the project
		XmlDocument project;
		
		//Collection of files in the project
		List<string> files = new List<string>();
		List<string> fileCommands = new List<string>();
		/// <summary>
		/// Filled by BuildLanguages with one LanguageInfo for each Language element.
		/// </summary>
		volatile List<LanguageInfo> FileTypes = new List<LanguageInfo>();

		//Properties
		//Dates
		DateTime creationDate = new DateTime();
		DateTime lastUpdate = new DateTime();

		//Location of the project file
		string location = "";

		//Is the project saved?
		bool propSave;
		bool saved;
		public bool Create;

		//Project Properties
		string name = "";
		string version = "";
		string company = "";
		string copyright = "";
		string author = "";
		string description = "";
		
		public ProjectManager()
		{
			project = new XmlDocument();
			// External resources such as DTDs are not resolved when the project XML is loaded.
			project.XmlResolver = null;
			this.name = "New Project";
			this.version = "0.0.0.0";
			(new Thread(new ThreadStart(() => {
				BuildLanguages();
			}))).Start();
		}
		//Load a project antomatically.
		public ProjectManager(string proj)
		{
			project = new XmlDocument();
			project.XmlResolver = null;
			OpenProject(proj);
			(new Thread(new ThreadStart(() => {
				BuildLanguages();
			}))).Start();
		}

		public bool Saved
		{
			get
			{
				return saved;
			}
			set
			{
				saved = value;
			}
		}

		public bool SavedInProperties
		{
			get
			{
				return propSave;
			}
			set
			{
				propSave = value;
			}
		}

		public List<string> FileCommands
		{
			get
			{
				return fileCommands;
			}
			set
			{
				fileCommands = value;
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public DateTime CreationDate
		{
			get
			{
				return creationDate;
			}
			set
			{
				creationDate = value;
			}
		}
		public DateTime LastUpdate
		{
			get
			{
				return lastUpdate;
			}
			set
			{
				lastUpdate = value;
			}
		}
		public string Version
		{
			get
			{
				return version;
			}
			set
			{
				version = value;
			}
		}
		public string Company
		{
			get
			{
				return company;
			}
			set
			{
				company = value;
			}
		}
		public string Copyright
		{
			get
			{
				return copyright;
			}
			set
			{
				copyright = value;
			}
		}
		public string Author
		{
			get
			{
				return author;
			}
			set
			{
				author = value;
			}
		}

		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
			}
		}

		public List<string> Files
		{
			get
			{
				return files;
			}
			set
			{
				files = value;
			}
		}

		public string Location
		{
			get
			{
				return location;
			}
			set
			{
				location = value;
			}
		}

		private void BuildLanguages()
		{
			XmlDocument lan = new XmlDocument();
			lan.XmlResolver = null;
			// The relative path is resolved against the current working directory.
			lan.Load(@"config\languages.xml");

			XmlNodeList languageNodes = lan.SelectNodes("//Language");
			foreach (XmlNode node in languageNodes)
			{
				LanguageInfo lang = new LanguageInfo();
				// A missing attribute makes the indexer return null, and the .Value read then
				// throws.
				lang.Name = node.Attributes["Name"].Value;
				lang.Type = node.Attributes["Type"].Value;
				lang.Extension = node.Attributes["Extensions"].Value;
				lang.Compile = node.Attributes["Compile"].Value;
				lang.Build = node.Attributes["Build"].Value;
				lang.Execute = node.Attributes["Execute"].Value;
				FileTypes.Add(lang);
			}
		}
		
		//Open a project and fill the Files collection
		//with the files in the xml document
		public bool OpenProject(string file)
		{

			project.Load(file);//Load the XML file

			location = file;
			// Each of these reads needs its element and attribute to be present, or it throws.
			name = project.DocumentElement["Details"].Attributes["Name"].Value;
			version = project.DocumentElement["Details"].Attributes["Version"].Value;
			company = project.DocumentElement["Details"].Attributes["Company"].Value;
			copyright = project.DocumentElement["Details"].Attributes["Copyright"].Value;
			author = project.DocumentElement["Details"].Attributes["Author"].Value;
			description = project.DocumentElement["Description"].InnerText;
			// Parsed with the current culture, the same culture ToString uses when SaveProject
			// writes the dates.
			creationDate = Convert.ToDateTime(project.DocumentElement["Updates"].Attributes["CreationDate"].Value);
			lastUpdate = Convert.ToDateTime(project.DocumentElement["Updates"].Attributes["LastUpdated"].Value);

			Files.Clear();
			fileCommands.Clear();
			foreach (XmlNode n in project.DocumentElement["Files"].ChildNodes)
			{
				Files.Add(n.Attributes["Location"].Value);
				// Builds the same '^' form that SaveProject splits and ProjectBuildSettings edits.
				fileCommands.Add(n.Attributes["Compile"].Value + "^" + n.Attributes["Build"].Value + "^" + n.Attributes["Execute"].Value);
			}
			// The fields now match the file on disk.
			saved = true;

			return true;

		}
		//Save the project and return true on success.
		public bool SaveProject()
		{
			//Only Save the file if it's not already saved.
			if (!saved)
			{

				//Details
				project.DocumentElement["Details"].Attributes["Name"].Value = name;
				project.DocumentElement["Details"].Attributes["Version"].Value = version;
				project.DocumentElement["Details"].Attributes["Company"].Value = company;
				project.DocumentElement["Details"].Attributes["Copyright"].Value = copyright;
				project.DocumentElement["Details"].Attributes["Author"].Value = author;
				
				//Updates
				XmlAttribute update = project.DocumentElement["Updates"].Attributes["LastUpdated"];
				// Only the XML attribute gets the current time; the lastUpdate field keeps its
				// value.
				update.Value = DateTime.Now.ToString();
				project.DocumentElement["Description"].InnerText = description;
				// The default DateTime marks a creation date that was never set, so the first save
				// stamps it with the current time.
				if (creationDate == new DateTime())
				{
					creationDate = DateTime.Now;
					project.DocumentElement["Updates"].Attributes["CreationDate"].Value = creationDate.ToString();
				}
				else
				{
					project.DocumentElement["Updates"].Attributes["CreationDate"].Value = creationDate.ToString();
				}


				//Files
				project.DocumentElement["Files"].RemoveAll();
				// Rebuilds the Files element by index, so fileCommands needs an entry for every
				// entry in files.
				for (int i = 0; i < files.Count; i++)
				{

					XmlElement fil = project.CreateElement("File");

					XmlAttribute atr = project.CreateAttribute("Location");
					atr.Value = files[i];

					// Reading commands[2] needs at least two '^' in the stored string.
					string[] commands = fileCommands[i].Split(new char[] { '^' });


					XmlAttribute compile = project.CreateAttribute("Compile");
					compile.Value = commands[0];

					XmlAttribute build = project.CreateAttribute("Build");
					build.Value = commands[1];

					XmlAttribute execute = project.CreateAttribute("Execute");
					execute.Value = commands[2];

					fil.Attributes.Append(atr);
					fil.Attributes.Append(compile);
					fil.Attributes.Append(build);
					fil.Attributes.Append(execute);

					project.DocumentElement["Files"].AppendChild(fil);
				}
				project.Save(location);
				saved = true;
			}
			return saved;
		}
		//Create a new project and save it in the Location Properties.
		public void CreateProject()
		{
			CreateProject np = new CreateProject();
			np.ProMan = this;
			// The handler reads the dialog's ProMan and Create when the dialog closes.
			np.FormClosing += new FormClosingEventHandler(create_FormClosing);
			np.ShowDialog();
		}
		void create_FormClosing(object sender, FormClosingEventArgs e)
		{
			//Save the project and all its properties.
			if (((CreateProject)sender).Create)
			{
				Create = true;
				ProjectManager pm = ((CreateProject)sender).ProMan;
				location = pm.Location;
				creationDate = pm.CreationDate;
				name = pm.Name;

				string p = Path.GetDirectoryName(location);
				// CreateDirectory does nothing if the folder already exists.
				Directory.CreateDirectory(p);
				project = new XmlDocument();


				// Writes a skeleton with placeholder details; the SaveProject call below
				// overwrites them with the fields when saved is false.
				XmlElement e2 = project.CreateElement("EMPU");
				XmlAttribute v = project.CreateAttribute("Version");
				v.Value = "1.0";
				e2.Attributes.Append(v);

				XmlElement det = project.CreateElement("Details");
				XmlAttribute dname = project.CreateAttribute("Name");
				dname.Value = "New Project";
				det.Attributes.Append(dname);

				XmlAttribute dver = project.CreateAttribute("Version");
				dver.Value = "1.0";
				det.Attributes.Append(dver);

				XmlAttribute dcom = project.CreateAttribute("Company");
				dcom.Value = "Company Name";
				det.Attributes.Append(dcom);

				XmlAttribute dcop = project.CreateAttribute("Copyright");
				dcop.Value = "";
				det.Attributes.Append(dcop);

				XmlAttribute dauth = project.CreateAttribute("Author");
				dauth.Value = "Author Name";
				det.Attributes.Append(dauth);


				XmlElement ups = project.CreateElement("Updates");
				XmlAttribute ucre = project.CreateAttribute("CreationDate");
				// Placeholder text that SaveProject replaces with creationDate once it writes.
				ucre.Value = "00/00/0000";
				ups.Attributes.Append(ucre);

				XmlAttribute up = project.CreateAttribute("LastUpdated");
				up.Value = "00/00/0000";
				ups.Attributes.Append(up);

				e2.AppendChild(det);
				e2.AppendChild(ups);

				XmlElement des = project.CreateElement("Description");
				des.InnerText = "";
				e2.AppendChild(des);

				XmlElement filens = project.CreateElement("Files");
				e2.AppendChild(filens);


				project.AppendChild(e2);
				// The skeleton file has to exist before SaveProject runs, because SaveProject
				// edits the loaded document and saves it to the same location.
				project.Save(location);

				//Save the project
				SaveProject();
			}
		}
		//Reset all project values
		//Saved  = false.
		public void ResetProject()
		{
			// These are new list instances, so lists taken earlier from Files or FileCommands keep
			// their old contents.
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

		public string AddFile(ref Record rec)
		{
			string path = rec.File;
			// The target is the project file's folder plus the record's file name.
			string newPath = Path.Combine(Path.GetDirectoryName(location), Path.GetFileName(path));

			// A file that exists on disk is copied into the project folder under a free name and
			// then overwritten with the editor text.
			if (File.Exists(path))
			{

				string filename = Path.GetFileNameWithoutExtension(newPath);
				// folder is newPath without its file name, ending in the separator.
				string folder = newPath.Replace(Path.GetFileName(newPath), "");
				string ext = Path.GetExtension(newPath);
				int i = 2;

				// The loop checks the plain name first. A file already in the project folder
				// therefore matches itself and becomes name(2), or name(3) if name(2) is taken.
				while (File.Exists(newPath))
				{
					newPath = folder + filename + "(" + i + ")" + ext;
					i++;
				}



				File.Copy(path, newPath);
				path = newPath;
				using (StreamWriter sw = new StreamWriter(newPath, false, rec.Encoding))
				{
					sw.Write(rec.Editor.Text);
				}
			}
			else
			{
				// The record has no file on disk, so the editor text is written into the project
				// folder. It gets the first free "(i)" suffix starting at 2 only if the plain name
				// is taken.
				if (File.Exists(newPath))
				{
					int i = 2;

					string filename = Path.GetFileNameWithoutExtension(newPath);
					string folder = newPath.Replace(Path.GetFileName(newPath), "");
					string ext = Path.GetExtension(newPath);

					while (File.Exists(folder + filename + "(" + i + ")" + ext))
					{

						i++;
					}
					
					newPath = folder + filename + "(" + i + ")" + ext;


					path = newPath;
					using (StreamWriter sw = new StreamWriter(newPath, false, rec.Encoding))
					{
						sw.Write(rec.Editor.Text);
					}
				}
				else
				{
					path = newPath;
					using (StreamWriter sw = new StreamWriter(newPath, false, rec.Encoding))
					{
						sw.Write(rec.Editor.Text);
					}
				}
			}

			// A path that is already listed is not added twice; a new file's commands come from
			// its language's defaults.
			if (!files.Contains(path))
			{
				files.Add(path);
				fileCommands.Add(rec.Language.Compile + "^" + rec.Language.Build + "^" + rec.Language.Execute);
			}
			// Forces SaveProject to write the project.
			saved = false;
			SaveProject();
			rec.IsProjectRecord = true;

			return path;
		}
		public void RemoveFile(string file)
		{
			// Removes the file's entry and its commands at the same index. A path that is not
			// listed is ignored, and nothing is saved or deleted on disk.
			if (files.Contains(file))
			{
				int index = files.IndexOf(file);
				files.RemoveAt(index);
				fileCommands.RemoveAt(index);
			}
		}
	}
}
