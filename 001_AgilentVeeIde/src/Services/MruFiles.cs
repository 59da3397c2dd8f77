/*
 * Keeps up to ten recently used files, newest first, and shows them as the Recent Files submenu of
 * the File menu. Each file is held under its lowercased path in an ordered list and in a
 * dictionary mapping to an MruFile with the path as given and a merge flag. Ten OpenMruFileCommand
 * objects are created once; each relayout clears the menu links, drops files that no longer exist
 * and reconfigures command i for the i-th newest file. The list is read from user settings during
 * construction and written back when the application raises Closing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

using Agilent.Vee.Ide.Commands;
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Ide.Services
{
	internal class MruFiles : MarshalByRefObject, SMruFiles, IMruFiles
	{
    private void HandleApplicationClosing(object sender, EventArgs e)
    {
      SaveToUserSettings();
    }

    /// <summary>
    /// Caps the list length and also sets how many commands are built; relayout indexes that pool
    /// by list position, so the list may never grow past it.
    /// </summary>
    private const int c_maxNumFiles = 10;
		private ICommandBarManager m_commandBarManager;
    private IUserSettings m_userSettings;

    private ICommandLinkPopupButton m_recentFilesPopupButtonLink;
    private ICommandExpanderButton m_recentFilesCommandExpanderButton;

    //m_filenames is stored in order corresponding to m_commands
    //This one contains the lower case filenames used for comparison (without the M if in Merge mode)
    private List<string> m_filenames;
    //This one contains the corresponding commands
    private List<OpenMruFileCommand> m_commands;
    //And this one contains the MruFile objects, which indicate mode M or O via the IsMerge property
    private Dictionary<string, MruFile> m_mruFiles;
    
    /// <summary>
    /// Set while loading so each Add skips the relayout; one relayout runs at the end instead.
    /// </summary>
    private bool m_suspendAutoLayout;

		public MruFiles(ICommandBarManager commandBarManager, IApplication application, IUserSettings userSettings)
		{
			m_commandBarManager = commandBarManager;
      m_userSettings = userSettings;

      m_commands = new List<OpenMruFileCommand>();
      m_filenames = new List<string>();
      m_mruFiles = new Dictionary<string, MruFile>();

      application.Closing += new EventHandler(HandleApplicationClosing);

      //This enumerates the recent files (which will be 1 through 10) not the order recently used.
      for (int i = 0; i < c_maxNumFiles; i++)
			{
        // Commands are numbered 1 to 10 as OpenFile1 through OpenFile10; position 1 later shows
        // the newest file.
        int fileNum = i + 1;
        string commandName = string.Format("OpenFile{0}", fileNum);
				OpenMruFileCommand command = new OpenMruFileCommand("File.RecentFiles.Files", commandName, fileNum);
				m_commands.Add(command);
				commandBarManager.Commands.AddButtonCommand(command);
			}

      ICommandLinkPopupButton fileMenu = (ICommandLinkPopupButton)((ICommandBar)commandBarManager.MainMenuBar).CommandLinks["MainMenu.File"];
      int exitCommandIndex = fileMenu.CommandLinks.IndexOf("File.Exit");

      // The submenu is inserted at the index File.Exit had, so it sits just above Exit, starts
      // disabled and begins a new group.
      ICommandPopupButton commandPopupButton = commandBarManager.Commands.AddPopupButtonCommand("File", "RecentFiles", "Recent &Files");
      commandPopupButton.Enabled = false;
      m_recentFilesPopupButtonLink = fileMenu.CommandLinks.InsertPopupButtonCommandLink(exitCommandIndex, commandPopupButton);
      m_recentFilesPopupButtonLink.BeginGroup = true;
      m_recentFilesCommandExpanderButton = commandBarManager.Commands.AddExpanderButtonCommand("File.RecentFiles", "Files", "Files");
      m_recentFilesPopupButtonLink.CommandLinks.AddExpanderButtonCommandLink(m_recentFilesCommandExpanderButton);

      LoadFromUserSettings();
    }

    public int Count
    {
      get
      {
        return m_filenames.Count;
      }
    }

    /// <summary>
    /// Returns the lowercased comparison key, not the path as originally given.
    /// </summary>
    public string this[int index]
    {
      get
      {
        if (index < 0 || index >= m_filenames.Count)
          throw new ArgumentOutOfRangeException("index");
        return m_filenames[index];
      }
    }

    public bool Contains(string filename)
    {
      return m_filenames.Contains(GetFilenameForComparison(filename));
    }

    public void Add(string filename)
    {
      Add(filename, false);
    }

    /// <summary>
    /// A new path goes to the front and gets an MruFile; if that makes eleven entries, the one at
    /// index 10 (the oldest) is dropped from the dictionary before the list, since its key is read
    /// from the list. A path already present is only moved to the front, keeping the case and merge
    /// flag stored on its first Add.
    /// </summary>
    public void Add(string filename, bool isMerge)
    {
      //filenames are case insensitive
      string filenameForCompare = GetFilenameForComparison(filename);

      if (!m_filenames.Contains(filenameForCompare))
      {
        m_filenames.Insert(0, filenameForCompare);
        m_mruFiles.Add(filenameForCompare, new MruFile(filename, isMerge));

        //remove files on the list beyond the max number of files (when we only have 1 more than max)
        if (m_filenames.Count > c_maxNumFiles)
        {
          m_mruFiles.Remove(m_filenames[c_maxNumFiles]);
          m_filenames.RemoveAt(c_maxNumFiles);
        }
      }
      else if (m_filenames.IndexOf(filenameForCompare) != 0)
      {
        //we know it's in the list somewhere, move it to the top
        m_filenames.Remove(filenameForCompare);
        m_filenames.Insert(0, filenameForCompare);
      }

      if (!m_suspendAutoLayout)
      {
        RelayoutRecentsFilePopupMenu();
      }

      // Enables the submenu whenever the list holds exactly one entry, which covers the step from
      // empty to one.
      if (m_filenames.Count == 1)
      {
        m_recentFilesPopupButtonLink.Command.Enabled = true;
      }
    }

    /// <summary>
    /// Removing a path not in the list changes nothing but still triggers a relayout.
    /// </summary>
    public void Remove(string filename)
    {
      string filenameForCompare = GetFilenameForComparison(filename);
      m_filenames.Remove(filenameForCompare);
      m_mruFiles.Remove(filenameForCompare);

      if (!m_suspendAutoLayout)
      {
        RelayoutRecentsFilePopupMenu();
      }

      if (m_filenames.Count == 0)
      {
        m_recentFilesPopupButtonLink.Command.Enabled = false;
      }
    }

    /// <summary>
    /// Rebuilds the menu from scratch: all links are removed, entries whose stored path fails
    /// File.Exists are dropped, then command i is configured with the i-th entry and linked, and
    /// the rest of the pool is set to a null command. Example: with three files, OpenFile1 to
    /// OpenFile3 are linked and OpenFile4 to OpenFile10 are nulled.
    /// </summary>
    private void RelayoutRecentsFilePopupMenu()
    {
      //remove all the links
      int count = m_recentFilesCommandExpanderButton.CommandLinks.Count;
      for (int i = count - 1; i >= 0; i--)
      {
        m_recentFilesCommandExpanderButton.CommandLinks.RemoveAt(i);
      }

      //Iterate through the list and remove any nonexistent files
      for (int j = m_filenames.Count - 1; j >= 0; j--)
      {
        string filename = GetFilenameForComparison(m_filenames[j]);
        if (!System.IO.File.Exists(m_mruFiles[filename].Filename))
        {
          m_filenames.Remove(filename);
          m_mruFiles.Remove(filename);
        }
      }

      //add the commands in order
      for (int i = 0; i < m_filenames.Count; i++)
      {
        string filename = GetFilenameForComparison(m_filenames[i]);
        MruFile mruFile = m_mruFiles[filename];
        OpenMruFileCommand command = m_commands[i];
        command.ConfigureCommand(mruFile.Filename, mruFile.IsMerge);

        //Turn on all the command links
        m_recentFilesCommandExpanderButton.CommandLinks.AddButtonCommandLink(command);
      }

      //Turn off commands that have not yet been used.
      for (int i = m_filenames.Count; i < c_maxNumFiles; i++)
      {
        OpenMruFileCommand command = m_commands[i];
        command.SetToNullCommand();
      }

      if (m_filenames.Count == 0)
      {
        m_recentFilesPopupButtonLink.Command.Enabled = false;
      }
    }

    //File names are case-insensitive for comparison purposes
    private string GetFilenameForComparison(string filename)
    {
      return filename.ToLowerInvariant();
    }

    const string c_FileSeparator = ";";

    /// <summary>
    /// Each saved entry is 'M' for merge or any other first character for open, then the path, then
    /// ';'. Entries are replayed from last to first because Add inserts at the front, which
    /// restores the saved order: "Oa;Mb;" adds b then a, giving [a, b].
    /// </summary>
    private void LoadFromUserSettings()
    {
      m_filenames.Clear();
      m_mruFiles.Clear();

      String mruFilesString = m_userSettings.Read<String>("MruFiles", String.Empty);
      m_suspendAutoLayout = true;
      try
      {
        // RemoveEmptyEntries drops the empty piece after the trailing separator, and an empty
        // setting yields no entries.
        String[] mruFiles = mruFilesString.Split(c_FileSeparator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
        for (int i = mruFiles.Length - 1; i >= 0; i--)
        {
          String line = mruFiles[i];
          bool isMerge = line[0] == 'M';
          string filename = line.Substring(1);
          Add(filename, isMerge);
        }

      }
      finally
      {
        // Cleared in finally so later Adds relayout again even if an entry fails to parse.
        m_suspendAutoLayout = false;
      }

      RelayoutRecentsFilePopupMenu();
    }

    private void SaveToUserSettings()
    {
      StringBuilder sb = new StringBuilder((m_filenames.Count + 5) * c_maxNumFiles);
      for (int i = 0; i < m_filenames.Count; i++)
      {
        string filename = GetFilenameForComparison(m_filenames[i]);
        MruFile mruFile = m_mruFiles[filename];
        // Writes the mode prefix and the path as given, newest first; a merge entry x.vee becomes
        // "Mx.vee;".
        sb.AppendFormat("{0}{1}{2}", mruFile.IsMerge ? "M" : "O", mruFile.Filename, c_FileSeparator);
      }
      String result = sb.ToString();
      m_userSettings.Write<String>("MruFiles", result);
    }


    //This is to support foreach syntax
    public IEnumerator<string> GetEnumerator()
    {
      // Enumerates the lowercased keys, newest first.
      return m_filenames.GetEnumerator();
    }

    #region IEnumerable Members

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    #endregion
	}

	/// <summary>
	/// Record stored in m_mruFiles under the lowercased path: keeps the path as given and whether
	/// it was added in merge mode.
	/// </summary>
	internal sealed class MruFile
  {
    public string Filename;
    public bool IsMerge;
    public ICommandLinkButton CommandLinkButton;
		public MruFile(string filename, bool isMerge)
    {
      Filename = filename;
      IsMerge = isMerge;
    }
	}
}
