using System;
using System.Collections;
using System.Windows.Forms;
using SybeLix;
using SybeLix.Metadata;
using SybeLix.Client;
using SybeLix.Client.Forms;

namespace SYMENIA_ClientConsole
{
	/// <summary>
	/// Summary description for ClientConsole.
	/// </summary>
	public class ClientConsole
	{
		private static void BadCommandLine()
		{
			Console.WriteLine(FileUtilities.ReadEmbeddedResource("Usage.txt"));
		}

		[STAThread]
		static void Main(string[] args) 
		{
			try 
			{
				// StripQuotes
				// Bug 89
				for(int i = 0;i<args.Length;++i) 
				{
					// Every argument is assumed to arrive wrapped in one character at each end,
					// and both ends are removed without checking. An argument shorter than two
					// characters makes Substring throw, which the outer catch reports as a
					// timed-out connection.
					args[i] = args[i].Substring(1, args[i].Length-2);
				}
				Console.Write("SYMENIA_ClientConsole.exe ");
				foreach(string argItem in args) 
				{
					Console.Write("\"" + argItem + "\" ");
				}
				Console.Write("\n");

				if(args.Length == 0) 
				{
					BadCommandLine();
					return;
				}

				ClientUtilities cu = new ClientUtilities();
				Console.WriteLine("Opening settings file");
				Settings settings = new Settings();
				String server = settings.Server;
				String login = settings.Login;
				String password = settings.Password;

				// The login dialog is shown before any connection only when the server or login is
				// blank; a blank password alone does not trigger it.
				if(server == "" || login == "") 
				{
					frmLogin frmDialog = new frmLogin(settings);
					DialogResult dlgResult;
					dlgResult = frmDialog.ShowDialog();
					if(dlgResult == DialogResult.OK) 
					{
						server = frmDialog.Server;
						login = frmDialog.Login;
						password = frmDialog.Password;
					} 
					else 
					{
						return;
					}
				}
				Console.WriteLine("Connecting to " + server);
				Client c = new Client();
				// The setting is in seconds and the client timeout is in milliseconds, so a
				// setting of 30 gives 30000. A missing or non-numeric value throws and ends the
				// run through the outer catch.
				c.Timeout = Int32.Parse(settings["Timeout"])*1000;
				c.Connect(server, Int32.Parse(settings["ServerPort"]));
				Console.WriteLine("Logging in as " + login);
				// A failed login gets exactly one retry through the dialog, connected anew to the
				// server chosen in it.
				if(!c.Login(login, password)) 
				{
					frmLogin frmDialog = new frmLogin(settings);
					DialogResult dlgResult;
					dlgResult = frmDialog.ShowDialog();
					if(dlgResult == DialogResult.OK) 
					{
						server = frmDialog.Server;
						login = frmDialog.Login;
						password = frmDialog.Password;
						c.Disconnect();
						c.Connect(server, Int32.Parse(settings["ServerPort"]));
						if(!c.Login(login, password)) 
						{
							Console.WriteLine("Invalid login information.");
							return;
						}
					} 
					else 
					{
						return;
					}
				}


				// These are shared by all the cases and set only by the ones that need them.
				ArrayList files = null;
				ProjectBinding pb = null;

				// The first argument is always the command
				string subcommand = args[0];
				switch(subcommand) 
				{
					case "ABOUT":
					{
						// The ABOUT box is gathered from the frmAbout form

						frmAbout frmDlg = new frmAbout();
						frmDlg.ShowDialog();

						break;
					}
					case "CHECKIN":
					{
						// If checkin has more than 3 arguments, something is wrong

						if(args.Length != 3) 
						{
							BadCommandLine();
							return;
						}

						// Files are got from the GetFiles helper function

						files = GetFiles(args[1], args[2], c, settings);
						// GetFiles has already printed why it returned null, so the case just
						// stops; no files are touched.
						if(files == null) 
						{
							break;
						}

						// Labels are gathered from the frmSimpleTextEntry form

						frmSimpleTextEntry dlgLabel = new frmSimpleTextEntry();
						dlgLabel.Caption = "SYMENIA Client";
						dlgLabel.Label = "Label this version:";
						dlgLabel.Value = "";
						// Cancelling the label dialog checks in nothing.
						if(dlgLabel.ShowDialog() != DialogResult.OK) 
						{
							break;
						}

						// Loops through every file found, check in the file
						// as a new version with the label just gathered

						foreach(FileMetadata fm in files) 
						{
							Console.WriteLine("Checking in " + fm.FullPath);
							if(cu.CheckIn(fm, dlgLabel.Value, settings, c)) 
							{
								Console.WriteLine("Success.");
							} 
							else 
							{
								Console.WriteLine("Failed.");
							}
						}
						break;
					}
					case "CHECKOUT":
					{
						// If checkout has more than 3 arguments, something is wrong

						if(args.Length != 3) 
						{
							BadCommandLine();
							return;
						}

						// Files are got from the GetFiles helper function

						files = GetFiles(args[1], args[2], c, settings);
						if(files == null) 
						{
							break;
						}

						// Check to see if the user wants to overwrite their
						// local file with the one out of source control
						bool overwrite;
						// A single answer is taken for all files, covering the named file and its
						// related files.
						overwrite =
							frmMessageBox.Show("Do you wish to overwrite your local file with the " +
							"latest versions from source control?","SYMENIA Client","MBFileCheckOutOverwrite",settings) 
							== DialogResult.Yes;

						// Loops through every file found, check out the file
						foreach(FileMetadata fm in files) 
						{
							Console.WriteLine("Checking out " + fm.FullPath);
							// CheckOut with the overwrite flag as gathered above
							if(cu.CheckOut(fm, overwrite, settings, c)) 
							{
								Console.WriteLine("Success.");
							} 
							else 
							{
								Console.WriteLine("Failed.");
							}
						}
						break;
					}
					case "UNCHECKOUT":
					{
						// If uncheckout has more than 3 arguments, something is wrong

						if(args.Length != 3) 
						{
							BadCommandLine();
							return;
						}

						// Files are got from the GetFiles helper function

						files = GetFiles(args[1], args[2], c, settings);
						if(files == null) 
						{
							break;
						}

						// Check to see if the user wants to overwrite their
						// local file with the one out of source control
						bool overwrite;
						overwrite =
							frmMessageBox.Show("Do you wish to overwrite your local file with the " +
							"latest versions from source control?","SYMENIA Client","MBFileUnCheckOutOverwrite",settings) 
							== DialogResult.Yes;

						// Loops through every file found, un-check out the file
						foreach(FileMetadata fm in files) 
						{
							Console.WriteLine("Un-Checking out " + fm.FullPath);
							// UnCheckOut with the overwrite flag as gathered above
							if(cu.UnCheckOut(fm, overwrite, settings, c)) 
							{
								Console.WriteLine("Success.");
							} 
							else 
							{
								Console.WriteLine("Failed.");
							}
						}
						break;
					}
					case "GETLATEST":
					{
						// If getlatest has more than 3 arguments, something is wrong

						if(args.Length != 3) 
						{
							BadCommandLine();
							return;
						}

						// Files are got from the GetFiles helper function

						files = GetFiles(args[1], args[2], c, settings);
						if(files == null) 
						{
							break;
						}

						// Check that the user really wants to overwrite their files
						if(frmMessageBox.Show("Do you wish to overwrite your local file with the " +
							"latest versions from source control?","SYMENIA Client","MBFileGetLatestOverwrite",settings) 
							!= DialogResult.Yes) 
						{
							break;
						}

						// Loops through every file found, get the latest version for the file
						foreach(FileMetadata fm in files) 
						{
							Console.WriteLine("Getting latest version of " + fm.FullPath);
							// GetLatestVersion gets the latest version always
							if(cu.GetLatestVersion(fm, settings, c)) 
							{
								Console.WriteLine("Success.");
							} 
							else 
							{
								Console.WriteLine("Failed.");
							}
						}
						break;
					}
					case "ADDFILE":
					{
						// If addfile has more than 3 arguments, something is wrong

						if(args.Length != 3) 
						{
							BadCommandLine();
							return;
						}

						// Get the project binding for the supplied project builder
						pb = GetProjectBinding(args[1], c, settings);
						if(pb == null) 
						{
							// Here a missing binding returns straight away, while the other
							// commands break and still print Done.
							return;
						}

						Console.WriteLine("Adding " + args[2] + " to source control.");
						// The -1 is passed as given, and the file content is sent compressed. The
						// same call is used again below for each related file.
						if(c.AddFile(pb.ProjectId, -1, pb.ServerPath(args[2]), FileUtilities.CompressedContent(args[2]), true)) 
						{
							Console.WriteLine("Success.");
						} 
						else 
						{
							Console.WriteLine("Failed: " + c.ServerError);
						}

						// Related files are added even when the main file failed to add, and a
						// related file that does not exist locally is skipped without any message.
						string[] relatedfiles = settings.RelatedFiles(args[2]);
						foreach(string relatedfile in relatedfiles) 
						{
							if(System.IO.File.Exists(relatedfile)) 
							{
								Console.WriteLine("Adding " + relatedfile + " to source control.");
								if(c.AddFile(pb.ProjectId, -1, pb.ServerPath(relatedfile), FileUtilities.CompressedContent(relatedfile), true)) 
								{
									Console.WriteLine("Success.");
								} 
								else 
								{
									Console.WriteLine("Failed: " + c.ServerError);
								}
							}
						}
						break;
					}
					case "COMPARELOCAL":
					{
						// If comparelocal has more than 3 arguments, something is wrong

						if(args.Length != 3) 
						{
							BadCommandLine();
							return;
						}

						// Get the file, and if it doesn't exist, cannot continue so exit
						FileMetadata fm = GetFile(args[1], args[2], c, settings);
						if(fm == null) 
						{
							break;
						}

						// Get the version list for the file
						// Chop off the last version to make sure it is the LATEST version
						// Compare with the local file to make sure that there are no outstanding
						// un-checked in changes.
						Console.WriteLine("Getting file version info.");
						VersionMetadata[] versions = null;
						// Only one version is asked for, and versions[0] is taken as the latest,
						// so this relies on the server listing newest first.
						if(c.GetVersions(fm.Id, 1, ref versions)) 
						{
							if(versions.Length > 0) 
							{
								Console.WriteLine("Running WinMerge.");
								if(cu.ShowDifferencesWithLocal(fm, versions[0], settings, c)) 
								{
									Console.WriteLine("Success.");
								} 
								else 
								{
									Console.WriteLine("Failed.");
								}
							} 
							else 
							{
								Console.WriteLine("Failed: File has no versions.");
							}
						} 
						else 
						{
							Console.WriteLine("Failed: " + c.ServerError);
						}
						break;
					}
					case "ADDPROJECT":
					{
						// If newproject has more than 3 or less than 2 arguments, something is wrong

						if(args.Length != 2 && args.Length != 3) 
						{
							BadCommandLine();
							return;
						}

						// Get the project name out of the .svsbind file that they are using

						string projectName = FileUtilities.ExtractFilename(args[1]);
						string rootPath = FileUtilities.ExtractPath(args[1]);
						// A trailing quote means the argument named a folder that ended in a
						// backslash before the quote. The quote is cut off and the folder name
						// becomes both the project name and the last part of the root path, so
						// "C:\src\Proj\"" gives name Proj and root C:\src\Proj\.
						if(projectName[projectName.Length-1] == '"') 
						{
							projectName = projectName.Substring(0,projectName.Length-1);
							rootPath = rootPath + projectName + '\\';
						} 
						else 
						{
							// Otherwise the argument names a binding file and the project name is
							// the file name up to its last dot. A name with no dot makes
							// LastIndexOf return -1 and Substring throw.
							projectName = projectName.Substring(0,projectName.LastIndexOf("."));
						}

						int schemaId = -1;
						if(args.Length == 3) 
						{
							// An unknown schema name only prints a message; the project is still
							// created with schema id -1.
							Schema sch = settings.GetSchema(args[2]);
							if(sch != null) 
							{
								schemaId = sch.Id;
							} 
							else 
							{
								Console.WriteLine("Specified schema not found.");
							}
						}

						// Create an empty path list
						// Now we finally use the ClientUtilities routine to create
						// an arbitrary projet with all the gathered settings
						string[] rePaths = null;
						// rePaths starts as null and is passed by reference, but its value is not
						// used after the call.
						cu.NewArbitraryProject(settings,c,projectName,rootPath,schemaId,ref rePaths);
						break;
					}
					case "CHECKINALL":
					{
						// If checkinall has more than 1 == 2 arguments, something is wrong

						if(args.Length != 2) 
						{
							BadCommandLine();
							return;
						}

						// Get the project name out of the .svsbind file that they are using

						string projectName = FileUtilities.ExtractFilename(args[1]);
						string rootPath = FileUtilities.ExtractPath(args[1]);
						if(projectName[projectName.Length-1] == '"') 
						{
							projectName = projectName.Substring(0,projectName.Length-1);
							rootPath = rootPath + projectName + '\\';
						} 
						else 
						{
							projectName = projectName.Substring(0,projectName.LastIndexOf("."));
						}

						// Get the project binding for the supplied project builder
						pb = GetProjectBinding(rootPath, c, settings);
						if(pb != null) 
						{
							ProjectMetadata pm = null;
							Console.WriteLine("Getting project information.");
							if(c.GetProjectInfo(pb.ProjectId, ref pm)) 
							{
								// Get a list of all the files a user currently has out
								Console.WriteLine("Getting file list...");
								FileMetadata[] fileList = null;
								if(c.GetCurrentUserCheckedOutFiles(pm.RootFolderId, ref fileList)) 
								{
									// Some debugging I had in here
									foreach(FileMetadata file in fileList) 
									{
										Console.WriteLine("Found file: " + file.FullPath);
									}
									Console.WriteLine("");

									// Gather the label for the check in
									frmSimpleTextEntry dlgLabel = new frmSimpleTextEntry();
									dlgLabel.Caption = "SYMENIA Client";
									dlgLabel.Label = "Label this version:";
									dlgLabel.Value = "";
									// The list is printed before the label prompt, so the user
									// sees which files are involved before choosing a label.
									// Cancelling here checks in nothing.
									if(dlgLabel.ShowDialog() != DialogResult.OK) 
									{
										break;
									}

									foreach(FileMetadata file in fileList) 
									{
										// Only files whose editor is the signed-in user are
										// checked in. An editor id of -1 is skipped without a
										// warning, and any other editor gets a warning instead.
										if(file.EditorId == c.User.Id) 
										{
											Console.WriteLine("Checking in " + file.FullPath);
											if(cu.CheckIn(file, dlgLabel.Value, settings, c)) 
											{
												Console.WriteLine("Success.");
											} 
											else 
											{
												Console.WriteLine("Failed.");
											}
										} 
										else if(file.EditorId != -1) 
										{
											Console.WriteLine("WARNING: File " + file.FullPath + " is checked out by " + file.Editor);
										}
									}
								} 
								else 
								{
									Console.WriteLine("Failed: " + c.ServerError);
								}
							} 
							else 
							{
								Console.WriteLine("Failed: " + c.ServerError);
							}
						} 
						else 
						{
							Console.WriteLine("Failed: No such project in source control.");
						}
						break;
					}
					case "LABELPROJECT":
					{
						// If labelproject has more than 1 == 2 arguments, something is wrong

						if(args.Length != 2) 
						{
							BadCommandLine();
							return;
						}

						// Get the project name out of the .svsbind file that they are using

						string projectName = FileUtilities.ExtractFilename(args[1]);
						string rootPath = FileUtilities.ExtractPath(args[1]);
						if(projectName[projectName.Length-1] == '"') 
						{
							projectName = projectName.Substring(0,projectName.Length-1);
							rootPath = rootPath + projectName + '\\';
						} 
						else 
						{
							projectName = projectName.Substring(0,projectName.LastIndexOf("."));
						}

						pb = GetProjectBinding(rootPath, c, settings);
						if(pb == null) 
						{
							break;
						}

						ProjectMetadata pm = null;
						Console.WriteLine("Getting project information.");
						if(c.GetProjectInfo(pb.ProjectId, ref pm)) 
						{
							if(cu.AddProjectVersion(pm,c)) 
							{
								Console.WriteLine("Success.");
							} 
							else 
							{
								Console.WriteLine("Failed.");
							}
						} 
						else 
						{
							Console.WriteLine("Failed: " + c.ServerError);
						}
						break;
					}
					default:
					{
						BadCommandLine();
						break;
					}
				}
			} 
			catch(Exception ex) 
			{
				// Every exception lands here, including bad arguments, unparsable settings and
				// missing indexes, yet the message always says the connection timed out; only
				// ex.Message tells the real cause.
				Console.WriteLine("Failed: Connection timed out.\nException: " + ex.Message);
			}
			Console.WriteLine("Done.");
		}

