/*
 * Holds an export output folder choice: the selected OutputFolderSelect value plus an optional
 * predefined folder path, which stays null until set.
 */
namespace Zaltenor.Export
{
    public class OutputFolder
    {
        private OutputFolderSelect _outputfolderselected;
        private string _predeffindedfolderpath = null;

        public string PredefinedFolder
        {
            get { return _predeffindedfolderpath; }
            set { _predeffindedfolderpath = value; }
        }

        public OutputFolderSelect OutputFolderSelected
        {
            get { return _outputfolderselected; }
            set { _outputfolderselected = value; }
        }
    }
}
