/*
 * Walks a root folder, optionally with its subfolders, as a cancellable action and keeps only the
 * files whose extension maps to a supported mail format. DoWork attaches progress and error
 * handlers to the DirectoryEnumerator just for the time of the walk. Each enumeration step reports
 * progress and can cancel the walk, and each error is shown in a message box. GetMatchingFiles
 * returns the result after a run.
 */
using System;

namespace App.MailTools;

internal class EnumerateFilesAction : Zaltenor.Toys.Action
{
    public EnumerateFilesAction(string startPath, bool includeSubfolders)
        : base(Zaltenor.MV.Localizer.Action_EnumFiles_Name, Zaltenor.MV.Localizer.Action_EnumFiles_Description)
	{
        CanBeCanceled = true;
		_de.RootFolder = startPath;
        _de.FoldersWithSubfolders = includeSubfolders;
	}

    /// <summary>
    /// Stays null until a run finishes enumerating; if Enumerate throws, no list is created.
    /// </summary>
    private System.Collections.Generic.List<string> _fileNames;
    public System.Collections.Generic.List<string> GetMatchingFiles()
    {
        return _fileNames;
    }

    private readonly Zaltenor.Toys.DirectoryEnumerator _de = new Zaltenor.Toys.DirectoryEnumerator();

    private bool _shouldContinue = true;
    public bool ShouldContinue()
    {
        return _shouldContinue;
    }
    public void SetShouldContinue(bool value)
    {
        _shouldContinue = value;
    }

    protected override void DoWork()
	{
        _de.EnumetareStep += new EventHandler<Zaltenor.Toys.DirectoryEnumerateEventArgs>(Enumerator_EnumetareStep);
        _de.ExceptionHappened += new EventHandler<Zaltenor.Toys.ExceptionEventArgs>(Enumerator_ExceptionHappened);
        try
        {
            _de.Enumerate();
            // Created after Enumerate returns, so each run replaces the previous results instead
            // of adding to them.
            _fileNames = new System.Collections.Generic.List<string>();

            foreach (System.String fileName in _de.Files)
            {
                if (Zaltenor.Mail.Helper.GetFileTypeByExtension(fileName) != Zaltenor.Mail.MailFileFormat.Unsupported)
                    _fileNames.Add(fileName);
            }
        }
        finally
        {
            // Detaching in finally keeps a later run from attaching a second copy of each handler,
            // even when Enumerate throws.
            _de.EnumetareStep -= new EventHandler<Zaltenor.Toys.DirectoryEnumerateEventArgs>(Enumerator_EnumetareStep);
            _de.ExceptionHappened -= new EventHandler<Zaltenor.Toys.ExceptionEventArgs>(Enumerator_ExceptionHappened);
        }
	}

    void Enumerator_ExceptionHappened(object sender, Zaltenor.Toys.ExceptionEventArgs e)
    {
        Zaltenor.Toys.NotifyBox.ShowError(e.Exception.Message);
    }

    void Enumerator_EnumetareStep(object sender, Zaltenor.Toys.DirectoryEnumerateEventArgs e)
    {
        // When ReportProgressIfNeeded returns false, the walk is asked to cancel.
        e.Cancel = !ReportProgressIfNeeded();
    }
}
