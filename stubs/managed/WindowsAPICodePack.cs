// Stand-in for Microsoft.WindowsAPICodePack.Dialogs (the Windows shell's file dialog; not served
// here): CommonOpenFileDialog hands on to the WinForms FolderBrowserDialog (folder picker) or
// OpenFileDialog.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult { None = 0, Ok = 1, Cancel = 2 }

    public class CommonOpenFileDialog : IDisposable
    {
        public string Title { get; set; }
        public string InitialDirectory { get; set; }
        public bool Multiselect { get; set; }
        public bool IsFolderPicker { get; set; }

        /// <summary>The chosen files or folders (one folder: the WinForms folder dialog picks one).</summary>
        public IEnumerable<string> FileNames { get; private set; } = new string[0];

        public CommonFileDialogResult ShowDialog()
        {
            if (IsFolderPicker)
            {
                using (var dialog = new FolderBrowserDialog { Description = Title, SelectedPath = InitialDirectory ?? "" })
                {
                    if (dialog.ShowDialog() != DialogResult.OK)
                        return CommonFileDialogResult.Cancel;
                    FileNames = new[] { dialog.SelectedPath };
                    return CommonFileDialogResult.Ok;
                }
            }
            using (var dialog = new OpenFileDialog { Title = Title, InitialDirectory = InitialDirectory, Multiselect = Multiselect })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return CommonFileDialogResult.Cancel;
                FileNames = dialog.FileNames;
                return CommonFileDialogResult.Ok;
            }
        }

        public void Dispose()
        {
        }
    }
}