		/// <summary>
		/// The path is given a trailing slash before lookup, so "C:\src\Proj" and "C:\src\Proj\"
		/// find the same binding for the connected server. It returns null after printing a message
		/// when there is no binding.
		/// </summary>
		private static ProjectBinding GetProjectBinding(string strProjectArg, Client c, Settings s) 
		{
			string projectArg = FileUtilities.SlashEnd(strProjectArg);
			Console.WriteLine("Getting local project binding for " + strProjectArg);
			ProjectBinding pb = s.GetProjectBinding(c.Server, projectArg);
			if(pb == null) 
			{
				Console.WriteLine("No such project in source control.");
				return null;
			}
			return pb;
		}
		
		/// <summary>
		/// This returns the named file first and then any related files that exist on the server.
		/// Related files that cannot be found are skipped silently. It returns null only when the
		/// project binding or the main file cannot be found, so a non-null list is never empty.
		/// </summary>
		private static ArrayList GetFiles(string strProjectArg, string strFileArg, Client c, Settings s) 
		{
			ProjectBinding pb = GetProjectBinding(strProjectArg,c,s);

			if(pb == null) 
			{
				return null;
			}

			string fullPath = pb.ServerPath(strFileArg);
			// Related names come from the server path of the main file, and each one is looked up
			// on the server directly as a full path.
			string[] relFiles = s.RelatedFiles(fullPath);

			ArrayList alReturn = new ArrayList();

			Console.WriteLine("Finding file on server: " + fullPath);
			FileMetadata fm = null;
			if(!c.FindFile(pb.ProjectId, fullPath, ref fm)) 
			{
				Console.WriteLine("No such file in source control.");
				return null;
			}
				
			alReturn.Add(fm);

			for(int i=0; i<relFiles.Length; ++i) 
			{
				fm = null;
				if(c.FindFile(pb.ProjectId, relFiles[i], ref fm)) 
				{
					Console.WriteLine("Found related file on server: " + relFiles[i]);
					alReturn.Add(fm);
				}
			}

			return alReturn;
		}

		/// <summary>
		/// This works like GetFiles but ignores related files and returns one file, or null after
		/// printing the reason.
		/// </summary>
		private static FileMetadata GetFile(string strProjectArg, string strFileArg, Client c, Settings s) 
		{
			ProjectBinding pb = GetProjectBinding(strProjectArg,c,s);

			if(pb == null) 
			{
				return null;
			}

			string fullPath = pb.ServerPath(strFileArg);


			Console.WriteLine("Finding file on server: " + fullPath);
			FileMetadata fm = null;
			if(!c.FindFile(pb.ProjectId, fullPath, ref fm)) 
			{
				Console.WriteLine("No such file in source control.");
				return null;
			}
			
			return fm;
		}
	}
}
